/*
 * Returns the SellerID column of valid AliExpress_Account rows, ordered by Inputdate, from the
 * database named by the token's connection string. The parameterless constructor points that token
 * at MainDBConn, and the other constructor replaces the whole token.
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
    /// 速卖通
    /// </summary>
    public class AliExpressBussiness : BaseBussiness
    {
        public AliExpressBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public AliExpressBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }


        /// <summary>
        /// 获取所有速卖通Seller ID
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetAllSellerID(string UserID,bool IsRegister)
        {
            SqlParameter[] parameters = {
                 new SqlParameter("@UserID",  "%," + UserID+",%"),
            };
            string SqlSelect = string.Empty;
            // When IsRegister is false, the server decides: if SystemParameter IsSetAccountsPer is
            // '1', only rows whose OpreationUser contains ',UserID,' are returned, so ',a,b,'
            // matches UserID b. A missing parameter row compares as NULL and falls to the
            // unfiltered select.
            if (IsRegister)
            {
                SqlSelect = " select SellerID from AliExpress_Account where isvalid='1' order by Inputdate";
            }
            else
            {
                SqlSelect = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                SqlSelect += " begin select SellerID from AliExpress_Account where isvalid='1' and OpreationUser like @UserID order by Inputdate end ";
                SqlSelect += " else begin select SellerID from AliExpress_Account where isvalid='1' order by Inputdate end ";
            }
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), SqlSelect, parameters);
            return ds.Tables[0];
        }
    }
}
