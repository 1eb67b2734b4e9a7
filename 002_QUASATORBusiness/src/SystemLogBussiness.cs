/*
 * Builds the SQL insert for one SystemLog row and returns it without running it, so the caller
 * decides when it runs and alongside which other commands.
 */
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace QUASATOR.Business
{
    public class SystemLogBussiness : BaseBussiness
    {
        public SystemLogBussiness()
        {
            // Without a token, the parameterless constructor targets the main database.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        public SystemLogBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        public List<ExcuteData> WriteSysLog(string userID, string ip, string desc)
        {
            List<ExcuteData> exlist = new List<ExcuteData>();
            string recordId = QUASATOR.Common.DefaultFunction.GetGuid();
            // OperDate comes from GETDATE() on the database server rather than the application
            // clock, and MAC is always stored empty.
            string sqlInv = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
            SqlParameter[] paraminv =
                {
                new SqlParameter("@recordId", recordId),
                new SqlParameter("@userID", userID),
                new SqlParameter("@ip", ip),
                new SqlParameter("@desc", desc)
            };

            // The returned list holds only this command, so a caller can append it to its own
            // command list.
            exlist.Add(new ExcuteData(sqlInv, paraminv));

            return exlist;
        }
    }
}
