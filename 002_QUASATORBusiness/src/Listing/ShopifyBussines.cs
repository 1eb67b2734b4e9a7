/*
 * Reads Shopify seller IDs from the Shopify_Account table, passing the token's connection string
 * through ToDBConneactionDESDecrype before each UserDbHelperSQL query. The second query can narrow
 * the valid accounts to those whose OpreationUser list contains one user.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Response;
using System.Data;
using System.Data.SqlClient;

namespace QUASATOR.Business.Listing
{
	public class ShopifyBussines : BaseBussiness
	{
		public ShopifyBussines()
		{
			tokenResponse.DBconnstr = MainDBConn;
		}
		public ShopifyBussines(TokenResponse token)
		{
			tokenResponse = token;
		}
		/// <summary>
		/// 查询所有有效帐号
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllAccount()
		{
			string strSql = "select SellerID from Shopify_Account where isvalid='1' ";
			DataSet ds = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql);
			return ds.Tables[0];
		}

		/// <summary>
		/// 查询在线帐户
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllShopifyAccount(bool isRegister, string userId)
		{
			// The user ID is wrapped in commas and wildcards so that LIKE matches it only as a
			// whole comma-separated entry: "12" becomes "%,12,%", which matches ",5,12," but not
			// ",112,".
			SqlParameter[] sp = new SqlParameter[] {   
                new SqlParameter("@UserID", "%," + userId + ",%")
            };
			string sql = string.Empty;
			if (isRegister)
			{
				sql = " select SellerID from Shopify_Account where isvalid='1' order by Inputdate";
			}
			else
			{
				//【客户帐号权限设置：true表示在用，false表示不在用】
				sql = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
				// Whether this filter applies is decided by the database when the query runs, from
				// the IsSetAccountsPer row in SystemParameter.
				sql += " begin select SellerID from Shopify_Account where isvalid='1' and OpreationUser like @UserID order by Inputdate end ";
				sql += " else begin select SellerID from Shopify_Account where isvalid='1' order by Inputdate end ";
			}

			return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, sp).Tables[0];
		}
	}
}
