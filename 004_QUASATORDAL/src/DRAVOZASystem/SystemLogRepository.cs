/*
 * Writes one log row per call into the SystemLog table with a hand-written parameterized INSERT.
 * The record id comes from DefaultFunction.GetGuid, the time from the database server's GETDATE(),
 * and the other columns from the caller's strings bound as parameters.
 */
using QUASATOR.Common;
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model;
using QUASATOR.Model.SqlSugarEntity;
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.DAL.DRAVOZASystem
{
    public class SystemLogRepository : BaseRepository<SystemLog>
    {
        public SystemLogRepository(string strConnectionString) : base(strConnectionString)
        {
        }

        #region 日志
        /// <summary>
        /// 记录日志
        /// </summary>
        public bool SaveLog(string userId, string ip, string description, string mouduleID, string logType)
        {
            var sql = @"
                 INSERT INTO [SystemLog]
                   ([RecordID]
                   ,[OperDate]
                   ,[UserID]
                   ,[IP]
                   ,[Description]
                   ,[MouduleID]
                   ,[LogType])
                 VALUES(@RecordID, GETDATE(), @UserID, @IP, @Description, @MouduleID, @LogType)";
            var param = new List<SugarParameter>
            {
                new SugarParameter("@RecordID",DefaultFunction.GetGuid()),
                new SugarParameter("@UserID",userId),
                new SugarParameter("@IP",ip),
                new SugarParameter("@Description",description),
                new SugarParameter("@MouduleID",mouduleID),
                new SugarParameter("@LogType",logType)
            };
            // ExecuteCommand returns the affected row count, so true means the row was inserted.
            return Db.Ado.ExecuteCommand(sql, param.ToArray()) > 0;
        }


        #endregion
    }
}
