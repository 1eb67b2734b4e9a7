/*
 * Manages off-site expense payment bills (AnotherPayBill headers, AnotherPayBillDetail lines and
 * AnotherPayBillAppendix attachments) and the bill types that decide which detail fields a bill
 * carries, all through SQL against the database named by tokenResponse.DBconnstr. A bill's status
 * lives in two columns: it is unchecked while CheckUserID is empty, checked once CheckUserID is
 * set, and posted once AccountUserID is set. Editing and deleting need an unchecked bill, and
 * posting needs a checked, unposted one. Unchecking also needs a checked, unposted bill, so
 * posting must be undone first. Posting moves the bill amount from a bank row's endMany into its
 * outMany and writes an Ac_BankStoreLog row; unposting reverses both. Every status test treats
 * NULL and empty alike, through isnull(...,'') in SQL or ToString().Trim() in C#, and
 * multi-statement writes are collected as ExcuteData items for one ExcuteData.ExecuteSqlTrans call
 * after a separate status read.
 */
using System;
using AnotherPayBill = QUASATOR.Model.FinancialManage.Response.AnotherPayBill;
using AnotherPayBillDetail = QUASATOR.Model.FinancialManage.Response.AnotherPayBillDetail;
using AnotherPayBillType = QUASATOR.Model.FinancialManage.Response.AnotherPayBillType;
using AnotherPayBillAppendix = QUASATOR.Model.FinancialManage.Response.AnotherPayBillAppendix;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.FinancialManage.Request;
using QUASATOR.Model.FinancialManage.Response;
using QUASATOR.DAL;
using QUASATOR.Common;
using SqlSugar;
using System.Web;
using System.Transactions;
using Newtonsoft.Json.Linq;
using QUASATOR.Common.Method;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using MarketplaceWebService;
using Jalvavia.Domain;
using Newtonsoft.Json;


namespace QUASATOR.Business.FinancialManage
{
    /// <summary>
    /// Keeps no state of its own beyond the inherited tokenResponse. Its methods read the
    /// connection string, UserID, authPrivilege and IsRegister from that object on each call.
    /// </summary>
    public class AnotherPayBillBussiness : BaseBussiness
    {
        public AnotherPayBillBussiness()
        {
            // Assigns a member of the inherited tokenResponse rather than replacing the object, so
            // the base class must already hold an instance; queries then go to
            // BaseBussiness.MainDBConn.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public AnotherPayBillBussiness(TokenResponse token)
        {
            // Adopts the caller's token whole, so every query runs against token.DBconnstr and
            // every write is attributed to token.UserID.
            this.tokenResponse = token;
        }

        #region 站外费用

        /// <summary>
        /// 获取站外费用列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<AnotherPayBill> GetAnotherPayBillList(QueryAnotherPayBillRequest request)
        {
            // Builds one SQL batch with a ROW_NUMBER page query followed by a count over the same
            // filtered query. One round trip fills Tables[0] with the page and Tables[1] with the
            // total.
            BaseBLL<AnotherPayBill> dal = new BaseBLL<AnotherPayBill>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Filled with both List and Total before it is returned; any failure leaves it unused,
            // because the exception propagates instead.
            DataListResponse<AnotherPayBill> response = new DataListResponse<AnotherPayBill>();
            // Template where {0} receives the filtered base query and {1} the ORDER BY used inside
            // ROW_NUMBER(). The outer WHERE keeps rows numbered @lower to @upper, both inclusive.
            string sql = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";
            // The where 1=1 lets each optional filter below be appended as ' and ...' without
            // tracking whether it is the first condition.
            string baseSql = @"select a.RecordID, a.CPBNumber, a.PayTypeRecordID, a.Amt, a.CurrencyCode, a.InputUserID, a.InputDate, 
                             a.CheckUserID, a.CheckDate, a.AccountUserID, a.AccountDate,a.Remark, a.PayTypeFields
                             from AnotherPayBill a 
                             where 1=1 {0}  ";
            // Default order is newest InputDate first, with CPBNumber descending as the
            // tie-breaker for bills entered at the same moment.
            string order = " order by InputDate desc,CPBNumber desc ";

            // SortField goes into the SQL text only when it matches ^\w+$ (letters, digits and
            // underscore), because a column name cannot be a parameter. The sort applies to the
            // derived table temp1, so it must name a column selected in baseSql. Any SortType
            // other than 'desc' (any case) sorts ascending.
            if (StringHelper.IsNotNull(request.SortField) && Regex.IsMatch(request.SortField.Trim(), @"^\w+$"))
            {
                order = " order by " + request.SortField.Trim() + " " + (request.SortType != null && request.SortType.Trim().ToLower() == "desc" ? "desc" : "asc") + " ";
            }
            // sqlWhere and param grow in step: each fragment appended below brings a
            // SugarParameter for every placeholder it uses.
            string sqlWhere = "";
            List<SugarParameter> param = new List<SugarParameter> { };
            try
            {
                //店铺筛选
                if (StringHelper.IsNotNull(request.SellerID))
                {
                    // Matches a bill when any of its detail lines carries this seller. EXISTS
                    // keeps such a bill to one row even when several of its lines match.
                    sqlWhere += " and exists(select 1 from  AnotherPayBillDetail where PRecordID=a.RecordID and SellerID = @SellerID) ";
                    param.Add(new SugarParameter("@SellerID", request.SellerID));
                }

                //付款单号
                if (StringHelper.IsNotNull(request.CPBNumber))
                {
                    // Substring match built inside SQL, so the user's text stays a parameter. Any
                    // % or _ it contains still act as LIKE wildcards.
                    sqlWhere += " and a.CPBNumber like '%'+@CPBNumber+'%' ";
                    param.Add(new SugarParameter("@CPBNumber", request.CPBNumber.Trim()));
                }

                //备注
                if (StringHelper.IsNotNull(request.Remark))
                {
                    sqlWhere += " and a.Remark like '%'+@Remark+'%' ";
                    param.Add(new SugarParameter("@Remark", request.Remark.Trim()));
                }

                //付款单类型
                if (StringHelper.IsNotNull(request.PayType))
                {
                    // Exact match on the type's RecordID, compared after trimming the request
                    // value.
                    sqlWhere += " and a.PayTypeRecordID=@PayType ";
                    param.Add(new SugarParameter("@PayType", request.PayType.Trim()));
                }

                //制单日期
                if (StringHelper.IsNotNull(request.InputDateStart))
                {
                    // Date bounds arrive as strings and SQL Server converts them when comparing.
                    // Start and end are both inclusive, and either bound may be given alone.
                    sqlWhere += " and a.InputDate>=@InputDateStart ";
                    param.Add(new SugarParameter("@InputDateStart", request.InputDateStart.Trim()));
                }
                if (StringHelper.IsNotNull(request.InputDateEnd))
                {
                    sqlWhere += " and a.InputDate<=@InputDateEnd ";
                    param.Add(new SugarParameter("@InputDateEnd", request.InputDateEnd.Trim()));
                }

                //过帐日期
                if (StringHelper.IsNotNull(request.AccountDateStart))
                {
                    // Posting-date bounds only match posted bills, since an unposted bill's
                    // AccountDate cannot satisfy a comparison unless it holds a value.
                    sqlWhere += " and a.AccountDate>=@AccountDateStart ";
                    param.Add(new SugarParameter("@AccountDateStart", request.AccountDateStart.Trim()));
                }
                if (StringHelper.IsNotNull(request.AccountDateEnd))
                {
                    sqlWhere += " and a.AccountDate<=@AccountDateEnd ";
                    param.Add(new SugarParameter("@AccountDateEnd", request.AccountDateEnd.Trim()));
                }

                //核准状态
                if (StringHelper.IsNotNull(request.CheckStatus))
                {
                    // Only '0' (unchecked) and '1' (checked) filter. Any other CheckStatus value
                    // adds no condition, so bills in both states are listed.
                    if (request.CheckStatus.Trim() == "0")
                    {
                        sqlWhere += " and isnull(a.CheckUserID,'')='' ";
                    }
                    else if (request.CheckStatus.Trim() == "1")
                    {
                        sqlWhere += " and isnull(a.CheckUserID,'')!='' ";
                    }
                }

                //过帐状态
                if (StringHelper.IsNotNull(request.AccountStatus))
                {
                    // Same rule for posting state: '0' keeps unposted bills, '1' keeps posted
                    // ones, and any other value adds no condition.
                    if (request.AccountStatus.Trim() == "0")
                    {
                        sqlWhere += " and isnull(a.AccountUserID,'')='' ";
                    }
                    else if (request.AccountStatus.Trim() == "1")
                    {
                        sqlWhere += " and isnull(a.AccountUserID,'')!='' ";
                    }
                }

                //SKU
                if (StringHelper.IsNotNull(request.SKU))
                {
                    // Accepts commas or full-width commas as separators after trimming leading and
                    // trailing ones. Example: 'A1，B2,C3,' becomes 'A1，B2,C3', then 'A1,B2,C3',
                    // then three SKUs. An empty piece between two commas becomes an empty-string
                    // SKU.
                    string[] skuList = request.SKU.Trim().Trim(',').Trim('，').Replace("，", ",").Split(',');
                    string skuParams = string.Empty;
                    for (int k = 0; k < skuList.Length; k++)
                    {
                        // Each SKU gets its own numbered parameter, so three SKUs produce 'in
                        // (@SKU0,@SKU1,@SKU2)'. A bill matches if any of its lines has one of
                        // them.
                        skuParams += (k == 0 ? "" : ",") + "@SKU" + k;
                        param.Add(new SugarParameter("@SKU" + k, skuList[k]));
                    }
                    sqlWhere += " and exists(select 1 from  AnotherPayBillDetail where PRecordID=a.RecordID and SKU in (" + skuParams + ")) ";
                }

                //制单人
                if (tokenResponse.authPrivilege.Contains("111510") && !tokenResponse.IsRegister)
                {
                    // A user whose authPrivilege contains 111510 and who is not IsRegister sees
                    // only bills they created, and request.InputUserID is ignored for them.
                    // Everyone else may filter by any creator. Only one branch runs, so
                    // @InputUserID is added once.
                    sqlWhere += " and a.InputUserID = @InputUserID ";
                    param.Add(new SugarParameter("@InputUserID", tokenResponse.UserID));
                }
                else if(StringHelper.IsNotNull(request.InputUserID))
                {
                    sqlWhere += " and a.InputUserID = @InputUserID ";
                    param.Add(new SugarParameter("@InputUserID", request.InputUserID));
                }

                //币种
                if (StringHelper.IsNotNull(request.CurrencyCode))
                {
                    // Exact currency-code match; the value is not trimmed, unlike most filters
                    // above.
                    sqlWhere += " and a.CurrencyCode = @CurrencyCode ";
                    param.Add(new SugarParameter("@CurrencyCode", request.CurrencyCode));
                }

                //分页条件
                var page = request.PageNum;
                // A PageNum below 1 is treated as page 1. Example: PageNum 3 with PageSize 20
                // gives page index 2, @lower 41 and @upper 60, while PageNum 0 gives rows 1 to 20.
                // A PageSize of 0 makes @upper smaller than @lower, so no rows return, though the
                // count still does.
                var pageSize = request.PageSize; ;
                if (page < 1)
                {
                    page = 1;
                }
                page--;
                var minRowNum = page * pageSize + 1;
                var maxRowNum = page * pageSize + pageSize;

                // @lower and @upper are used only by the page statement; the count statement in
                // the same batch simply leaves them unreferenced.
                param.Add(new SugarParameter("@lower", minRowNum));
                param.Add(new SugarParameter("@upper", maxRowNum));

                //查询总数
                var sqlCount = new StringBuilder();
                // Appends the page query and then the count query to one batch. The count runs
                // over the same filtered base query without paging, so Total covers every matching
                // bill.
                sqlCount.Append(string.Format(sql, string.Format(baseSql, sqlWhere), order)); ;
                sqlCount.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(baseSql, sqlWhere)));

                //执行查询

                DataSet ds = dal.GetDataSetAll(sqlCount.ToString(), param);

                // Tables[1] holds the single-row count result. The direct (int) cast matches the
                // int that count(1) returns.
                response.Total = (int)ds.Tables[1].Rows[0]["Count"];
                // Maps the page rows onto AnotherPayBill objects by column name.
                response.List = ds.Tables[0].ToDataList<AnotherPayBill>();
                return response;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, which must handle failures; this method builds no error
                // response of its own.
                throw ex;
            }
        }

        /// <summary>
        /// 导出站外费用列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataTable ExportAnotherPayBillList(QueryAnotherPayBillRequest request)
        {
            // Applies the same filters as GetAnotherPayBillList, plus an optional list of chosen
            // bill IDs, and returns every matching row without paging as a DataTable for export.
            BaseBLL<AnotherPayBill> dal = new BaseBLL<AnotherPayBill>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // The inner join to AnotherPayBillDetail produces one row per detail line, with header
            // columns repeated on each, and leaves out bills that have no lines. The left joins
            // only add names for type, currency and vendor. Aliases become the column headers.
            // CONVERT style 120 is yyyy-mm-dd hh:mi:ss, cut to 10 characters for the date alone or
            // 16 for date plus hour and minute.
            string baseSql = @"select a.CPBNumber as '付款单号',  b.TypeName as '付款单类型',a.Amt as '付款金额',d.CName as '币种' ,
                             t.SellerID as '亚马逊店铺',t.OrderID as '亚马逊订单号',t.SKU as SKU,t.StoreID as '仓库',v.Name as '供应商',
                             t.Qty as '数量',t.Amt as '明细金额',t.Remark as '明细备注',t.Department as '所属部门',CONVERT(varchar(10), a.ActualPayDate,120) as '实际付款日期',a.InputUserID as '制单人',
                             CONVERT(varchar(16), a.InputDate,120) as '制单日期',a.CheckUserID as '核准人',CONVERT(varchar(16), a.CheckDate,120) as '核准日期',a.AccountUserID as '过账人',CONVERT(varchar(16), a.AccountDate,120) as '过账日期' ,
                             a.BankID as '付款账号',a.Payee as '收款人',a.PayeeBankNo as '收款账号',a.IsApplyProfitStatistics ,a.Remark as '备注'
                             from AnotherPayBill a 
                             inner join AnotherPayBillDetail t on t.PRecordID=a.RecordID
                             left join AnotherPayBillType b on a.PayTypeRecordID=b.RecordID
                             left join CodeCurrency d on a.CurrencyCode=d.Code
                             left join BizVendor v on t.VendorID=v.VendorID 
                             where 1=1 {0}  ";
            // Columns are prefixed with a. because AnotherPayBill and AnotherPayBillDetail both
            // have columns such as Amt, Remark and RecordID.
            string order = " order by a.InputDate desc,a.CPBNumber desc ";

            if (StringHelper.IsNotNull(request.SortField) && Regex.IsMatch(request.SortField.Trim(), @"^\w+$"))
            {
                // The sort column is prefixed with a., so SortField must name an AnotherPayBill
                // column even when a detail column shares the name.
                order = " order by a." + request.SortField.Trim() + " " + (request.SortType != null && request.SortType.Trim().ToLower() == "desc" ? "desc" : "asc") + " ";
            }
            string sqlWhere = "";
            List<SugarParameter> param = new List<SugarParameter> { };
            try
            {
                //店铺筛选
                if (StringHelper.IsNotNull(request.SellerID))
                {
                    // The seller test selects whole bills. If any line of a bill matches, every
                    // line of that bill is exported, including lines for other sellers.
                    sqlWhere += " and exists(select 1 from  AnotherPayBillDetail where PRecordID=a.RecordID and SellerID = @SellerID) ";
                    param.Add(new SugarParameter("@SellerID", request.SellerID));
                }

                //付款单号
                if (StringHelper.IsNotNull(request.CPBNumber))
                {
                    // Same substring rule as the list: the number is trimmed, and wildcards typed
                    // by the user stay active.
                    sqlWhere += " and a.CPBNumber like '%'+@CPBNumber+'%' ";
                    param.Add(new SugarParameter("@CPBNumber", request.CPBNumber.Trim()));
                }

                //备注
                if (StringHelper.IsNotNull(request.Remark))
                {
                    sqlWhere += " and a.Remark like '%'+@Remark+'%' ";
                    param.Add(new SugarParameter("@Remark", request.Remark.Trim()));
                }

                //付款单类型
                if (StringHelper.IsNotNull(request.PayType))
                {
                    sqlWhere += " and a.PayTypeRecordID=@PayType ";
                    param.Add(new SugarParameter("@PayType", request.PayType.Trim()));
                }

                //制单日期
                if (StringHelper.IsNotNull(request.InputDateStart))
                {
                    // Inclusive input-date bounds, compared the same way as in
                    // GetAnotherPayBillList.
                    sqlWhere += " and a.InputDate>=@InputDateStart ";
                    param.Add(new SugarParameter("@InputDateStart", request.InputDateStart.Trim()));
                }
                if (StringHelper.IsNotNull(request.InputDateEnd))
                {
                    sqlWhere += " and a.InputDate<=@InputDateEnd ";
                    param.Add(new SugarParameter("@InputDateEnd", request.InputDateEnd.Trim()));
                }

                //过帐日期
                if (StringHelper.IsNotNull(request.AccountDateStart))
                {
                    sqlWhere += " and a.AccountDate>=@AccountDateStart ";
                    param.Add(new SugarParameter("@AccountDateStart", request.AccountDateStart.Trim()));
                }
                if (StringHelper.IsNotNull(request.AccountDateEnd))
                {
                    sqlWhere += " and a.AccountDate<=@AccountDateEnd ";
                    param.Add(new SugarParameter("@AccountDateEnd", request.AccountDateEnd.Trim()));
                }

                //核准状态
                if (StringHelper.IsNotNull(request.CheckStatus))
                {
                    // As in the list, only '0' and '1' narrow the export; other values leave both
                    // checked and unchecked bills in.
                    if (request.CheckStatus.Trim() == "0")
                    {
                        sqlWhere += " and isnull(a.CheckUserID,'')='' ";
                    }
                    else if (request.CheckStatus.Trim() == "1")
                    {
                        sqlWhere += " and isnull(a.CheckUserID,'')!='' ";
                    }
                }

                //过帐状态
                if (StringHelper.IsNotNull(request.AccountStatus))
                {
                    if (request.AccountStatus.Trim() == "0")
                    {
                        sqlWhere += " and isnull(a.AccountUserID,'')='' ";
                    }
                    else if (request.AccountStatus.Trim() == "1")
                    {
                        sqlWhere += " and isnull(a.AccountUserID,'')!='' ";
                    }
                }

                //SKU
                if (StringHelper.IsNotNull(request.SKU))
                {
                    // Same separator handling as the list, so 'A1，B2,' selects bills that have a
                    // line for A1 or B2.
                    string[] skuList = request.SKU.Trim().Trim(',').Trim('，').Replace("，", ",").Split(',');
                    string skuParams = string.Empty;
                    for (int k = 0; k < skuList.Length; k++)
                    {
                        skuParams += (k == 0 ? "" : ",") + "@SKU" + k;
                        param.Add(new SugarParameter("@SKU" + k, skuList[k]));
                    }
                    // Like the seller test, this keeps every line of a bill that has at least one
                    // matching SKU, not only the matching lines.
                    sqlWhere += " and exists(select 1 from  AnotherPayBillDetail where PRecordID=a.RecordID and SKU in (" + skuParams + ")) ";
                }

                //制单人
                if (tokenResponse.authPrivilege.Contains("111510") && !tokenResponse.IsRegister)
                {
                    // Same creator restriction as the list: a user whose authPrivilege contains
                    // 111510 and who is not IsRegister can export only their own bills.
                    sqlWhere += " and a.InputUserID = @InputUserID ";
                    param.Add(new SugarParameter("@InputUserID", tokenResponse.UserID));
                }
                else if (StringHelper.IsNotNull(request.InputUserID))
                {
                    sqlWhere += " and a.InputUserID = @InputUserID ";
                    param.Add(new SugarParameter("@InputUserID", request.InputUserID));
                }

                //币种
                if (StringHelper.IsNotNull(request.CurrencyCode))
                {
                    sqlWhere += " and a.CurrencyCode = @CurrencyCode ";
                    param.Add(new SugarParameter("@CurrencyCode", request.CurrencyCode));
                }

                //导出已选单据
                if (request.SelectedRecordIDList != null && request.SelectedRecordIDList.Count > 0)
                {
                    // Selected IDs become @SelRecordID0, @SelRecordID1, and so on, and are ANDed
                    // with the other filters. A chosen bill that fails any active filter is still
                    // left out.
                    string idParams = string.Empty;
                    int idIndex = 0;
                    foreach (var selectedId in request.SelectedRecordIDList)
                    {
                        idParams += (idIndex == 0 ? "" : ",") + "@SelRecordID" + idIndex;
                        param.Add(new SugarParameter("@SelRecordID" + idIndex, selectedId));
                        idIndex++;
                    }
                    sqlWhere += " and a.RecordID in (" + idParams + ") ";
                }

                //执行查询
                var sqlCount = new StringBuilder();
                // No paging and no count here: the filtered query and its ORDER BY form one
                // statement, and Tables[0] is its only result.
                sqlCount.Append(string.Format(baseSql, sqlWhere));
                sqlCount.Append(order);

                DataSet ds = dal.GetDataSetAll(sqlCount.ToString(), param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取站外费用类型列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<AnotherPayBillType> GetAnotherPayBillTypeList(QueryAnotherPayBillTypeRequest request)
        {
            // Pages through bill types whose IsVaild is '1', so types soft-deleted by
            // DeletePayBillType never appear. It uses the same paging arithmetic and two-statement
            // batch as GetAnotherPayBillList.
            BaseBLL<AnotherPayBillType> dal = new BaseBLL<AnotherPayBillType>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AnotherPayBillType> response = new DataListResponse<AnotherPayBillType>();
            string sql = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";
            string baseSql = @"select *
                             from AnotherPayBillType a 
                             where IsVaild='1' {0}  ";
            // The order is fixed here; this list takes no sort field from the request.
            string order = " order by InputDate desc ";
            string sqlWhere = "";
            List<SugarParameter> param = new List<SugarParameter> { };
            try
            {
                //类型名称
                if (StringHelper.IsNotNull(request.TypeName))
                {
                    // Substring match on the trimmed type name.
                    sqlWhere += " and TypeName like '%'+@TypeName+'%' ";
                    param.Add(new SugarParameter("@TypeName", request.TypeName.Trim()));
                }

                //分页条件
                var page = request.PageNum;
                var pageSize = request.PageSize; ;
                if (page < 1)
                {
                    page = 1;
                }
                page--;
                var minRowNum = page * pageSize + 1;
                var maxRowNum = page * pageSize + pageSize;

                param.Add(new SugarParameter("@lower", minRowNum));
                param.Add(new SugarParameter("@upper", maxRowNum));

                //查询总数
                var sqlCount = new StringBuilder();
                sqlCount.Append(string.Format(sql, string.Format(baseSql, sqlWhere), order)); ;
                sqlCount.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(baseSql, sqlWhere)));

                //执行查询
                DataSet ds = dal.GetDataSetAll(sqlCount.ToString(), param);

                // Total counts every valid type matching the name filter, not just those on the
                // returned page.
                response.Total = (int)ds.Tables[1].Rows[0]["Count"];
                response.List = ds.Tables[0].ToDataList<AnotherPayBillType>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取有效的站外费用类型列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<AnotherPayBillType> GetAnotherPayBillTypeValidList()
        {
            // Returns only RecordID, TypeName and TypeFields of valid types, sorted by name, with
            // no paging and no Total. TypeFields is the encoded field list written by
            // AddPayBillType or UpdatePayBillType.
            BaseBLL<AnotherPayBillType> dal = new BaseBLL<AnotherPayBillType>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AnotherPayBillType> response = new DataListResponse<AnotherPayBillType>();
            string sql = @" select RecordID,TypeName,TypeFields from AnotherPayBillType where IsVaild='1' order by TypeName ";

            //执行查询
            DataSet ds = dal.GetDataSetAll(sql);

            response.List = ds.Tables[0].ToDataList<AnotherPayBillType>();
            return response;
        }

        /// <summary>
        /// 获取所有站外费用类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllAnotherPayBillType()
        {
            // Includes types whose IsVaild is '0', unlike GetAnotherPayBillTypeValidList. A
            // RecordID held by a bill whose type was soft-deleted can still be resolved to a name.
            string sql = @" select RecordID,TypeName from AnotherPayBillType ";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
        }

        /// <summary>
        /// 获取所有币种
        /// </summary>
        /// <returns></returns>
        public DataTable GetCurrencyCodeName()
        {
            // Returns every CodeCurrency row with its English name and applies no IsValid filter,
            // unlike GetImportCurrency.
            string sql = @" select Code,EName from CodeCurrency ";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
        }

        /// <summary>
        /// 获取所有站外费用制单人
        /// </summary>
        /// <returns></returns>
        public DataListResponse<InputUser> GetAnotherPayBillInputUserList()
        {
            // Gives creator choices that agree with the list filter. A user restricted by 111510
            // (and not IsRegister) gets only their own UserID; everyone else gets each distinct
            // InputUserID found on any bill.
            BaseBLL<InputUser> dal = new BaseBLL<InputUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<InputUser> response = new DataListResponse<InputUser>();
            
            if (tokenResponse.authPrivilege.Contains("111510") && !tokenResponse.IsRegister)
            {
                response.List = new List<InputUser>();
                response.List.Add(new InputUser() { UserID = tokenResponse.UserID });
            }
            else 
            {
                // group by returns each creator once; bills whose InputUserID is NULL would form
                // one group of their own.
                string sql = @" select InputUserID as UserID from AnotherPayBill group by InputUserID ";
                DataSet ds = dal.GetDataSetAll(sql);
                response.List = ds.Tables[0].ToDataList<InputUser>();
            }
            
            return response;
        }

        /// <summary>
        /// 根据RecordID获取站外费用类型
        /// </summary>
        /// <returns></returns>
        public AnotherPayBillType GetAnotherPayBillTypeByRecordID(string recordId)
        {
            // A null recordId is sent as an empty string. First() throws when no type has this
            // RecordID, so callers get an exception rather than null.
            string sql = "select * from AnotherPayBillType where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", recordId ?? string.Empty) };
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0].ToDataList<AnotherPayBillType>().First();
        }

        /// <summary>
        /// 获取站外费用原始类型字典
        /// </summary>
        /// <returns></returns>
        public List<TypeField> GetOriListTypeField()
        {
            // Builds a fresh list of the seven detail columns a bill type can switch on, each with
            // IsContains and IsNeed false. Each Value is an AnotherPayBillDetail column name and
            // is the token AddPayBillType and UpdatePayBillType write into TypeFields.
            List<TypeField> typeFieldList = new List<TypeField>();
            typeFieldList.Add(new TypeField { Text = "亚马逊店铺", Value = "SellerID", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "亚马逊订单号", Value = "OrderID", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "仓库", Value = "StoreID", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "供应商", Value = "VendorID", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "SKU", Value = "SKU", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "数量", Value = "Qty", IsContains = false, IsNeed = false });
            typeFieldList.Add(new TypeField { Text = "所属部门", Value = "Department", IsContains = false, IsNeed = false });

            return typeFieldList;
        }

        /// <summary>
        /// 新增站外费用类型
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public ReturnResponse AddPayBillType(AnotherPayBillType billType)
        {
            // Refuses a name already used by a valid type, then stores the chosen fields as one
            // encoded string. TypeName and ListTypeField must be non-null, since both are used
            // before the try block.
            ReturnResponse response = new ReturnResponse();
            //与系统重名判断
            string existSql = " select 1 from AnotherPayBillType where TypeName=@TypeName and IsVaild='1' ";
            // Compares the trimmed name and ignores soft-deleted types, so a deleted type's name
            // can be reused.
            SqlParameter[] existParm = new SqlParameter[]
            {
                    new SqlParameter("@TypeName", billType.TypeName.Trim())
            };
            DataTable existDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), existSql, existParm).Tables[0];

            if (existDt != null && existDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "保存失败：类型名称在系统中已存在！";
                return response;
            }

            // Each field with IsContains set contributes Value plus '1' if IsNeed is set,
            // otherwise '0', joined by '|'. Example: SellerID chosen and required, SKU chosen and
            // optional, and Qty not chosen give 'SellerID1|SKU0'. With nothing chosen the string
            // stays empty.
            string fields = string.Empty;
            foreach (TypeField field in billType.ListTypeField)
            {
                if (field.IsContains)
                {
                    if (field.IsNeed)
                    {
                        fields += fields == string.Empty ? field.Value.Trim() + "1" : "|" + field.Value.Trim() + "1";
                    }
                    else
                    {
                        fields += fields == string.Empty ? field.Value.Trim() + "0" : "|" + field.Value.Trim() + "0";
                    }
                }
            }

            // A new type is valid ('1') from the start. The current user is recorded as both
            // creator and updater, with the same GETDATE() for both.
            string sql = @"insert into AnotherPayBillType(RecordID,TypeName,InputUserID,InputDate,UpdateUserID,UpdateDate,TypeFields,Remark,IsVaild)
                            select @RecordID,@typeName,@userId,GETDATE(),@userId,GETDATE(),@fields,@remark,'1'";
            SqlParameter[] parm = new SqlParameter[]
            {
                    new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                    new SqlParameter("@typeName", billType.TypeName.Trim()),
                    new SqlParameter("@userId", tokenResponse.UserID),
                    new SqlParameter("@fields", fields),
                    new SqlParameter("@remark", billType.Remark)
            };
            try
            {
                // Query also runs the insert; only an exception means failure. Its message is
                // returned in MessageData rather than thrown.
                UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parm);

                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = "保存失败：" + ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 修改站外费用类型
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public ReturnResponse UpdatePayBillType(AnotherPayBillType billType)
        {
            // Same duplicate-name rule as AddPayBillType, except that the type's own RecordID is
            // excluded, so saving a type under its current name passes.
            ReturnResponse response = new ReturnResponse();
            //与系统重名判断
            string existSql = " select 1 from AnotherPayBillType where TypeName=@TypeName and RecordID!=@RecordID and IsVaild='1' ";
            SqlParameter[] existParm = new SqlParameter[]
            {
                    new SqlParameter("@TypeName", billType.TypeName.Trim()),
                    new SqlParameter("@RecordID",billType.RecordID.Trim())
            };
            DataTable existDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), existSql, existParm).Tables[0];

            if (existDt != null && existDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "保存失败：类型名称在系统中已存在！";
                return response;
            }

            // Rebuilt from the submitted ListTypeField in the same 'Value+flag|...' form, and it
            // replaces TypeFields entirely. Bills already saved keep their own PayTypeFields
            // column, which this update does not touch.
            string fields = string.Empty;
            foreach (TypeField field in billType.ListTypeField)
            {
                if (field.IsContains)
                {
                    if (field.IsNeed)
                    {
                        fields += fields == string.Empty ? field.Value.Trim() + "1" : "|" + field.Value.Trim() + "1";
                    }
                    else
                    {
                        fields += fields == string.Empty ? field.Value.Trim() + "0" : "|" + field.Value.Trim() + "0";
                    }
                }
            }
            // IsVaild is not part of the update, so editing a soft-deleted type leaves it hidden
            // from the valid lists.
            string sql = @" Update AnotherPayBillType set TypeName=@typeName,UpdateUserID=@userId,UpdateDate=GETDATE(),TypeFields=@fields,Remark=@remark where RecordID=@recordId ";
            SqlParameter[] parms ={
                                    new SqlParameter("@recordId", billType.RecordID.Trim()),
                                    new SqlParameter("@typeName", billType.TypeName.Trim()),
                                    new SqlParameter("@userId",tokenResponse.UserID),
                                    new SqlParameter("@fields",fields),
                                    new SqlParameter("@remark",billType.Remark)
            };

            try
            {
                UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms);
                response.IsSuccess = true;

                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = "保存失败：" + ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 删除站外费用类型
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public ReturnResponse DeletePayBillType(string recordId)
        {
            ReturnResponse response = new ReturnResponse();
            // Soft delete: IsVaild becomes '0' and the row stays, so bills that reference it keep
            // a resolvable PayTypeRecordID. No check is made for bills using the type, and an
            // unknown RecordID still reports success.
            string sql = @" update AnotherPayBillType set IsVaild ='0' where RecordID=@RecordID ";
            SqlParameter[] parms ={
                                    new SqlParameter("@RecordID", recordId)
                                  };
            try
            {
                UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms);
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = "删除失败：" + ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 更新站外费用附件
        /// </summary>
        /// <param name="appendixes"></param>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private List<ExcuteData> UpdatePayBillAppendix(List<AnotherPayBillAppendix> appendixes,string recordId)
        {
            // Returns statements for the caller's transaction list rather than running them. A
            // null list yields no statements and leaves stored attachments alone. A non-null list,
            // even an empty one, deletes every attachment of the bill and inserts the given ones,
            // so it must hold the full set wanted.
            List<ExcuteData> exList = new List<ExcuteData>();
            if (appendixes != null)
            {
                string sqlDel = "delete from AnotherPayBillAppendix where PRecordID=@PRecordID ";
                SqlParameter[] parmDel = new SqlParameter[]
                {
                    new SqlParameter("@PRecordID", recordId)
                };
                // The delete is added before the inserts, so re-sent attachments with their
                // existing RecordIDs are removed and then written again.
                exList.Add(new ExcuteData(sqlDel, parmDel));

                foreach (AnotherPayBillAppendix appendix in appendixes)
                {
                    // Attachment RecordID, InputUserID and InputDate are stored as the client sent
                    // them, whereas detail lines get fresh GUIDs on each save.
                    string sql = @"insert into AnotherPayBillAppendix(RecordID,PRecordID,AppendixName,AppendixUrl,InputUserID,InputDate)
                                   select @RecordID,@PRecordID,@AppendixName,@AppendixUrl,@InputUserID,@InputDate ";
                    SqlParameter[] parm = new SqlParameter[]
                    {
                        new SqlParameter("@RecordID", appendix.RecordID),
                        new SqlParameter("@PRecordID", recordId),
                        new SqlParameter("@AppendixName", appendix.AppendixName),
                        new SqlParameter("@AppendixUrl", appendix.AppendixUrl),
                        new SqlParameter("@InputUserID", appendix.InputUserID),
                        new SqlParameter("@InputDate", appendix.InputDate)
                    };
                    exList.Add(new ExcuteData(sql, parm));
                }
            }

            return exList;
        }

        /// <summary>
        /// 生成IN条件的参数
        /// </summary>
        /// <param name="values"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        private string GetInParameterNames(List<string> values, List<SqlParameter> parms)
        {
            // Appends @inID0, @inID1, and so on to parms and returns them as a comma list for an
            // IN clause; for example ['x','y'] gives '@inID0,@inID1'. Names restart at @inID0 on
            // every call, so each statement needs its own parameter list, which every caller here
            // provides.
            string names = string.Empty;
            for (int k = 0; k < values.Count; k++)
            {
                names += (k == 0 ? "" : ",") + "@inID" + k;
                // A null entry is sent as an empty string.
                parms.Add(new SqlParameter("@inID" + k, values[k] ?? string.Empty));
            }
            // An empty values list returns two single quotes, so 'in ('')' stays valid SQL and
            // matches no stored ID.
            return names == string.Empty ? "''" : names;
        }

        /// <summary>
        /// 获取站外费用付款单号
        /// </summary>
        /// <returns></returns>
        public string GetNewCPBNumber()
        {
            // Numbers are 'CPB' plus two-digit year plus two-digit month plus a six-digit counter,
            // taken from the server clock. The counter restarts each month, and the next number is
            // one past the largest number found for the current month.
            var cpbNumber = string.Empty;
            
            // GetSingle returns the largest CPBNumber sharing this month's prefix; strings compare
            // character by character, which orders them correctly while counters keep six digits.
            object maxCPBNumber = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), "select Max(CPBNumber) from AnotherPayBill where CPBNumber like 'CPB" + DateTime.Now.ToString("yyMM") + "%'");

            // Used as is when the query returns null, giving counter 000001 for the month's first
            // bill.
            cpbNumber = "CPB" + DateTime.Now.ToString("yyMM") + "000001";
            if (maxCPBNumber != null)
            {
                int zeroCnt = 0;
                // Index 7 is where the counter starts, since 'CPB' plus yyMM is 7 characters.
                // Leading zeros are counted so the parse below starts at the first non-zero digit.
                foreach (char cz in maxCPBNumber.ToString().Trim().Substring(7).ToCharArray())
                {
                    if (cz.ToString() != "0")
                    {
                        break;
                    }
                    zeroCnt++;
                }

                // Example: a maximum of CPB + yyMM + '000123' gives counter '000123' with three
                // leading zeros. '123' is parsed and 1 is added to give 124, which is formatted
                // '000124', so the new number is CPB + yyMM + '000124'.
                cpbNumber = "CPB" + DateTime.Now.ToString("yyMM") + (Convert.ToInt32(Convert.ToInt32(maxCPBNumber.ToString().Trim().Substring(7 + zeroCnt)) + 1)).ToString("000000");
            }
            
            return cpbNumber;
        }

        /// <summary>
        /// 添加站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse AddAnotherPayBillOperation(AnotherPayBill model)
        {
            // Builds header, detail and attachment statements under one new GUID and runs them in
            // one ExecuteSqlTrans call. GetNewCPBNumber runs while the parameters are built,
            // before that call.
            ReturnResponse response = new ReturnResponse();
            List<ExcuteData> exList = new List<ExcuteData>();
            string newRecordID = DefaultFunction.GetGuid();
            //新增主单
            string sqlMain = @"insert into AnotherPayBill(RecordID,CPBNumber,PayTypeRecordID,Amt,CurrencyCode,ActualPayDate,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsApplyProfitStatistics,PayTypeFields,Payee,PayeeBankNo)
                               select @RecordID,@CPBNumber,@PayTypeRecordID,@Amt,@CurrencyCode,@ActualPayDate,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsApplyProfitStatistics,@PayTypeFields,@Payee,@PayeeBankNo";
            // Creator and updater come from the token, not the model, and both dates use the
            // server's DateTime.Now. Check and posting columns are not inserted, so a new bill
            // starts unchecked and unposted.
            SqlParameter[] parmMain = new SqlParameter[]
            {
                    new SqlParameter("@RecordID",newRecordID),
                    new SqlParameter("@CPBNumber",GetNewCPBNumber()),
                    new SqlParameter("@PayTypeRecordID",model.PayTypeRecordID),
                    new SqlParameter("@Amt",model.Amt),
                    new SqlParameter("@CurrencyCode",model.CurrencyCode),
                    new SqlParameter("@ActualPayDate",model.ActualPayDate),
                    new SqlParameter("@InputUserID",tokenResponse.UserID),
                    new SqlParameter("@InputDate", DateTime.Now),
                    new SqlParameter("@UpdateUserID", tokenResponse.UserID),
                    new SqlParameter("@UpdateDate", DateTime.Now),
                    new SqlParameter("@Remark", model.Remark),
                    new SqlParameter("@IsApplyProfitStatistics", model.IsApplyProfitStatistics),
                    new SqlParameter("@PayTypeFields", model.PayTypeFields),
                    new SqlParameter("@Payee", model.Payee),
                    new SqlParameter("@PayeeBankNo", model.PayeeBankNo)
            };
            exList.Add(new ExcuteData(sqlMain, parmMain));

            //新增明细
            foreach (AnotherPayBillDetail detail in model.Details)
            {
                // Each detail line gets a new GUID, and its PRecordID is the header's new
                // RecordID. Details must be non-null for the loop; an empty list saves a bill with
                // no lines.
                string sqlDetail = @"insert into AnotherPayBillDetail(RecordID,PRecordID,SellerID,SKU,OrderID,StoreID,VendorID,Qty,Amt,Remark,Department)
                                     select @RecordID,@PRecordID,@SellerID,@SKU,@OrderID,@StoreID,@VendorID,@Qty,@Amt,@Remark,@Department";
                SqlParameter[] parmDetail = new SqlParameter[]
                {
                    new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                    new SqlParameter("@PRecordID",newRecordID),
                    new SqlParameter("@SellerID",detail.SellerID),
                    new SqlParameter("@SKU",detail.SKU),
                    new SqlParameter("@OrderID",detail.OrderID),
                    new SqlParameter("@StoreID",detail.StoreID),
                    new SqlParameter("@VendorID",detail.VendorID),
                    new SqlParameter("@Qty",detail.Qty),
                    new SqlParameter("@Amt",detail.Amt),
                    new SqlParameter("@Remark",detail.Remark),
                    new SqlParameter("@Department",detail.Department)
                };
                exList.Add(new ExcuteData(sqlDetail, parmDetail));
            }

            //更新附件
            exList.AddRange(UpdatePayBillAppendix(model.Appendixes, newRecordID));

            try
            {
                // Header, details and attachments go in one call. A failure in any statement is
                // reported through the catch below, with the database message in MessageData.
                ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 修改站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse UpdateAnotherPayBillOperation(AnotherPayBill model)
        {
            // Refuses a bill that is missing or already checked. Otherwise it rewrites the header,
            // replaces all detail lines and, when Appendixes is non-null, all attachments, all in
            // one ExecuteSqlTrans call.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select CheckUserID from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            if (dt.Rows.Count == 0)
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试！";
                return response;
            }

            // A non-empty CheckUserID means the bill is checked. NULL reads as an empty string
            // through ToString, so a NULL value counts as unchecked.
            if (dt.Rows[0][0].ToString().Trim() != string.Empty)
            {
                response.IsSuccess = false;
                response.MessageData = "单据已核准不能编辑，请刷新后重试！";
                return response;
            }
            
            List<ExcuteData> exList = new List<ExcuteData>();
            //更新主单
            string sqlMain = @"update AnotherPayBill set Amt=@Amt,CurrencyCode=@CurrencyCode,ActualPayDate=@ActualPayDate,UpdateUserID=@UpdateUserID,
                               UpdateDate=@UpdateDate,Remark=@Remark,IsApplyProfitStatistics=@IsApplyProfitStatistics,Payee=@Payee,PayeeBankNo=@PayeeBankNo where RecordID=@RecordID";
            // CPBNumber, PayTypeRecordID, PayTypeFields and the creator columns are not in this
            // update, so a bill keeps the number and type it was first saved with.
            SqlParameter[] parmMain = new SqlParameter[]
            {
                    new SqlParameter("@RecordID",model.RecordID),
                    new SqlParameter("@Amt",model.Amt),
                    new SqlParameter("@CurrencyCode",model.CurrencyCode),
                    new SqlParameter("@ActualPayDate",model.ActualPayDate),
                    new SqlParameter("@UpdateUserID", tokenResponse.UserID),
                    new SqlParameter("@UpdateDate", DateTime.Now),
                    new SqlParameter("@Remark", model.Remark),
                    new SqlParameter("@IsApplyProfitStatistics", model.IsApplyProfitStatistics),
                    new SqlParameter("@Payee", model.Payee),
                    new SqlParameter("@PayeeBankNo", model.PayeeBankNo),
            };
            exList.Add(new ExcuteData(sqlMain, parmMain));

            // Details are replaced wholesale: every old line is deleted before the submitted ones
            // are inserted with new GUIDs. Detail RecordIDs therefore change on every save, and
            // the model must carry the complete set of lines.
            sql = "delete from AnotherPayBillDetail where PRecordID=@PRecordID ";
            parms = new SqlParameter[] { new SqlParameter("@PRecordID", model.RecordID) };
            exList.Add(new ExcuteData(sql, parms));

            //新增明细
            foreach (AnotherPayBillDetail detail in model.Details)
            {
                string sqlDetail = @"insert into AnotherPayBillDetail(RecordID,PRecordID,SellerID,SKU,OrderID,StoreID,VendorID,Qty,Amt,Remark,Department)
                                     select @RecordID,@PRecordID,@SellerID,@SKU,@OrderID,@StoreID,@VendorID,@Qty,@Amt,@Remark,@Department";
                SqlParameter[] parmDetail = new SqlParameter[]
                {
                    new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                    new SqlParameter("@PRecordID",model.RecordID),
                    new SqlParameter("@SellerID",detail.SellerID),
                    new SqlParameter("@SKU",detail.SKU),
                    new SqlParameter("@OrderID",detail.OrderID),
                    new SqlParameter("@StoreID",detail.StoreID),
                    new SqlParameter("@VendorID",detail.VendorID),
                    new SqlParameter("@Qty",detail.Qty),
                    new SqlParameter("@Amt",detail.Amt),
                    new SqlParameter("@Remark",detail.Remark),
                    new SqlParameter("@Department",detail.Department)
                };
                exList.Add(new ExcuteData(sqlDetail, parmDetail));
            }

            //更新附件
            exList.AddRange(UpdatePayBillAppendix(model.Appendixes, model.RecordID));

            try
            {
                // Header update, detail delete and detail inserts, plus any attachment statements,
                // are handed over together in this order.
                ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 根据RecordID获取站外费用付款单
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public ReturnResponse GetAnotherPayBillInfoByRecordID(string recordId)
        {
            // One batch of three SELECTs fills Tables[0] with the header, Tables[1] with the
            // details (vendor name joined in) and Tables[2] with attachments, oldest first. The
            // statement order fixes the table indexes read below.
            ReturnResponse response = new ReturnResponse();
            string sql = @" select * from AnotherPayBill where RecordID=@RecordID 
                            select d.*,v.Name as VendorName from AnotherPayBillDetail d left join BizVendor v on d.VendorID=v.VendorID where PRecordID=@RecordID 
                            select * from AnotherPayBillAppendix where PRecordID=@RecordID order by InputDate asc ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", recordId) };
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms);

            // A missing header returns IsSuccess false with a message. On success MessageData
            // holds the AnotherPayBill object itself, not text.
            if (ds.Tables[0].Rows.Count == 0)
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试！";
                return response;
            }
            // The new instance is replaced on the next line by the object mapped from the single
            // header row.
            AnotherPayBill info = new AnotherPayBill();
            info = ds.Tables[0].ToDataList<AnotherPayBill>().First();
            info.Details = ds.Tables[1].ToDataList<AnotherPayBillDetail>();
            info.Appendixes = ds.Tables[2].ToDataList<AnotherPayBillAppendix>();

            response.IsSuccess = true;
            response.MessageData = info;
            return response;
        }

        /// <summary>
        /// 卖家SKU是否存在
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="sellerId"></param>
        /// <returns></returns>
        public bool IsSKUExists(string sku,string sellerId)
        {
            // Looks the SKU up in Amazon_Listing. Only an exactly empty sellerId searches across
            // every seller; any other value also requires SellerID to match.
            bool isExists = false;
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@sku", sku), new SqlParameter("@sellerId", sellerId)};
            string sql = string.Empty;
            if (sellerId == "")
            {
               // COLLATE Chinese_PRC_CI_AS makes the comparison case-insensitive whatever the
               // column's own collation, so 'abc' finds 'ABC'.
               sql = @" select 1 from Amazon_Listing where SellerSKU COLLATE Chinese_PRC_CI_AS =@sku ";
            }
            else 
            {
               sql = @" select 1 from Amazon_Listing where SellerSKU COLLATE Chinese_PRC_CI_AS =@sku and SellerID=@sellerId ";
            }
            
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
                isExists = true;
            return isExists;
        }

        /// <summary>
        /// 删除站外费用付款单
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public ReturnResponse DeleteAnotherPayBillOperation(string recordId)
        {
            // Refuses to delete a checked bill. A bill that no longer exists counts as deleted and
            // reports success.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select CheckUserID from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", recordId) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            // Zero rows means the bill is already gone; that case is handled by the success branch
            // at the end.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString().Trim() != string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据已核准不能删除，请刷新后重试！";
                    return response;
                }

                // Deletes details and attachments before the header, all in one ExecuteSqlTrans
                // call keyed by the same recordId.
                List<ExcuteData> exList = new List<ExcuteData>();
                //删除
                string sqlDelDetail = "delete from AnotherPayBillDetail where PRecordID=@recordId ";
                SqlParameter[] parmDelDetail = new SqlParameter[] { new SqlParameter("@recordId", recordId) };
                exList.Add(new ExcuteData(sqlDelDetail, parmDelDetail));

                string sqlDelAppendix = "delete from AnotherPayBillAppendix where PRecordID=@recordId ";
                SqlParameter[] parmDelAppendix = new SqlParameter[] { new SqlParameter("@recordId", recordId) };
                exList.Add(new ExcuteData(sqlDelAppendix, parmDelAppendix));

                string sqlDelMain = "delete from AnotherPayBill where RecordID=@recordId ";
                SqlParameter[] parmDelMain = new SqlParameter[] { new SqlParameter("@recordId", recordId) };
                exList.Add(new ExcuteData(sqlDelMain, parmDelMain));

                try
                {
                    ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                    response.IsSuccess = true;
                    return response;
                }
                catch (Exception ex)
                {
                    response.IsSuccess = false;
                    response.MessageData = ex.Message;
                    return response;
                }
            }
            else
            {
                // Missing bill: nothing is deleted, and the request is treated as done.
                response.IsSuccess = true;
                return response;
            }
        }
      
        /// <summary>
        /// 核准站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse CheckAnotherPayBillOperation(AnotherPayBill model)
        {
            // Marks one unchecked bill as checked by the current user. The submitted Remark
            // overwrites the bill's remark, and attachments are replaced only when
            // model.Appendixes is non-null.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select CheckUserID from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            // Unlike deletion, a missing bill is an error here; see the else branch.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString().Trim() != string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据已核准，不能重复核准，请刷新后重试！";
                    return response;
                }

                List<ExcuteData> exList = new List<ExcuteData>();
                //更新主单
                string sqlMain = " Update AnotherPayBill set CheckUserID=@userID,CheckDate=GETDATE(),Remark=@remark where RecordID=@recordID ";
                SqlParameter[] parmMain = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@remark", model.Remark)
                };
                exList.Add(new ExcuteData(sqlMain, parmMain));

                //更新附件
                exList.AddRange(UpdatePayBillAppendix(model.Appendixes, model.RecordID));

                try
                {
                    //执行插入操作
                    ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                    response.IsSuccess = true;
                    return response;
                }
                catch (Exception ex)
                {
                    response.IsSuccess = false;
                    response.MessageData = ex.Message;
                    return response;
                }
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试";
                return response;
            }
        }

        /// <summary>
        /// 反核准站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse UnCheckAnotherPayBillOperation(AnotherPayBill model)
        {
            // Allowed only for a bill that is checked and not posted, so a posted bill must first
            // go through UnAccountAnotherPayBillOperation.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select CheckUserID,AccountUserID,CPBNumber from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["CheckUserID"].ToString().Trim() == string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据未核准，不能反核准，请刷新后重试！";
                    return response;
                }

                // A posted bill keeps its check, so the bank movement recorded at posting cannot
                // be orphaned by unchecking.
                if (dt.Rows[0]["AccountUserID"].ToString().Trim() != string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据已过账，不能反核准，请刷新后重试！";
                    return response;
                }

                List<ExcuteData> exList = new List<ExcuteData>();
                //更新主单
                string sqlMain = " Update AnotherPayBill set CheckUserID='',CheckDate='',Remark=@remark  where RecordID=@recordID ";
                SqlParameter[] parmMain = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@remark", model.Remark)
                };
                exList.Add(new ExcuteData(sqlMain, parmMain));

                //写入日志
                string recordId = DefaultFunction.GetGuid();
                // The log text names the user and the bill's CPBNumber as read before the update.
                string desc = "用户“" + tokenResponse.UserID + "”对付款单号为“" + dt.Rows[0]["CPBNumber"].ToString().Trim() + "”的站外费用付款单进行了反核准操作";
                string sqlLog = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                // The IP comes from HttpContext.Current, so this method needs a live ASP.NET
                // request; outside one, HttpContext.Current is null.
                SqlParameter[] parmLog = new SqlParameter[]
                {                                
                    new SqlParameter("@recordId",recordId),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@ip", HttpContext.Current.Request.UserHostAddress),
                    new SqlParameter("@desc", desc)
                };
                exList.Add(new ExcuteData(sqlLog, parmLog));

                //更新附件
                exList.AddRange(UpdatePayBillAppendix(model.Appendixes, model.RecordID));

                try
                {
                    //执行插入操作
                    ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                    response.IsSuccess = true;
                    return response;
                }
                catch (Exception ex)
                {
                    response.IsSuccess = false;
                    response.MessageData = ex.Message;
                    return response;
                }
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试";
                return response;
            }
        }

        /// <summary>
        /// 获取银行账号列表
        /// </summary>
        /// <param name="currencyCode"></param>
        /// <returns></returns>
        public DataListResponse<Bank> GetBankList(string currencyCode)
        {
            BaseBLL<Bank> dal = new BaseBLL<Bank>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<Bank> response = new DataListResponse<Bank>();
            string sql = "select BankID from Ac_BankStore where CurrencyID = @CurrencyID and IsValid = '1'";
            List<SugarParameter> param = new List<SugarParameter> { new SugarParameter("@CurrencyID", currencyCode.Trim()) };

            DataSet ds = dal.GetDataSetAll(sql, param);

            response.List = ds.Tables[0].ToDataList<Bank>();
            return response;
        }

        /// <summary>
        /// 过账站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse AccountAnotherPayBillOperation(AnotherPayBill model)
        {
            // Posts one checked, unposted bill to model.BankID. It marks the bill posted, adds the
            // bill amount to the bank's outMany, subtracts it from endMany, logs the bank figures,
            // and replaces attachments when they are given.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select CheckUserID,AccountUserID,CPBNumber from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // The C# checks below work on the row read above; the UPDATE repeats the unposted
                // test in SQL for requests that arrive in between.
                if (dt.Rows[0]["CheckUserID"].ToString().Trim() == string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据未核准，不能过账，请刷新后重试！";
                    return response;
                }

                if (dt.Rows[0]["AccountUserID"].ToString().Trim() != string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据已过账，不能重复过账，请刷新后重试！";
                    return response;
                }

                List<ExcuteData> exList = new List<ExcuteData>();
                //更新主单
                string sqlMain = " Update AnotherPayBill set AccountUserID=@userID,AccountDate=GETDATE(),Remark=@remark,BankID=@bankID  where RecordID=@recordID and isnull(AccountUserID,'')='' "
                               + " if @@ROWCOUNT=0 RAISERROR(N'单据已过账，不能重复过账，请刷新后重试！',16,1) ";
                // If another request posted the bill after the read above, the
                // isnull(AccountUserID,'') test matches nothing and @@ROWCOUNT is 0. RAISERROR at
                // severity 16 then makes the statement fail with that message, and the failure
                // reaches the catch below.
                SqlParameter[] parmMain = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@remark", model.Remark),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@bankID",model.BankID)
                };
                exList.Add(new ExcuteData(sqlMain, parmMain));

                //更新银行账号出账金额
                string descBank = "用户“" + tokenResponse.UserID + "”对“" + model.BankID + "”银行账号进行了过帐操作!";
                string bankLogRecordID = DefaultFunction.GetGuid();
                // Example: with Amt 200, outMany 500 and endMany 1000, the bank row becomes
                // outMany 700 and endMany 800. The log insert runs after the update in the same
                // batch, so PaiedAmt records outMany after this posting and PayAmt the current
                // inMany. Amt is read from the stored bill, not the model.
                string sqlBankStore = @"update Ac_BankStore set outMany=outMany +(select b.Amt from AnotherPayBill b where RecordID=@recordID),
                            endMany = endMany-(select b.Amt from AnotherPayBill b where RecordID=@recordID),UpdateDate=GETDATE(),UpdateUserID=@userID where BankID=@bankID 
                            insert into Ac_BankStoreLog(RecordID,BankID,PostingUserID,PostingDate,PayAmt,PaiedAmt,Remark) 
                            select @bankLogRecordID,@bankID,@userID,GETDATE(),(select inMany from Ac_BankStore where BankID=@bankID),(select outMany from Ac_BankStore where BankID=@bankID),@descBank";
                SqlParameter[] parmBankStore = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@bankID",model.BankID),
                    new SqlParameter("@descBank", descBank),
                    new SqlParameter("@bankLogRecordID", bankLogRecordID)
                };
                exList.Add(new ExcuteData(sqlBankStore, parmBankStore));

                //更新附件
                exList.AddRange(UpdatePayBillAppendix(model.Appendixes, model.RecordID));

                try
                {
                    //执行插入操作
                    ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                    response.IsSuccess = true;
                    return response;
                }
                catch (Exception ex)
                {
                    response.IsSuccess = false;
                    response.MessageData = ex.Message;
                    return response;
                }
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试";
                return response;
            }
        }

        /// <summary>
        /// 反过账站外费用付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResponse UnAccountAnotherPayBillOperation(AnotherPayBill model)
        {
            // Unposts a posted bill and needs no other state. It clears the posting columns,
            // credits the amount back to the bank stored on the bill, and writes a bank log row
            // and a SystemLog row.
            ReturnResponse response = new ReturnResponse();
            //判断是否已存在
            string sql = " select AccountUserID,CPBNumber,BankID from AnotherPayBill where RecordID=@RecordID ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];

            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["AccountUserID"].ToString().Trim() == string.Empty)
                {
                    response.IsSuccess = false;
                    response.MessageData = "单据未过账，不能反过账，请刷新后重试！";
                    return response;
                }

                List<ExcuteData> exList = new List<ExcuteData>();
                //更新主单
                string sqlMain = " Update AnotherPayBill set AccountUserID='',AccountDate='',Remark=@remark,BankID='' where RecordID=@recordID ";
                SqlParameter[] parmMain = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@remark", model.Remark)
                };
                exList.Add(new ExcuteData(sqlMain, parmMain));

                //更新银行账号出账金额
                string postedBankID = dt.Rows[0]["BankID"].ToString().Trim();
                string descBank = "用户“" + tokenResponse.UserID + "”对“" + postedBankID + "”银行账号进行了反过帐操作!";
                string bankLogRecordID = DefaultFunction.GetGuid();
                // This reverses the posting by subtracting Amt from outMany and adding it back to
                // endMany. It uses the BankID stored on the bill, read before posting is undone.
                // The bill's BankID is cleared by the earlier statement in the same transaction.
                string sqlBankStore = @"update Ac_BankStore set outMany=outMany -(select b.Amt from AnotherPayBill b where RecordID=@recordID),
                            endMany = endMany+(select b.Amt from AnotherPayBill b where RecordID=@recordID),UpdateDate=GETDATE(),UpdateUserID=@userID where BankID=@bankID
                            insert into Ac_BankStoreLog(RecordID,BankID,PostingUserID,PostingDate,PayAmt,PaiedAmt,Remark) 
                            select @bankLogRecordID,@bankID,@userID,GETDATE(),(select inMany from Ac_BankStore where BankID=@bankID),(select outMany from Ac_BankStore where BankID=@bankID),@descBank";
                // Example: outMany 700, endMany 800 and Amt 200 return to 500 and 1000. The log
                // row again records inMany and the updated outMany.
                SqlParameter[] parmBankStore = new SqlParameter[]
                {
                    new SqlParameter("@recordID", model.RecordID),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@bankID",postedBankID),
                    new SqlParameter("@descBank", descBank),
                    new SqlParameter("@bankLogRecordID", bankLogRecordID)
                };
                exList.Add(new ExcuteData(sqlBankStore, parmBankStore));

                //写入日志
                string recordId = DefaultFunction.GetGuid();
                // The SystemLog row uses the CPBNumber read at the start and the request IP, so it
                // also needs a live HttpContext.
                string desc = "用户“" + tokenResponse.UserID + "”对付款单号为“" + dt.Rows[0]["CPBNumber"].ToString().Trim() + "”的站外费用付款单进行了反过账操作";
                string sqlLog = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                SqlParameter[] parmLog = new SqlParameter[]
                {                                
                    new SqlParameter("@recordId",recordId),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@ip", HttpContext.Current.Request.UserHostAddress),
                    new SqlParameter("@desc", desc)
                };
                exList.Add(new ExcuteData(sqlLog, parmLog));

                //更新附件
                exList.AddRange(UpdatePayBillAppendix(model.Appendixes, model.RecordID));

                try
                {
                    //执行插入操作
                    ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                    response.IsSuccess = true;
                    return response;
                }
                catch (Exception ex)
                {
                    response.IsSuccess = false;
                    response.MessageData = ex.Message;
                    return response;
                }
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "单据已不存在，请刷新后重试";
                return response;
            }
        }

        /// <summary>
        /// 批量核准站外费用付款单
        /// </summary>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public ReturnResponse BatchCheckAnotherPayBillOperation(List<string> recordIds)
        {
            // Checks existence and unchecked status for all IDs with separate queries, then checks
            // them all with one UPDATE run directly through Query rather than ExecuteSqlTrans. The
            // whole selection is either refused or checked together.
            ReturnResponse response = new ReturnResponse();
            //查询数据是否已删除
            List<SqlParameter> existParm = new List<SqlParameter>();
            string existSql = "select 1 from AnotherPayBill where RecordID in (" + GetInParameterNames(recordIds, existParm) + ")";
            DataTable existDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), existSql, existParm.ToArray()).Tables[0];

            // Existence is a count comparison of rows found against IDs sent. A duplicated ID
            // makes the found count fall short and is reported as a deleted bill. An empty list
            // passes, the later 'in ('')' updates nothing, and success is returned.
            if (existDt.Rows.Count < recordIds.Count)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已删除单据，请刷新后重试";
                return response;
            }

            //判断是否已核准
            List<SqlParameter> checkParm = new List<SqlParameter>();
            string checkSql = "select 1 from AnotherPayBill where isnull(CheckUserID,'')!='' and RecordID in (" + GetInParameterNames(recordIds, checkParm) + ") ";
            DataTable checkDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), checkSql, checkParm.ToArray()).Tables[0];

            // One already-checked bill in the selection refuses the whole batch.
            if (checkDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已核准单据，请刷新后重试";
                return response;
            }

            //更新主单
            List<SqlParameter> parmMain = new List<SqlParameter>
            {
                    new SqlParameter("@userID", tokenResponse.UserID)
            };
            // @userID is added to the list first, then GetInParameterNames appends @inID0 and the
            // rest to the same list for this statement.
            string sqlMain = " Update AnotherPayBill set CheckUserID=@userID,CheckDate=GETDATE() where RecordID in (" + GetInParameterNames(recordIds, parmMain) + ") ";
            UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlMain, parmMain.ToArray());

            response.IsSuccess = true;
            return response;
        }

        /// <summary>
        /// 批量删除站外费用付款单
        /// </summary>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public ReturnResponse BatchDeleteAnotherPayBillOperation(List<string> recordIds)
        {
            // Uses the same existence and unchecked tests as BatchCheckAnotherPayBillOperation. It
            // then deletes details, attachments and headers of every selected bill in one
            // ExecuteSqlTrans call.
            ReturnResponse response = new ReturnResponse();
            //查询数据是否已删除
            List<SqlParameter> existParm = new List<SqlParameter>();
            string existSql = "select 1 from AnotherPayBill where RecordID in (" + GetInParameterNames(recordIds, existParm) + ")";
            DataTable existDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), existSql, existParm.ToArray()).Tables[0];

            if (existDt.Rows.Count < recordIds.Count)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已删除单据，请刷新后重试";
                return response;
            }

            //判断是否已核准
            List<SqlParameter> checkParm = new List<SqlParameter>();
            string checkSql = "select 1 from AnotherPayBill where isnull(CheckUserID,'')!='' and RecordID in (" + GetInParameterNames(recordIds, checkParm) + ") ";
            DataTable checkDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), checkSql, checkParm.ToArray()).Tables[0];

            if (checkDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已核准单据，请刷新后重试";
                return response;
            }

            List<ExcuteData> exList = new List<ExcuteData>();
            //删除
            List<SqlParameter> parmDelDetail = new List<SqlParameter>();
            // Each statement builds its own parameter list because GetInParameterNames restarts at
            // @inID0 on every call and ExcuteData takes an array per statement.
            string sqlDelDetail = "delete from AnotherPayBillDetail where PRecordID in (" + GetInParameterNames(recordIds, parmDelDetail) + ") ";
            exList.Add(new ExcuteData(sqlDelDetail, parmDelDetail.ToArray()));

            List<SqlParameter> parmDelAppendix = new List<SqlParameter>();
            string sqlDelAppendix = "delete from AnotherPayBillAppendix where PRecordID in (" + GetInParameterNames(recordIds, parmDelAppendix) + ") ";
            exList.Add(new ExcuteData(sqlDelAppendix, parmDelAppendix.ToArray()));

            List<SqlParameter> parmDelMain = new List<SqlParameter>();
            string sqlDelMain = "delete from AnotherPayBill where RecordID in (" + GetInParameterNames(recordIds, parmDelMain) + ") ";
            exList.Add(new ExcuteData(sqlDelMain, parmDelMain.ToArray()));

            try
            {
                ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                response.IsSuccess = true;

                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 批量过账站外费用付款单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse BatchAccountAnotherPayBillOperation(AccountOperationtRequest request)
        {
            // Posts several bills to one bank account. Every bill must exist, be checked, be
            // unposted and match the bank's currency, or nothing is posted.
            ReturnResponse response = new ReturnResponse();
            //查询数据是否已删除
            List<SqlParameter> existParm = new List<SqlParameter>();
            string existSql = "select 1 from AnotherPayBill where RecordID in (" + GetInParameterNames(request.SelectedRowKeys, existParm) + ")";
            DataTable existDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), existSql, existParm.ToArray()).Tables[0];

            // Same count comparison as the batch check, so duplicated IDs are reported as deleted
            // bills.
            if (existDt.Rows.Count < request.SelectedRowKeys.Count)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已删除单据，请刷新后重试";
                return response;
            }

            //判断是否已核准
            List<SqlParameter> checkParm = new List<SqlParameter>();
            // Any unchecked bill in the selection refuses the batch.
            string checkSql = "select 1 from AnotherPayBill where isnull(CheckUserID,'')='' and RecordID in (" + GetInParameterNames(request.SelectedRowKeys, checkParm) + ") ";
            DataTable checkDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), checkSql, checkParm.ToArray()).Tables[0];

            if (checkDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在未核准单据，请刷新后重试";
                return response;
            }

            //判断是否已过账
            List<SqlParameter> accountParm = new List<SqlParameter>();
            // Any already-posted bill in the selection refuses the batch as well.
            string accountSql = "select 1 from AnotherPayBill where isnull(AccountUserID,'')!='' and RecordID in (" + GetInParameterNames(request.SelectedRowKeys, accountParm) + ") ";
            DataTable accountDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), accountSql, accountParm.ToArray()).Tables[0];

            if (accountDt.Rows.Count > 0)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在已过账单据，请刷新后重试";
                return response;
            }

            //判断币种与付款账户是否一致
            List<SqlParameter> paramLsit = new List<SqlParameter>
            {
                                          new SqlParameter("@BankID", request.BankID )
            };
            // Counts selected bills whose CurrencyCode equals the CurrencyID of the first
            // Ac_BankStore row for @BankID. An unknown BankID makes the subquery NULL, which
            // matches no bill, so a non-empty selection is refused.
            string checkSameCurrencyCodeSql = "select 1 from AnotherPayBill where CurrencyCode=(select top 1 CurrencyID from Ac_BankStore where BankID=@BankID) and RecordID in (" + GetInParameterNames(request.SelectedRowKeys, paramLsit) + ") ";

            DataTable sameCurrencyCodeDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), checkSameCurrencyCodeSql, paramLsit.ToArray()).Tables[0];

            // Fewer matches than IDs sent means at least one bill has another currency, or the
            // bank was not found.
            if (sameCurrencyCodeDt.Rows.Count < request.SelectedRowKeys.Count)
            {
                response.IsSuccess = false;
                response.MessageData = "所选单据存在币种与付款账号不一致的单据，请刷新后重试";
                return response;
            }
            List<ExcuteData> exList = new List<ExcuteData>();

            //更新主单
            List<SqlParameter> parmMain = new List<SqlParameter>
            {
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@bankID",request.BankID)
            };
            // One UPDATE marks every selected bill posted with the same user, time and bank.
            string sqlMain = " Update AnotherPayBill set AccountUserID=@userID,AccountDate=GETDATE(),BankID=@bankID  where RecordID in (" + GetInParameterNames(request.SelectedRowKeys, parmMain) + ") ";
            exList.Add(new ExcuteData(sqlMain, parmMain.ToArray()));

            //更新银行账号出账金额
            foreach (var recordId in request.SelectedRowKeys)
            {
                // Adds one bank update and one log row per bill, so the bank row is adjusted bill
                // by bill. With bills of 100 and 50, outMany rises by 100 and then by 50, and the
                // two log rows record outMany after each step.
                string descBank = "用户“" + tokenResponse.UserID + "”对“" + request.BankID + "”银行账号进行了过帐操作!";
                string bankLogRecordID = DefaultFunction.GetGuid();
                string sqlBankStore = @"update Ac_BankStore set outMany=outMany +(select b.Amt from AnotherPayBill b where RecordID=@recordID),
                            endMany = endMany-(select b.Amt from AnotherPayBill b where RecordID=@recordID),UpdateDate=GETDATE(),UpdateUserID=@userID where BankID=@bankID 
                            insert into Ac_BankStoreLog(RecordID,BankID,PostingUserID,PostingDate,PayAmt,PaiedAmt,Remark) 
                            select @bankLogRecordID,@bankID,@userID,GETDATE(),(select inMany from Ac_BankStore where BankID=@bankID),(select outMany from Ac_BankStore where BankID=@bankID),@descBank";
                SqlParameter[] parmBankStore = new SqlParameter[]
                {
                    new SqlParameter("@recordID", recordId),
                    new SqlParameter("@userID", tokenResponse.UserID),
                    new SqlParameter("@bankID",request.BankID),
                    new SqlParameter("@descBank", descBank),
                    new SqlParameter("@bankLogRecordID", bankLogRecordID)
                };
                exList.Add(new ExcuteData(sqlBankStore, parmBankStore));
            }

            try
            {
                // The header update comes first in the list, followed by the per-bill bank
                // statements; all are handed over in one call.
                ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                response.IsSuccess = true;

                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }
        #endregion

        /// <summary>
        /// 根据类型获取显示字段集
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public string GetTypeFields(string recordId)
        {
            // Returns the encoded TypeFields string (such as 'SellerID1|SKU0') of a type,
            // soft-deleted or not, or an empty string when no type matches. A null recordId is
            // sent as an empty string.
            string typeFields = string.Empty;
            string sql = "select TypeFields from AnotherPayBillType where RecordID=@RecordID";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", recordId ?? string.Empty) };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms).Tables[0];
            if (dt.Rows.Count != 0)
            {
                // TypeFields is trimmed, and a NULL column value becomes an empty string through
                // ToString.
                typeFields = dt.Rows[0][0].ToString().Trim();
            }

            return typeFields;
        }

        /// <summary>
        /// 批量导入 币种
        /// </summary>
        /// <returns></returns>
        public DataTable GetImportCurrency()
        {
            // Only currencies with IsValid '1', returning the CName column, unlike
            // GetCurrencyCodeName, which returns all currencies with EName.
            string sql = "select Code,CName from CodeCurrency where IsValid='1'";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),sql).Tables[0];
        }
        /// <summary>
        /// 获取所有卖家
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllSellerID()
        {
            // The pattern '%,' + UserID + ',%' matches a UserID enclosed by commas inside
            // OpreationUser, so ',u1,u2,' matches u2 but not u. The parameter is built in both
            // branches but used only by the second branch's SQL.
            SqlParameter[] param ={ new SqlParameter("@UserID","%,"+tokenResponse.UserID+",%") };
            string sql = string.Empty;
            // IsRegister users get every account whose isvalid is '1' or '5', ordered by SortNo
            // and then Inputdate.
            if (tokenResponse.IsRegister)
            {

                //查询有权限的账号
                sql = @" select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo, Inputdate";
     
            }
            else
            {
                //按权限
                sql += " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                // Without IsRegister, the SystemParameter IsSetAccountsPer decides. When it is
                // '1', only accounts whose OpreationUser contains this user are returned;
                // otherwise every account with isvalid '1' or '5' is returned.
                sql += " begin select SellerID from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID order by SortNo,Inputdate end ";
                sql += " else begin select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo,Inputdate end ";
    
              
            }

            // Either branch yields exactly one result set, so Tables[0] holds the seller IDs.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, param).Tables[0];
        
        }


        /// <summary>
        /// 批量导入 仓库
        /// </summary>
        /// <returns></returns>
        public DataTable GetImportStore()
        {
            // Only stores with IsValid '1', returning their Code and Name.
            string sql = "select Code,Name from CodeStore where IsValid='1'";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
        }

        /// <summary>
        /// 判断供应商ID是否已存在
        /// </summary>
        /// <param name="vendorId"></param>
        /// <returns></returns>
        public bool IsVendorIDExist(string vendorId)
        {
            // Only vendors with IsValid '1' count, so a vendor that exists but is invalid returns
            // false.
            string sql = @" select 1 from BizVendor where IsValid='1' and VendorID =@VendorID ";
            SqlParameter[] param ={ new SqlParameter("@VendorID", vendorId) };

            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, param).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取站外费用付款单的空数据结构
        /// </summary>
        /// <returns></returns>
        public DataSet GetAnotherPayBillInfoModel()
        {
            // where 1=2 returns no rows but keeps each table's columns, producing empty tables
            // shaped like the database tables. They are renamed so AnotherPayBillAdd can read them
            // by name.
            string sql = @" select * from AnotherPayBill where 1=2 
                                select * from AnotherPayBillDetail where 1=2  
                                select * from AnotherPayBillAppendix where 1=2 ";

            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql);
            ds.Tables[0].TableName = "AnotherPayBill";
            ds.Tables[1].TableName = "AnotherPayBillDetail";
            ds.Tables[2].TableName = "AnotherPayBillAppendix";

            return ds;
        }

        /// <summary>
        /// 新增站外费用付款单
        /// </summary>
        /// <param name="ds"></param>
        public void AnotherPayBillAdd(DataSet ds)
        {
            // Inserts one bill from a DataSet shaped like GetAnotherPayBillInfoModel and read by
            // table name. Only the first header row is used, and IDs, the CPB number and audit
            // values are taken as given, with no number generation or status checks. Failure is
            // rethrown as CustomException carrying the database message.
            List<ExcuteData> exList = new List<ExcuteData>();

            //新增主单
            string sqlMain = @"insert into AnotherPayBill(RecordID,CPBNumber,PayTypeRecordID,Amt,CurrencyCode,ActualPayDate,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsApplyProfitStatistics,PayTypeFields,Payee,PayeeBankNo)
                               select @RecordID,@CPBNumber,@PayTypeRecordID,@Amt,@CurrencyCode,@ActualPayDate,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsApplyProfitStatistics,@PayTypeFields,@Payee,@PayeeBankNo";
            // Each header value is taken straight from Rows[0], so a missing header row fails
            // here, before anything is sent to the database.
            SqlParameter[] parmMain = new SqlParameter[]
            {
                    new SqlParameter("@RecordID",ds.Tables["AnotherPayBill"].Rows[0]["RecordID"]),
                    new SqlParameter("@CPBNumber",ds.Tables["AnotherPayBill"].Rows[0]["CPBNumber"]),
                    new SqlParameter("@PayTypeRecordID",ds.Tables["AnotherPayBill"].Rows[0]["PayTypeRecordID"]),
                    new SqlParameter("@Amt",ds.Tables["AnotherPayBill"].Rows[0]["Amt"]),
                    new SqlParameter("@CurrencyCode",ds.Tables["AnotherPayBill"].Rows[0]["CurrencyCode"]),
                    new SqlParameter("@ActualPayDate",ds.Tables["AnotherPayBill"].Rows[0]["ActualPayDate"]),
                    new SqlParameter("@InputUserID",ds.Tables["AnotherPayBill"].Rows[0]["InputUserID"]),
                    new SqlParameter("@InputDate", ds.Tables["AnotherPayBill"].Rows[0]["InputDate"]),
                    new SqlParameter("@UpdateUserID", ds.Tables["AnotherPayBill"].Rows[0]["UpdateUserID"]),
                    new SqlParameter("@UpdateDate", ds.Tables["AnotherPayBill"].Rows[0]["UpdateDate"]),
                    new SqlParameter("@Remark", ds.Tables["AnotherPayBill"].Rows[0]["Remark"]),
                    new SqlParameter("@IsApplyProfitStatistics", ds.Tables["AnotherPayBill"].Rows[0]["IsApplyProfitStatistics"]),
                    new SqlParameter("@PayTypeFields", ds.Tables["AnotherPayBill"].Rows[0]["PayTypeFields"]),
                    new SqlParameter("@Payee", ds.Tables["AnotherPayBill"].Rows[0]["Payee"]),
                    new SqlParameter("@PayeeBankNo", ds.Tables["AnotherPayBill"].Rows[0]["PayeeBankNo"])

            };
            exList.Add(new ExcuteData(sqlMain, parmMain));

            //新增明细
            foreach (DataRow detail in ds.Tables["AnotherPayBillDetail"].Rows)
            {
                // Detail rows supply their own RecordID and PRecordID, inserted as is, so
                // PRecordID must already equal the header's RecordID.
                string sqlDetail = @"insert into AnotherPayBillDetail(RecordID,PRecordID,SellerID,SKU,OrderID,StoreID,VendorID,Qty,Amt,Remark)
                                     select @RecordID,@PRecordID,@SellerID,@SKU,@OrderID,@StoreID,@VendorID,@Qty,@Amt,@Remark";
                SqlParameter[] parmDetail = new SqlParameter[]
                {
                    new SqlParameter("@RecordID", detail["RecordID"]),
                    new SqlParameter("@PRecordID",detail["PRecordID"]),
                    new SqlParameter("@SellerID",detail["SellerID"]),
                    new SqlParameter("@SKU",detail["SKU"]),
                    new SqlParameter("@OrderID",detail["OrderID"]),
                    new SqlParameter("@StoreID",detail["StoreID"]),
                    new SqlParameter("@VendorID",detail["VendorID"]),
                    new SqlParameter("@Qty",detail["Qty"]),
                    new SqlParameter("@Amt",detail["Amt"]),
                    new SqlParameter("@Remark",detail["Remark"])
                };
                exList.Add(new ExcuteData(sqlDetail, parmDetail));
            }

            try
            {
                ExcuteData.ExecuteSqlTrans(exList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            }
            catch (Exception ex)
            {
                throw new CustomException(ex.Message);
            }
        }

        /// <summary>
        /// 根据RecordID获取站外费用明细列表
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataListResponse<AnotherPayBillDetail> GetAnotherPayBillDetialsByRecordID(string recordId)
        {
            DataListResponse<AnotherPayBillDetail> response = new DataListResponse<AnotherPayBillDetail>();
            // Lists one bill's detail lines with the vendor shown by name, NULL when VendorID has
            // no BizVendor row, sorted by SellerID. An unknown recordId yields an empty list.
            string sql = @" select a.SellerID,a.OrderID,a.StoreID,b.Name VendorName,a.SKU,a.Qty,a.Amt,a.Remark,a.Department from AnotherPayBillDetail a 
                              left join BizVendor b on a.VendorID=b.VendorID where a.PRecordID=@RecordID order by a.SellerID  ";
            SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@RecordID", recordId) };
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parms);

            response.List = ds.Tables[0].ToDataList<AnotherPayBillDetail>();
            return response;
        }

    }
}
