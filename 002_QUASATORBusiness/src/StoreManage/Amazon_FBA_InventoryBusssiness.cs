/*
 * Holds only two constructors: one points the inherited token at the main database, the other
 * adopts a caller-supplied token.
 */
using QUASATOR.Common;
using QUASATOR.Model.Response;
using SqlSugar;

namespace QUASATOR.Business.StoreManage
{
    public class Amazon_FBA_InventoryBusssiness : BaseBussiness
    {
        public Amazon_FBA_InventoryBusssiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }
        public Amazon_FBA_InventoryBusssiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }      
    }
}
