/*
 * Finds the valid eBay accounts a user operates by matching the comma-wrapped OpreationUser list
 * against %,userId,%. One overload uses tokenResponse's connection string after
 * ToDBConneactionDESDecrype. The other passes the given connection string on unchanged.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.Listing;

public class eBayAccountsBussiness : BaseBussiness
{
    public eBayAccountsBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }
    public eBayAccountsBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }

    public DataTable GetSellerIdManagedByUserId(string userId)
    {
        string sqlStr = "select SellerID from eBayAccounts where IsValid ='1'and OpreationUser like @OpreationUser";

        // For userId 12 the pattern is %,12,%, so ',5,12,' matches but ',112,' does not. A user
        // stored without surrounding commas is not found.
        SqlParameter[] sqlArr = new SqlParameter[] { new SqlParameter("@OpreationUser", $"%,{userId},%") };

        return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlStr, sqlArr).Tables[0];
    }
    public DataTable GetSellerIdManagedByUserId(string userId,string conStr)
    {
        string sqlStr = "select SellerID from eBayAccounts where IsValid ='1' and OpreationUser like @OpreationUser";

        SqlParameter[] sqlArr = new SqlParameter[] { new SqlParameter("@OpreationUser", $"%,{userId},%") };

        // conStr goes to the query as given, without the ToDBConneactionDESDecrype step the other
        // overload applies.
        return UserDbHelperSQL.Query(conStr, sqlStr, sqlArr).Tables[0];
    }
}
