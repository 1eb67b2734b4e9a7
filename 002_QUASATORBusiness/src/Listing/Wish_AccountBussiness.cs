/*
 * Returns the SellerIDs of valid Wish_Account rows as a DataTable. It queries the connection
 * string from tokenResponse, which the parameterless constructor sets from MainDBConn.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.Listing;

public class Wish_AccountBussiness : BaseBussiness
{
    public Wish_AccountBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }
    public Wish_AccountBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }
    public DataTable GetSellerIDList()
    {
        string sqlStr = "select SellerID  from Wish_Account where IsValid ='1'";

        // Unlike the eBay and AliExpress lookups, no user filter applies, and Tables[0] is the
        // only result set.
        return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlStr).Tables[0];

    }


}
