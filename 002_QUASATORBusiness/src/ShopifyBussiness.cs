/*
 * Returns the SellerID column of valid Shopify_Account rows, ordered by Inputdate, from the
 * database named by the token's connection string after it passes through
 * DefaultFunction.ToDBConneactionDESDecrype. The parameterless constructor uses MainDBConn; the
 * other constructor adopts the caller's token.
 */
using QUASATOR.DAL;
using System.Data;
using System.Data.SqlClient;

using QUASATOR.Model;
using QUASATOR.Common;
using QUASATOR.Model.Response;

namespace QUASATOR.Business
{
    /// <summary>
    /// Shopify
    /// </summary>
    public class ShopifyBussiness : BaseBussiness
    {
        public ShopifyBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public ShopifyBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }


        /// <summary>
        /// 获取所有Shopify账号
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetAllShopifyAccount(string UserID,bool IsRegister)
        {
            SqlParameter[] parameters = {
                 new SqlParameter("@UserID",  "%," + UserID+",%"),
            };
            string SqlSelect = string.Empty;
            // IsRegister true skips all per-user filtering. Otherwise, IsSetAccountsPer = '1'
            // restricts rows to those whose OpreationUser contains ',UserID,', so ',x,y,' matches
            // UserID x. Any other value, or a missing row (NULL), returns every valid account.
            if (IsRegister)
            {
                SqlSelect = " select SellerID from Shopify_Account where isvalid='1' order by Inputdate";
            }
            else
            {
                SqlSelect = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                SqlSelect += " begin select SellerID from Shopify_Account where isvalid='1' and OpreationUser like @UserID order by Inputdate end ";
                SqlSelect += " else begin select SellerID from Shopify_Account where isvalid='1' order by Inputdate end ";
            }
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), SqlSelect, parameters);
            return ds.Tables[0];
        }
    }
}
