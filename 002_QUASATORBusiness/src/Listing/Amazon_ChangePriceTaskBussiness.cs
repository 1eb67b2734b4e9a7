/*
 * Reads and updates rows of Amazon_ChangePriceTask. GetTaskList returns one seller's tasks in a
 * given status whose EffectTime has been reached, optionally limited to listed RecordIDs, newest
 * first. UpdateTaskStatus moves a set of tasks out of 'Unsubmit' and records the feed submission
 * id.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Listing;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.Listing
{
    /// <summary>
    /// Amazon后台  修改价格的任务处理 
    /// </summary>
    public class Amazon_ChangePriceTaskBussiness : BaseBussiness
    {
        /// <summary>
        /// Without a token, MainDBConn is written into the inherited tokenResponse, so both methods
        /// use that connection string.
        /// </summary>
        public Amazon_ChangePriceTaskBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        public Amazon_ChangePriceTaskBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }
        public DataSet GetTaskList(string status, string sellerID, string recordid, DateTime EffectTimeNow)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,SellerID,Sku,ListingPrice,QuantityAvailable,AddUser,AddTime,UpdateTime,CheckUserID,CheckDate,Status,ErrorMessage,RecordID,MinPrice,MaxPrice ");
            strSql.Append(" FROM Amazon_ChangePriceTask ");
            strSql.Append(" where SellerID=@SellerID and Status=@Status ");
            strSql.Append(" and (EffectTime is null or EffectTime<=@DateTimeNow) ");//任务生效时间小于当前时间，防止查出还没有到时间执行的任务

            List<SqlParameter> recordParas = new List<SqlParameter>();
            if (!string.IsNullOrEmpty(recordid))//容灾，如果程序崩掉了，修改的报表修改时间或者价格，导致任务无法更新状态
            {
                // recordid is a comma list such as "'A1', 'B2'". Each entry is trimmed of spaces
                // and single quotes and bound as @RecordID0, @RecordID1, which gives 'and RecordID
                // in (@RecordID0,@RecordID1)'.
                string[] recordIds = recordid.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> recordNames = new List<string>();
                for (int i = 0; i < recordIds.Length; i++)
                {
                    string name = "@RecordID" + i;
                    recordNames.Add(name);
                    recordParas.Add(new SqlParameter(name, recordIds[i].Trim().Trim('\'')));
                }
                strSql.Append(" and RecordID in (" + string.Join(",", recordNames) + ")");
            }

            strSql.Append(" order by AddTime desc");

            SqlParameter[] paras = { new SqlParameter("@SellerID", sellerID), new SqlParameter("@Status", status), new SqlParameter("@RecordID", recordid), new SqlParameter("@DateTimeNow", EffectTimeNow) };

            // The fixed parameters and the per-RecordID parameters are passed together as one
            // array.
            return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), paras.Concat(recordParas).ToArray());
        }
        /// <summary>
        /// 任务完成
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="Status"></param>
        public void UpdateTaskStatus(List<int> ids,string Status, string SellerID,string feedId)
        {
            // The integer ids are joined straight into the IN list, so at least one id is needed;
            // an empty list leaves 'in()', which SQL Server rejects. Only rows still 'Unsubmit'
            // for that seller change, so repeating the call changes nothing more.
            string sql = string.Format(@"update Amazon_ChangePriceTask set Status=@Status, UpdateTime=getDate(),FeedSubmissionId=@FeedSubmissionId where id in({0}) and status ='Unsubmit' and sellerID=@SellerID", string.Join(",",ids));
            SqlParameter[] paras = { new SqlParameter("@SellerID", SellerID), new SqlParameter("@Status", Status), new SqlParameter("@FeedSubmissionId", feedId) };

            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, paras);
        }


    }
}
