/*
 * Serves the automatic FBA shipment task screens: listing tasks, their SKU lines and their logs,
 * changing a task's run state, editing a few task fields and checking for duplicate names. The two
 * paged queries build a T-SQL batch in C#. The batch declares @SqlCondition, appends one filter
 * per supplied request field, puts a page query and a count query into @ExecSql and runs them with
 * exec. The DataSet therefore holds the page in table 0 and the total in table 1. Values spliced
 * into that batch go through ToNestedSqlText, while the other methods pass values as
 * SugarParameter. Each method opens its own BaseBLL on the decrypted connection string from
 * tokenResponse.
 */
using QUASATOR.Common;
using QUASATOR.Model.Response;
using QUASATOR.Models.StoreManage.Request;
using QUASATOR.Models.StoreManage.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.StoreManage
{
    public class AutoCreateFBAShipment : BaseBussiness
    {
        /// <summary>
        /// The parameterless form keeps the inherited token and points it at the main database. The
        /// other form replaces the token, and with it the connection that every method below uses.
        /// </summary>
        public AutoCreateFBAShipment()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }
        public AutoCreateFBAShipment(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 转义嵌套在动态SQL字符串中的值
        /// </summary>
        private static string ToNestedSqlText(object value)
        {
            // Values land two string levels deep: inside a literal of the set statement, and
            // inside a literal of the SQL that exec later runs, so each quote is quadrupled.
            // Example: O'Neil becomes O''''Neil, the set statement stores O''Neil in
            // @SqlCondition, and exec reads it as O'Neil. Null becomes an empty string, so the
            // filter text stays well formed.
            return value == null ? string.Empty : value.ToString().Replace("'", "''''");
        }

        #region 自动创建货件任务

        /// <summary>
        /// 查询任务列表
        /// </summary>
        public DataListResponse<AutoCreateFBAShipmentResponse> QueryAutoCreateFBAShipmentList(AutoCreateFBAShipmentRequest req)
        {
            BaseBLL<DataListResponse<AutoCreateFBAShipmentResponse>> pre = new BaseBLL<DataListResponse<AutoCreateFBAShipmentResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            DataListResponse<AutoCreateFBAShipmentResponse> response = new DataListResponse<AutoCreateFBAShipmentResponse>();
            // Neither this template nor strFields1 and strFields2 contain single quotes, which is
            // why they can sit unescaped inside a '...' literal of the batch. {0} takes a TOP
            // clause or nothing, and {1} takes the select list. Tasks with RunState 3 never
            // appear, whether in the page, the skip subquery or the count.
            string strSql = @" SELECT
                                      {0} {1}
                                    FROM
                                      FBAShipmentTask A
                                      LEFT JOIN FBAAddress D ON A.AddressID = D.ID
                                      LEFT JOIN Country E ON A.CountryCode = E.JX
                                    WHERE A.RunState <> 3 ";
            // NewShipmentIDList comes from the task's most recent log row by AddTime, and is null
            // when the task has no log.
            string strFields1 = @"  a.*,D.Name AS AddressName,E.CName as CountryName,(SELECT TOP 1 ShipmentIDList FROM FBAShipmentTaskLog B WHERE B.FBAShipmentTaskID = A.ID ORDER BY B.AddTime DESC) AS NewShipmentIDList  ";
            string strFields2 = @"  ORDER BY a.ID desc ";
            // A caller's sort column is used only if it is made of word characters alone, such as
            // CreateTime. Anything else, for example a name containing a space or a quote, keeps
            // the ID-descending default. The sort type is desc only on a case-insensitive match of
            // desc; any other value gives asc.
            if (req.SortField.IsNotNull() && Regex.IsMatch(Convert.ToString(req.SortField), @"^\w+$"))
            {
                string sortType = string.Equals(Convert.ToString(req.SortType), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                strFields2 = @" ORDER BY A." + req.SortField + " " + sortType + " ";
            }

            System.Text.StringBuilder spResult = new System.Text.StringBuilder();
            #region
            // nocount keeps row-count messages out of the results, so only the two select result
            // sets come back.
            spResult.Append("set nocount on\n");
            spResult.Append("declare @ExecSql varchar(max)\n");
            spResult.Append("declare @SqlCondition varchar(max)\n");
            spResult.Append("set @ExecSql = ''  --初始化\n");
            spResult.Append("set @SqlCondition = ''  --初始化\n");
            #region 加载查询条件
           
            if (req.TaskName.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and a.TaskName like ''%" + ToNestedSqlText(req.TaskName) + "%'''\n");
            }          
            // The seller filter is added on every call, so SellerIDList must not be null. An empty
            // list yields in ('') and matches only rows whose SellerID is empty.
            spResult.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID in (''" + String.Join("'',''", req.SellerIDList.Select(ToNestedSqlText)) + "'') '\n");
            if (req.Warehouse.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and a.OutStore in (''" + ToNestedSqlText(req.Warehouse) + "'') '\n");
            }
            if (req.RunState.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and a.RunState = ''" + ToNestedSqlText(req.RunState) + "'' '\n");
            }
            if (req.CreateDateFrom.IsNotNull())
            {
                // The appended times widen date-only values to whole days: a From and a To on the
                // same day cover midnight through 23:59:59 of that day.
                spResult.Append("set @SqlCondition = @SqlCondition + ' and a.CreateTime >= ''" + ToNestedSqlText(req.CreateDateFrom) + " 0:00:00'''\n");
            }

            if (req.CreateDateTo.IsNotNull())
            {

                spResult.Append("set @SqlCondition = @SqlCondition + ' and a.CreateTime <= ''" + ToNestedSqlText(req.CreateDateTo) + " 23:59:59'''\n");
            }
            #endregion

            // PageSize goes straight into TOP. This is the first half of the page query; the
            // condition and the order are appended below.
            spResult.Append("set @ExecSql = '" + string.Format(strSql, "top " + req.PageSize.ToString(), strFields1) + "'\n");
            // Page 1 takes the first PageSize rows. Later pages exclude the IDs of all earlier
            // rows with a NOT IN subquery that uses the same condition and the same order.
            // Example: PageNum 3 with PageSize 20 skips the top 40 IDs and returns the next 20.
            if (req.PageNum == 1)
            {
                spResult.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + strFields2 + "'\n");
            }
            else
            {
                spResult.Append("set @ExecSql = @ExecSql + ' and  a.ID not in (" + string.Format(strSql, "top " + ((req.PageNum - 1) * req.PageSize).ToString(), " a.ID ") + "' + @SqlCondition + '" + strFields2 + ")' + @SqlCondition + '" + strFields2 + "'\n");
            }
            // The count query is appended to the same exec string after the page query. It
            // therefore becomes the second result set and counts every row matching the condition,
            // regardless of paging.
            spResult.Append("set @ExecSql = @ExecSql +  '" + string.Format(strSql, "", "count(1)") + "' + @SqlCondition\n");
            spResult.Append("exec(@ExecSql)\n");
            #endregion
            try
            {
                DataSet ds = pre.GetDataSetAll(spResult.ToString());
                // ADO.NET names the unnamed count column Column1, and the column lookup ignores
                // case. count(1) returns int, which the direct cast relies on.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AutoCreateFBAShipmentResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 查询任务明细
        /// </summary>
        public DataListResponse<AutoCreateFBAShipmentDetailResponse> QueryAutoCreateFBAShipmentDetailList(int ID)
        {
            BaseBLL<DataListResponse<AutoCreateFBAShipmentDetailResponse>> pre = new BaseBLL<DataListResponse<AutoCreateFBAShipmentDetailResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            DataListResponse<AutoCreateFBAShipmentDetailResponse> response = new DataListResponse<AutoCreateFBAShipmentDetailResponse>();
            SugarParameter[] parameters = new SugarParameter[] {
                    new SugarParameter("@ID", ID)
                };
            // ID is passed as a real parameter, so no escaping is needed. The join to
            // Amazon_Listing compares SellerID and SKU under a case-sensitive collation. Because
            // it is a LEFT JOIN, SKUs with no listing are kept, with Asin, Title and SmallImageUrl
            // null. A SKU that matches several listings appears once per match. A task with
            // RunState 3 returns no rows.
            string strSql = @" SELECT
                                  b.*,
                                  c.Asin1 Asin,
                                  c.ItemName AS Title,
                                  c.SmallImageUrl
                                FROM
                                  FBAShipmentTask A
                                  INNER JOIN FBAShipmentTaskSku B ON A.ID = B.FBAShipmentTaskID
                                  LEFT JOIN Amazon_Listing C ON C.SellerID COLLATE Chinese_PRC_CS_AS = A.SellerID  AND C.SellerSKU COLLATE Chinese_PRC_CS_AS = b.MerchantSku
                                WHERE A.RunState <> 3 AND A.ID = @ID ";
            try
            {
                DataSet ds = pre.GetDataSetAll(strSql, parameters);
                // Nothing is paged here, so Total is simply the number of rows returned.
                response.Total = ds.Tables[0].Rows.Count;
                response.List = ds.Tables[0].ToDataList<AutoCreateFBAShipmentDetailResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 查询任务日志
        /// </summary>
        public DataListResponse<AutoCreateFBAShipmentLogResponse> QueryAutoCreateFBAShipmentLog(AutoCreateFBAShipmentLogRequest req)
        {
            BaseBLL<DataListResponse<AutoCreateFBAShipmentLogResponse>> pre = new BaseBLL<DataListResponse<AutoCreateFBAShipmentLogResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            DataListResponse<AutoCreateFBAShipmentLogResponse> response = new DataListResponse<AutoCreateFBAShipmentLogResponse>();
          
            // Log rows with TargetState 5 are excluded everywhere: in the page, the skip subquery
            // and the count alike.
            string strSql = @" SELECT {0} {1} FROM FBAShipmentTaskLog WHERE 1 = 1 AND TargetState <> 5 ";
            string strFields1 = @"  *  ";
            string strFields2 = @"  ORDER BY AddTime desc ";

            System.Text.StringBuilder spResult = new System.Text.StringBuilder();
            #region
            spResult.Append("set nocount on\n");
            // These variables are shorter than in the task list. The built query must fit 4000
            // characters and the joined filters 1000; T-SQL truncates longer text on assignment.
            spResult.Append("declare @ExecSql varchar(4000)\n");
            spResult.Append("declare @SqlCondition varchar(1000)\n");
            spResult.Append("set @ExecSql = ''  --初始化\n");
            spResult.Append("set @SqlCondition = ''  --初始化\n");
            #region 加载查询条件
            if (req.ID.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and FBAShipmentTaskID = ''" + ToNestedSqlText(req.ID) + "'' '\n");
            }
            if (req.TargetState.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and TargetState = ''" + ToNestedSqlText(req.TargetState) + "'' '\n");
            }
            if (req.OperatingTimeFrom.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and AddTime >= ''" + ToNestedSqlText(req.OperatingTimeFrom) + " 0:00:00'''\n");
            }
            if (req.OperatingTimeTo.IsNotNull())
            {
                spResult.Append("set @SqlCondition = @SqlCondition + ' and AddTime <= ''" + ToNestedSqlText(req.OperatingTimeTo) + " 23:59:59'''\n");
            }
            #endregion

            // Here the TOP count is computed inside the batch: the formatted text closes the
            // literal, appends str(PageSize) and reopens it. For PageSize 20 this gives top ' +
            // str(20) + ', so @ExecSql holds top followed by 20 padded by str.
            spResult.Append("set @ExecSql = '" + string.Format(strSql, "top ' + str(" + req.PageSize.ToString() + ") + '", strFields1) + "'\n");
            if (req.PageNum == 1)
            {
                spResult.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + strFields2 + "'\n");
            }
            else
            {
                // This uses the same skip scheme as the task list, but T-SQL computes how many
                // rows to skip. PageNum 2 with PageSize 10 gives str((2 - 1) * 10), which skips
                // the 10 newest log IDs.
                spResult.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(strSql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "ID") + "' + @SqlCondition + '" + strFields2 + ")' + @SqlCondition + '" + strFields2 + "'\n");
            }
            spResult.Append("set @ExecSql = @ExecSql +  '" + string.Format(strSql, "", "count(1)") + "' + @SqlCondition\n");
            spResult.Append("exec(@ExecSql)\n");
            #endregion
            try
            {
                DataSet ds = pre.GetDataSetAll(spResult.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AutoCreateFBAShipmentLogResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置任务状态
        /// </summary>
        public int SetFBAShipmentTaskState(SetFBAShipmentTaskStateRequest request)
        {
            BaseBLL<object> pre = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // The state change and its log row run as one batch. The log row is stamped with
            // GETDATE() and has empty store and shipment fields. The insert runs even when no task
            // has the given ID.
            string strSql = @" UPDATE FBAShipmentTask SET RunState = @RunState WHERE ID = @ID  ;";
            strSql += @" INSERT FBAShipmentTaskLog(FBAShipmentTaskID,AddTime,GetStore,TargetStore,TargetState,ShipmentIDList,Content) VALUES(@ID,GETDATE(),'','',@TargetState,'',@Content) ;";
            SugarParameter[] parameters = new SugarParameter[] {
                    new SugarParameter("@RunState", (int)request.RunState),
                    new SugarParameter("@ID", request.ID),
                     new SugarParameter("@TargetState", (int)request.TargetState),
                      new SugarParameter("@Content",request.Content)
                };

            return pre.ExecuteNonQuery(strSql, parameters);
        }
        /// <summary>
        /// 查询自动创建FBA货件任务
        /// </summary>
        public AutoCreateFBAShipmentResponse QueryAutoCreateFBAShipmentInfo(int ID)
        {
            BaseBLL<AutoCreateFBAShipmentResponse> pre = new BaseBLL<AutoCreateFBAShipmentResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            return pre.GetObject(u => u.ID == ID);
        }
        /// <summary>
        /// 修改自动创建FBA货件任务
        /// </summary>
        public int UpdateAutoCreateFBAShipmentInfo(AutoCreateFBAShipmentResponse autoCreateFBAShipmentResponse)
        {
            BaseBLL<AutoCreateFBAShipmentResponse> pre = new BaseBLL<AutoCreateFBAShipmentResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // Reads the stored row and copies only TaskName, Email, the two target-store fields
            // and the WeChat IDs onto it. Every other column keeps its stored value.
            AutoCreateFBAShipmentResponse obj = pre.GetObject(u => u.ID == autoCreateFBAShipmentResponse.ID);

            obj.TaskName = autoCreateFBAShipmentResponse.TaskName;
            obj.Email = autoCreateFBAShipmentResponse.Email;
            obj.SetTargetStore = autoCreateFBAShipmentResponse.SetTargetStore;
            obj.SetTargetStoreCount = autoCreateFBAShipmentResponse.SetTargetStoreCount;
            // The ID array is stored as one comma-joined string, so [a, b] becomes a,b.
            // string.Join throws if the array is null.
            obj.WeChatUserID = string.Join(",", autoCreateFBAShipmentResponse.WeChatUserIDArray);

            return pre.UpdateQzObject(obj);
        }
        /// <summary>
        /// 是否存在相同任务名
        /// </summary>
        public bool IsExistsFBAShipmentTaskName(string TaskName, int ID)
        {
            BaseBLL<object> pre = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // Excluding the task's own ID lets an edit keep its current name, and deleted tasks
            // are ignored so their names can be reused. The two numbers are formatted from int
            // values; only TaskName is a parameter, and a null name is sent as an empty string.
            string strSql = " SELECT 1 FROM FBAShipmentTask WHERE TaskName = @TaskName AND RunState <> " + ((int)RunState.Delete).ToString() + " AND ID <> " + ID.ToString();
            SugarParameter[] parameters = new SugarParameter[] {
                    new SugarParameter("@TaskName", TaskName ?? string.Empty)
                };
            // True when at least one other live task already uses the name.
            return pre.GetDataSetAll(strSql, parameters).Tables[0].Rows.Count > 0;
        }
        #endregion
    }
}
