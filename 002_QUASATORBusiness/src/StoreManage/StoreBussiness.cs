/*
 * Sets up only the database connection for store management: the parameterless constructor uses
 * the main connection, and the other takes the caller's token.
 */
#pragma warning disable 1591

using QUASATOR.Model.StoreManage.Response;
using QUASATOR.Common;
using SqlSugar;
using QUASATOR.Model.StoreManage;

namespace QUASATOR.Business.StoreManage
{
    public class StoreBussiness : BaseBussiness
    {
        public StoreBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public StoreBussiness(Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }
    }
}
