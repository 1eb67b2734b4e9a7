/*
 * Handles inbound stock receipts in SQL Server: paged listing and export with filters, creating
 * manual receipts, and checking, unchecking, posting and cancelling them. Filtered reads build a
 * T-SQL script that assembles a statement in variables and runs it with exec, so filter values are
 * quote-escaped for that nesting rather than passed as parameters. Writes are queued as TrackInfo
 * statement and parameter pairs and handed together to UserDbHelperSQL.ExecuteSqlTran.
 * AddStoreOfInStore supplies the posting batch shared by SaveInStore and ComfirmInStorePost; that
 * batch moves BizStore quantities and average cost and writes BizStoreLog. A receipt moves from
 * checked (CheckUserID) to posted (AccountUserID).
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.StoreManage;


using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage.Request;

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System;
using System.Data;
using QUASATOR.Common;
using SqlSugar;
using QUASATOR.Model.PurchaseManage.Request;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// 目的：负责商品入库管理的业务逻辑
    /// </summary>
    public class InStoreBussiness : BaseBussiness
    {
        #region Constructor

        /// <summary>
        /// Stores MainDBConn in the inherited tokenResponse. Every data method passes
        /// tokenResponse.DBconnstr through DefaultFunction.ToDBConneactionDESDecrype before
        /// connecting, so the value stored here must be in the form that call expects.
        /// </summary>
        public InStoreBussiness() { tokenResponse.DBconnstr = MainDBConn; }
        /// <summary>
        /// Uses the caller's token as given, so its DBconnstr decides which database every method
        /// of this instance reads and writes.
        /// </summary>
        public InStoreBussiness(TokenResponse token){tokenResponse = token;}
        #endregion

        #region Public

        #region GetInStoreList 获取入库单信息列表【主体】
        /// <summary>
        /// 获取入库信息列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<BizStoreIO> GetInStoreList(QueryInStore req)
        {
            // The method builds a script instead of a single query. The script appends filters to
            // @SqlCondition, assembles @ExecSql and runs it with exec, so one call returns the
            // page rows and the total count as two result sets.
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizStoreIO> result = new DataListResponse<BizStoreIO>();
            // {0} takes the TOP clause and {1} the column list. The fixed WHERE keeps IOType 0,
            // excludes DoType 1, and drops records whose detail quantities sum to zero or less.
            // Records with no detail rows are also dropped, because a sum over no rows is null and
            // the comparison fails. This text ends up inside a quoted literal, so any quote added
            // to it must be doubled.
            string strSql = "select {0} {1} from BizStoreIO where IOType =0 and DOType<>1 and (select sum(qty) from BizStoreIODetail where IORecordID=BizStoreIO.RecordID)>0 ";
            // Quotes are doubled because this text lands inside the literal assigned to @ExecSql.
            // The CASE turns DoType codes into display labels. SourceCode is the SourceID of one
            // detail row, picked by top 1 with no ordering.
            string query = " *,case DoType when 3 then ''手工入库单'' when 5 then ''调整入库'' when 7 then ''库存盘盈'' when 11 then ''撤销调拨出库''  \r\n            when 12 then ''调拨单入库'' when 15 then ''Shipments撤销出库'' when 17 then ''组装单入库'' when 26 then ''调剂入库'' when 46 then ''次品出库转良品''\r\n            when 68 then ''移除货件入库'' end DoTypeName,(select top 1 SourceID from BizStoreIODetail where IORecordID = BizStoreIO.RecordID) SourceCode ";
            // IONumber breaks ties between records that share an InputDate. This keeps page
            // boundaries stable for the NOT IN paging below.
            string orderBy = "   ORDER BY InputDate desc,IONumber desc  ";

            StringBuilder parastring = new StringBuilder();


            // nocount on suppresses row-count messages, so the only results are the two SELECT
            // sets that are read as Tables[0] and Tables[1].
            parastring.Append("set nocount on\n");
            parastring.Append("declare @ExecSql varchar(max)\n");
            parastring.Append("declare @SqlCondition varchar(max)\n");
            parastring.Append("set @ExecSql = ''  --初始化\n");
            parastring.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.IONumber))
            {
                // The value sits inside a LIKE literal that is itself inside the literal appended
                // to @SqlCondition, so EscapeNestedSql quadruples its quotes. For example, O'Neil
                // becomes O''''Neil here, O''Neil in @SqlCondition, and O'Neil when exec runs. The
                // value is trimmed before it is matched.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and IONumber like ''%" + EscapeNestedSql(req.IONumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.Remark))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and Remark like ''%" + EscapeNestedSql(req.Remark.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PONumber))
            {
                // A record matches when, for any of its detail rows, the record's SourceNO
                // contains the text. When SourceNO is null, the PONumber of the
                // BizOrderCheckDetail row joined by IONumber and ProductCode is tested instead.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and exists (select * from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =BizStoreIO.IONumber and  isnull(ir.SourceNO,cd.PONumber) like ''%" + EscapeNestedSql(req.PONumber.Trim()) + "%'' )'\n");
            }
            // The store filter applies only when no PO number is given. When both are set, Store
            // is ignored.
            if(StringHelper.IsNull(req.PONumber) && StringHelper.IsNotNull(req.Store))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and StoreID = ''" + EscapeNestedSql(req.Store.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Keeps records that have at least one detail line whose product code contains the
                // text.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and RecordID IN(select IORecordID from BizStoreIODetail WHERE ProductCode like ''%" + EscapeNestedSql(req.ProductCode.Trim()) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.EName))
            {
                // The EName match goes through BizProductItem, so lines whose product has no item
                // row carry a null EName and never match.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and RecordID IN(select IORecordID from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode WHERE b.EName like ''%" + EscapeNestedSql(req.EName.Trim()) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                // VendorID is compared for equality and is not trimmed, unlike the text filters
                // above it.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and VendorID =''" + EscapeNestedSql(req.VendorID) + "'''\n");
            }
            //入库时间起始
            if (StringHelper.IsNotNull(req.InStoreDateFrom))
            {
                // The date bounds are passed as text and converted by SQL Server when compared
                // with InputDate, so they must be in a format the server parses.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and InputDate >= ''" + EscapeNestedSql(req.InStoreDateFrom.Trim()) + "'''\n");
            }
            //入库时间结束
            if (StringHelper.IsNotNull(req.InStoreDateTo))
            {
                // Both bounds are inclusive. When InputDate holds times, a date-only upper bound
                // stops at the midnight that starts that day.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and InputDate <= ''" + EscapeNestedSql(req.InStoreDateTo.Trim()) + "'''\n");
            }
            // PageNum 0 leaves {0} empty, so all matching rows are returned. Otherwise the TOP
            // count is spliced in through str() outside the inner literal. For example, PageSize
            // 20 produces set @ExecSql = 'select top ' + str(20) + ' *,...'. str pads the number
            // with spaces, which SQL ignores.
            parastring.Append("set @ExecSql = '" + string.Format(strSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize + ") + '", query) + "'\n");
            // PageNum 0 and PageNum 1 both take this branch: 0 returns every row and 1 returns the
            // first PageSize rows.
            if (req.PageNum <= 1)
            {
                parastring.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderBy + "'\n");
            }
            else
            {
                // Later pages skip earlier ones by excluding their RecordIDs. With PageNum 3 and
                // PageSize 20, the outer query takes the top 20 rows that are not among the top 40
                // RecordIDs under the same condition and order. The inner and outer parts must
                // share @SqlCondition and orderBy, or pages would overlap or skip rows.
                parastring.Append("set @ExecSql = @ExecSql + ' and  RecordID not in (" + string.Format(strSql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "RecordID") + "' + @SqlCondition + '" + orderBy + ")' + @SqlCondition + '" + orderBy + "'\n");
            }
            // The count query is appended to @ExecSql after the ORDER BY as a second statement. It
            // has no TOP and no exclusion, so Total covers all matching records.
            parastring.Append(" set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(1)") + "' + @SqlCondition \n");
            parastring.Append("exec(@ExecSql)\n");

            try
            {
                DataSet ds = baseBLL.GetDataSetAll(parastring.ToString());
                // The unnamed count(1) column is read as "column1" from the second table and cast
                // to int.
                result.Total = (int)ds.Tables[1].Rows[0]["column1"];
                result.List = ds.Tables[0].ToDataList<BizStoreIO>();
                return result;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown to the caller, so no partial result is returned.
                throw ex;
            }
        }
        #endregion

        #region 根据入库单RecordId获取供应商名称
        /// <summary>
        /// Returns RecordID, VendorName and VendorID for the record. The vendor comes from the
        /// first BizOrderCheck whose PCNumber equals a SourceID of the record's lines; if there is
        /// none, the record's own VendorID is used. The inner join to BizVendor means no row is
        /// returned when the chosen ID names no vendor.
        /// </summary>
        public DataTable GetVendorNameByIORecordID(string IORecordID)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = @"select a.RecordID,v.Name as VendorName,v.VendorID from BizStoreIO a  inner join BizVendor v on v.VendorID = isnull((select top 1 d.VendorID from BizOrderCheck d inner join BizStoreIODetail e on d.PCNumber=e.SourceID where e.IORecordID=a.RecordID),a.VendorID)              
                         where a.RecordID =@IORecordID";
            SugarParameter[] sp = { new SugarParameter("@IORecordID", IORecordID) };
            DataSet ds = baseBLL.GetDataSetAll(sql, sp);
            return ds.Tables[0];
        }
        #endregion

        //根据入库单Id 获得入库子表信息
        #region GetStoreIODetailByRecordId 根据入库单ID 获得入库子表信息
        public DataListResponse<BizStoreIODetail> GetStoreIODetailByRecordId(string recordId)
        {
            // Returns the detail lines joined with product item columns, and Total is left unset.
            // A line whose product code has no BizProductItem row still appears, with null product
            // columns.
            DataListResponse<BizStoreIODetail> result = new DataListResponse<BizStoreIODetail>();
            BaseBLL<BizStoreIODetail> baseBLL = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "select * from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode  where IORecordID=@RecordID";
            SugarParameter[] sp = { new SugarParameter("@RecordID", recordId) };
            DataSet ds = baseBLL.GetDataSetAll(sql, sp);
            result.List = ds.Tables[0].ToDataList<BizStoreIODetail>();
            return result;
        }
        #endregion


        #region 查询商品资料列表
        /// <summary>
        /// Pages valid product items (IsValid '1' and Status not '2') together with their stock
        /// quantity. It uses the same exec-based script and NOT IN paging as GetInStoreList.
        /// Optional filters narrow the list by vendor, code, name and operating user.
        /// </summary>
        public DataListResponse<BizProductItem> GetProductItemList(QueryPurchasePlan req)
        {
            BaseBLL<BizProductItem> baseBLL = new BaseBLL<BizProductItem>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItem> result = new DataListResponse<BizProductItem>();

            // The alias P is needed because the vendor apply, the stock join and all filters refer
            // to P columns. The text is embedded in a quoted literal, so its quotes are doubled.
            string strSql = "select  {0} {1} from BizProductItem as P ";
            string strWhere = "";
            if (StringHelper.IsNotNull(req.StoreCode))
            {
                // The store condition goes into the joined stock subquery, not the outer WHERE. Products with no
                // stock row in that store are still listed, with StoreQty 0.
                strWhere = " and S.StoreID = ''" + EscapeNestedSql(req.StoreCode) + "'' ";
            }
            // outer apply finds at most one candidate-vendor row for the product with the
            // requested VendorID and exposes it as b.VendorID. It stays null when the product has
            // no such candidate; the vendor condition below tests it.
            if (StringHelper.IsNotNull(req.VendorID))
            {
                strSql += " outer apply (select top 1 c.VendorID from BizProductCandidateVendor c where c.PRecordID=P.RecordID and c.VendorID=''" + EscapeNestedSql(req.VendorID.ToString()) + "'') b ";
            }
            // Stock is summed per product across all stores, or only in the chosen store when
            // strWhere is set. The left join keeps products that have no stock rows, and StoreQty
            // turns their null into 0. For example, rows of 3 and 4 in two stores give 7 when no
            // store is chosen.
            strSql += " left join (select S.ProductCode,sum(S.Qty) Qty from BizStore as S where 1=1 " +
                     strWhere + " group by S.ProductCode) as S on P.ProductCode=S.ProductCode " +
                     " where P.IsValid=''1'' and P.Status !=''2''  ";

            string fileds = " P.ProductCode,P.ImageUrl1,P.CName,P.EName,P.Specs,P.UnitCode,P.SellPrice,P.BuyPrice,P.PurchasePriceRMB,P.RecordID,P.VendorID,P.PurchasePriceUSD,Isnull(S.Qty,0) as StoreQty,P.VendorSKU,P.ImageUrl1,P.PurchasePeriodDays ";
            string orderSql = "";
            StringBuilder sql = new StringBuilder();
            sql.Append("set nocount on\n");
            // Both variables are varchar(5000), which caps the assembled condition and statement.
            // Each comma-separated code or name adds one LIKE term.
            sql.Append("declare @ExecSql varchar(5000)\n");
            sql.Append("declare @SqlCondition varchar(5000)\n");
            sql.Append("set @ExecSql = ''  --初始化\n");
            sql.Append("set @SqlCondition = ''  --初始化\n");
            // Sorting is added only when IsSafeSort accepts the field and direction. Otherwise
            // there is no ORDER BY, and both row order and the NOT IN paging order are left to the
            // server.
            if (StringHelper.IsNotNull(req.SortField) && IsSafeSort(req.SortField, req.SortType))
            {
                orderSql = " order by " + req.SortField + " " + req.SortType + " ";
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                // A product matches either through its main VendorID or through a candidate vendor
                // found by the outer apply.
                sql.Append("set @SqlCondition = @SqlCondition + ' and (P.VendorID = ''" + EscapeNestedSql(req.VendorID.ToString()) + "'' or b.VendorID=''" + EscapeNestedSql(req.VendorID.ToString()) + "'')'\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Full-width commas are turned into ASCII commas so either separator splits the
                // list, and blank entries are dropped. For example, "A1，B2," yields (
                // P.ProductCode like '%A1%' or  P.ProductCode like '%B2%') in the condition.
                string[] s = req.ProductCode.Trim().Replace("，", ",").Split(',');
                List<string> list = new List<string>();
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Trim() != "")
                    {
                        list.Add(" P.ProductCode like ''%" + EscapeNestedSql(s[i].Trim()) + "%''");
                    }
                }
                sql.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", list.ToArray()) + ")'\n");
            }
            //产品名称过滤
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // Splits the same way as ProductCode, but matches against CName.
                string[] s = req.ProductName.Trim().Replace("，", ",").Split(',');
                List<string> list = new List<string>();
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Trim() != "")
                    {
                        list.Add(" P.CName like ''%" + EscapeNestedSql(s[i].Trim()) + "%''");
                    }
                }
                sql.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", list.ToArray()) + ")'\n");
            }
            //用户和公司人员限制
            if (req.IsShow == "1" && !req.IsRegister)
            {
                // Applies when IsShow is "1" and IsRegister is false. Only products whose
                // OpreationUsers text contains the user ID wrapped in commas are kept. For
                // example, with ",5,12," user 12 matches through ",12," and user 1 does not. The
                // first and last IDs match only if the stored text starts and ends with a comma.
                sql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and  CHARINDEX ('',{0},'',P.OpreationUsers) >0  '\n", EscapeNestedSql(Convert.ToString(req.UserID))));
            }

            // Uses the same TOP handling as GetInStoreList, with fileds as the column list.
            sql.Append("set @ExecSql = '" + string.Format(strSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize + ") + '", fileds) + "'\n");
            if (req.PageNum <= 1)
            {
                sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderSql + "'\n");
            }
            else
            {
                // The excluding subquery selects P.RecordID from the same joined text. Page N
                // therefore skips the first (N-1)*PageSize products under the same condition and
                // order.
                sql.Append("set @ExecSql = @ExecSql + ' and  P.RecordID not in (" + string.Format(strSql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "P.RecordID") + "' + @SqlCondition + '" + orderSql + ")' + @SqlCondition + '" + orderSql + "'\n");
            }
            // The stock subquery is grouped per product and the outer apply returns at most one
            // row. Each product therefore counts once after the joins.
            sql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(1)") + "' + @SqlCondition \n");
            sql.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = baseBLL.GetDataSetAll(sql.ToString());
                // Total is read from the second result set, in the same way as in GetInStoreList.
                result.Total = (int)ds.Tables[1].Rows[0]["column1"];
                result.List = ds.Tables[0].ToDataList<BizProductItem>();
                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #endregion

        #region SaveInStore 添加保存入库
        /// <summary>
        /// 添加入库
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public ReturnResponse SaveInStore(SaveInStore model, SaveInStoreDetail DetailList)
        {
            // Collects the writes as TrackInfo items and passes them to one ExecuteSqlTran call.
            // Failures and exceptions come back as IsSuccess false with a message rather than
            // being thrown.
            ReturnResponse data = new ReturnResponse();

            List<BizStoreIODetail> newDetailList = new List<BizStoreIODetail>();           
            List<TrackInfo> trackInfoList = new List<TrackInfo>();

            // Source rows are added first, then new rows. Either list may be null or empty.
            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                newDetailList.AddRange(DetailList.sourceRows);
            }
            if (DetailList.newRows != null && DetailList.newRows.Count > 0)
            {
                newDetailList.AddRange(DetailList.newRows);
            }
            try
            {
                // Only a new receipt (empty RecordID) queues any statements. Its ID is a GUID with
                // the hyphens removed, which leaves 32 hex characters.
                if (string.IsNullOrEmpty(model.RecordID))
                {
                    string newBizStoreIO = Guid.NewGuid().ToString().Replace("-", "");
                    // GetNewIONumber queries existing numbers on its own connection when this line
                    // runs, not inside the batch executed later.
                    string IONumber = GetNewIONumber("0");//获取新的入库单号
                    string bizSql = "insert into BizStoreIO (RecordID,IONumber,IOType,DoType,VendorID,StoreID,InputDate,InputUserID,CheckDate,CheckUserID,AccountDate,AccountUserID,\r\n                    UpdateDate,UpdateUserID,Remark,SourceNO)values (@RecordID,@IONumber,@IOType,@DoType,@VendorID,@StoreID,@InputDate,@InputUserID,@CheckDate,@CheckUserID\r\n                    ,@AccountDate,@AccountUserID,@UpdateDate,@UpdateUserID,@Remark,@SourceNO)";
                    // The header is written with IOType 0 and DoType 3. Its check and account
                    // fields are filled with the input user and the current time, so it is created
                    // already checked and posted. The posting batch queued after the lines then
                    // applies the stock change.
                    SqlParameter[] bizSql_parameters ={
                                                new SqlParameter("@RecordID",newBizStoreIO),
                                                new SqlParameter("@IONumber",IONumber),
                                                new SqlParameter("@IOType","0"),
                                                new SqlParameter("@DoType","3"),
                                                new SqlParameter("@VendorID",model.VendorID),
                                                new SqlParameter("@StoreID",model.StoreID),
                                                new SqlParameter("@InputDate",model.InStoreDate),
                                                new SqlParameter("@InputUserID",model.InputUserID),
                                                new SqlParameter("@CheckDate",DateTime.Now),
                                                new SqlParameter("@CheckUserID",model.InputUserID),
                                                new SqlParameter("@AccountDate",DateTime.Now),
                                                new SqlParameter("@AccountUserID",model.InputUserID),
                                                new SqlParameter("@UpdateDate",DateTime.Now),
                                                new SqlParameter("@UpdateUserID",model.InputUserID),
                                                new SqlParameter("@Remark",model.Remark),
                                                new SqlParameter("@SourceNO",""),
                };
                    // The header insert is queued first, the lines follow, and the
                    // AddStoreOfInStore batch goes last, because that batch finds the lines
                    // through the header's IONumber.
                    trackInfoList.Add(new TrackInfo() { Paramters = bizSql_parameters, ExcuteSql = bizSql });

                    string BegQty = string.Empty;
                    // Each line takes its price and starting quantity from the store's current
                    // data, read before the batch runs. For example, stock 10, Qty 5 and price 2.5
                    // give SumPrice 12.5, BegQty 10 and EndQty 15. Two lines for the same product
                    // both read BegQty 10, because stock does not change until the batch executes.
                    foreach (BizStoreIODetail detail in newDetailList)
                    {
                        string ioSql = "insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,Price,CurrencyCode,SumPrice,BegQty,EndQty)values \r\n                        (@RecordID,@IORecordID,@ProductCode,@Qty,@Price,@CurrencyCode,@SumPrice,@BegQty,@EndQty)";
                        decimal price = GetProductPriceByProductCodeAndStoreID(model.StoreID, detail.ProductCode);
                        BegQty = GetBizStoreQtyByProductCode(model.StoreID, detail.ProductCode);
                        string newBizStoreIOD = Guid.NewGuid().ToString().Replace("-", "");

                        // Lines get CurrencyCode "003", the same code the posting batch assigns to
                        // lines without a currency. Because the code is not empty, the batch keeps
                        // this Price and only recomputes SumPrice.
                        SqlParameter[] ioSql_parameters ={
                        new SqlParameter("@RecordID",newBizStoreIOD),
                        new SqlParameter("@IORecordID",newBizStoreIO),
                        new SqlParameter("@ProductCode",detail.ProductCode),
                        new SqlParameter("@Qty",Convert.ToDecimal(detail.Qty)),
                        new SqlParameter("@Price",price),
                        new SqlParameter("@CurrencyCode","003"),
                        new SqlParameter("@SumPrice",price * Convert.ToDecimal(detail.Qty)),
                        new SqlParameter("@BegQty",Convert.ToDecimal(BegQty)),
                        new SqlParameter("@EndQty",Convert.ToDecimal(BegQty)+ Convert.ToDecimal(detail.Qty))
                       };
                        trackInfoList.Add(new TrackInfo() { Paramters = ioSql_parameters, ExcuteSql = ioSql });
                    }
                    //添加库存日志
                    trackInfoList.Add(AddStoreOfInStore(IONumber, model.InputUserID));
                }
                // A positive return from ExecuteSqlTran counts as success. Any other value gives
                // the failure message.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), trackInfoList) > 0)
                {
                    data.IsSuccess = true;
                    data.MessageData = "操作成功！";
                }
                else
                {
                    data.IsSuccess = false;
                    data.MessageData = "操作失败！";
                }

            }
            catch (Exception ex)
            {
                data.IsSuccess = false;
                data.MessageData = ex.Message;
            }
            return data;
        }
        #endregion

        //获取入库单号
        #region  Get_IONumber 获取入库单号
        /// <summary>
        /// 获取入库单号
        /// </summary>
        /// <param name="strIOType"></param>
        /// <returns></returns>
        public string GetNewIONumber(string strIOType)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            //入库单号前面的固定标识
            string newIONumber = string.Empty;

            //取数据库中已有库存单号中最大的一个
            string maxIONumber = string.Empty;
            // The number is the type prefix, then the two-digit year and zero-padded month, then a
            // six-digit sequence. For example, month 3 becomes 03. The sequence restarts each
            // month, because the MAX search is limited to the current prefix.
            newIONumber = Convert.ToString(System.DateTime.Now.Year).Substring(2, 2) + Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
            // Type "0" gives IS, "1" gives OS and "2" gives CS. Any other value adds no letters,
            // so the number starts with the year digits.
            if (strIOType.Trim() == "0")
            {
                newIONumber = "IS" + newIONumber;
            }

            else if (strIOType.Trim() == "1")
            {
                newIONumber = "OS" + newIONumber;
            }

            else if (strIOType.Trim() == "2")
            {
                newIONumber = "CS" + newIONumber;
            }

            // Taking MAX over text works as a sequence maximum because numbers under one prefix
            // share a length and use zero-padded digits.
            string storeSql = "select MAX(IONumber) IONumber from BizStoreIO where IOType = @IOType AND IONumber LIKE @IONumber";
            SugarParameter[] sp = {
                                      new SugarParameter("@IOType", strIOType),
                                      new SugarParameter("@IONumber", newIONumber + "%")
                                  };

            DataTable tbIOProduct = baseBLL.QueryDataTable(storeSql, sp);
            if (tbIOProduct != null && tbIOProduct.Rows.Count > 0)
            {
                maxIONumber = tbIOProduct.Rows[0]["IONumber"].ToString().Trim();
                // MAX over no rows returns one row holding NULL, which ToString turns into an
                // empty string. The first number of a month therefore ends in 000001.
                if (maxIONumber.Trim() == string.Empty)
                {
                    newIONumber = newIONumber + "000001";
                }
                else
                {
                    // The last six characters are incremented: a maximum ending in 000041 yields
                    // 000042. After 999999 the suffix becomes 1000000, which is seven digits long.
                    maxIONumber = maxIONumber.Substring(maxIONumber.Length - 6, 6);
                    maxIONumber = Convert.ToString((Convert.ToInt32(maxIONumber) + 1)).PadLeft(6, '0');

                    newIONumber = newIONumber + maxIONumber;
                }
            }
            // When the query returns no table or no rows, the prefix is returned without a
            // sequence part.
            return newIONumber;
        }
        #endregion

        //根据商品编码、店铺编码获取库存
        #region GetBizStoreQtyByProductCode 根据商品编码、店铺编码获取库存
        public string GetBizStoreQtyByProductCode(string storeid, string productcode)
        {
            // Returns the stock quantity as text, or "0" when the store has no row for the
            // product. Both arguments are trimmed, so a null argument throws before any query
            // runs. The values are embedded with EscapeSql's one-level quote doubling.
            string result = null;
            BaseBLL<BizStoreIO> basell = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            object PriceObj = basell.QueryDataObject("select Qty from BizStore where ProductCode = '" + EscapeSql(productcode.Trim()) + "' and StoreID='" + EscapeSql(storeid.Trim()) + "'");
            if (PriceObj != null)
            {
                result = PriceObj.ToString();
            }
            else
            {
                result = "0";
            }
            return result;
        }
        #endregion

        //根据商品编码  店铺取加权平均成本价

        #region GetProductPriceByProductCodeAndStoreID 根据商品编码  店铺取加权平均成本价
        /// <summary>
        /// 根据商品编码  店铺取加权平均成本价
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public decimal GetProductPriceByProductCodeAndStoreID(string storeId, string productCode)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Stays 0 when the product does not exist or the chosen price is null.
            decimal result = 0;
            // The store's ProductCost is used only when the product has a stock row there with
            // positive quantity and positive cost. Otherwise the item's BuyPrice is used. For
            // example, stock quantity 0 with cost 8 and BuyPrice 5 gives 5.
            string strSql = @"select case when o.RecordID is null or o.Qty<=0 or isnull(o.ProductCost,0)<=0 then p.BuyPrice else o.ProductCost end as Price from BizProductItem p
                            left join BizStore o on o.ProductCode=p.ProductCode and o.StoreID=@storeId 
                            where p.ProductCode=@productCode ";
            SugarParameter[] sp = {
                                      new SugarParameter("@storeId", storeId),
                                      new SugarParameter("@productCode", productCode)
                                  };
            DataTable dt = baseBLL.QueryDataTable(strSql, sp);
            if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0][0].ToString().Trim()))
            {
                result = decimal.Parse(dt.Rows[0][0].ToString().Trim());
            }
            return result;
        }
        #endregion

        #region AddStoreOfInStore 添加入库库存的操作
        /// <summary>
        /// Builds, but does not run, the batch that posts a receipt to stock. Callers queue it
        /// after the statements that create or update the receipt, so it runs in the same
        /// ExecuteSqlTran call and sees those rows.
        /// </summary>
        public TrackInfo AddStoreOfInStore(string IONumber, string UserID)
        {
            // @IONumber is declared as VarChar(50) and its value is set below. @UserID takes its
            // type from the value.
            SqlParameter[] paraters ={
                                  new SqlParameter("@IONumber", System.Data.SqlDbType.VarChar, 50),                                  
                                  new SqlParameter("@UserID",UserID)
                              };
            // The batch runs in a fixed order: reverse any earlier pass, fill line prices, compute
            // average cost, write the log, update existing stock, insert missing stock rows, then
            // copy the average cost into stock. The average must be computed before the stock
            // update so that it blends the quantity and cost from before the receipt.
            paraters[0].Value = IONumber;
            // The batch finds the highest IOTimes logged for this number and subtracts that pass's
            // logged quantities from BizStore. It then logs the new pass one higher. For example,
            // a first post logs IOTimes 1 and adds stock. A second post removes those quantities,
            // adds the current lines and logs IOTimes 2, so the receipt is counted once.
            string sql = @"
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
            // Lines with an empty CurrencyCode get the item's BuyPrice and code '003'; other lines
            // keep Price and get SumPrice = Price*Qty. The average is written on the line with the
            // smallest RecordID per store and product, among lines with positive SumPrice, and
            // uses that line's CodeCurrency rate. For example, stock 10 at cost 4 plus 5 units
            // with SumPrice 30 at rate 1 gives 70/15 ≈ 4.67. With no stock row or zero quantity,
            // the average is Price*Rate. New stock rows start at cost 0 and take the average in
            // the last update.
            return new TrackInfo() { Paramters = paraters, ExcuteSql = sql };
        }
        #endregion

        #region ExportInStore 导出入库明细Excel成
        /// <summary>
        /// 导出入库单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable ExportInStore(QueryInStore req)
        {
            // Returns one row per receipt line for all records matching the same filters as
            // GetInStoreList. There is no paging and no count, and the newest UpdateDate comes
            // first.
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // The inner join to the details repeats a record once per line. The left joins leave
            // vendor and product columns null when those rows are missing.
            string strSql = @"select {0}  from BizStoreIO b  inner join BizStoreIODetail d on d.IORecordID =b.RecordID 
left join BizVendor v on v.VendorID=b.VendorID 
left join BizProductItem p on p.ProductCode =d.ProductCode where b.IOType=0 and b.DoType<>1  
and (select sum(qty) from BizStoreIODetail where IORecordID=b.RecordID)>0  
";
            // SumPrice falls back to Qty*Price when the stored value is null or 0. SourceID falls
            // back to the header's SourceNo when the line has none. The quadrupled quotes become
            // '' in @ExecSql, which is an empty string when exec runs.
            string query = " b.IONumber,b.InputDate,b.StoreID,b.VendorID,v.Name ,d.ProductCode ,p.CName,p.Color,d.Qty,d.Price,case isnull(d.SumPrice,0) when 0 then d.Qty*d.Price else d.SumPrice end SumPrice,case  isnull(d.SourceID,'''') when'''' then b.SourceNo else d.SourceID end SourceID,b.Remark,\r\n            case DoType when 3 then ''手工入库单'' when 5 then ''调整入库'' when 7 then ''库存盘盈'' when 11 then ''撤销调拨出库''\r\n            when 12 then ''调拨单入库'' when 15 then ''Shipments撤销出库'' when 17 then ''组装单入库'' when 26 then ''调剂入库'' when 46 then ''次品出库转良品''\r\n            when 68 then ''移除货件入库'' end DoTypeName";
            string orderBy = "  ORDER BY b.UpdateDate DESC ";

            StringBuilder parastring = new StringBuilder();


            parastring.Append("set nocount on\n");
            // varchar(4000) and varchar(1000) cap the statement and the combined filters, more
            // tightly than the list query does.
            parastring.Append("declare @ExecSql varchar(4000)\n");
            parastring.Append("declare @SqlCondition varchar(1000)\n");
            parastring.Append("set @ExecSql = ''  --初始化\n");
            parastring.Append("set @SqlCondition = ''  --初始化\n");

            // The filters mirror GetInStoreList, qualified with the alias b because this query
            // joins several tables.
            if (StringHelper.IsNotNull(req.IONumber))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.IONumber like ''%" + EscapeNestedSql(req.IONumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.Remark))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.Remark like ''%" + EscapeNestedSql(req.Remark.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PONumber))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and exists (select * from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =b.IONumber and  isnull(ir.SourceNO,cd.PONumber) like ''%" + EscapeNestedSql(req.PONumber.Trim()) + "%'' )'\n");
            }
            if(StringHelper.IsNull(req.PONumber) && StringHelper.IsNotNull(req.Store))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.StoreID = ''" + EscapeNestedSql(req.Store.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.RecordID IN(select IORecordID from BizStoreIODetail WHERE ProductCode like ''%" + EscapeNestedSql(req.ProductCode.Trim()) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.EName))
            {
                // Inside this subquery the alias b names BizProductItem and hides the outer
                // BizStoreIO b, so b.EName refers to the product.
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.RecordID IN(select IORecordID from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode WHERE b.EName like ''%" + EscapeNestedSql(req.EName.Trim()) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.VendorID= ''" + EscapeNestedSql(req.VendorID) + "'''\n");
            }
            //入库时间起始
            if (StringHelper.IsNotNull(req.InStoreDateFrom))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate >= ''" + EscapeNestedSql(req.InStoreDateFrom.Trim()) + "'''\n");
            }
            //入库时间结束
            if (StringHelper.IsNotNull(req.InStoreDateTo))
            {
                parastring.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate <= ''" + EscapeNestedSql(req.InStoreDateTo.Trim()) + "'''\n");
            }
            // There is no TOP part here: the statement is the filtered join followed by the ORDER
            // BY.
            parastring.Append("set @ExecSql = '" + string.Format(strSql, query) + "'\n");
            parastring.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderBy + "'\n");

            parastring.Append("exec(@ExecSql)\n");

            try
            {
                DataTable dt = baseBLL.QueryDataTable(parastring.ToString());                
                return dt;         
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 导出入库明细，根据入库单号
        /// <summary>
        /// 导出入库明细，根据入库单号
        /// </summary>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public DataTable ExportInStoreByRecordIds(List<string> recordIds)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // This query is not nested in a variable, so single-quote literals and EscapeSql's
            // one-level doubling are enough. The IDs are joined into an IN list, and an empty list
            // yields in(''). No IOType, DoType or quantity filter applies, so any listed record is
            // exported.
            string strSql = @"select b.IONumber,b.InputDate,b.StoreID,b.VendorID,v.Name,d.ProductCode,p.CName,p.Color,d.Qty,d.Price,
            case isnull(d.SumPrice,0) when 0 then d.Qty*d.Price else d.SumPrice end SumPrice ,case  isnull(d.SourceID,'') when'' then b.SourceNo else d.SourceID end SourceID,
            b.Remark,case b.DoType when 3 then '手工入库单' when 5 then '调整入库' when 7 then '库存盘盈' when 11 then '撤销调拨出库'  
            when 12 then '调拨单入库' when 15 then 'Shipments撤销出库' when 17 then '组装单入库' when 26 then '调剂入库' when 46 then '次品出库转良品'
            when 68 then '移除货件入库' end DoTypeName 
            from BizStoreIO b  inner join BizStoreIODetail d on d.IORecordID =b.RecordID 
 left join BizVendor v on v.VendorID=b.VendorID 
 left join BizProductItem p on p.ProductCode =d.ProductCode 
  where b.RecordID in( '" + String.Join("','", recordIds.ConvertAll(id => EscapeSql(id)).ToArray()) + "')  ORDER BY b.UpdateDate DESC  ";
           
            try
            {
                DataTable dt = baseBLL.QueryDataTable(strSql);                
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region QueryInStoreInfo 获取入库单基本信息
        /// <summary>
        /// 获取入库单基本信息
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public BizStoreIO QueryInStoreInfo(string RecordID)
        {
            // When no record matches, a new empty BizStoreIO is returned instead of null.
            BizStoreIO data = new BizStoreIO();

            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // OutStoreDate comes from the first FBABatchOutStore row linked to the record. If
            // there is none, it comes from the FBAStoreOut shipment whose ShipmentID equals the
            // SourceID of one detail line.
            string sql = @"select a.*,v.Name,isnull((select top 1 OutStoreDate from FBABatchOutStore b where a.RecordID=b.IORecordID),
            (select LastOutStoreDate from dbo.FBAStoreOut where ShipmentID in(select top 1 SourceID from dbo.BizStoreIODetail where IORecordID=a.RecordID))) OutStoreDate 
            from BizStoreIO a   left join BizVendor v on v.VendorID=a.VendorID
            where a.RecordID='" + EscapeSql(RecordID) + "'";
            List<BizStoreIO> result = baseBLL.GetSqlJoin(sql);
            if (result.Count > 0)
            {
                data = result[0];
            }
            return data;
        }
        #endregion

        #region QueryInStoreDetail 获取入库单明细
        /// <summary>
        /// 获取入库单明细
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public DataListResponse<BizStoreIODetail> QueryInStoreDetail(string RecordID)
        {
            // Runs the same query as GetStoreIODetailByRecordId, but through QueryDataTable, and
            // leaves Total unset.
            DataListResponse<BizStoreIODetail> result = new DataListResponse<BizStoreIODetail>();
            BaseBLL<BizStoreIODetail> baseBLL = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "select * from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode  where IORecordID=@RecordID";
            SugarParameter[] sp = { new SugarParameter("@RecordID", RecordID) };
            DataTable dt = baseBLL.QueryDataTable(sql, sp);
            result.List = dt.ToDataList<BizStoreIODetail>();
            return result;
        }
        #endregion

        #region CanelInStoreInfo 撤销入库单信息
        /// <summary>
        ///撤销入库单信息
        /// </summary>
        /// <param name="ioNumber"></param>
        /// <param name="userID"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public ReturnResponse CanelInStoreInfo(string ioNumber, string userID, string ip)
        {
            // Queues six statements for one ExecuteSqlTran call. The stock and later-record
            // updates read this receipt's lines, so they must run before the lines and header are
            // deleted.
            ReturnResponse data = new ReturnResponse();

            List<TrackInfo> trackInfoList = new List<TrackInfo>();

            //删除库存日志
            string sql_del1 = " delete from BizStoreLog where IONumber=@ioNumber ";
            // Removes every BizStoreLog pass for the number, so no IOTimes history remains for it.
            SqlParameter[] sql_del1_parameters ={
                     new SqlParameter("@ioNumber",ioNumber)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_del1_parameters, ExcuteSql = sql_del1 });

            //更新库存
            string sql_del2 = " update d set d.Qty=ISNULL(d.Qty,0)-ISNULL(c.Qty,0),d.QtyBad=ISNULL(d.QtyBad,0)-ISNULL(c.QtyBad,0),UpdateDate=GETDATE() ,UpdateUserID=@userID from BizStore d " +
                               " inner join (select sum(a.Qty) Qty,sum(a.QtyBad) QtyBad,a.ProductCode,b.StoreID from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber group by a.ProductCode,b.StoreID) c" +
                               " on d.ProductCode=c.ProductCode and d.StoreID=c.StoreID ";
            // Stock is lowered by the lines' summed Qty and QtyBad per store and product. For
            // example, lines of 3 and 2 for one product reduce its stock by 5. Products with no
            // stock row are left untouched.
            SqlParameter[] sql_del2_parameters ={
                      new SqlParameter("@ioNumber",ioNumber),
                      new SqlParameter("@userID",userID)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_del2_parameters, ExcuteSql = sql_del2 });

            //更新入库日期大于此周期的数据【期初、期末】库存信息
            string sql_upper = @"declare @accountDate datetime,@StoreID char(32)
                                select @accountDate = AccountDate,@StoreID =StoreID from BizStoreIO where IONumber=@ioNumber
                                update a set a.BegQty=a.BegQty-(select sum(c.Qty) from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode),a.EndQty=a.EndQty-(select sum(c.Qty) from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode) 
                                from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID
                                where b.AccountDate>@accountDate and b.StoreID=@StoreID 
                                and a.BegQty is not null and a.EndQty is not null
                                and exists(select 1 from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode)";
            // Records in the same store with a later AccountDate have BegQty and EndQty lowered by
            // this receipt's quantity of the same product. For example, a later line with BegQty
            // 15 and EndQty 18 becomes 10 and 13 after cancelling a receipt of 5. Lines with a
            // null BegQty or EndQty are skipped.
            SqlParameter[] sql_upper_parameters ={
                      new SqlParameter("@ioNumber",ioNumber)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_upper_parameters, ExcuteSql = sql_upper });

            // The lines are found through the header's IONumber, so they are deleted before the
            // header.
            string sql_del3 = " delete a from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber ";
            SqlParameter[] sql_del3_parameters ={
                     new SqlParameter("@ioNumber",ioNumber)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_del3_parameters, ExcuteSql = sql_del3 });
            string sql_del4 = " delete from BizStoreIO where IONumber=@ioNumber ";
            SqlParameter[] sql_del4_parameters ={
                     new SqlParameter("@ioNumber",ioNumber)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_del4_parameters, ExcuteSql = sql_del4 });

            //入库单日志(System)
            string recordId = DefaultFunction.GetGuid();
            // The log text names the user ID and the receipt number, and the MAC column is written
            // empty.
            string desc = "用户“" + userID + "”撤销了入库号为“" + ioNumber + "”的入库操作";
            string sql_log = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
            SqlParameter[] sql_log_parameters ={
                     new SqlParameter("@recordId",recordId),
                     new SqlParameter("@userID",userID),
                     new SqlParameter("@ip",ip),
                     new SqlParameter("@desc",desc)
                                       };
            trackInfoList.Add(new TrackInfo() { Paramters = sql_log_parameters, ExcuteSql = sql_log });
            try
            {
                // Exceptions are caught and returned as the message instead of being thrown.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), trackInfoList) > 0)
                {
                    data.IsSuccess = true;
                    data.MessageData = "操作成功！";
                }
                else
                {
                    data.IsSuccess = false;
                    data.MessageData = "操作失败！";
                }

            }
            catch (Exception ex)
            {
                data.IsSuccess = false;
                data.MessageData = ex.Message;
            }
            return data;
        }
        #endregion

        #region CheckProductCodeExists 检测商品编码是否存在
        /// <summary>
        /// 检测商品编码是否存在
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <returns></returns>
        public bool CheckProductCodeExists(string ProductCode)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            SugarParameter[] sp = { new SugarParameter("@ProductCode", ProductCode.Trim()) };
            DataTable dt = baseBLL.QueryDataTable("select RecordID from BizProductItem where ProductCode =  @ProductCode", sp);
            // Matches the trimmed code exactly, and returns true when at least one item row
            // exists.
            return dt.Rows.Count > 0 ? true : false;
        }
        #endregion

        #region GetCompanyUserList 获取公司人员列表
        /// <summary>
        /// Returns UserID and UserName of the company's users from the first result set.
        /// </summary>
        public DataTable GetCompanyUserList(int CompanyID)
        {
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            string sql = "select UserID,UserName from SystemUser where CompanyID=@companyId";
            SugarParameter[] sp = { new SugarParameter("@companyId", CompanyID) };

            return baseBLL.GetDataSetAll(sql, sp).Tables[0];
        }
        #endregion

        #region CheckOutStoreOperation 【操作】审核入库单
        /// <summary>
        /// 审核（未审核状态的）入库单[需要遍历查询]
        /// </summary>
        /// <param name="RecordId">入库单ID[数组]</param>
        /// <param name="CheckUserID">审核人</param>
        /// <returns>true：成功；false：失败</returns>
        public ReturnResponse CheckOutStoreOperation(List<string> RecordId, string CheckUserID)
        {
            // Marks records as checked. Only records with a null or empty CheckUserID change, so
            // already checked records keep their original checker and date.
            ReturnResponse data = new ReturnResponse();

            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // One ID is matched with RecordID = '...' and several with an IN list, both using
                // EscapeSql doubling; an empty list produces RecordID =''. Success means at least
                // one row changed, so a call where every record was already checked reports
                // failure.
                string sql = string.Format("update BizStoreIO set CheckUserID='{1}',CheckDate=GETDATE() where {0} and ISNULL(CheckUserID,'')=''", RecordId.Count > 1 ? string.Format("RecordID in('{0}')", String.Join("','", RecordId.ConvertAll(id => EscapeSql(id)).ToArray())) : string.Format("RecordID ='{0}'", string.Join(",", RecordId.ConvertAll(id => EscapeSql(id)).ToArray())), EscapeSql(CheckUserID));

                if (baseBLL.ExecuteNonQuery(sql) > 0)
                {
                    data.IsSuccess = true;
                    data.MessageData = "操作成功！";
                }
                else
                {
                    data.IsSuccess = false;
                    data.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                data.IsSuccess = false;
                data.MessageData = ex.Message;
            }
            return data;
        }
        #endregion

        #region UnCheckOutStoreOperation 取消单据自动审核
        /// <summary>
        /// 取消单据的审核
        /// </summary>
        /// <param name="RecordId">入库单ID[数组]</param>
        /// <returns>true：成功；false：失败</returns>
        public ReturnResponse UnCheckOutStoreOperation(List<string> RecordId)
        {
            // Clears the check only on records that are checked but not yet posted (AccountUserID
            // null or empty), so a posted record keeps its check. The condition CheckUserID!=''
            // also skips records whose CheckUserID is null.
            ReturnResponse data = new ReturnResponse();

            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // Builds the ID clause the same way as CheckOutStoreOperation.
                string sql = string.Format("update BizStoreIO set CheckUserID='',CheckDate=null where {0} and ISNULL(AccountUserID,'')='' and CheckUserID!=''", RecordId.Count > 1 ? string.Format("RecordID in('{0}')", String.Join("','", RecordId.ConvertAll(id => EscapeSql(id)).ToArray())) : string.Format("RecordID ='{0}'", string.Join(",", RecordId.ConvertAll(id => EscapeSql(id)).ToArray())));

                if (baseBLL.ExecuteNonQuery(sql) > 0)
                {
                    data.IsSuccess = true;
                    data.MessageData = "操作成功！";
                }
                else
                {
                    data.IsSuccess = false;
                    data.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                data.IsSuccess = false;
                data.MessageData = ex.Message;
            }
            return data;
        }
        #endregion

        #region GetStoreIOInfoByRecordID 根据RecordID获取入库单主体和明细表信息
        /// <summary>
        ///  根据RecordID获取入库单表信息
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public DataSet GetStoreIOInfoByRecordID(string recordID)
        {
            // Returns a DataSet with the header in a table named BizStoreIO and the lines, joined
            // with product data, in BizStoreIODetail. ComfirmInStorePost looks both tables up by
            // these names.
            BaseBLL<BizStoreIO> baseBLL = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            SugarParameter[] sp ={new SugarParameter("@RecordID",recordID) };            
            // OutStoreDate follows the same fallback as in QueryInStoreInfo.
            DataSet ds =baseBLL.GetDataSetAll("select a.*,isnull((select top 1 OutStoreDate from FBABatchOutStore b where a.RecordID=b.IORecordID),\r\n            (select LastOutStoreDate from dbo.FBAStoreOut where ShipmentID in(select top 1 SourceID from dbo.BizStoreIODetail where IORecordID=a.RecordID))) OutStoreDate from BizStoreIO a where a.RecordID=@RecordID", sp);
            ds.Tables[0].TableName = "BizStoreIO";

            // The sp array is reused for the second query. A DataTable can belong to only one
            // DataSet, so the copy gives ds a standalone table to own, ordered by product code.
            DataTable dtDetail = baseBLL.QueryDataTable(@"select * from BizStoreIODetail d left join BizProductItem b on b.ProductCode =d.ProductCode  where IORecordID=@RecordID order by d.ProductCode asc ", sp).Copy();
            dtDetail.TableName = "BizStoreIODetail";

            ds.Tables.Add(dtDetail);

            return ds;
        }
        #endregion

        #region AccountOutStorePost 批量审核入库单
        /// <summary>
        /// 批量审核
        /// </summary>
        /// <param name="RecordId"></param>
        /// <param name="AccountUserID"></param>
        /// <returns></returns>
        public int ComfirmInStorePost(List<string> RecordId, string AccountUserID)
        {
            // Posts each record in its own ExecuteSqlTran call and returns how many succeeded.
            // Records that are missing, unchecked, already posted or without lines are skipped and
            // not counted. Exceptions from the lookups are not caught.
            int result = 0;
            foreach (var item in RecordId)
            {
                DataSet ds = GetStoreIOInfoByRecordID(item);              

                // A record qualifies only when its header row exists and CheckUserID is neither
                // DBNull nor empty.
                if (ds != null && ds.Tables.Count > 0 &&
                    ds.Tables["BizStoreIO"] != null && ds.Tables["BizStoreIO"].Rows.Count > 0 &&
                    ds.Tables["BizStoreIO"].Rows[0]["CheckUserID"] != DBNull.Value && ds.Tables["BizStoreIO"].Rows[0]["CheckUserID"].ToString() != string.Empty
                    )
                {
                    //审核时【审核人员ID、审核时间】是否为null
                    if (ds.Tables["BizStoreIO"].Rows[0]["AccountUserID"] == DBNull.Value || ds.Tables["BizStoreIO"].Rows[0]["AccountUserID"].ToString() == string.Empty)
                    {                       
                        DataTable dt = ds.Tables["BizStoreIODetail"];
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            List<TrackInfo> lstTrackInfo = new List<TrackInfo>();
                            //遍历入库单详情数据表
                            foreach (DataRow dr in dt.Rows)
                            {
                                // Stock is read per line at this point, on a separate connection
                                // outside the batch.
                                string begQty = GetBizStoreQtyByProductCode(ds.Tables["BizStoreIO"].Rows[0]["StoreID"].ToString(), dr["ProductCode"].ToString());
                                // EndQty is current stock plus the record's total quantity for
                                // that product, not just this line's quantity. For example, two
                                // lines of one product with 3 and 4 and stock 10 both get BegQty
                                // 10 and EndQty 17.
                                decimal endQty = decimal.Parse(begQty) + (decimal)ds.Tables["BizStoreIODetail"].Compute("sum(Qty)", string.Format("ProductCode='{0}'", dr["ProductCode"].ToString()));
                                
                                SqlParameter[] ioParam = {
                                           new SqlParameter("@BegQty",begQty),
                                           new SqlParameter("@EndQty",endQty),
                                          new SqlParameter("@RecordID",dr["RecordID"].ToString()),
                                                             };
                                lstTrackInfo.Add(new TrackInfo() { Paramters = ioParam, ExcuteSql = "update BizStoreIODetail set BegQty=@BegQty,EndQty=@EndQty where RecordID=@RecordID" });
                            }
                            //审核出库操作
                            SqlParameter[] extParam = {
                                          new SqlParameter("@AccountUserID",AccountUserID),
                                          new SqlParameter("@RecordID",item),
                                                       };
                            // Setting AccountUserID marks the record as posted. The check above
                            // and UnCheckOutStoreOperation both test that field.
                            lstTrackInfo.Add(new TrackInfo() { Paramters = extParam, ExcuteSql = "update BizStoreIO set AccountUserID=@AccountUserID,AccountDate=GETDATE() where RecordID =@RecordID" });
                            lstTrackInfo.Add(AddStoreOfInStore(ds.Tables["BizStoreIO"].Rows[0]["IONumber"].ToString().Trim(), AccountUserID));

                            // The count grows only when this record's batch returns a positive
                            // value.
                            if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), lstTrackInfo) > 0)
                            {
                                result++;
                            }                          

                        }

                    }

                }
            }


            return result;

        }


        #endregion

        #region Private

        /// <summary>
        /// Doubles single quotes for a value placed in a single-level T-SQL literal. Null stays
        /// null, and string concatenation then treats it as empty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Handles values inside a literal that is nested in another literal: one quote becomes
        /// four, which the outer literal reduces to two and the inner literal to one.
        /// </summary>
        private static string EscapeNestedSql(string value)
        {
            return value == null ? null : value.Replace("'", "''''");
        }

        /// <summary>
        /// Accepts a sort field made only of letters, digits, underscores, dots and square
        /// brackets. The direction must be empty or asc/desc in any case, after trimming. For
        /// example, "P.CName" with "DESC" passes, while "CName desc" fails because of the space.
        /// The direction is trimmed only for this check.
        /// </summary>
        private static bool IsSafeSort(string sortField, string sortType)
        {
            return sortField != null
                && Regex.IsMatch(sortField, @"^[A-Za-z0-9_.\[\]]+$")
                && (string.IsNullOrEmpty(sortType) || Regex.IsMatch(sortType.Trim(), "^(?i)(asc|desc)$"));
        }

        #endregion
    }
}
