/*
 * Stores and queries download task records in the MySQL table tblDownloadTask through MySqlHelper.
 * Every call uses tokenResponse.DownloadTaskDBconnstr, passed through
 * DefaultFunction.ToDBConneactionDESDecrype. AddDownloadTask inserts one task. GetTasks builds a
 * filtered, sorted and paged query from a request and returns one page of tasks together with the
 * total match count.
 */
using MySql.Data.MySqlClient;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.DownloadTask;
using QUASATOR.Model.DownloadTask.Request;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;

namespace QUASATOR.Business.DownloadTask
{
    public class DownloadTaskBussiness : BaseBussiness
    {
        /// <summary>
        /// This is the only constructor; the token supplies both the connection string and
        /// IsRegister, which GetTasks reads.
        /// </summary>
        public DownloadTaskBussiness(TokenResponse tokenResponse)
        {
            this.tokenResponse = tokenResponse;
        }

        public void AddDownloadTask(QUASATOR.Model.DownloadTask.DownloadTask task)
        {
            // AddTime comes from the MySQL server's NOW(), not from the task object, and
            // CompleteTime is not set on insert.
            string sqlCommand = "insert into tblDownloadTask (TaskID,TaskType,TaskCondition,TaskStatus,CompanyID,AddUser,AddTime,HasReturnFile,TaskName)" +
                "values(@TaskID,@TaskType,@TaskCondition,@TaskStatus,@CompanyID,@AddUser,NOW(),@HasReturnFile,@TaskName)";
            var parameters = new MySqlParameter[]
            {
                new MySqlParameter("@TaskID",task.TaskID),
                new MySqlParameter("@TaskType",task.TaskType),
                new MySqlParameter("@TaskName",task.TaskName),
                new MySqlParameter("@TaskCondition",task.TaskCondition),
                new MySqlParameter("@TaskStatus",task.TaskStatus),
                new MySqlParameter("@CompanyID",task.CompanyID),
                new MySqlParameter("@AddUser",task.AddUser),
                new MySqlParameter("@HasReturnFile",task.HasReturnFile),
            };
            MySql.Data.MySqlClient.MySqlHelper.ExecuteNonQuery(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DownloadTaskDBconnstr), sqlCommand, parameters);
        }

        /// <summary>
        /// 根据条件获取任务
        /// </summary>
        /// <returns></returns>
        public DataListResponse<QUASATOR.Model.DownloadTask.DownloadTask> GetTasks(GetTasksRequest request)
        {
            try
            {
                // {0} is filled in twice below, once with COUNT(*) and once with *, so the count
                // and the row query share exactly the same filters.
                string sqlCommand = "select {0} from tblDownloadTask where 1=1 ";

                List<string> sqlWhere = new List<string>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                //根据查询条件添加查询语句
                if (request.CompanyID > 0)
                {
                    // A CompanyID of 0 or below adds no company filter.
                    parameters.Add(new MySqlParameter("@CompanyID", request.CompanyID));
                    sqlWhere.Add("CompanyID=@CompanyID");
                }
                if (!string.IsNullOrEmpty(request.AddTimeFrom))
                {
                    // The lower time bounds are passed as the request strings and compared with >=
                    // as given.
                    parameters.Add(new MySqlParameter("@AddTimeFrom", request.AddTimeFrom));
                    sqlWhere.Add("AddTime >=@AddTimeFrom");
                }
                if (!string.IsNullOrEmpty(request.AddTimeTo))
                {
                    // Uses the day after the given date with a strict <, so a plain-date To value
                    // includes that whole day. A string that Convert.ToDateTime cannot parse
                    // throws here and is rethrown.
                    parameters.Add(new MySqlParameter("@AddTimeTo", Convert.ToDateTime(request.AddTimeTo).AddDays(1)));
                    sqlWhere.Add("AddTime <@AddTimeTo");
                }
                if (!string.IsNullOrEmpty(request.AddUser) && !tokenResponse.IsRegister)
                {
                    // Applies the user filter only when the token's IsRegister is false; with
                    // IsRegister true, the result holds tasks of all users within the other
                    // filters.
                    parameters.Add(new MySqlParameter("@AddUser", request.AddUser));
                    sqlWhere.Add("AddUser=@AddUser");
                }
                if (!string.IsNullOrEmpty(request.CompleteTimeFrom))
                {
                    parameters.Add(new MySqlParameter("@CompleteTimeFrom", request.CompleteTimeFrom));
                    sqlWhere.Add("CompleteTime>=@CompleteTimeFrom");
                }
                if (!string.IsNullOrEmpty(request.CompleteTimeTo))
                {
                    // Uses the same day-after upper bound as AddTimeTo.
                    parameters.Add(new MySqlParameter("@CompleteTimeTo", Convert.ToDateTime(request.CompleteTimeTo).AddDays(1)));
                    sqlWhere.Add("CompleteTime<@CompleteTimeTo");
                }
                if (!string.IsNullOrEmpty(request.TaskName))
                {
                    // TaskName, TaskStatus and TaskType are exact matches, not patterns.
                    parameters.Add(new MySqlParameter("@TaskName", request.TaskName));
                    sqlWhere.Add("TaskName=@TaskName");
                }
                if (!string.IsNullOrEmpty(request.TaskStatus))
                {
                    parameters.Add(new MySqlParameter("@TaskStatus", request.TaskStatus));
                    sqlWhere.Add("TaskStatus=@TaskStatus");
                }
                if (!string.IsNullOrEmpty(request.TaskType))
                {
                    parameters.Add(new MySqlParameter("@TaskType", request.TaskType));
                    sqlWhere.Add("TaskType=@TaskType");
                }
                if(request.HasReturnFile!=null)
                {
                    // Null means no filter on HasReturnFile, while any set value, false included,
                    // filters on it.
                    parameters.Add(new MySqlParameter("@HasReturnFile", request.HasReturnFile));
                    sqlWhere.Add("HasReturnFile=@HasReturnFile");
                }
                //排序字段和排序方式只允许合法的列名和asc/desc
                string sortField = System.Text.RegularExpressions.Regex.IsMatch(request.SortField ?? "", "^[A-Za-z0-9_]+$") ? request.SortField : "";
                // Keeps the caller's casing, so 'ASC' stays 'ASC', and anything else becomes
                // empty. A valid field with an empty type sorts in MySQL's default ascending
                // order.
                string sortType = (string.Equals(request.SortType, "asc", StringComparison.OrdinalIgnoreCase) || string.Equals(request.SortType, "desc", StringComparison.OrdinalIgnoreCase)) ? request.SortType : "";
                // "where 1=1" lets each filter be appended with " and ". With no filters at all,
                // nothing is appended.
                if (sqlWhere.Count > 0)
                    sqlCommand += " and " + string.Join(" and ", sqlWhere.ToArray());
                // Produces two statements: the count, then the rows with an optional ORDER BY and
                // LIMIT offset,count. Example: PageNum 3 with PageSize 20 gives LIMIT 40,20.
                sqlCommand = string.Format(sqlCommand, "COUNT(*)") + ";" + string.Format(sqlCommand, "*") + (!string.IsNullOrEmpty(sortField) ? (" order by " + sortField) + " " + (!string.IsNullOrEmpty(sortType) ? sortType : "") : "") + " LIMIT " + (((request.PageNum - 1) * request.PageSize).ToString() + "," + request.PageSize.ToString() + ";");

                var ds = MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DownloadTaskDBconnstr), sqlCommand, parameters.ToArray());
                DataListResponse<QUASATOR.Model.DownloadTask.DownloadTask> response = new DataListResponse<QUASATOR.Model.DownloadTask.DownloadTask>();
                // Reads the count as a string and parses it, so its database type does not have to
                // unbox to int.
                response.Total = (int)int.Parse(ds.Tables[0].Rows[0][0].ToString());
                // Table 0 holds the count and table 1 the page of rows, matching the order of the
                // statements.
                response.List = ds.Tables[1].ToDataList<QUASATOR.Model.DownloadTask.DownloadTask>();

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
