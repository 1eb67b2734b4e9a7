/*
 * Manages inbound stock receipts from start to finish. It lists them with filters and paging,
 * loads one receipt with its lines, creates and edits receipts, and moves them through check,
 * uncheck, posting, deletion and reversal; it also validates and renders product label templates.
 * Each method that reaches the database decrypts tokenResponse.DBconnstr, which the constructors
 * set, for its own connection. A receipt's state lives in BizStoreIO: an empty CheckUserID means
 * editable and deletable, a set CheckUserID with an empty AccountUserID means it can be posted or
 * unchecked, and a set AccountUserID means posted and, unless IsCanceled is '1', reversible.
 * Posting and reversal collect their statements, including the stock batch from AddStoreOfInStore
 * or AddStoreOfOutStore, into one list for ExcuteData.ExecuteSqlTrans. CheckLabel and
 * GetRowContentNew both use GetLabelRows, so they agree on which rows a label prints and how tall
 * each row is.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QUASATOR.Model.BaseData;

namespace QUASATOR.Business.StoreManage
{
    public class InStoreListBussiness : BaseBussiness
    {
        public InStoreListBussiness()
        {
            // Uses the inherited MainDBConn; every database call below passes
            // tokenResponse.DBconnstr through ToDBConneactionDESDecrype before connecting.
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        public InStoreListBussiness(TokenResponse token)
        {
            // Replaces the whole token; its DBconnstr, once decrypted, selects the database for
            // every later call on this instance.
            this.tokenResponse = token;
        }
        /// <summary>
        /// 获取出入库单据入库单据的仓库列表
        /// </summary>
        public DataListResponse<SelectStoreResponse> GetStoreList()
        {
            var storeBLL = new BaseBLL<SelectStoreResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            var response = new DataListResponse<SelectStoreResponse>();

            // Returns only the Code column of stores whose IsValid is '1', in ascending code
            // order; no matching store gives an empty list.
            string sql = "select Code from CodeStore where IsValid='1' order by Code asc ";
            var ds = storeBLL.GetDataSetAll(sql);
            response.List = ds.Tables[0].ToDataList<SelectStoreResponse>();
            return response;
        }

        /// <summary>
        /// 获取出入库单据列表
        /// </summary>
        public DataListResponse<QUASATOR.Model.StoreManage.BizStoreIO> GetInStoreList(QueryInStoreListRequest req)
        {
            var storeIOBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            var response = new DataListResponse<BizStoreIO>();
            // Template with three uses: {0} is a TOP clause or nothing, and {1} is the column
            // list. IOType 0 matches the receipts AddInStoreOperation creates, and rows with
            // DoType 1 are left out. The text ends inside the WHERE clause, so filters can be
            // appended as ' and ...'.
            string _sql = "select {0} {1} from BizStoreIO io left join BizVendor v on io.VendorID=v.VendorID where io.IOType =0 and io.DOType<>1 ";
            // The list query sits inside a T-SQL string literal, so its own quotes are doubled.
            // When PageNum is not 0, the TOP clause closes the literal, appends str(PageSize) and
            // reopens it; PageSize 20 yields 'top         20' because str pads to ten characters,
            // which T-SQL accepts. PageNum 0 gives no TOP and returns every matching row. The CASE
            // turns DoType codes into display names, with a catch-all name for unlisted codes.
            // SourceID is taken from one detail row.
            string _list_sql = string.Format(_sql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize + ") + '", " io.*,case io.DoType when 3 then ''手工入库单'' when 5 then ''调整入库'' when 7 then ''库存盘盈'' when 11 then ''撤销调拨出库'' when 50 then ''撤销调拨出库''  \r\n            when 12 then ''调拨单入库'' when 15 then ''Shipments撤销出库'' when 17 then ''组装单入库'' when 26 then ''调剂入库'' when 46 then ''次品出库转良品''\r\n            when 68 then ''移除货件入库'' else ''其它入库单'' end DoTypeName,(select top 1 SourceID from BizStoreIODetail where IORecordID=io.RecordID) SourceID,v.Name as VendorName ");
            // Orders by newest input date first, then by IONumber descending. The same order is
            // reused inside the paging subquery, so both parts see the rows in one sequence.
            string _order_sql = " order by io.InputDate desc,io.IONumber desc  ";

            #region 组装sql
            // Builds one batch that assembles the filter text in @SqlCondition and the final
            // statements in @ExecSql, then runs them with exec. set nocount on keeps row-count
            // messages out, so only the two SELECT results come back.
            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");
            //组合where In 条件   
            if (StringHelper.IsNotNull(req.IONumber))
            {
                // Each text filter passes through two layers of string literals, so a single quote
                // is quadrupled. Input a'b becomes a''''b in the batch, a''b in @SqlCondition, and
                // the literal a'b in the executed query. The value is wrapped in % wildcards for a
                // contains match.
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.IONumber like ''%" + req.IONumber.Trim().Replace("'", "''''") + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.Remark))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.Remark like ''%" + req.Remark.Trim().Replace("'", "''''") + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.Store))
            {
                // Store and VendorID are matched exactly and, unlike the LIKE filters, are not
                // trimmed.
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.StoreID = ''" + req.Store.Replace("'", "''''") + "'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Matches receipts with at least one detail row whose product code contains the
                // text; the two filters below do the same for the product's English or Chinese
                // name. Each applied filter adds its own IN subquery, so they combine with AND.
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.RecordID in (select IORecordID from BizStoreIODetail WHERE ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'')'\n");
            }

            if (StringHelper.IsNotNull(req.ProductEName))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.RecordID in (select IORecordID from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode where b.EName like ''%" + req.ProductEName.Trim().Replace("'", "''''") + "%'')'\n");
            }

            if (StringHelper.IsNotNull(req.ProductCName))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.RecordID in (select IORecordID from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode where b.CName like ''%" + req.ProductCName.Trim().Replace("'", "''''") + "%'')'\n");
            }

            if (StringHelper.IsNotNull(req.VendorID))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.VendorID =''" + req.VendorID.Replace("'", "''''") + "'''\n");
            }
            // Both date bounds are inclusive, and the strings are inserted as given after trimming
            // and quote doubling.
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.InputDate >= ''" + req.InputDateFrom.Trim().Replace("'", "''''") + "'''\n");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and io.InputDate <= ''" + req.InputDateTo.Trim().Replace("'", "''''") + "'''\n");
            }
            if (StringHelper.IsNotNull(req.Status))
            {
                // Status follows the receipt lifecycle. "1" selects unchecked receipts (no
                // CheckUserID), "2" checked but not yet posted, and any other non-empty value
                // posted ones (AccountUserID set). These are the fields CheckInStoreOperation and
                // AccountInStoreOperation fill.
                if (req.Status.Trim() == "1")
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and isnull(CheckUserID,'''') ='''''\n");
                }
                else if (req.Status.Trim() == "2")
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and isnull(CheckUserID,'''') !='''' and isnull(AccountUserID,'''') ='''''\n");
                }
                else
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and isnull(AccountUserID,'''') !='''''\n");
                }
            }
            sb.Append("set @ExecSql = '" + _list_sql + "'\n");
            // PageNum 0 and 1 both take this path: 1 gets TOP PageSize, and 0 gets every row.
            if (req.PageNum <= 1)
            {
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + _order_sql + "'\n");
            }
            else
            {
                // Later pages skip the first (PageNum - 1) * PageSize RecordIDs in the same filter
                // and order, then take TOP PageSize of the rest. For PageNum 3 and PageSize 20,
                // the subquery selects 40 IDs and the outer query returns rows 41 to 60. ORDER BY
                // is allowed inside the subquery only because it has TOP.
                string _safe_sql_1 = string.Format(_sql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "io.RecordID");
                // The filters are applied twice, once in the NOT IN subquery and once on the outer
                // query, so both parts select from the same filtered set.
                sb.Append("set @ExecSql = @ExecSql + ' and  io.RecordID not in (" + _safe_sql_1 + "' + @SqlCondition + '" + _order_sql + ")' + @SqlCondition + '" + _order_sql + "'\n");
            }
            // Appends a count over the same filters without TOP, giving a second result set with
            // the total number of matching rows for the pager.
            string _safe_sql_2 = " set @ExecSql = @ExecSql + ' " + string.Format(_sql, "", "count(1)") + "' + @SqlCondition ";
            sb.Append(_safe_sql_2 + "\n");
            sb.Append("exec(@ExecSql)\n");
            #endregion
        
            DataSet dsResult;
    
            try
            {
                // Sends the whole batch in one call; the result holds the page rows in its first
                // table and the total in its second.
                dsResult = storeIOBLL.GetDataSetAll(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The count column has no name, so the loaded DataTable calls it Column1; DataRow
            // lookup by name falls back to a case-insensitive match, so "column1" finds it. COUNT
            // returns int in SQL Server, so the unboxing cast holds.
            response.Total = (int)dsResult.Tables[1].Rows[0]["column1"];
            response.List = dsResult.Tables[0].ToDataList<BizStoreIO>();

            return response;
        }

        /// <summary>
        /// 核准入库单
        /// </summary>
        /// <param name="recordIdList">入库表RecordID list</param>
        public ReturnResponse CheckInStoreOperation(List<string> recordIdList, string checkUserId)
        {
            ReturnResponse resp = new ReturnResponse();

            var storeIOBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // Builds RecordID in('a','b') from the list, doubling quotes in each ID and
                // turning a null ID into an empty string. Only rows with an empty or NULL
                // CheckUserID change, so receipts already checked are left as they are and are not
                // counted. An empty list yields in(''). A null list throws inside the try and ends
                // as a failure response carrying the exception message.
                string sql = string.Format("update BizStoreIO set CheckUserID='{1}',CheckDate=GETDATE() where {0} and isnull(CheckUserID,'')=''",
                    $"RecordID in('{string.Join("','", recordIdList.ConvertAll(id => (id ?? "").Replace("'", "''")).ToArray())}')", (checkUserId ?? "").Replace("'", "''"));

                int result = storeIOBLL.ExecuteNonQuery(sql);
                // Success needs at least one changed row. With IDs ['a','b'] where 'b' was already
                // checked, one row changes and the call still reports success.
                if (result > 0)
                {
                    resp.IsSuccess = true;
                    resp.MessageData = "操作成功！";
                }
                else
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "操作失败：没有可以核准的数据，请刷新重试！";
                }
            }
            catch (Exception ex)
            {
                resp.IsSuccess = false;
                resp.MessageData = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// 5.反核准入库单
        /// </summary>
        /// <param name="recordIdList">入库表RecordID list</param>
        public ReturnResponse UnCheckInStoreOperation(List<string> recordIdList)
        {
            ReturnResponse resp = new ReturnResponse();

            var storeIOBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // Reverts only receipts that are checked and not yet posted. CheckUserID != '' is
                // false for NULL as well as for empty, and posted receipts keep their check.
                // Clearing the fields puts the receipt back in the state that SaveInStoreOperation
                // and DeleteInStoreOperation accept.
                string sql = string.Format("update BizStoreIO set CheckUserID=null,CheckDate=null where {0} and isnull(AccountUserID,'')='' and CheckUserID!=''",
                    $"RecordID in('{string.Join("','", recordIdList.ConvertAll(id => (id ?? "").Replace("'", "''")).ToArray())}')");

                int result = storeIOBLL.ExecuteNonQuery(sql);
                if (result > 0)
                {
                    resp.IsSuccess = true;
                    resp.MessageData = "操作成功！";
                }
                else
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "操作失败：没有可以反核准的数据，请刷新重试！";
                }
            }
            catch (Exception ex)
            {
                resp.IsSuccess = false;
                resp.MessageData = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// 2.记账入库单
        /// </summary>
        /// <param name="recordIdList">入库表RecordID list</param>
        public int AccountInStoreOperation(List<string> recordIdList, string accountUserID)
        {
            // Counts the receipts posted. IDs that are missing, unchecked, already posted or
            // without detail rows are skipped without error, so the caller can compare the result
            // with the list length.
            int resp = 0;

            foreach (var recordId in recordIdList)
            {
                DataSet ds = GetStoreIOInfoByRecordID(recordId);
                // DBNull.ToString() returns an empty string, so NULL and empty CheckUserID or
                // AccountUserID are treated alike here.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables["BizStoreIO"] != null && ds.Tables["BizStoreIO"].Rows.Count > 0 && StringHelper.IsNotNull(ds.Tables["BizStoreIO"].Rows[0]["CheckUserID"].ToString()) && StringHelper.IsNull(ds.Tables["BizStoreIO"].Rows[0]["AccountUserID"].ToString().Trim()))
                {
                    DataTable dt = ds.Tables["BizStoreIODetail"];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Each receipt gets its own statement list and its own ExecuteSqlTrans
                        // call.
                        List<ExcuteData> strSqlList = new List<ExcuteData>();
                        foreach (DataRow row in dt.Rows)
                        {
                            // Stock is read before the statements run; GetBizStoreQtyByProductCode
                            // gives "0" when the store has no row for the product.
                            string QtyValue = GetBizStoreQtyByProductCode(ds.Tables["BizStoreIO"].Rows[0]["StoreID"].ToString(), row["ProductCode"].ToString());
                            // EndQty adds the quantity of every detail row in this receipt with
                            // the same ProductCode, so duplicate lines all get the same figures.
                            // Stock 10 with two lines of 3 and 4 gives BegQty 10 and EndQty 17 on
                            // both.
                            decimal EndQty = Decimal.Parse(QtyValue) + (decimal)ds.Tables["BizStoreIODetail"].Compute("sum(Qty)", string.Format("ProductCode='{0}'", row["ProductCode"].ToString()));

                            SqlParameter[] sqlParamter = {
                                        new SqlParameter("@BegQty", QtyValue),
                                        new SqlParameter("@EndQty", EndQty),
                                        new SqlParameter("@RecordID", row["RecordID"].ToString())
                            };

                            // BegQty and EndQty store, on each detail row, the stock before and
                            // after this receipt.
                            strSqlList.Add(new ExcuteData() { Paramters = sqlParamter, ExcuteSql = "update BizStoreIODetail set BegQty=@BegQty,EndQty=@EndQty where RecordID=@RecordID" });
                        }
                        //加入记账信息
                        SqlParameter[] _sqlParamter = {
                                        new SqlParameter("@AccountUserID", accountUserID),
                                        new SqlParameter("@RecordID", recordId)
                            };
                        strSqlList.Add(new ExcuteData() { Paramters = _sqlParamter, ExcuteSql = "update BizStoreIO set AccountUserID=@AccountUserID,AccountDate=GETDATE() where RecordID =@RecordID" });
                        //加入库存更新
                        strSqlList.Add(AddStoreOfInStore(ds.Tables["BizStoreIO"].Rows[0]["IONumber"].ToString().Trim(), accountUserID));

                        // The line updates, the header's posting fields and the stock batch, which
                        // finds the receipt by IONumber, go to ExecuteSqlTrans as one list in that
                        // order. The receipt counts as posted only when the call returns a
                        // positive value.
                        if (ExcuteData.ExecuteSqlTrans(strSqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)) > 0)
                        {
                            resp++;
                        }
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// 6.删除入库单
        /// </summary>
        /// <param name="recordIdList">入库表RecordID list</param>
        public int DeleteInStoreOperation(List<string> recordIdList)
        {
            int resp = 0;

            foreach (var recordId in recordIdList)
            {
                DataSet ds = GetStoreIOInfoByRecordID(recordId);
                // Only unchecked receipts can be deleted; a checked or posted one is skipped and
                // not counted.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables["BizStoreIO"] != null && ds.Tables["BizStoreIO"].Rows.Count > 0 && StringHelper.IsNull(ds.Tables["BizStoreIO"].Rows[0]["CheckUserID"].ToString().Trim()))
                {
                    List<ExcuteData> strSqlList = new List<ExcuteData>();

                    // Detail rows are removed before the header in the same list, so no detail row
                    // is ever left referring to a deleted header.
                    string strSql_ForDetail = "delete  from BizStoreIODetail where IORecordID=@recordId ";
                    SqlParameter[] paramter_ForDetail = {
                            new SqlParameter("@recordId", recordId)
                    };
                    strSqlList.Add(new ExcuteData(strSql_ForDetail, paramter_ForDetail));

                    string strSql_ForBiz = "delete from BizStoreIO where RecordID=@recordId ";
                    SqlParameter[] paramter_ForBiz = {
                            new SqlParameter("@recordId", recordId)
                    };
                    strSqlList.Add(new ExcuteData(strSql_ForBiz, paramter_ForBiz));

                    if (ExcuteData.ExecuteSqlTrans(strSqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)) > 0)
                    {
                        resp++;
                    }

                }
            }
            return resp;
        }

        /// <summary>
        /// 7.撤销入库操作
        /// </summary>
        /// <param name="recordIdList">入库表RecordIDlist</param>
        public int CancelInStoreOperation(List<string> recordIdList, string userId)
        {
            // Returns how many receipts were reversed. A receipt is reversed by a new outbound
            // document, not by editing the stock figures directly.
            int resp = 0;
            foreach (var recordId in recordIdList)
            {
                //加到ExcuteData
                List<ExcuteData> strSqlList = new List<ExcuteData>();

                // GetStoreIOInfoByRecordID always returns a DataSet with a named header table, so
                // an unknown ID gives zero rows and is skipped below.
                var ds = GetStoreIOInfoByRecordID(recordId);
                var storeIOTable = ds.Tables["BizStoreIO"];
                var storeIODetailTable = ds.Tables["BizStoreIODetail"];
                // A new ID is made on every pass of the loop but is used only when the receipt
                // qualifies.
                var iorDecordID = DefaultFunction.GetGuid();
                // The IsCanceled check stops a receipt from being reversed twice. Only posted
                // receipts can be reversed.
                if (storeIOTable != null && storeIOTable.Rows.Count > 0 && storeIOTable.Rows[0]["IsCanceled"].ToString().Trim() != "1" && StringHelper.IsNotNull(storeIOTable.Rows[0]["AccountUserID"].ToString().Trim()))
                {
                    var storeIOData = storeIOTable.Rows[0];

                    // GetNewIONumber("1") returns an OS-prefixed number, read from the current
                    // maximum before any statement here runs.
                    string IONumber = GetNewIONumber("1");
                    // The reversal document is inserted already checked and posted by the same
                    // user, with IOType 1 and SourceNO set to the original IONumber, so it needs
                    // no further approval.
                    string strSql_ForBiz = "insert into BizStoreIO(RecordID,IONumber,IOType,DoType,VendorID,StoreID,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,InStoreStatus,CheckUserID,CheckDate,AccountUserID,AccountDate,SourceNO) select @recordID,@ioNumber,@ioType,@doType,@vendorID,@storeID,@userID,getDate(),@userID,getDate(),@remark,@InStoreStatus,@userID,getDate(),@userID,getDate(),@SourceNO";
                    SqlParameter[] paramter_ForDetail = {
                                    new SqlParameter("@recordID", iorDecordID),
                                    new SqlParameter("@ioNumber", IONumber),
                                    new SqlParameter("@ioType", "1"),
                                    new SqlParameter("@doType", "56"),//这里默认先写56
                                    new SqlParameter("@vendorID", storeIOData["VendorID"].ToString().Trim()),
                                    new SqlParameter("@storeID", storeIOData["StoreID"].ToString().Trim()),
                                    new SqlParameter("@userID", userId),
                                    new SqlParameter("@remark", "入库单："+storeIOData["IONumber"].ToString().Trim()+" 撤销入库 "+DateTime.Now.ToString()),
                                    new SqlParameter("@InStoreStatus", 1),
                                    new SqlParameter("@SourceNO", storeIOData["IONumber"].ToString().Trim()),
                    };
                    strSqlList.Add(new ExcuteData(strSql_ForBiz, paramter_ForDetail));


                    //把入库状态改成已撤销
                    string strSql_CancelStatus = "update BizStoreIO set IsCanceled='1',Remark=Remark+@Remark where RecordID=@RecordID ";
                    // Besides setting IsCanceled, appends a reversal tag with the current time to
                    // the original receipt's Remark.
                    SqlParameter[] paramter_CancelStatus = {
                            new SqlParameter("@Remark", "【已撤销】"+DateTime.Now.ToString()),
                            new SqlParameter("@RecordID", recordId)
                    };
                    strSqlList.Add(new ExcuteData(strSql_CancelStatus, paramter_CancelStatus));

                    #region biz_IODetail
                    //分配入库明细单的生成
                    foreach (DataRow row in storeIODetailTable.Rows)
                    {
                        var recordDetailID = DefaultFunction.GetGuid();
                        // Reads current stock for the product directly with SqlHelper, outside the
                        // statement list; a missing row counts as 0.
                        object qtyValue = SqlHelper.ExecuteScalar(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), CommandType.Text, "select Qty from BizStore where ProductCode = '" + row["ProductCode"].ToString().Replace("'", "''") + "' and StoreID='" + storeIOData["StoreID"].ToString().Trim().Replace("'", "''") + "'");
                        string beqQtyBefore = qtyValue == null ? "0" : qtyValue.ToString();
                        // The reversal line starts at current stock and ends after the original
                        // quantity is removed: stock 17 and Qty 7 give begQty 17 and endQty 10.
                        // Both values go through Convert.ToInt32, so stock and Qty are read as
                        // whole numbers.
                        string endQtyBefore = (Convert.ToInt32(beqQtyBefore) - Convert.ToInt32(row["Qty"].ToString())).ToString();
                        //不良品
                        double qtyBad = double.Parse(row["QtyBad"].ToString().Trim() == string.Empty ? "0" : row["QtyBad"].ToString().Trim());
                        // qtyBad above treats an empty QtyBad as 0, but only for the amount; the
                        // @qtyBad parameter still receives the stored text.
                        double valueQty = double.Parse(row["Qty"].ToString().Trim());
                        double valuePrice = double.Parse(row["Price"].ToString().Trim());
                        // SumPrice covers good and bad units: Qty 7, QtyBad 1 and Price 2.5 give
                        // 20. Price and CurrencyCode are copied from the original line, so
                        // AddStoreOfOutStore re-prices a line only when that currency is empty or
                        // the price is 0.
                        string strSql_ForDetail_New = "insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,QtyBad,Price,CurrencyCode,SumPrice,begQty,endQty) select @recordDetailID,@recordID,@productCode,@qty,@qtyBad,@Price,@CurrencyCode,@SumPrice,@begQty,@endQty";
                        SqlParameter[] paramter_ForDetail_New = {
                                    new SqlParameter("@recordDetailID", recordDetailID),
                                    new SqlParameter("@recordID", iorDecordID),
                                    new SqlParameter("@productCode",  row["ProductCode"].ToString().Trim()),
                                    new SqlParameter("@qty", row["Qty"].ToString().Trim()),
                                    new SqlParameter("@qtyBad", row["QtyBad"].ToString().Trim()),
                                    new SqlParameter("@Price",row["Price"].ToString().Trim() ),
                                    new SqlParameter("@CurrencyCode", row["CurrencyCode"].ToString().Trim()),
                                    new SqlParameter("@SumPrice", (valueQty+qtyBad)*valuePrice),
                                    new SqlParameter("@begQty", beqQtyBefore),
                                    new SqlParameter("@endQty", endQtyBefore),
                            };
                        strSqlList.Add(new ExcuteData(strSql_ForDetail_New, paramter_ForDetail_New));
                    }
                    #endregion

                    //AddStoreOfOutStore迁移解析后的函数
                    strSqlList.Add(AddStoreOfOutStore(IONumber, userId));

                    #region log日志
                    // A SystemLog row records the user and the original receipt number; MAC is
                    // left empty.
                    var logRecordID = DefaultFunction.GetGuid();
                    var descInfo = "用户“" + userId + "”撤销了入库号为“" + storeIOData["IONumber"].ToString().Trim() + "”的入库操作";

                    string strSql_Log = "insert into SystemLog(RecordID,OperDate,UserID,MAC,Description) select @recordId,GETDATE(),@userID,'',@desc";

                    SqlParameter[] paramter_Log = {
                            new SqlParameter("@recordId", logRecordID),
                            new SqlParameter("@userID", userId),
                            new SqlParameter("@desc", descInfo)
                    };

                    strSqlList.Add(new ExcuteData(strSql_Log, paramter_Log));
                    #endregion

                    // The new header, the cancel flag, the copied lines, the stock deduction for
                    // the new number and the log entry are passed together in that order. The
                    // header and line inserts must come before the stock batch, because it finds
                    // the lines by joining on the new IONumber.
                    if (ExcuteData.ExecuteSqlTrans(strSqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)) > 0)
                    {
                        resp++;
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// 根据RecordID获取入库信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetStoreIOInfoByRecordID(string recordId)
        {
            var storeIOBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            SugarParameter[] param =
            {
                new SugarParameter("@RecordID",recordId)
            };

            // OutStoreDate is the first OutStoreDate of a FBABatchOutStore row tied to this
            // receipt. When there is none, it is the LastOutStoreDate of the FBAStoreOut row whose
            // ShipmentID equals one detail row's SourceID.
            DataSet ds = storeIOBLL.GetDataSetAll($"select a.*,isnull((select top 1 OutStoreDate from FBABatchOutStore b where a.RecordID=b.IORecordID),\r\n            (select LastOutStoreDate from dbo.FBAStoreOut where ShipmentID in(select top 1 SourceID from dbo.BizStoreIODetail where IORecordID=a.RecordID))) OutStoreDate from BizStoreIO a where a.RecordID=@RecordID", param);
            // AccountInStoreOperation, DeleteInStoreOperation, CancelInStoreOperation and
            // SaveInStoreOperation look tables up by these names. A missing receipt still yields a
            // named header table, with no rows.
            ds.Tables[0].TableName = "BizStoreIO";
            // Copy gives a table that belongs to no DataSet, which Tables.Add requires. The same
            // parameter array serves both queries, and detail rows come back sorted by
            // ProductCode.
            DataTable dt = storeIOBLL.QueryDataTable("select d.* from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode  where IORecordID=@RecordID order by d.ProductCode asc ", param).Copy();
            dt.TableName = "BizStoreIODetail";
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// 获取库存数量
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public string GetBizStoreQtyByProductCode(string storeId, string productCode)
        {
            var storeIOBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            SugarParameter[] param =
            {
                new SugarParameter("@StoreID",storeId.Trim()),
                new SugarParameter("@ProductCode",productCode.Trim())
            };

            // A missing BizStore row gives null and so "0". Both inputs are trimmed, so a null
            // store or product code throws.
            object rtq = storeIOBLL.QueryDataObject($"select Qty from BizStore where ProductCode = @ProductCode and StoreID=@StoreID ", param);
            if (rtq != null)
            {
                return rtq.ToString();
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 入库库存更新
        /// </summary>
        /// <param name="IONumber"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public ExcuteData AddStoreOfInStore(string IONumber, string UserID)
        {
            // Only builds the statement; nothing runs here. AccountInStoreOperation executes it in
            // the same ExecuteSqlTrans list as its other updates.
            SqlParameter[] paramters = {
             new SqlParameter("@IONumber", SqlDbType.VarChar,50),
             new SqlParameter("@UserID", UserID)
            };

            // @IONumber is declared VarChar(50) and given its value separately; @UserID stamps the
            // log and stock rows.
            paramters[0].Value = IONumber;

            // Makes posting repeatable. If BizStoreLog already holds rows for this IONumber, the
            // quantities of the latest posting (highest IOTimes) are first taken off stock; the
            // receipt is then logged under the next IOTimes and added again, so posting 5 units
            // twice leaves stock up by 5, not 10. Statement order matters: lines are priced before
            // the average is computed; the average is computed before stock changes, so it sees
            // the old quantity; existing stock rows are updated before missing ones are inserted,
            // so new rows are not counted twice; and the stock cost is copied last.
            string putSql = @"
                        --取出本库存单中最后一次冲减的记录
                        declare @IOTimes int=0
                        select  @IOTimes=isnull(max(IOTimes),0) from BizStoreLog where IONumber = @IONumber
                        if(@IOTimes>0) begin
                        update b set b.Qty=b.Qty-ISNULL(a.Qty,0),b.QtyBad=b.QtyBad-isnull(a.QtyBad,0),b.UpdateDate=getDate() from 
                        (select StoreID,ProductCode,SUM(Qty) Qty,SUM(QtyBad) QtyBad from BizStoreLog where IONumber=@IONumber and IOTimes=@IOTimes
                        group by StoreID,ProductCode
                        ) a inner join BizStore b on a.StoreID=b.StoreID and a.ProductCode=b.ProductCode
                        end
                        set @IOTimes=isnull(@IOTimes,0)+1

                        --更新入库单产品成本

                        update BizStoreIODetail set Price=IsNull(c.BuyPrice,0),SumPrice=IsNull(c.BuyPrice,0)*b.Qty,CurrencyCode='003' From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        left join BizProductItem c on b.ProductCode=c.ProductCode
                        where a.IONumber=@IONumber and ISNULL(b.CurrencyCode,'')=''

                        update BizStoreIODetail set SumPrice=b.Price*b.Qty From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber and ISNULL(b.CurrencyCode,'')!=''

                        --计算入库加权平均成本
                        update e set AvgProductCost=(case when c.RecordID is null or c.Qty<=0
                        then b.Price*cc.Rate 
                        else 
                        case when isnull(c.ProductCost,0)<=0 
                        then (c.Qty*p.BuyPrice+b.SumPrice*cc.Rate)/(c.Qty+b.Qty)
                        else (c.Qty*c.ProductCost+b.SumPrice*cc.Rate)/(c.Qty+b.Qty) end end)
                        From BizStoreIODetail e inner join (
                        select a.StoreID,b.ProductCode,MIN(b.RecordID) RecordID,MIN(b.Price) Price,SUM(b.Qty) Qty,SUM(b.Qty*b.Price) SumPrice from BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber and b.SumPrice>0 
                        group by a.StoreID,b.ProductCode
                        ) b on e.RecordID=b.RecordID
                        inner join CodeCurrency cc on cc.Code=e.CurrencyCode
                        inner join BizProductItem p on b.ProductCode=p.ProductCode
                        left join  BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        --写入库存日志
                        INSERT INTO BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
                        select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,@IOTimes,@UserID,isnull(b.AvgProductCost,0),ISNULL(b.QtyBad,0) From BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber

                        --更新库存
                        update BizStore set Qty=c.Qty+ISNULL(b.Qty,0),QtyBad=c.QtyBad+ISNULL(b.QtyBad,0),UpdateDate=getDate(),UpdateUserID=@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) b inner join BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        INSERT INTO BizStore(RecordID,ProductCode,StoreID,Qty,UpdateUserID,UpdateDate,ProductCost,QtyBad,InputDate,InputUserID)
                        select replace(lower(NEWID()),'-',''),a.ProductCode,a.StoreID,+a.Qty,@UserID,GETDATE(),0,+ISNULL(a.QtyBad,0),GETDATE(),@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) a left join BizStore c on a.StoreID=c.StoreID and a.ProductCode =c.ProductCode
                        where c.RecordID is null

                        --更新库存加权平均成本
                        update BizStore set ProductCost=b.AvgProductCost From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        inner join  BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode
                        where a.IONumber=@IONumber and b.AvgProductCost>0 ";

            // Lines without a CurrencyCode are first priced at the product BuyPrice (0 if none)
            // and given a fixed code. The average then uses lines with SumPrice above 0, grouped
            // per store and product, and is written to the line with the smallest RecordID. No
            // stock row, or stock Qty at or below 0, gives Price times the currency Rate.
            // Otherwise stock 10 at cost 4 plus 10 received at 6 with Rate 1 gives (40 + 60) / 20
            // = 5; a stock cost at or below 0 is replaced by BuyPrice in that formula.
            return new ExcuteData { Paramters = paramters, ExcuteSql = putSql };
        }

        /// <summary>
        /// 出库库存更新
        /// </summary>
        /// <param name="IONumber"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public ExcuteData AddStoreOfOutStore(string IONumber, string UserID)
        {
            // Outbound counterpart of AddStoreOfInStore; CancelInStoreOperation passes it the new
            // reversal number, and it likewise only builds the statement.
            SqlParameter[] paramters = {
             new SqlParameter("@IONumber", SqlDbType.VarChar,50),
             new SqlParameter("@UserID", UserID)
            };

            paramters[0].Value = IONumber;

            // A repeat run first adds back the quantities of the latest logged posting, then logs
            // under the next IOTimes and subtracts. Lines with no currency or a zero price are
            // costed at the store's ProductCost when it is above 0, else at the product BuyPrice:
            // stock cost 5 and Qty 7 give Price 5 and SumPrice 35. Products without a stock row
            // get a new row with negative quantities, and stock cost is then set from the lines'
            // AvgProductCost where it is above 0.
            string putSql = @"
                        --取出本库存单中最后一次冲减的记录
                        declare @IOTimes int=0
                        select  @IOTimes=isnull(max(IOTimes),0) from BizStoreLog where IONumber = @IONumber
                        if(@IOTimes>0) begin
                        update b set b.Qty=b.Qty+ISNULL(a.Qty,0),b.QtyBad=b.QtyBad+isnull(a.QtyBad,0),b.UpdateDate=getDate() from 
                        (select StoreID,ProductCode,SUM(Qty) Qty,SUM(QtyBad) QtyBad from BizStoreLog where IONumber=@IONumber and IOTimes=@IOTimes
                        group by StoreID,ProductCode
                        ) a inner join BizStore b on a.StoreID=b.StoreID and a.ProductCode=b.ProductCode
                        end
                        set @IOTimes=isnull(@IOTimes,0)+1

                         --更新出库单产品成本
                        update BizStoreIODetail set Price=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0) else o.ProductCost end,
                        SumPrice=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0)*b.Qty else o.ProductCost*b.Qty end,CurrencyCode='003',
                        AvgProductCost=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0) else o.ProductCost end 
                        From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        left join BizProductItem c on b.ProductCode=c.ProductCode
                        left join BizStore o on o.ProductCode=b.ProductCode and o.StoreID=a.StoreID
                        where a.IONumber=@IONumber and (ISNULL(b.CurrencyCode,'')='' or IsNull(b.Price,0)=0)

                        --写入库存日志
                        INSERT INTO BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
                        select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,@IOTimes,@UserID,isnull(b.AvgProductCost,0),ISNULL(b.QtyBad,0) From BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber

                        --更新库存
                        update BizStore set Qty=c.Qty-ISNULL(b.Qty,0),QtyBad=c.QtyBad-ISNULL(b.QtyBad,0),UpdateDate=getDate(),UpdateUserID=@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) b inner join BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        INSERT INTO BizStore(RecordID,ProductCode,StoreID,Qty,UpdateUserID,UpdateDate,ProductCost,QtyBad,InputDate,InputUserID)
                        select replace(lower(NEWID()),'-',''),a.ProductCode,a.StoreID,-a.Qty,@UserID,GETDATE(),0,-ISNULL(a.QtyBad,0),GETDATE(),@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) a left join BizStore c on a.StoreID=c.StoreID and a.ProductCode =c.ProductCode
                        where c.RecordID is null

                        --更新库存加权平均成本
                        update BizStore set ProductCost=b.AvgProductCost From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        inner join  BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode
                        where a.IONumber=@IONumber and b.AvgProductCost>0 ";

            return new ExcuteData { Paramters = paramters, ExcuteSql = putSql };
        }

        /// <summary>
        /// 查询入库基本信息
        /// </summary>
        public QUASATOR.Model.BaseData.ReturnResponse QueryInStoreInfo(string RecordID)
        {
            QUASATOR.Model.BaseData.ReturnResponse resp = new ReturnResponse();
            BizStoreIO info = new BizStoreIO();

            var bllInfo = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Uses the same OutStoreDate rule as GetStoreIOInfoByRecordID and adds the vendor
            // name. A null RecordID is treated as empty, and quotes in it are doubled inside the
            // literal.
            string sql = @"select a.*,v.Name as VendorName,isnull((select top 1 OutStoreDate from FBABatchOutStore b where a.RecordID=b.IORecordID),
            (select LastOutStoreDate from dbo.FBAStoreOut where ShipmentID in(select top 1 SourceID from dbo.BizStoreIODetail where IORecordID=a.RecordID))) OutStoreDate 
            from BizStoreIO a   left join BizVendor v on v.VendorID=a.VendorID
            where a.RecordID='" + (RecordID ?? "").Replace("'", "''") + "'";
            var dt = bllInfo.GetSqlJoin(sql);
            // On success, MessageData holds the BizStoreIO object itself; when no row matches, it
            // holds a text saying the document was deleted.
            if (dt.Count > 0)
            {
                info = dt[0];
                resp.IsSuccess = true;
                resp.MessageData = info;
            }
            else
            {
                resp.IsSuccess = false;
                resp.MessageData = "单据已被删除";
            }

            return resp;
        }

        /// <summary>
        /// 查询入库单详细列表及数量
        /// </summary>
        /// <param name="RecordID"></param>
        public QUASATOR.Model.Response.DataListResponse<BizStoreIODetail> QueryInStoreDetail(string RecordID)
        {
            QUASATOR.Model.Response.DataListResponse<BizStoreIODetail> ret = new DataListResponse<BizStoreIODetail>();
            var bll = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Adds the product's Chinese and English names to each line; a null RecordID is sent
            // as an empty string.
            string sql = "select d.*,b.CName,b.EName from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode  where IORecordID=@RecordID";
            SugarParameter[] param =
            {
                new SugarParameter("@RecordID",RecordID ?? "")
            };
            var dt = bll.QueryDataTable(sql, param);

            ret.List = dt.ToDataList<BizStoreIODetail>();
            return ret;
        }

        /// <summary>
        /// 5.公司人员名单
        /// </summary>
        public DataTable GetCompanyUserList(int companyID)
        {
            var bll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // Returns the first result table, holding only UserID and UserName of the users in
            // that company.
            string sql = "select UserID,UserName from SystemUser where CompanyID=@companyId";
            SugarParameter[] param =
            {
                new SugarParameter("@companyId",companyID)
            };

            var ds = bll.GetDataSetAll(sql, param);


            return ds.Tables[0];
        }

        /// <summary>
        /// 保存入库操作
        /// </summary>
        public QUASATOR.Model.BaseData.ReturnResponse SaveInStoreOperation(SaveInStore model, string userId)
        {
            QUASATOR.Model.BaseData.ReturnResponse ret = new ReturnResponse();

            List<ExcuteData> sqlList = new List<ExcuteData>();
            var ds = GetStoreIOInfoByRecordID(model.RecordID);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["BizStoreIO"] != null && ds.Tables["BizStoreIO"].Rows.Count > 0)
            {
                // Only an unchecked receipt may be edited; a checked or posted one returns a
                // failure message and nothing changes.
                if (StringHelper.IsNull(ds.Tables["BizStoreIO"].Rows[0]["CheckUserID"].ToString()))
                {
                    // IONumber, IOType and DoType are kept; only the store, date, vendor and
                    // remark are replaced.
                    string strSql_ForBiz = "update BizStoreIO set StoreID=@StoreID,InputDate=@InputDate,VendorID=@VendorID,Remark=@Remark,UpdateDate=getdate(),UpdateUserID=@UserID where RecordID=@RecordID ";
                    SqlParameter[] paramter_ForBiz = {
                            new SqlParameter("@StoreID", model.StoreID),
                            new SqlParameter("@InputDate", model.InputDate),
                            new SqlParameter("@VendorID", model.VendorID),
                            new SqlParameter("@Remark", model.Remark),
                            new SqlParameter("@UserID", userId),
                            new SqlParameter("@RecordID", model.RecordID)
                    };

                    sqlList.Add(new ExcuteData(strSql_ForBiz, paramter_ForBiz));

                    // Lines are replaced wholesale: every existing line is deleted and
                    // model.Details is inserted with new IDs, so an empty Details list leaves the
                    // receipt with no lines. The new lines carry no Price or CurrencyCode, which
                    // AddStoreOfInStore fills from the product BuyPrice when the receipt is
                    // posted.
                    string strSql_ForDetail_del = "delete BizStoreIODetail where IORecordID= @IORecordID ";
                    SqlParameter[] paramter_ForDetail_del = {
                            new SqlParameter("@IORecordID", model.RecordID)
                    };

                    sqlList.Add(new ExcuteData(strSql_ForDetail_del, paramter_ForDetail_del));

                    foreach (var detail in model.Details)
                    {
                        string strSql_ForDetail = @"insert BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,Remark)
                                             select @RecordID,@IORecordID,@ProductCode,@Qty,@Remark ";
                        SqlParameter[] paramter_ForDetail = {
                            new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                            new SqlParameter("@IORecordID", model.RecordID),
                            new SqlParameter("@ProductCode", detail.ProductCode),
                            new SqlParameter("@Remark", detail.Remark),
                            new SqlParameter("@Qty", detail.Qty)
                    };

                        sqlList.Add(new ExcuteData(strSql_ForDetail, paramter_ForDetail));
                    }

                    try
                    {
                        // The returned count is not checked; success here means only that no
                        // exception was thrown.
                        ExcuteData.ExecuteSqlTrans(sqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                        ret.IsSuccess = true;
                        ret.MessageData = "保存成功！";
                    }
                    catch (Exception ex)
                    {
                        ret.IsSuccess = false;
                        ret.MessageData = "保存失败：" + ex.Message;
                    }

                }
                else
                {
                    ret.IsSuccess = false;
                    ret.MessageData = "保存失败：入库单已被核准！";
                }
            }
            else
            {
                ret.IsSuccess = false;
                ret.MessageData = "保存失败：入库单已被删除！";
            }

            return ret;
        }

        /// <summary>
        /// 新增入库操作
        /// </summary>
        public QUASATOR.Model.BaseData.ReturnResponse AddInStoreOperation(SaveInStore model, string userId)
        {
            QUASATOR.Model.BaseData.ReturnResponse ret = new ReturnResponse();

            List<ExcuteData> sqlList = new List<ExcuteData>();
            string recordID = DefaultFunction.GetGuid();
            // Takes the number before the insert, from the current maximum for the IS prefix in
            // the current month.
            var ionumber = GetNewIONumber("0");
            // The new receipt has no CheckUserID, so it starts unchecked and appears under Status
            // "1" in GetInStoreList. DoType 3 is one of the codes that list names in its CASE.
            string strSql_ForBiz = @"insert BizStoreIO (RecordID,IONumber,IOType,DoType,VendorID,StoreID,InputDate,InputUserID,UpdateDate,UpdateUserID,Remark)  
                                          select @RecordID,@IONumber,@IOType,@DoType,@VendorID,@StoreID,@InputDate,@InputUserID,getDate(),@UpdateUserID,@Remark ";
            SqlParameter[] paramter_ForBiz = {
                            new SqlParameter("@RecordID", recordID),
                            new SqlParameter("@IONumber", ionumber),
                            new SqlParameter("@IOType", "0"),
                            new SqlParameter("@DoType", "3"),
                            new SqlParameter("@VendorID", model.VendorID),
                            new SqlParameter("@StoreID", model.StoreID),
                            new SqlParameter("@InputDate", model.InputDate),
                            new SqlParameter("@InputUserID", userId),
                            new SqlParameter("@UpdateUserID", userId),
                            new SqlParameter("@Remark", model.Remark)
                    };

            sqlList.Add(new ExcuteData(strSql_ForBiz, paramter_ForBiz));

            // Lines are stored with product, quantity and remark only; price and currency stay
            // empty until posting.
            foreach (var detail in model.Details)
            {
                string strSql_ForDetail = @"insert BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,Remark)
                                             select @RecordID,@IORecordID,@ProductCode,@Qty,@Remark ";
                SqlParameter[] paramter_ForDetail = {
                            new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                            new SqlParameter("@IORecordID", recordID),
                            new SqlParameter("@ProductCode", detail.ProductCode),
                            new SqlParameter("@Remark", detail.Remark),
                            new SqlParameter("@Qty", detail.Qty)
                    };

                sqlList.Add(new ExcuteData(strSql_ForDetail, paramter_ForDetail));
            }

            try
            {
                ExcuteData.ExecuteSqlTrans(sqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                ret.IsSuccess = true;
                ret.MessageData = "保存成功！";
            }
            catch (Exception ex)
            {
                ret.IsSuccess = false;
                ret.MessageData = "保存失败：" + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// 获取新的出库入库或者调拨单的编码
        /// </summary>
        /// <returns></returns>
        public string GetNewIONumber(string strIOType)
        {
            var bll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string iONumber = string.Empty;
            string number = string.Empty;

            // The body of the prefix is the last two digits of the year and the two-digit month,
            // so numbering restarts every month.
            iONumber = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0');

            // Type "0" gets IS, "1" gets OS and "2" gets CS; any other value leaves only the
            // year-month part.
            if (strIOType.Trim() == "0")
            {
                iONumber = "IS" + iONumber;
            }
            if (strIOType.Trim() == "1")
            {
                iONumber = "OS" + iONumber;
            }
            if (strIOType.Trim() == "2")
            {
                iONumber = "CS" + iONumber;
            }

            // MAX compares text, which works because every number with this prefix has the same
            // length.
            string strSql = "select MAX(IONumber) IONumber from BizStoreIO where IOType = @IOType AND IONumber LIKE @IONumberPrefix";
            SugarParameter[] param =
            {
                new SugarParameter("@IOType",strIOType.Trim()),
                new SugarParameter("@IONumberPrefix",iONumber + "%")
            };
            DataTable dt = bll.QueryDataTable(strSql, param);
            if (dt != null && dt.Rows.Count > 0)
            {
                // An aggregate without GROUP BY always returns one row, NULL when nothing matches.
                // That NULL reads as an empty string and starts the sequence at 000001.
                number = dt.Rows[0]["IONumber"].ToString().Trim();
                if (number.Trim() == string.Empty)
                {
                    iONumber = iONumber + "000001";
                }
                else
                {
                    // The last six characters are the sequence: a maximum ending in 000041 yields
                    // 000042.
                    number = number.Substring(number.Length - 6, 6);
                    number = Convert.ToString((Convert.ToInt32(number) + 1)).PadLeft(6, '0');

                    iONumber = iONumber + number;
                }
            }

            return iONumber;
        }

        /// <summary>
        /// 获取产品标签模板
        /// </summary>
        /// <param name="recordId">LocalProductLabelSet.RecordID</param>
        /// <returns>The template, or null when no row has that RecordID.</returns>
        public QUASATOR.Model.StoreManage.Response.LocalProductLabelSet GetLocalProductLabelSet(string recordId)
        {
            var bll = new BaseBLL<QUASATOR.Model.StoreManage.Response.LocalProductLabelSet>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "select * from LocalProductLabelSet where RecordID=@RecordID";
            SugarParameter[] param =
            {
                new SugarParameter("@RecordID",recordId ?? "")
            };
            var list = bll.QueryDataTable(sql, param).ToDataList<QUASATOR.Model.StoreManage.Response.LocalProductLabelSet>();
            // Only the first matching row is used; a null ID is sent as an empty string.
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 检查标签模板是否有效
        /// </summary>
        /// <remarks>
        /// Sizes are millimetres. The label must fit on the page, print at least one item, and the
        /// printed rows (stacked as GetRowContentNew lays them out) must fit in the label height.
        /// MessageData holds the reason when IsSuccess is false.
        /// </remarks>
        public ReturnResponse CheckLabel(QUASATOR.Model.StoreManage.Response.LocalProductLabelSet label)
        {
            ReturnResponse resp = new ReturnResponse();
            // Sizes at or below zero are rejected first. For templates that pass, this also keeps
            // GetRowContentNew's PageWidth / ObjectWidth from dividing by zero. The checks run in
            // order, and the first failure returns.
            if (label.PageWidth <= 0 || label.PageHeight <= 0 || label.ObjectWidth <= 0 || label.ObjectHeight <= 0)
            {
                resp.MessageData = "标签模板的纸张或标签尺寸设置错误！";
                return resp;
            }
            if (label.ObjectWidth > label.PageWidth || label.ObjectHeight > label.PageHeight)
            {
                resp.MessageData = "标签尺寸不能大于纸张尺寸！";
                return resp;
            }
            // At least one of the five print flags must be exactly 1; any other value counts as
            // off.
            if (label.IsPrintBarcode != 1 && label.IsPrintSKU != 1 && label.IsPrintProductName != 1 && label.IsPrintCNProductName != 1 && label.IsPrintKCapacity != 1)
            {
                resp.MessageData = "标签模板没有设置任何打印内容！";
                return resp;
            }
            // The SKU and K value rows take their height from the font, so only the barcode and
            // the two name rows need a height of their own above 0.
            if ((label.IsPrintBarcode == 1 && (label.BarcodeHeight ?? 0) <= 0)
                || (label.IsPrintProductName == 1 && (label.ProductNameHeight ?? 0) <= 0)
                || (label.IsPrintCNProductName == 1 && (label.CNProductNameHeight ?? 0) <= 0))
            {
                resp.MessageData = "标签模板的打印内容高度设置错误！";
                return resp;
            }
            // Barcode 10, SKU at font 8 (3.39) and English name 5 give 18.39, which fits a 20 mm
            // label but not an 18 mm one. GetLabelRows also writes label.FontHeight as it runs.
            double rowsHeight = 0;
            foreach (var row in GetLabelRows(label))
            {
                rowsHeight += row.Height;
            }
            if (rowsHeight > (double)label.ObjectHeight)
            {
                resp.MessageData = "打印内容的总高度超出了标签高度！";
                return resp;
            }
            resp.IsSuccess = true;
            return resp;
        }

        /// <summary>
        /// 生成标签打印模板
        /// </summary>
        /// <remarks>
        /// Builds a FastReport template (.frx XML) with one data band over the data source "View"
        /// (columns ProductCode, ProductName, CNProductName, KCapacity, Qty). The band is one label
        /// of ObjectWidth x ObjectHeight millimetres, repeated across the page as many times as it
        /// fits; its rows are the printed items stacked from the top in the order barcode, SKU,
        /// English name, Chinese name, K value. The barcode is BarcodeWidth wide, centred.
        /// </remarks>
        public string GetRowContentNew(QUASATOR.Model.StoreManage.Response.LocalProductLabelSet label)
        {
            // PaperWidth and PaperHeight are written in millimetres, while band and object
            // geometry are converted to pixels at 96 per inch, about 3.78 px per millimetre; 50 mm
            // becomes 188.98. InvariantCulture keeps a dot as the decimal separator whatever the
            // server culture.
            const double pxPerMm = 96 / 25.4;
            Func<double, string> px = mm => Math.Round(mm * pxPerMm, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
            double labelWidth = (double)label.ObjectWidth;
            // A FontSize of 0 or less falls back to 8 pt, the same default GetLabelRows uses, so
            // the row heights and the printed font agree.
            int fontSize = label.FontSize > 0 ? label.FontSize : 8;

            // Columns.Count is how many labels fit across the page, at least 1: a 100 mm page and
            // a 30 mm label give 3. Each column is exactly one label wide and the page margins are
            // zero, so labels sit side by side from the left edge.
            var band = new System.Xml.Linq.XElement("DataBand",
                new System.Xml.Linq.XAttribute("Name", "Data1"),
                new System.Xml.Linq.XAttribute("Width", px(labelWidth)),
                new System.Xml.Linq.XAttribute("Height", px((double)label.ObjectHeight)),
                new System.Xml.Linq.XAttribute("DataSource", "View"),
                new System.Xml.Linq.XAttribute("Columns.Count", Math.Max(1, (int)(label.PageWidth / label.ObjectWidth))),
                new System.Xml.Linq.XAttribute("Columns.Width", px(labelWidth)));
            // top is the running offset in millimetres, so each row starts where the previous one
            // ended; index runs across all rows, keeping object names unique.
            double top = 0;
            int index = 1;
            foreach (var row in GetLabelRows(label))
            {
                if (row.Column == "Barcode")
                {
                    // A null BarcodeWidth means the full label width. The width is clamped between
                    // 0 and the label width and then centred, so a 40 mm barcode on a 50 mm label
                    // starts 5 mm in.
                    double barcodeWidth = Math.Min(labelWidth, Math.Max(0, (double)(label.BarcodeWidth ?? label.ObjectWidth)));
                    // ShowText is false, so the code appears as readable text only when the SKU
                    // row is printed.
                    band.Add(new System.Xml.Linq.XElement("BarcodeObject",
                        new System.Xml.Linq.XAttribute("Name", "Barcode" + index),
                        new System.Xml.Linq.XAttribute("Left", px((labelWidth - barcodeWidth) / 2)),
                        new System.Xml.Linq.XAttribute("Top", px(top)),
                        new System.Xml.Linq.XAttribute("Width", px(barcodeWidth)),
                        new System.Xml.Linq.XAttribute("Height", px(row.Height)),
                        new System.Xml.Linq.XAttribute("DataColumn", "View.ProductCode"),
                        new System.Xml.Linq.XAttribute("ShowText", "false"),
                        new System.Xml.Linq.XAttribute("Barcode", "Code128"),
                        new System.Xml.Linq.XAttribute("Barcode.AutoEncode", "true")));
                }
                else
                {
                    // Text rows span the full label width, are centred both ways and bind to the
                    // View column with the same name as the row.
                    band.Add(new System.Xml.Linq.XElement("TextObject",
                        new System.Xml.Linq.XAttribute("Name", "Text" + index),
                        new System.Xml.Linq.XAttribute("Left", "0"),
                        new System.Xml.Linq.XAttribute("Top", px(top)),
                        new System.Xml.Linq.XAttribute("Width", px(labelWidth)),
                        new System.Xml.Linq.XAttribute("Height", px(row.Height)),
                        new System.Xml.Linq.XAttribute("Text", "[View." + row.Column + "]"),
                        new System.Xml.Linq.XAttribute("HorzAlign", "Center"),
                        new System.Xml.Linq.XAttribute("VertAlign", "Center"),
                        new System.Xml.Linq.XAttribute("Font", "Arial, " + fontSize + "pt")));
                }
                top += row.Height;
                index++;
            }

            var dataSource = new System.Xml.Linq.XElement("TableDataSource",
                new System.Xml.Linq.XAttribute("Name", "View"),
                new System.Xml.Linq.XAttribute("ReferenceName", "View"),
                new System.Xml.Linq.XAttribute("Enabled", "true"));
            // The text objects refer to these columns by name, so renaming one here means renaming
            // it in GetLabelRows as well.
            foreach (var column in new[] { "ProductCode", "ProductName", "CNProductName", "KCapacity" })
            {
                dataSource.Add(new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", column), new System.Xml.Linq.XAttribute("DataType", "System.String")));
            }
            dataSource.Add(new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", "Qty"), new System.Xml.Linq.XAttribute("DataType", "System.Int32")));

            // The report name falls back to ProductLabel when LableName is null; the result is the
            // XML text without an XML declaration.
            var report = new System.Xml.Linq.XElement("Report",
                new System.Xml.Linq.XAttribute("ScriptLanguage", "CSharp"),
                new System.Xml.Linq.XAttribute("ReportInfo.Name", label.LableName ?? "ProductLabel"),
                new System.Xml.Linq.XElement("Dictionary", dataSource),
                new System.Xml.Linq.XElement("ReportPage",
                    new System.Xml.Linq.XAttribute("Name", "Page1"),
                    new System.Xml.Linq.XAttribute("PaperWidth", label.PageWidth.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("PaperHeight", label.PageHeight.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("LeftMargin", "0"),
                    new System.Xml.Linq.XAttribute("TopMargin", "0"),
                    new System.Xml.Linq.XAttribute("RightMargin", "0"),
                    new System.Xml.Linq.XAttribute("BottomMargin", "0"),
                    band));
            return report.ToString();
        }

        /// <summary>
        /// The printed rows of a label, top to bottom, with their heights in millimetres. The
        /// barcode and the names use their own heights; the SKU and K value rows take one line of
        /// the template's font (FontHeight: the font size in points as millimetres, times 1.2).
        /// </summary>
        private List<(string Column, double Height)> GetLabelRows(QUASATOR.Model.StoreManage.Response.LocalProductLabelSet label)
        {
            // Writes the computed height back to the label object, so both CheckLabel and
            // GetRowContentNew leave it set. Font 8 gives 8 × 25.4 / 72 × 1.2 = 3.39 mm, and font
            // 10 gives 4.23.
            label.FontHeight = Math.Round((label.FontSize > 0 ? label.FontSize : 8) * 25.4 / 72 * 1.2, 2);
            var rows = new List<(string Column, double Height)>();
            // This row order fixes both the printed order and the height sum in CheckLabel. A
            // missing height becomes 0, which CheckLabel rejects for the barcode and name rows.
            if (label.IsPrintBarcode == 1) rows.Add(("Barcode", (double)(label.BarcodeHeight ?? 0)));
            if (label.IsPrintSKU == 1) rows.Add(("ProductCode", label.FontHeight));
            if (label.IsPrintProductName == 1) rows.Add(("ProductName", (double)(label.ProductNameHeight ?? 0)));
            if (label.IsPrintCNProductName == 1) rows.Add(("CNProductName", (double)(label.CNProductNameHeight ?? 0)));
            if (label.IsPrintKCapacity == 1) rows.Add(("KCapacity", label.FontHeight));
            return rows;
        }
    }
}
