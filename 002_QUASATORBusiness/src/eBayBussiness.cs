/*
 * Returns the SellerID of each valid eBayAccounts row whose OpreationUser names the given user,
 * queried with the token's connection string. Unlike the other platform lookups, it always filters
 * by user and reads no system parameter.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;

namespace QUASATOR.Business
{
    public class eBayBussiness : BaseBussiness
    {
        public eBayBussiness() 
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public eBayBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取用户对应的sellerID
        /// </summary>
        /// <param name="userId">用户userID</param>
        /// <returns></returns>
        public DataTable GetSellerIdManagedByUserId(string userId)
        {
            // The pattern %,userId,% expects OpreationUser to hold comma-wrapped ids, so ',7,12,'
            // matches userId 12.
            const string sql = "select SellerID from eBayAccounts where IsValid ='1' and OpreationUser like @OpreationUser";
            var parameters = new[]
            {
                new SqlParameter("@OpreationUser", $"%,{userId},%")
            };

            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters).Tables[0];
        }
    }
    
}
