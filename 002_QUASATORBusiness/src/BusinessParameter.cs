/*
 * Reads one system parameter value from the SystemParameter table through the connection string
 * carried on the token, decrypting that string before each query.
 */
using QUASATOR.Model;
using QUASATOR.Model.Response;
using SqlSugar;
using System.Data;
using System.Linq;

namespace QUASATOR.Business
{
    public class BusinessParameter : BaseBussiness
    {
        public BusinessParameter()
        {
            // Without a token, the parameterless constructor points the inherited token at the
            // main database connection string.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        public BusinessParameter(TokenResponse token) 
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 根据参数编号获取系统参数值
        /// </summary>
        /// <param name="ParaID"></param>
        /// <returns></returns>
        public string GetSystemParameterStringByParaID(string ParaID)
        {
            // The stored connection string is kept encrypted and is decrypted here for every
            // query.
            var db = new BaseBLL<SystemParameter>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            SugarParameter[] parameter =
            {
                new SugarParameter("@ParaID", ParaID),
            };
            string sqlStr = " select ParaValue from SystemParameter where isshow='1' and ParaID=@ParaID ";
            DataTable dt = db.QueryDataTable(sqlStr, parameter);
            // Only visible rows (isshow='1') match, and the first row returned is used if several
            // share the ParaID; no match yields an empty string rather than null.
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0]["ParaValue"].ToString();
            else
                return string.Empty;
        }
    }
}
