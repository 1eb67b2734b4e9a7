/*
 * Reads and writes purchase plans: a header table BizPurchasePlan, its lines in
 * BizPurchasePlanDetail and an audit log. Every method decrypts tokenResponse.DBconnstr and opens
 * its own query, so no state is shared between calls except that connection string. Paged list
 * queries build a T-SQL batch that collects filters in @SqlCondition, runs them with exec, and
 * returns one page plus a total count as a second result set. Writes are queued as parameterized
 * statements and run in one transaction through UserDbHelperSQL.ExecuteSqlTran or
 * ExcuteData.ExecuteSqlTrans. Import runs GetImportProductConvertData, which validates and fills
 * the rows, then ImportPO, which writes one plan per arrival date, store and plan type.
 */
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.PurchaseManage;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace QUASATOR.Business.Purchase
{
    /// <summary>
    /// Keeps no fields of its own. Every method takes its database from tokenResponse.DBconnstr,
    /// which one of the two constructors sets, and passes it through ToDBConneactionDESDecrype
    /// before each use.
    /// </summary>
    public class PurchasePlanBussiness : BaseBussiness
    {
        /// <summary>
        /// Writes MainDBConn into the tokenResponse object that already exists, so later calls use
        /// the default database. Because every method decrypts DBconnstr, MainDBConn must be in the
        /// same encoded form as a token's connection string.
        /// </summary>
        public PurchasePlanBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces tokenResponse with the caller's token, so every later query goes to that
        /// token's DBconnstr.
        /// </summary>
        public PurchasePlanBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }


        /// <summary>
        /// 是否多级审核
        /// </summary>
        /// <returns></returns>
        public string GetIsMutilLevelAudit()
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string isMutilLevel = string.Empty;
            string sql = @" select top 1 IsMultiLevelAudit from PurchasingSetting  ";
            DataTable dataTable = purchasePlanBLL.QueryDataTable(sql);
            if (dataTable.Rows.Count > 0) { isMutilLevel = dataTable.Rows[0]["IsMultiLevelAudit"].ToString(); }
            return isMutilLevel;
        }

        /// <summary>
        /// 根据计划单号获取日志
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public DataTable GetAuditLogByRecordID(string recordID)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = $"select * from BizPurchasePlanAuditLog where PlanRecordID='{SqlEscape(recordID)}' order by AuditDate asc ";
            return purchasePlanBLL.QueryDataTable(sql);
        }

        /// <summary>
        /// 获取Y报价计划单列表
        /// </summary>
        /// <param name="req">查询条件</param>
        /// <returns></returns>
        public DataListResponse<BizPurchasePlan> GetBizPurchasePlanList(QueryPurchasePlan req)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<BizPurchasePlan> listResponse = new DataListResponse<BizPurchasePlan>();
            // Template with {0} for an optional top clause and {1} for the column list. It is
            // filled three times: for the page query, for the not-in subquery that skips earlier
            // pages, and for the count. Anything appended to sql therefore applies to all three.
            string sql = @"select {0} {1} from BizPurchasePlan a left join PurchasePlanAuditSegment b on a.AuditSegmentRecordID=b.RecordID  ";
            string colsql = @" b.SegmentName, b.AuditUserID,a.* ";
            string orderby = @" order by a.InputDate desc ";

            // The batch declares @ExecSql as the final statement and @SqlCondition as the filter
            // text that is shared by the page query, the skip subquery and the count. Both start
            // empty, so each filter adds its own leading " and". "set nocount on" keeps row-count
            // messages from the set statements out of the results.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("set nocount on\n");
            strSql.Append("declare @ExecSql varchar(max)\n");
            strSql.Append("declare @SqlCondition varchar(max)\n");
            strSql.Append("set @ExecSql = ''  --初始化\n");
            strSql.Append("set @SqlCondition = ''  --初始化\n");

            // The default order is newest InputDate first. A SortField replaces it with a
            // bracket-quoted column and an asc or desc direction from SqlOrderBy.
            if (StringHelper.IsNotNull(req.SortField))
            {
                orderby = SqlOrderBy(req.SortField, req.SortType);
            }

            // IsValid is part of the template, not of @SqlCondition. Each doubled quote becomes a
            // single quote inside @ExecSql. Example: cbStop "1" gives where a.IsValid = '1' at
            // exec time. A null cbStop goes through Convert.ToString and becomes an empty string,
            // giving IsValid = ''.
            sql += " where a.IsValid = ''" + SqlEscapeNested(req.cbStop) + "''\n";
            //计划单号
            if (StringHelper.IsNotNull(req.PLanNumber))
            {
                // Substring match on the plan number. The four quotes on each side become ' around
                // %value% after the outer literal is parsed.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.PLNumber like ''%" + SqlEscapeNested(req.PLanNumber.Trim()) + "%'''\n");
            }
            //开始日期
            if (StringHelper.IsNotNull(req.CreateDateFrom))
            {
                // A bare day gets " 0:00:00" appended here and CreateDateTo gets " 23:59:59", so a
                // From and To of the same day include that whole day.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.InputDate >= ''" + SqlEscapeNested(req.CreateDateFrom.Trim()) + " 0:00:00'''\n");
            }
            //结束日期
            if (StringHelper.IsNotNull(req.CreateDateTo))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.InputDate <= ''" + SqlEscapeNested(req.CreateDateTo.Trim()) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                // A plan matches when at least one of its detail lines has this vendor. The header
                // itself has no vendor column in this query.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizPurchasePlanDetail where PRecordID=a.RecordID and VendorID=''" + SqlEscapeNested(req.VendorID) + "'') '\n");
            }
            //仓
            if (StringHelper.IsNotNull(req.StoreCode))
            {
                // A single value inside in (...), which behaves as equality with StoreCode.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.StoreCode in (''" + SqlEscapeNested(req.StoreCode.Trim()) + "'') '\n");
            }

            //状态
            if (req.IsMultiLevelAudit == "0")
            {
                // Single-level filter. State "2" means Status '0' with a non-empty CheckUserID (a
                // NULL CheckUserID fails the != test). State "0" means Status '0' with a NULL or
                // empty CheckUserID. Any other state is compared to Status as given. The export's
                // status column in single-level mode uses the same split.
                if (StringHelper.IsNotNull(req.OrderState))
                {
                    if (req.OrderState == "2")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and a.Status = ''0'' and a.CheckUserID!='''' '\n");
                    }
                    else if (req.OrderState == "0")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and a.Status = ''0'' and isnull(a.CheckUserID,'''')='''' '\n");
                    }
                    else
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and a.Status = ''" + SqlEscapeNested(req.OrderState) + "'''\n");
                    }
                }
            }
            else
            {
                // Multi-level filter. Only states "0" to "3" add a condition; any other value
                // leaves status unfiltered. States 0 to 2 all require Status '0', and state 3
                // requires Status '1'.
                if (StringHelper.IsNotNull(req.OrderState))
                {
                    if (req.OrderState == "0")
                    {
                        // State "0" matches a plan that is not confirmed and has no AuditStatus,
                        // or one whose AuditStatus is '1'. This is the same test
                        // IsPLIsCanModifiedInMultiCheck uses, plus Status '0'.
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  a.Status = ''0'' and ((isnull(a.CheckUserID,'''')='''' and isnull(a.AuditStatus,'''')='''') or isnull(a.AuditStatus,'''')=''1'') '\n");
                    }
                    else if (req.OrderState == "1")
                    {
                        // State "1" matches plans whose AuditStatus is '0'.
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  a.Status = ''0'' and  isnull(a.AuditStatus,'''')=''0'' '\n");
                    }
                    else if (req.OrderState == "2")
                    {
                        // State "2" matches plans that are confirmed (CheckUserID set) and have no
                        // AuditStatus.
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  a.Status = ''0'' and  isnull(a.AuditStatus,'''')='''' and  a.CheckUserID!='''' '\n");
                    }
                    else if (req.OrderState == "3")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  a.Status = ''1'''\n");
                    }
                }
            }
            //产品编号
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // A plan matches when any of its detail lines has a product code containing the
                // text.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists (select * from BizPurchasePlanDetail where ProductCode like ''%" + SqlEscapeNested(req.ProductCode.Trim()) + "%'' and PRecordID=a.RecordID)'\n");
            }
            //产品名称
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // Goes from detail line to product item so that a plan matches on the Chinese name
                // (CName) of any product it contains.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from BizPurchasePlanDetail bppd where  PRecordID=a.RecordID and  exists(select 1 from BizProductItem bpi where  bppd.ProductCode=bpi.ProductCode and bpi.CName like ''%" + SqlEscapeNested(req.ProductName.Trim()) + "%''))'\n");
            }
            //创建人
            if (StringHelper.IsNotNull(req.InputUser))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.InputUserID = ''" + SqlEscapeNested(req.InputUser) + "'''\n");
            }
            // IsOnlySelf carries a user id and is matched against InputUserID just like InputUser.
            // If both are set to different users, no plan can match.
            if (StringHelper.IsNotNull(req.IsOnlySelf))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and a.InputUserID = ''" + SqlEscapeNested(req.IsOnlySelf) + "'''\n");
            }

            // PageNum 0 drops the top clause and returns every match. Otherwise the text ' +
            // str(PageSize) + ' splices the page size into @ExecSql at run time. Example: PageSize
            // 20 gives select top 20 b.SegmentName, ... when executed.
            strSql.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : ("top ' + str(" + req.PageSize + ") + '"), colsql) + "'\n");

            // Pages 0 and 1 need no skipping. For later pages, a not-in subquery with the same
            // filter and order removes the first (PageNum-1)*PageSize record ids. Example: PageNum
            // 3, PageSize 20 excludes the first 40 ids and takes the top 20 of the rest, which are
            // rows 41 to 60.
            if (req.PageNum <= 1)
            {
                strSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
            }
            else
            {
                strSql.Append("set @ExecSql = @ExecSql + ' and  a.RecordID not in (" + string.Format(sql, ("top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '"), "a.RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
            }
            // The count select is appended to the same @ExecSql without a top. exec therefore
            // returns two result sets: the page as Tables[0] and the unnamed count as Tables[1].
            strSql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            strSql.Append("exec(@ExecSql)\n");

            try
            {
                DataSet dataSet = purchasePlanBLL.GetDataSetAll(strSql.ToString());
                #region 取主单产品总金额和总数量
                // Collects the page's plan ids for a second batch. That batch sums Qty*Price per
                // plan and per currency, with a NULL price counted as 0, and also loads
                // CodeCurrency for exchange rates. An empty page produces in (''), which matches
                // no lines.
                List<string> recordids = new List<string>();//用于存放recordid
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    recordids.Add(dr["RecordID"].ToString().Trim());
                }
                StringBuilder sb = new StringBuilder();
                sb.Append("select PRecordID,  SUM(Qty *isnull(Price,0)) as Amount ,CurrencyCode,SUM(Qty) Qty from BizPurchasePlanDetail \n");
                sb.Append("where PRecordID in ('" + string.Join("','", recordids.ToArray()) + "') \n");
                sb.Append("group by PRecordID ,CurrencyCode \n");
                sb.Append("select * from CodeCurrency \n");

                // The columns are added before filling, so plans without matching detail rows keep
                // DBNull in Amount, Currency and Qty.
                dataSet.Tables[0].Columns.Add("Amount", typeof(double));
                dataSet.Tables[0].Columns.Add("Currency", typeof(string));
                dataSet.Tables[0].Columns.Add("Qty", typeof(int));
                DataSet ds = purchasePlanBLL.GetDataSetAll(sb.ToString());
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        // Gets this plan's summed rows, one per distinct CurrencyCode on its
                        // lines.
                        DataRow[] drs = ds.Tables[0].Select("PRecordID='" + dr["RecordID"].ToString().Trim() + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            // The first line with a non-blank currency fixes the plan's display
                            // currency and its Rate. Later amounts in other currencies are
                            // converted into it. Qty adds up across all currency rows.
                            string Currency = "";//量纲
                            double rate = 0;//量纲汇率
                            string CName = "";//量纲名称
                            double IntQty = 0; //量纲数量
                            int Qty = 0;//数量
                            foreach (DataRow Detailsdr in drs)
                            {
                                Qty += int.Parse(Detailsdr["Qty"].ToString().Trim());
                                // Sets the base currency the first time a non-blank code is seen.
                                // A blank code hits continue and stays empty, so the next row is
                                // tried. Its amount is not added, but its Qty already was. Every
                                // non-blank code must exist in CodeCurrency; otherwise codedr is
                                // empty and indexing it throws.
                                if (Currency.Trim() == "")
                                {
                                    //这次循环第一次进入
                                    Currency = Detailsdr["CurrencyCode"].ToString().Trim();
                                    if (Currency.Trim() == "") { continue; }
                                    DataRow[] codedr = ds.Tables[1].Select("Code='" + Currency + "'");
                                    rate = double.Parse(codedr[0]["Rate"].ToString().Trim());
                                    CName = codedr[0]["EName"].ToString().Trim();
                                }
                                //判断是否引起量纲变换
                                if (Currency != Detailsdr["CurrencyCode"].ToString().Trim())
                                {
                                    // Amount in another currency is scaled by itemrate / rate.
                                    // Example: base rate 1 with amount 100, plus a second currency
                                    // with Rate 7 and amount 10, gives 100 + 10*7/1 = 170. Rows
                                    // with a blank currency after the base is set add nothing.
                                    if (Detailsdr["CurrencyCode"].ToString().Trim() != "")
                                    {
                                        DataRow[] coderows = ds.Tables[1].Select("Code='" + Detailsdr["CurrencyCode"].ToString().Trim() + "'");
                                        double itemrate = double.Parse(coderows[0]["Rate"].ToString().Trim());
                                        IntQty = IntQty + double.Parse(Detailsdr["Amount"].ToString().Trim()) * itemrate / rate;
                                    }
                                }
                                else
                                {
                                    // Rows already in the base currency add their amount
                                    // unchanged, including the first row that set the base.
                                    IntQty = IntQty + double.Parse(Detailsdr["Amount"].ToString().Trim());
                                }

                            }
                            // Stores the converted total rounded to 4 decimal places, the EName of
                            // the base currency (empty when every line's currency is blank), and
                            // the summed quantity.
                            dr["Amount"] = Math.Round(IntQty, 4);
                            dr["Currency"] = CName;
                            dr["Qty"] = Qty;
                        }
                    }

                }
                #endregion
                // The count comes from the first batch's second result set, which has no column
                // name, so it is read as "column1". The cast needs count(1) to arrive as an int.
                listResponse.Total = (int)(dataSet.Tables[1].Rows[0]["column1"]);
                listResponse.List = dataSet.Tables[0].ToDataList<BizPurchasePlan>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取计划单实体
        /// </summary>
        /// <param name="recordId">计划单GUID</param>
        /// <returns></returns>
        public BizPurchasePlan GetModel(string recordId)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            BizPurchasePlan purchasePlan = new BizPurchasePlan();
            string sqlSearch = @"select * from BizPurchasePlan where RecordID='" + SqlEscape(recordId) + "'";
            DataTable dataTable = purchasePlanBLL.QueryDataTable(sqlSearch.ToString());
            if (dataTable.Rows.Count > 0) { purchasePlan = dataTable.ToDataList<BizPurchasePlan>()[0]; }
            return purchasePlan;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="recordIDS"></param>
        /// <returns></returns>
        public ReturnResponse DelPurchasePlan(List<string> recordIDS)
        {
            ReturnResponse returnResponse = new ReturnResponse();
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
           
            try
            {
                StringBuilder strSql = new StringBuilder();
                for (int i = 0; i < recordIDS.Count; i++)
                {
                    strSql.Append($"delete from BizPurchasePlanAuditLog where PlanRecordID='{SqlEscape(recordIDS[i])}'\n");
                    strSql.Append($"delete from BizPurchasePlanDetail where PRecordID='{SqlEscape(recordIDS[i])}'\n");
                    strSql.Append($"delete from BizPurchasePlan where RecordID='{SqlEscape(recordIDS[i])}'\n");
                }
                purchasePlanBLL.ExecuteNonQuery(strSql.ToString());
                returnResponse.IsSuccess = true;
            }
            catch (Exception)
            {
                returnResponse.IsSuccess = false;
            }
            return returnResponse;
        }

        /// <summary>
        /// 校验计划单详情数据是否都填写：单价、币种
        /// </summary>
        /// <param name="RecordID">选中的计划单RecordID</param>
        /// <returns></returns>
        public List<string> CheckPurchasePlanIsCanCheck(string RecordID)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = @" select * from dbo.BizPurchasePlanDetail where PrecordID='" + SqlEscape(RecordID) + "' and (price is null or isnull(CurrencyCode,'')='')";
            DataTable dt = purchasePlanBLL.QueryDataTable(sql.ToString());
            List<string> messageList = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                string message = "计划单号：" + dr["PLNumber"].ToString() + "；产品编号：" + dr["ProductCode"].ToString().Trim();
                if (string.IsNullOrEmpty(dr["Price"].ToString().Trim())) { message += "  单价为空！"; }
                if (string.IsNullOrEmpty(dr["CurrencyCode"].ToString().Trim())) { message += "  币种为空！"; }

                messageList.Add(message);
            }
            return messageList;
        }

        /// <summary>
        /// 校验计划单数据；是否已下单
        /// </summary>
        /// <param name="RecordID">选中的计划单RecordID</param>
        /// <returns></returns>
        public List<string> UNCheckPurchasePlanIsCanCheck(string RecordID)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = @" select * from dbo.BizPurchasePlan where RecordID='" + SqlEscape(RecordID) + "' and (status='1' or BStatus=1) ";
            DataTable dt = purchasePlanBLL.QueryDataTable(sql.ToString());
            List<string> messageList = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                string message = "计划单号：" + dr["PLNumber"].ToString().Trim();
                if (dr["Status"].ToString().Trim() == "1" || dr["BStatus"].ToString().Trim() == "1") { message += "  已经下单！"; }
                messageList.Add(message);
            }
            return messageList;
        }

        /// <summary>
        /// 确定计划单
        /// </summary>
        /// <param name="SelectedRowKeys">选中的计划单RecordID</param>
        /// <param name="CheckUserID">修改人ID</param>
        /// <returns></returns>
        public ReturnResponse UpdatePurchasePlanCheckStatus(List<string> SelectedRowKeys, string CheckUserID)
        {
            List<TrackInfo> ExcuteSqlList = new List<TrackInfo>();
            ReturnResponse returnResponse = new ReturnResponse();
            try
            {
                foreach (string RecordID in SelectedRowKeys)
                {
                    string sql = "Update BizPurchasePlan set CheckUserID=@CheckUserID,CheckDate=@CheckDate  where RecordID=@RecordID and isnull(CheckUserID,'')='' ";
                    SqlParameter[] myPara ={
                                         new SqlParameter("@RecordID",RecordID),
                            new SqlParameter("@CheckUserID",CheckUserID),
                            new SqlParameter("@CheckDate",DateTime.Now)
                    };
                  
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = myPara, ExcuteSql = sql.ToString() });
                }
                int result = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExcuteSqlList);
                if (result > 0)
                {
                    returnResponse.IsSuccess = true;
                    returnResponse.MessageData = "操作成功！";
                }
                else
                {
                    returnResponse.IsSuccess = false;
                    returnResponse.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                returnResponse.IsSuccess = false;
                returnResponse.MessageData = ex.Message;
            }
            return returnResponse;
        }

        /// <summary>
        /// 取消确定计划单
        /// </summary>
        /// <param name="SelectedRowKeys">选中的计划单RecordID</param>
        /// <returns></returns>
        public ReturnResponse UNCheckPurchasePlanCheckStatus(List<string> SelectedRowKeys)
        {
            List<TrackInfo> ExcuteSqlList = new List<TrackInfo>();
            ReturnResponse returnResponse = new ReturnResponse();
            try
            {
                foreach (string RecordID in SelectedRowKeys)
                {
                    StringBuilder sbSQL = new StringBuilder();
                    sbSQL.Append("Update BizPurchasePlan set CheckUserID=null,CheckDate=null");
                    sbSQL.Append(" where RecordID=@RecordID");
                    SqlParameter[] spam ={
                            new SqlParameter("@RecordID",RecordID)
                    };
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = spam, ExcuteSql = sbSQL.ToString() });
                }
                int result = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExcuteSqlList);
                if (result > 0)
                {
                    returnResponse.IsSuccess = true;
                    returnResponse.MessageData = "操作成功！";
                }
                else
                {
                    returnResponse.IsSuccess = false;
                    returnResponse.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                returnResponse.IsSuccess = false;
                returnResponse.MessageData = ex.Message;
            }
            return returnResponse;
        }

        /// <summary>
        /// 作废和反作废计划单
        /// </summary>
        /// <param name="SelectedRowKeys">选中的计划单RecordID</param>
        /// <param name="UserID">ID</param>
        /// <param name="State">有效状态</param>
        /// <returns></returns>
        public ReturnResponse OperationtPurchasePlan(List<string> SelectedRowKeys, string UserID, string State)
        {
            List<TrackInfo> ExcuteSqlList = new List<TrackInfo>();
            ReturnResponse returnResponse = new ReturnResponse();
            try
            {
                for (int i = 0; i < SelectedRowKeys.Count; i++)
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("update BizPurchasePlan set isvalid=@State,UpdateDate=getdate(),UpdateUserID=@UserID where RecordID=@RecordID  \n");
                    SqlParameter[] myPara =   { 
                        new SqlParameter("@UserID",UserID),
                        new SqlParameter("@State",State ?? string.Empty),
                        new SqlParameter("@RecordID",SelectedRowKeys[i] ?? string.Empty)
                    };
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = myPara, ExcuteSql = sbSql.ToString() });
                }
                int result = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExcuteSqlList);
                if (result > 0)
                {
                    returnResponse.IsSuccess = true;
                    returnResponse.MessageData = "操作成功！";
                }
                else
                {
                    returnResponse.IsSuccess = false;
                    returnResponse.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                returnResponse.IsSuccess = false;
                returnResponse.MessageData = ex.Message;
            }
            return returnResponse;
        }


        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="req">查询条件</param>
        /// <returns></returns>
        public DataTable ExportPurchasePlan(QueryPurchasePlan req)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Joins vendor, currency and the product's parent item for each detail line. A NULL
            // vendor id on a line is joined as 'P9999'; the quotes are doubled because the
            // template ends up inside the @ExecSql literal.
            string sql = @"select {0} {1} from BizPurchasePlan p 
inner join BizPurchasePlanDetail d on p.RecordID =d.PRecordID 
left join BizProductItem b on b.ProductCode =d.ProductCode 
left join BizVendor v on v.VendorID =Isnull(d.VendorID,''P9999'') 
left join CodeCurrency c on c.Code =d.CurrencyCode 
left join BizProductItem bp on bp.RecordID=b.ParentRecordID ";

            string colsql = string.Empty;
            // The status column produces the same codes the OrderState filters take. Single-level:
            // no CheckUserID gives '0', otherwise Status '1' gives '1' and anything else '2'.
            // Multi-level checks in order: Status '1' gives '3', AuditStatus '0' gives '1',
            // AuditStatus '1' gives '0', an empty CheckUserID gives '0', otherwise '2'.
            if (req.IsMultiLevelAudit == "0")
            {
                colsql = @" p.PLNumber ''计划单号'' ,p.StoreCode ''仓库'',d.ProductCode ''产品编号'',b.CName ''产品名称'',bp.ProductCode ''父产品编号'',d.Qty ''数量'',d.Price ''单价'',d.Price *d.Qty ''金额'',c.CName as ''币种'' ,v.Name ''供应商'',case when p.CheckUserID is null then ''0'' else case when p.Status=''1'' then ''1'' else ''2'' end end  ''状态'',p.InputUserID ''创建人'', CONVERT(varchar(10), p.InputDate,120) ''创建日期'',CONVERT(varchar(10), p.RequiredArrivalDate,120) as ''要求到货日期'',p.Remark as ''备注'',d.Remark as ''产品备注'',d.FNSKU  ";
            }
            else
            {
                colsql = @" p.PLNumber ''计划单号'' ,p.StoreCode ''仓库'',d.ProductCode ''产品编号'',b.CName ''产品名称'',bp.ProductCode ''父产品编号'',d.Qty ''数量'',d.Price ''单价'',d.Price *d.Qty ''金额'' ,c.CName as ''币种'' ,v.Name ''供应商'',case when p.Status=''1'' then ''3'' else case when p.AuditStatus=''0'' then ''1'' else case when AuditStatus =''1'' then ''0'' else case when ISNULL(p.CheckUserID,'''')='''' then ''0'' else ''2'' end end end end ''状态'',p.InputUserID ''创建人'', CONVERT(varchar(10), p.InputDate,120) ''创建日期'',CONVERT(varchar(10), p.RequiredArrivalDate,120) as ''要求到货日期'',p.Remark as ''备注'',d.Remark as ''产品备注'',d.FNSKU  ";
            }

            string orderby = @" order by p.InputDate desc ";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("set nocount on\n");
            strSql.Append("declare @ExecSql varchar(max)\n");
            strSql.Append("declare @SqlCondition varchar(max)\n");
            strSql.Append("set @ExecSql = ''  --初始化\n");
            strSql.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                orderby = SqlOrderBy(req.SortField, req.SortType);
            }

            // Same validity filter as the list query. Here it applies to the single export select
            // only.
            sql += " where p.IsValid = ''" + SqlEscapeNested(req.cbStop) + "''\n";
            //计划单号
            if (StringHelper.IsNotNull(req.PLanNumber))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.PLNumber like ''%" + SqlEscapeNested(req.PLanNumber.Trim()) + "%'''\n");
            }
            //开始日期
            if (StringHelper.IsNotNull(req.CreateDateFrom))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.InputDate >= ''" + SqlEscapeNested(req.CreateDateFrom.Trim()) + " 0:00:00'''\n");
            }
            //结束日期
            if (StringHelper.IsNotNull(req.CreateDateTo))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.InputDate <= ''" + SqlEscapeNested(req.CreateDateTo.Trim()) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizPurchasePlanDetail where PRecordID=p.RecordID and VendorID =''" + SqlEscapeNested(req.VendorID) + "'') '\n");
            }
            //仓
            if (StringHelper.IsNotNull(req.StoreCode))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.StoreCode in (''" + SqlEscapeNested(req.StoreCode.Trim()) + "'') '\n");
            }

            //状态
            if (req.IsMultiLevelAudit == "0")
            {
                if (StringHelper.IsNotNull(req.OrderState))
                {
                    if (req.OrderState == "2")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and p.Status = ''0'' and p.CheckUserID!='''' '\n");
                    }
                    else if (req.OrderState == "0")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and p.Status = ''0'' and isnull(p.CheckUserID,'''')='''' '\n");
                    }
                    else
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and p.Status = ''" + SqlEscapeNested(req.OrderState) + "'''\n");
                    }
                }
            }
            else
            {
                if (StringHelper.IsNotNull(req.OrderState))
                {
                    if (req.OrderState == "0")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  p.Status = ''0'' and ((isnull(p.CheckUserID,'''')='''' and isnull(p.AuditStatus,'''')='''') or isnull(p.AuditStatus,'''')=''1'') '\n");
                    }
                    else if (req.OrderState == "1")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  p.Status = ''0'' and  isnull(p.AuditStatus,'''')=''0'' '\n");
                    }
                    else if (req.OrderState == "2")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  p.Status = ''0'' and  isnull(p.AuditStatus,'''')='''' and  p.CheckUserID!='''' '\n");
                    }
                    else if (req.OrderState == "3")
                    {
                        strSql.Append("set @SqlCondition = @SqlCondition + ' and  p.Status = ''1'''\n");
                    }
                }
            }
            //RecordID
            if (req.SelectedRowKeys != null && req.SelectedRowKeys.Count > 0)
            {
                // Restricts the export to the chosen plans. Example: keys k1 and k2 become in
                // (''k1'',''k2'') in the C# text and in ('k1','k2') when executed.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.RecordID in (''" + string.Join("'',''", req.SelectedRowKeys.ConvertAll(SqlEscapeNested).ToArray()) + "'')'\n");
            }
            //产品编号
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Unlike in the list query, the product code and name are not trimmed before
                // matching here.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists (select * from BizPurchasePlanDetail where ProductCode like ''%" + SqlEscapeNested(req.ProductCode) + "%'' and PRecordID=p.RecordID)'\n");
            }
            //产品名称
            if (StringHelper.IsNotNull(req.ProductName))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from BizPurchasePlanDetail bppd where  PRecordID=p.RecordID and  exists(select 1 from BizProductItem bpi where  bppd.ProductCode=bpi.ProductCode and bpi.CName like ''%" + SqlEscapeNested(req.ProductName) + "%''))'\n");
            }
            //创建人
            if (StringHelper.IsNotNull(req.InputUser))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.InputUserID = ''" + SqlEscapeNested(req.InputUser) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.IsOnlySelf))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.InputUserID = ''" + SqlEscapeNested(req.IsOnlySelf) + "'''\n");
            }

            // No top clause, so all matches are exported in one result set.
            strSql.Append("set @ExecSql = '" + string.Format(sql, "", colsql) + "'\n");
            strSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
            strSql.Append("exec(@ExecSql)\n");

            try
            {
                DataSet dataSet = purchasePlanBLL.GetDataSetAll(strSql.ToString());
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加时获取产品
        /// </summary>
        /// <param name="req">查询条件：供应商ID、仓库编号、产品编号和产品名称（多个用逗号分割）</param>
        /// <returns></returns>
        public DataListResponse<BizProductItem> GetProductItemList(QueryPurchasePlan req)
        {
            BaseBLL<BizProductItem> purchasePlanBLL = new BaseBLL<BizProductItem>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<BizProductItem> listResponse = new DataListResponse<BizProductItem>();
            string sql = @"select {0} {1} from BizProductItem as P ";
            string StoreSql = "";

            // The store condition goes into the BizStore join, not into where. A product with no
            // stock row in that store still appears, with StoreQty 0. Without a store filter, a
            // product appears once per store row it has.
            if (StringHelper.IsNotNull(req.StoreCode)) { StoreSql = " and S.StoreID = ''" + SqlEscapeNested(req.StoreCode) + "''"; }

            // A NULL or empty product VendorID is joined as 'P9999', so such products still get a
            // vendor name and currency when that vendor exists.
            sql += "left join BizVendor v  on case Isnull(p.VendorID,''P9999'') when '''' then ''P9999'' else Isnull(p.VendorID,''P9999'') end =v.VendorID  ";
            sql += "left join BizStore as S on P.ProductCode=S.ProductCode " + StoreSql + "  where P.IsValid=''1'' and P.Status !=''2''  ";

            string colsql = @" P.RecordID,P.ProductCode,P.CName,P.EName,P.Specs,P.UnitCode,P.SellPrice,P.BuyPrice,P.PurchasePriceRMB,P.PurchasePriceUSD,Isnull(S.Qty,0) as StoreQty
            ,P.VendorSKU,P.ImageUrl1,P.PurchasePeriodDays,Isnull(p.PackingQty,0) as PackingQty ,p.Brand,p.Model,p.Color,P.VendorID,v.Name VendorName,v.CurrencyCode";

            // With no SortField there is no order by, and the page query and the skip subquery
            // both run unordered.
            string orderby = "";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("set nocount on\n");
            // Both variables are limited to 5000 characters here, while the plan list uses
            // varchar(max).
            strSql.Append("declare @ExecSql varchar(5000)\n");
            strSql.Append("declare @SqlCondition varchar(5000)\n");
            strSql.Append("set @ExecSql = ''  --初始化\n");
            strSql.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                orderby = SqlOrderBy(req.SortField, req.SortType);
            }

            //供应商ID
            if (StringHelper.IsNotNull(req.VendorID))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and  P.VendorID=''" + SqlEscapeNested(req.VendorID) + "'''\n");
            }
            //产品编号
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // A comma-separated list is accepted, with full-width commas turned into ASCII
                // ones first. Blank parts are dropped and the remaining parts are OR'd as
                // substring matches. Example: "A1，B2, " gives (P.ProductCode like '%A1%' or
                // P.ProductCode like '%B2%').
                string[] prduct = req.ProductCode.Trim().Replace("，", ",").Split(new char[] { ',' });
                List<string> sqlconds = new List<string>();
                for (int i = 0; i < prduct.Length; i++)
                {
                    if (prduct[i].Trim() != "")
                    {
                        sqlconds.Add(" P.ProductCode like ''%" + SqlEscapeNested(prduct[i].Trim()) + "%''");
                    }
                }
                strSql.Append("set @SqlCondition = @SqlCondition + ' and (" + String.Join(" or ", sqlconds.ToArray()) + ")'\n");
            }

            //产品名称
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // Same splitting as the product codes, applied to the Chinese name.
                string[] prduct = req.ProductName.Trim().Replace("，", ",").Split(new char[] { ',' });
                List<string> sqlconds = new List<string>();
                for (int i = 0; i < prduct.Length; i++)
                {
                    if (prduct[i].Trim() != "")
                    {
                        sqlconds.Add(" P.CName like ''%" + SqlEscapeNested(prduct[i].Trim()) + "%''");
                    }
                }
                strSql.Append("set @SqlCondition = @SqlCondition + ' and (" + String.Join(" or ", sqlconds.ToArray()) + ")'\n");
            }

            //仓库控制添加产品编号
            if (req.IsShow == "1")
            {
                // When IsShow is "1" and the caller is not registered, only products whose
                // OpreationUsers contains ",UserID," are shown. Because commas must be on both
                // sides, a list stored as ",u1,u2," matches u1, while "u1,u2" matches neither
                // user.
                if (req.IsRegister == false)
                {
                    strSql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and  CHARINDEX ('',{0},'',P.OpreationUsers) >0  '\n"
                        , SqlEscapeNested(req.UserID)));
                }
            }


            strSql.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : ("top ' + str(" + req.PageSize + ") + '"), colsql) + "'\n");

            if (req.PageNum <= 1)
            {
                strSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
            }
            else
            {
                // Same skip-earlier-pages scheme as the plan list, keyed on P.RecordID.
                strSql.Append("set @ExecSql = @ExecSql + ' and  P.RecordID not in (" + string.Format(sql, ("top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '"), "P.RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
            }
            strSql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            strSql.Append("exec(@ExecSql)\n");

            try
            {
                DataSet dataSet = purchasePlanBLL.GetDataSetAll(strSql.ToString());
                // Page rows come from Tables[0] and the unnamed count from Tables[1].
                listResponse.Total = (int)(dataSet.Tables[1].Rows[0]["column1"]);
                listResponse.List = dataSet.Tables[0].ToDataList<BizProductItem>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 计划单Is否已经被定
        /// </summary>
        /// <param name="recordId">计划单ID</param>
        /// <returns></returns>
        public bool IsPLIsChecked(string recordId)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            bool retOK = false;
            string sqlSerach = @"select * from BizPurchasePlan where RecordID='" + SqlEscape(recordId) + "' and ISNULL(CheckUserID,'')!='' ";
            if (purchasePlanBLL.QueryDataTable(sqlSerach.ToString()).Rows.Count > 0) { retOK = true; }
            return retOK;
        }

        /// <summary>
        /// 计划单Is否可以修改
        /// </summary>
        /// <param name="recordId">计划单ID</param>
        /// <returns></returns>
        public bool IsPLIsCanModifiedInMultiCheck(string recordId)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            bool retOK = false;
            string sqlSerach = @"select * from BizPurchasePlan where RecordID='" + SqlEscape(recordId) + "' and ((ISNULL(CheckUserID,'')='' and IsNUll(AuditStatus,'')='') or IsNUll(AuditStatus,'')='1') ";
            if (purchasePlanBLL.QueryDataTable(sqlSerach.ToString()).Rows.Count > 0) { retOK = true; }
            return retOK;
        }

        /// <summary>
        /// 保存计划单详细信息
        /// </summary>
        /// <param name="model">主表信息</param>
        /// <param name="DetailList">原有及新增的详情</param>
        /// <returns></returns>
        public ReturnResponse SavePurchasePlan(SavePurchasePlan model, SavePurchasePlanDetail DetailList)
        {
            ReturnResponse returnResponse = new ReturnResponse();
            List<BizPurchasePlanDetail> data = new List<BizPurchasePlanDetail>();
            List<TrackInfo> ExcuteSqlList = new List<TrackInfo>();
            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                data.AddRange(DetailList.sourceRows);
            }
            if (DetailList.newRows != null && DetailList.newRows.Count > 0)
            {
                data.AddRange(DetailList.newRows);
            }
            try
            {
                // A non-empty RecordID means edit. The header update keeps PLNumber, Status and
                // InputUserID and changes only the editable fields and the update stamp.
                if (!string.IsNullOrEmpty(model.RecordID))
                {
                    string sql = @"update BizPurchasePlan set StoreCode= @StoreCode,Remark=@Remark,UpdateUserID=@UpdateUserID,UpdateDate=GETDATE(),
                    RequiredArrivalDate=@RequiredArrivalDate,PlanType=@PlanType where RecordID=@RecordID ";
                    SqlParameter[] sqlPara ={
                        new SqlParameter("@RecordID",model.RecordID),
                        new SqlParameter("@StoreCode",model.StoreCode),
                        new SqlParameter("@Remark",model.Remark),
                        new SqlParameter("@UpdateUserID",model.UpdateUserID),
                        new SqlParameter("@RequiredArrivalDate",model.RequiredArrivalDate),
                        new SqlParameter("@PlanType",model.PlanType)
                    };
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = sqlPara, ExcuteSql = sql });

                    // The delete is queued before the inserts. An empty line list therefore leaves
                    // the plan with no details.
                    string deletesql = @"delete from BizPurchasePlanDetail where PRecordID=@RecordID ";
                    SqlParameter[] deletePara = {
                        new SqlParameter("@RecordID", model.RecordID)
                    };
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = deletePara, ExcuteSql = deletesql });

                    foreach (BizPurchasePlanDetail Dmodel in data)
                    {
                        string insertsql = @"insert into BizPurchasePlanDetail(RecordID,PRecordID,ProductCode,Qty,Price,CurrencyCode,VendorID,MerchantSKU,SellerID,FNSKU,Remark,HturnCount)values 
                        (@RecordID,@PRecordID,@ProductCode,@Qty,@Price,@CurrencyCode,@VendorID,@MerchantSKU,@SellerID,@FNSKU,@Remark,0)";
                        // A GUID with its dashes removed, so 32 hex characters, is used as the new
                        // line id.
                        string recordId = Guid.NewGuid().ToString().Replace("-", "");
                        SqlParameter[] insertPara ={
                            new SqlParameter("@RecordID",recordId),
                            new SqlParameter("@PRecordID",model.RecordID),
                            new SqlParameter("@ProductCode",Dmodel.ProductCode),
                            new SqlParameter("@Qty",Dmodel.Qty),
                            new SqlParameter("@Price",Dmodel.Price),
                            new SqlParameter("@CurrencyCode",Dmodel.CurrencyCode),
                            new SqlParameter("@VendorID",Dmodel.VendorID),
                            new SqlParameter("@MerchantSKU",Dmodel.MerchantSKU),
                            new SqlParameter("@SellerID",Dmodel.SellerID),
                            new SqlParameter("@FNSKU",Dmodel.FNSKU),
                            new SqlParameter("@Remark",Dmodel.Remark)
                        };
                        ExcuteSqlList.Add(new TrackInfo() { Paramters = insertPara, ExcuteSql = insertsql });
                    }
                }
                else
                {
                    // New header: PLNumber comes from GetNewPONumber, which runs its query before
                    // the transaction. Status is '0', IsValid is '1' and BStatus is 0.
                    string RecordID = Guid.NewGuid().ToString().Replace("-", "");
                    string PLNumber = GetNewPONumber();
                    string sql = @"insert into BizPurchasePlan (RecordID,PLNumber,StoreCode,InputUserID,InputDate,Remark,Status,IsValid,RequiredArrivalDate,PlanType,BStatus)values 
                        (@RecordID,@PLNumber,@StoreCode,@InputUserID,GetDate(),@Remark,@Status,@IsValid,@RequiredArrivalDate,@PlanType,0)";
                    SqlParameter[] sqlPara ={
                        new SqlParameter("@RecordID",RecordID),
                        new SqlParameter("@PLNumber",PLNumber),
                        new SqlParameter("@StoreCode",model.StoreCode),
                        new SqlParameter("@InputUserID",model.InputUserID),
                        new SqlParameter("@Remark",model.Remark),
                        new SqlParameter("@Status","0"),
                        new SqlParameter("@IsValid","1"),
                        new SqlParameter("@RequiredArrivalDate",model.RequiredArrivalDate),
                        new SqlParameter("@PlanType",model.PlanType)
                    };
                    ExcuteSqlList.Add(new TrackInfo() { Paramters = sqlPara, ExcuteSql = sql });

                    foreach (BizPurchasePlanDetail Dmodel in data)
                    {
                        string insertsql = @"insert into BizPurchasePlanDetail(RecordID,PRecordID,ProductCode,Qty,Price,CurrencyCode,VendorID,MerchantSKU,SellerID,FNSKU,Remark,HturnCount)values 
                        (@RecordID,@PRecordID,@ProductCode,@Qty,@Price,@CurrencyCode,@VendorID,@MerchantSKU,@SellerID,@FNSKU,@Remark,0)";
                        string recordId = Guid.NewGuid().ToString().Replace("-", "");
                        // On this insert path only, CurrencyCode "RMB" is stored as "003" and
                        // "USD" as "004". Other codes pass through unchanged. The update path
                        // stores codes as given.
                        SqlParameter[] insertPara ={
                            new SqlParameter("@RecordID",recordId),
                            new SqlParameter("@PRecordID",RecordID),
                            new SqlParameter("@ProductCode",Dmodel.ProductCode),
                            new SqlParameter("@Qty",Dmodel.Qty),
                            new SqlParameter("@Price",Dmodel.Price),
                            new SqlParameter("@CurrencyCode",Dmodel.CurrencyCode == "RMB" ? "003" : (Dmodel.CurrencyCode == "USD" ? "004" : Dmodel.CurrencyCode)),
                            new SqlParameter("@VendorID",Dmodel.VendorID),
                            new SqlParameter("@MerchantSKU",Dmodel.MerchantSKU),
                            new SqlParameter("@SellerID",Dmodel.SellerID),
                            new SqlParameter("@FNSKU",Dmodel.FNSKU),
                            new SqlParameter("@Remark",Dmodel.Remark)
                        };
                        ExcuteSqlList.Add(new TrackInfo() { Paramters = insertPara, ExcuteSql = insertsql });
                    }
                }
                // Success is judged by ExecuteSqlTran returning more than 0. An exception returns
                // its message with IsSuccess false.
                int result = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExcuteSqlList);
                if (result > 0)
                {
                    returnResponse.IsSuccess = true;
                    returnResponse.MessageData = "操作成功！";
                }
                else
                {
                    returnResponse.IsSuccess = false;
                    returnResponse.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                returnResponse.IsSuccess = false;
                returnResponse.MessageData = ex.Message;
            }
            return returnResponse;
        }

        /// <summary>
        /// 查询采购计划单信息
        /// </summary>
        /// <param name="RecordID">采购计划单RecordID</param>
        /// <returns></returns>
        public BizPurchasePlan QueryPurchasePlanInfo(string RecordID)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sqlsearch = "select b.SegmentName,c.CName,a.* from BizPurchasePlan a left join PurchasePlanAuditSegment b on a.AuditSegmentRecordID=b.RecordID left join CodePurchasePlanType c on a.PlanType=c.RecordID where a.RecordID= '" + SqlEscape(RecordID) + "'";
            return purchasePlanBLL.GetDataSetAll(sqlsearch).Tables[0].ToDataDto<BizPurchasePlan>();
        }

        /// <summary>
        /// 引用获取仓库数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetImportStore()
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string strSql = "select Code,Name from CodeStore where IsValid='1'";
            return purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Lists RecordID and CName of the plan types whose IsValid is '1'.
        /// </summary>
        public DataTable GetImportPlanType()
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string strSql = "select RecordID,CName from CodePurchasePlanType where IsValid='1'";
            return purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取仓库ID
        /// </summary>
        /// <returns></returns>
        public string GetStoreIDByProductCode(string productCode)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string strSql = "select StoreID from BizProductItem where ProductCode='" + SqlEscape(productCode) + "'";
            DataTable dt = purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 产品是否存在
        /// </summary>
        /// <param name="ProductCode">产品编码</param>
        /// <returns></returns>
        public int ISExistProduct(string ProductCode)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) Num from BizProductItem  where  ProductCode='" + SqlEscape(ProductCode) + "'");
            DataTable dt = purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0]["Num"].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 产品是否存在，并且状态正常，有效
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <returns></returns>
        public int IsValidAndNormalByProductCode(string ProductCode)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(1) Num FROM BizProductItem WHERE ProductCode ='" + SqlEscape(ProductCode) + "' AND [Status] = 0 AND IsValid = 1");
            DataTable dt = purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0]["Num"].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据关联产品编号获取关联所与的FNSKU
        /// </summary>
        /// <param name="productCodes">产品编号</param>
        /// <returns></returns>
        public DataTable GetFnSKUByRelationProductCode(List<string> productCodes)
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            StringBuilder strSql = new StringBuilder();
            // The union takes its column names from the first branch. The second branch's
            // b.ProductCode lands in SellerSKU, so a listing whose SKU equals the product code
            // reports that code as its SKU.
            strSql.Append("select tmp.SellerSKU as MerchantSKU,tmp.SellerID,tmp.ProductCode,i.fnsku ,tmp.SellerSKU collate Chinese_PRC_CS_AS +'('+tmp.SellerID +')' as value from ( \n");
            strSql.Append("select l.SellerID , l.SKU as SellerSKU ,l.ProductCode     from ListingSkuRelational l \n");
            // Explicit mappings come from ListingSkuRelational rows for site 'amazon'. Each code
            // is quote-escaped before it is joined into the in list.
            strSql.Append("where l.Site ='amazon'and l.ProductCode in ('" + String.Join("','", productCodes.ConvertAll(SqlEscape).ToArray()) + "') \n");
            strSql.Append("union all \n");
            strSql.Append("select c.SellerID ,b.ProductCode,b.ProductCode   from BizProductItem b\n");
            strSql.Append("inner join Amazon_listing c on c.SellerSKU collate Chinese_PRC_CS_AS =b.ProductCode \n");
            // Adds listings whose SellerSKU equals the product code itself, but only where no
            // explicit mapping already covers that seller and SKU, so a listing is not reported
            // twice.
            strSql.Append("where b.ProductCode in ('" + String.Join("','", productCodes.ConvertAll(SqlEscape).ToArray()) + "') and not exists (select * from ListingSkuRelational l where l.SellerID =c.SellerID and l.SKU collate Chinese_PRC_CS_AS =c.SellerSKU )\n");
            strSql.Append(") as tmp \n");
            // The FNSKU comes from the inventory row with the same seller and SKU. It stays NULL
            // when there is no such row.
            strSql.Append("left join Amazon_FBA_Inventory i on i.sellerID =tmp.SellerID and i.sku collate Chinese_PRC_CS_AS=tmp.SellerSKU\n");
            strSql.Append("order by value \n");
            return purchasePlanBLL.GetDataSetAll(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取采购计划类型列表
        /// </summary>
        /// <param name="PlanType">采购计划状态（补货单类型）</param>
        /// <returns></returns>
        public List<PurchasePlanType> GetPurchasePlanTypeList(string PlanType)
        {
            BaseBLL<PurchasePlanType> purchasePlanBLL = new BaseBLL<PurchasePlanType>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select RecordID,CName from CodePurchasePlanType  where IsValid='1' ");
            if (PlanType != "")
            {
                sbSql.Append(@" union all ");
                sbSql.Append(@" select RecordID,CName from CodePurchasePlanType  where  IsValid='0'and RecordID='" + SqlEscape(PlanType) + "' ");
            }
            return purchasePlanBLL.QueryDataTable(sbSql.ToString()).ToDataList<PurchasePlanType>();
        }

        /// <summary>
        /// 编辑页面查询计划产品
        /// </summary>
        /// <param name="RecordID">计划单ID</param>
        /// <returns></returns>
        public DataListResponse<BizPurchasePlanDetail> QueryPurchasePlanDetail(string RecordID)
        {
            DataListResponse<BizPurchasePlanDetail> dataList = new DataListResponse<BizPurchasePlanDetail>();
            BaseBLL<BizPurchasePlanDetail> blPurchasePlan = new BaseBLL<BizPurchasePlanDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"select p.*,b.CName,b.EName,b.Specs,b.Color,b.Brand,b.Model,b.PackingQty,b.VendorSKU,b.RecordID as ProductRecord,b.ImageUrl1,s.Qty StoreQty,v.Name,0 as OnRoadQty,p.Qty-isnull(p.HturnCount,0) surpCount from BizPurchasePlanDetail p 
");
            sbSql.Append(@"inner join BizPurchasePlan o on o.RecordID=p.PRecordID 
");
            sbSql.Append(@"left join BizProductItem b on b.ProductCode =p.ProductCode 
");
            sbSql.Append(@"left join BizStore s on s.ProductCode =p.ProductCode and s.StoreID =o.StoreCode  
");
            sbSql.Append(@"left join BizVendor v on p.vendorID =v.VendorID ");
            sbSql.Append("where o.RecordID='" + SqlEscape(RecordID) + "'");
            DataSet dsOrderList = blPurchasePlan.GetDataSetAll(sbSql.ToString());
            dataList.List = dsOrderList.Tables[0].ToDataList<BizPurchasePlanDetail>();
            return dataList;
        }

        /// <summary>
        /// 生成新的计划单号
        /// </summary>
        /// <returns></returns>
        public string GetNewPONumber()
        {
            BaseBLL<BizPurchasePlan> purchasePlanBLL = new BaseBLL<BizPurchasePlan>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            object obj = purchasePlanBLL.QueryDataObject("select MAX(Convert(int,REPLACE(PLNumber,'PP','')))  from BizPurchasePlan");
            string NewPLNumber = string.Empty;
            if (obj != DBNull.Value)
            {
                NewPLNumber = "PP" + Convert.ToInt32(Convert.ToInt32(obj.ToString()) + 1).ToString();
            }
            else
            {
                DataTable tableResult = purchasePlanBLL.QueryDataTable("select top 1 RecordID FROM BizPurchasePlan");
                // Reached only when MAX returned NULL. The starting number is used only when the
                // table truly has no rows.
                if (tableResult != null && tableResult.Rows.Count == 0)
                {
                    NewPLNumber = "PP10001";
                }
            }
            return NewPLNumber;
        }

        /// <summary>
        /// 导入处理
        /// </summary>
        /// <param name="tableResult"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<string> GetImportProductConvertData(DataTable tableResult, string UserID)
        {
            List<string> ErrorMessage = new List<string>();
            if (tableResult != null && tableResult.Rows.Count > 0)
            {
                List<SqlParameter> sqlParam = new List<SqlParameter>();
                string InSql = string.Empty;
                // Builds one parameter per row for the in list. Example: three rows give
                // in(@ProductCode0,@ProductCode1,@ProductCode2); the trim below removes the
                // trailing comma.
                for (int i = 0; i < tableResult.Rows.Count; i++)
                {
                    sqlParam.Add(new SqlParameter("@ProductCode" + i.ToString(), tableResult.Rows[i]["ProductCode"].ToString().Trim()));
                    InSql += "@ProductCode" + i.ToString() + ",";
                }
                InSql = InSql.Trim(new char[] { ',' });

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select a.ProductCode,a.PurchasePeriodDays,a.PurchasePriceRMB,a.PurchasePriceUSD,b.VendorID ,b.CurrencyCode,b.SourceWay ,b.OrderedCompany \n");
                // An empty or NULL product vendor maps to P9999.
                strSql.Append(" From BizProductItem a left join BizVendor b on b.VendorID=case isnull(a.VendorID,'') when '' then 'P9999' else a.VendorID end  \n");
                strSql.Append(" where a.ProductCode in(" + InSql + ") \n");
                // One row per known product code, carrying its purchase prices and its default
                // vendor's id and currency.
                DataTable dataTable = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), sqlParam.ToArray()).Tables[0];

                // The input table must not already have VendorID or CurrencyCode columns, because
                // DataColumnCollection.Add throws on a duplicate name.
                tableResult.Columns.Add("VendorID");
                tableResult.Columns.Add("CurrencyCode");
                foreach (DataRow dr in tableResult.Rows)
                {
                    string productCode = dr["ProductCode"].ToString().Trim();
                    StringBuilder strBuilder = new StringBuilder();
                    // Finds the product's row. The messages collected for this import row are
                    // gathered in strBuilder.
                    DataRow[] drs = dataTable.Select("ProductCode='" + InputCheck.RemoveBlankBetweenInput(productCode) + "'");
                    if (drs != null && drs.Length > 0)
                    {
                        string VendorID = drs[0]["VendorID"].ToString().Trim();
                        string CurrencyCode = drs[0]["CurrencyCode"].ToString().Trim();

                        string PurchasePriceRMB = (drs[0]["PurchasePriceRMB"].ToString().Trim());
                        string PurchasePriceUSD = (drs[0]["PurchasePriceUSD"].ToString().Trim());


                        // A missing vendor or missing vendor currency records its message and
                        // skips the rest of the checks for this row.
                        if (string.IsNullOrEmpty(VendorID))
                        {
                            ErrorMessage.Add("产品编号：" + productCode + " 默认供应商为空！");
                            continue;
                        }
                        if (string.IsNullOrEmpty(CurrencyCode))
                        {
                            ErrorMessage.Add("产品编号：" + productCode + " 默认供应商币种为空！");
                            continue;
                        }

                        // Only a Price whose text is exactly "0" is replaced by the product's
                        // purchase price in the vendor currency: RMB for "003", USD for "004".
                        // "0.00" or any other value is kept. If the purchase price is empty too,
                        // an error is recorded.
                        switch (CurrencyCode)
                        {
                            case "003":
                                if (dr["Price"].ToString().Trim() == "0") { //如果未设置单价，则取采购价
                                    dr["Price"] = PurchasePriceRMB;
                                    if (dr["Price"].ToString().Trim() == "") { strBuilder.Append("产品信息：" + dr["ProductCode"].ToString().Trim() + "没有设置产品成本(RMB)！"); }
                                }
                                break;
                            case "004":
                                if (dr["Price"].ToString().Trim() == "0")
                                {
                                    dr["Price"] = PurchasePriceUSD;
                                    if (dr["Price"].ToString().Trim() == "") {
                                        strBuilder.Append("产品信息：" + dr["ProductCode"].ToString().Trim() + "没有设置产品成本(USD)！");
                                    }
                                }
                                break;
                            // Any other currency code is reported. VendorID and CurrencyCode are
                            // still written below, but the error stops the whole import.
                            default:
                                strBuilder.Append("默认供应商的币种未知！");
                                break;
                        }

                        dr["CurrencyCode"] = CurrencyCode;
                        dr["VendorID"] = VendorID;
                    }
                    else
                    {
                        // The product code is not in BizProductItem.
                        strBuilder.Append("不存在！");
                    }
                    // All messages for one row are joined after its product code into a single
                    // entry.
                    if (strBuilder.Length > 0) { ErrorMessage.Add("产品编号：" + productCode + " " + strBuilder.ToString()); }

                }
                // Validation is all or nothing: one bad row returns the messages, and ImportPO is
                // never called.
                if (ErrorMessage.Count > 0)
                {
                    return ErrorMessage;
                }
                else
                {
                    //先转换进行排序
                    DataView dv = tableResult.DefaultView;
                    // ImportPO keeps this row order when it picks groups, so plans are created,
                    // and numbered, in ascending arrival-date order.
                    dv.Sort = "RequiredArrivalDate";
                    tableResult = dv.ToTable();
                    ImportPO(tableResult, UserID);
                }
            }
            return ErrorMessage;
        }

        /// <summary>
        /// 导入生成PO订单 按要求到货日期、仓库、计划类型
        /// </summary>
        /// <param name="table"></param>
        public void ImportPO(DataTable table, string UserID)
        {
            // The distinct groups keep the order in which they first appear in the sorted table.
            DataTable DTStore = table.DefaultView.ToTable(true, new string[] { "RequiredArrivalDate", "StoreID", "PlanType" });
            List<ExcuteData> ed = new List<ExcuteData>();
            foreach (DataRow dr in DTStore.Rows)
            {
                // Collects every row that shares the group's date, store and plan type.
                DataRow[] DRSTore = table.Select("RequiredArrivalDate='" + InputCheck.RemoveBlankBetweenInput(dr["RequiredArrivalDate"].ToString().Trim()) + "' and StoreID='" + dr["StoreID"].ToString().Trim() + "' and PlanType='" + dr["PlanType"].ToString().Trim() + "'");

                if (DRSTore != null && DRSTore.Length > 0)
                {
                    StringBuilder stra = new StringBuilder();
                    // The header statement starts with the GetNewPLNumberSql prelude, so PLNumber
                    // is computed inside the batch when it executes, not in C#. If the statements
                    // run in list order, each header sees the headers inserted before it and gets
                    // the next number.
                    stra.Append(GetNewPLNumberSql());
                    stra.Append("insert into BizPurchasePlan (RecordID,PLNumber,StoreCode,InputUserID,InputDate,Remark,Status,IsValid,RequiredArrivalDate,PlanType) values (@RecordID,@PLNumber,@StoreCode,@InputUserID,GetDate(),@Remark,@Status,@IsValid,@RequiredArrivalDate,@PlanType) \n");
                    GetNewPONumber();
                    string RecordID = DefaultFunction.GetGuid();
                    // An empty date or plan type in the group's first row becomes DBNull, so the
                    // header stores NULL instead of an empty string.
                    if (DRSTore[0]["RequiredArrivalDate"].ToString().Trim() == "")
                    {
                        DRSTore[0]["RequiredArrivalDate"] = DBNull.Value;
                    }
                    if (DRSTore[0]["PlanType"].ToString().Trim() == "")
                    {
                        DRSTore[0]["PlanType"] = DBNull.Value;
                    }
                    // The header takes its store, date and plan type from the group's first row.
                    // Its remark is empty, Status is '0' and IsValid is '1'. BStatus is not set
                    // here, unlike in SavePurchasePlan.
                    List<SqlParameter> sqlParamter = new List<SqlParameter>();
                    sqlParamter.Add(new SqlParameter("@RecordID", RecordID));
                    sqlParamter.Add(new SqlParameter("@StoreCode", DRSTore[0]["StoreID"].ToString().Trim()));
                    sqlParamter.Add(new SqlParameter("@InputUserID", UserID));
                    sqlParamter.Add(new SqlParameter("@Remark", string.Empty));
                    sqlParamter.Add(new SqlParameter("@Status", "0"));
                    sqlParamter.Add(new SqlParameter("@IsValid", "1"));
                    sqlParamter.Add(new SqlParameter("@RequiredArrivalDate", DRSTore[0]["RequiredArrivalDate"]));
                    sqlParamter.Add(new SqlParameter("@PlanType", DRSTore[0]["PlanType"]));
                    ed.Add(new ExcuteData(stra.ToString(), sqlParamter.ToArray()));
                    foreach (DataRow row in DRSTore)
                    {
                        StringBuilder strb = new StringBuilder();
                        // The detail insert leaves HturnCount to the table default, while
                        // SavePurchasePlan writes 0.
                        strb.Append("insert into BizPurchasePlanDetail (RecordID,PRecordID,ProductCode,Qty,Price,CurrencyCode,VendorID,Remark,MerchantSKU,FNSKU,SellerID)values (@RecordID,@PRecordID,@ProductCode,@Qty,@Price,@CurrencyCode,@VendorID,@Remark,@MerchantSKU,@FNSKU,@SellerID) \n");
                        string RecordIDItem = DefaultFunction.GetGuid();
                        List<SqlParameter> sqlParamterDetail = new List<SqlParameter>();
                        sqlParamterDetail.Add(new SqlParameter("@RecordID", RecordIDItem));
                        sqlParamterDetail.Add(new SqlParameter("@PRecordID", RecordID));
                        sqlParamterDetail.Add(new SqlParameter("@ProductCode", row["ProductCode"].ToString().Trim()));
                        // Qty is passed as trimmed text and Price as the raw cell. Price is the
                        // value GetImportProductConvertData may have replaced with the purchase
                        // price.
                        sqlParamterDetail.Add(new SqlParameter("@Qty", row["Qty"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@Price", row["Price"]));
                        sqlParamterDetail.Add(new SqlParameter("@CurrencyCode", row["CurrencyCode"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@VendorID", row["VendorID"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@Remark", row["Remark"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@MerchantSKU", row["MerchantSKU"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@FNSKU", row["FnSKU"].ToString().Trim()));
                        sqlParamterDetail.Add(new SqlParameter("@SellerID", row["SellerID"].ToString().Trim()));
                        ed.Add(new ExcuteData(strb.ToString(), sqlParamterDetail.ToArray()));
                    }
                }
            }
            // Nothing is executed when the table produced no groups.
            if (ed.Count > 0)
            {
                ExcuteData.ExecuteSqlTrans(ed, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            }
        }


        /// <summary>
        /// Returns a plan's lines with product, currency, vendor, stock at the plan's store, line
        /// amount (Price*Qty) and parent product code. OnRoadQty sums open order quantity for the
        /// same product and store.
        /// </summary>
        public DataListResponse<BizPurchasePlanDetail> GetBizPurchasePlanDetailByRecordId(string recordId)
        {
            DataListResponse<BizPurchasePlanDetail> dataList = new DataListResponse<BizPurchasePlanDetail>();
            BaseBLL<BizPurchasePlanDetail> blPlanDetail = new BaseBLL<BizPurchasePlanDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // OnRoadQty counts only valid orders, and only order lines where OrderAmount minus
            // ReleaseAmount (NULL as 0) plus ReturnAmount is above 0. Example: 100, 30 and 5 adds
            // 75, while 10, 12 and 0 gives -2 and is left out. No match yields 0.
            string sql = "select IsNull(s.Qty,0) as StoreQty, p.ImageUrl1 ,p.Brand,p.CName ,p.EName,p.Color,p.BuyPrice,p.VendorSKU ,p.Model,P.RecordId as ProductRecordID,c.EName as Currency,d.Price*d.Qty as Amount ,d.* ,v.Name as VendorName, IsNull((select SUM(b.OrderAmount-isNull(b.ReleaseAmount,0)+b.ReturnAmount) as OrderAmount from BizOrderDetail b inner join BizOrder as R on b.PRecordID=R.RecordID where R.IsValid='1' and (b.OrderAmount-isNull(b.ReleaseAmount,0)+b.ReturnAmount)>0 and  b.ProductCode=d.ProductCode and R.StoreCode=a.StoreCode group by b.ProductCode ,R.StoreCode),0) as OnRoadQty ,bp.ProductCode as ParentProductCode from BizPurchasePlanDetail d inner join BizPurchasePlan a on a.RecordID= d.PRecordID left join BizProductItem p on p.ProductCode =d.ProductCode left join CodeCurrency c on c.Code =d.CurrencyCode left join BizVendor v on d.VendorID = v.VendorID left join BizStore s on s.ProductCode =d.ProductCode and s.StoreID=a.StoreCode left join BizProductItem bp on bp.RecordID =p.ParentRecordID where d.PRecordID='" + SqlEscape(recordId) + "' order by ProductCode";
            DataSet dsOrderList = blPlanDetail.GetDataSetAll(sql);

            dataList.List = dsOrderList.Tables[0].ToDataList<BizPurchasePlanDetail>();
            return dataList;
        }

        /// <summary>
        /// Lists the distinct order numbers and expected dates of orders linked to one plan line
        /// through BizPlanAndOrderRelationShip. Both keys are sent as parameters.
        /// </summary>
        public DataTable GetDetailPONumberAndExpectDate(string recordId, string productCode)
        {
            string sql = @"select distinct b.PONumber,b.ExpectDate from BizPlanAndOrderRelationShip a 
                        inner join BizOrder b on a.PORecordID = b.RecordID
                        where a.PPRecordID=@recordId and PPProductCode=@productCode ";
            SqlParameter[] pamars ={
                new SqlParameter("@recordId" , recordId),
                new SqlParameter("@productCode",productCode)
            };
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, pamars).Tables[0];
        }

        /// <summary>
        /// 查询采购细单
        /// </summary>
        /// <param name="req">查询条件：产品编号、中文名称、计划单RecordID</param>
        /// <returns></returns>
        public DataListResponse<BizPurchasePlanDetail> GetBizPurchaseDetail(QueryPurchasePlan req)
        {
            BaseBLL<BizPurchasePlanDetail> purchasePlanBLL = new BaseBLL<BizPurchasePlanDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<BizPurchasePlanDetail> listResponse = new DataListResponse<BizPurchasePlanDetail>();
            // "where 1=1" lets every later condition, including the remaining-quantity test
            // appended below, start with "and".
            string sql = @"select {0} {1} from BizPurchasePlanDetail p inner join BizPurchasePlan o on o.RecordID=p.PRecordID  left join BizProductItem b on b.ProductCode =p.ProductCode  where 1=1 ";

            string colsql = @" p.*,b.CName,b.EName,b.Specs,b.Color,b.Brand,b.Model,p.Qty-isnull(p.HturnCount,0) SurpCount ";

            string orderby = @" order by b.ProductCode desc ";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("set nocount on\n");
            // The filter text is limited to 1000 characters and the whole statement to 4000.
            strSql.Append("declare @ExecSql varchar(4000)\n");
            strSql.Append("declare @SqlCondition varchar(1000)\n");
            strSql.Append("set @ExecSql = ''  --初始化\n");
            strSql.Append("set @SqlCondition = ''  --初始化\n");

            // Part of the template, so both the page and the count count only lines with quantity
            // left.
            sql += " and p.Qty>ISNULL(p.HturnCount,0)  \n";
            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and b.ProductCode like ''%" + SqlEscapeNested(req.ProductCode.Trim()) + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.ProductName.Trim()))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and b.CName like ''%" + SqlEscapeNested(req.ProductName.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.RecordID))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and o.RecordID= ''" + SqlEscapeNested(req.RecordID) + "'''\n");
            }

            strSql.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : ("top ' + str(" + req.PageSize + ") + '"), colsql) + "'\n");

            if (req.PageNum <= 1)
            {
                strSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
            }
            else
            {
                // Skips earlier pages by excluding the first (PageNum-1)*PageSize detail ids under
                // the same filter and order.
                strSql.Append("set @ExecSql = @ExecSql + ' and  p.RecordID not in (" + string.Format(sql, ("top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '"), "p.RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
            }
            strSql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            strSql.Append("exec(@ExecSql)\n");

            try
            {
                DataSet dataSet = purchasePlanBLL.GetDataSetAll(strSql.ToString());

                // The count is the unnamed column of the second result set.
                listResponse.Total = (int)(dataSet.Tables[1].Rows[0]["column1"]);
                listResponse.List = dataSet.Tables[0].ToDataList<BizPurchasePlanDetail>();

                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        public static string GetNewPLNumberSql()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(" declare @PLNumber varchar(50)  \n");
            strb.Append(" declare @MaxPLNumber int  \n");
            strb.Append(" select @MaxPLNumber=MAX(Convert(int,REPLACE(PLNumber,'PP','')))  from BizPurchasePlan  \n");
            strb.Append(" if(@MaxPLNumber is null) begin  \n");
            strb.Append(" set @PLNumber='PP10001'  \n");
            strb.Append(" end else begin  \n");
            strb.Append(" set @PLNumber='PP'+CONVERT(varchar(20),@MaxPLNumber+1)  \n");
            strb.Append(" end  \n");
            return strb.ToString();
        }

        /// <summary>
        /// 转义直接拼入SQL字符串常量的值
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 转义拼入动态SQL（exec）内层字符串常量的值
        /// </summary>
        private static string SqlEscapeNested(object value)
        {
            return Convert.ToString(value).Replace("'", "''''");
        }

        /// <summary>
        /// 生成拼入动态SQL（exec）的排序子句：字段按标识符引用，方向仅限asc/desc
        /// </summary>
        private static string SqlOrderBy(string field, string type)
        {
            string[] parts = Convert.ToString(field).Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // Brackets the caller already added are removed first, so "[a]" and "a" both end
                // up as [a].
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]")) { part = part.Substring(1, part.Length - 2); }
                // "]" is doubled so the name stays inside its brackets, and "'" is doubled because
                // the clause is placed inside the @ExecSql literal. Example: x]y becomes [x]]y].
                parts[i] = "[" + part.Replace("]", "]]").Replace("'", "''") + "]";
            }
            string direction = (type ?? string.Empty).Trim().ToLowerInvariant();
            // Any direction other than asc or desc, including null, is dropped, which leaves SQL's
            // default ascending order.
            if (direction != "asc" && direction != "desc") { direction = string.Empty; }
            return " order by " + string.Join(".", parts) + " " + direction + " ";
        }

    }
}
