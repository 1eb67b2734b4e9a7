/*
 * Builds and runs SQL Server queries for purchase orders: a paged, filtered list of order lines
 * with derived stock and receipt status, the active PO company list, the order-state choices used
 * for filtering, stock-in records per order line, and payment totals per order. Each query method
 * creates a BaseBLL from the tokenResponse connection string after passing it through
 * ToDBConneactionDESDecrype, so the constructor used decides which database is queried. The state
 * codes from GetOrderStateList are the same codes that GetPurchaseOrderList reads from its
 * OrderState key. Caller strings are spliced into SQL text after their single quotes are doubled.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using System;
using QUASATOR.Model.Response;
using QUASATOR.Model.PurchaseManage.Response;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.DAL;
using System.Data;
using QUASATOR.Model.PurchaseManage.Request;

namespace QUASATOR.Business.Purchase
{
    /// <summary>
    /// Keeps no state of its own beyond the inherited tokenResponse, whose DBconnstr every method
    /// reads when it creates its data-access object.
    /// </summary>
    public class PurchaseBussiness : BaseBussiness
    {

        public PurchaseBussiness()
        {
            // Writes MainDBConn into the inherited tokenResponse object, so that object must
            // already exist when this constructor runs.
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public PurchaseBussiness(TokenResponse token)
        {
            // Replaces tokenResponse with the caller's token, so that token's DBconnstr selects
            // the database for all later queries.
            this.tokenResponse = token;
        }

        /// <summary>
        /// 转义嵌入动态SQL字符串中的值
        /// </summary>
        private static string SqlText(object value)
        {
            // A quote becomes four quotes because the value sits two literal levels deep: inside
            // the quoted set statement of the batch, and again inside the string that exec runs.
            // Each level halves the quotes, so one quote reaches the final SQL.
            return value.ToString().Replace("'", "''''");
        }

        #region main
        /// <summary>
        /// 采购单列表
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<PurchaseOrderListResponse> GetPurchaseOrderList(IDictionary<string, object> transferParams)
        {
            // The whole query is built as one T-SQL batch that fills @SqlCondition and @ExecSql as
            // strings and runs them with exec, which returns the page rows and then the total
            // count as two result sets.
            DataListResponse<PurchaseOrderListResponse> dataListResponse =
                new DataListResponse<PurchaseOrderListResponse>();
            BaseBLL<PurchaseOrderListResponse> bll
                = new BaseBLL<PurchaseOrderListResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            #region sql
            // {0} takes a top clause and {1} a column list, so the same FROM/JOIN text serves the
            // page query, the not-in subquery for later pages and the count query. Because the
            // text is placed inside a quoted set @ExecSql literal, quotes inside it are written
            // doubled.
            string countsql =
               @"select {0} {1} from BizOrder as C inner join BizOrderDetail as D on C.RecordID=D.PRecordID  " +
                          " left join BizProductItem P on D.ProductCode=P.ProductCode \n" +
                          " left join CodePoCompany poc on poc.Code =C.OrderedCompany "+
                          " left join BizVendor v on C.VendorID=v.VendorID ";

            // The pp alias is joined only when a parent code is given, and the pp.ProductCode
            // filter further down depends on this join, so both places must test the key the same
            // way.
            if (transferParams.ContainsKey("ParentProductCode") 
                && transferParams["ParentProductCode"].ToString() != "")
            {
                countsql += " left join BizProductItem pp on p.ParentRecordID=pp.RecordID ";
            }


            // PurOnRoad sums the outstanding quantity (ordered minus released plus returned) over
            // all valid orders for the same product and store. InventoryStatus gives 2 when
            // released reaches ordered plus returned, 0 when nothing is released, 3 when there are
            // returns, and 1 otherwise. For example, 10 ordered, 0 returned and 4 released gives
            // 1. IsCanReceive is 1 while ordered minus released, checked and inbound, plus
            // returned, stays positive: 10-4-3-0+0=3 gives 1.
            string sqlfield =
                @" D.RecordID,C.RecordID as OrderRecordID,C.PONumber,C.VendorID,v.Name as VendorName,C.IsValid,C.IsRejectAdvance,C.Remark,D.Remark as DetailRemark,C.ExpectDate,C.InputUserID,C.InputDate,C.Purchaser,C.CheckUserID,C.CheckDate,C.StoreCode,D.ProductCode,D.OrderAmount,D.Price,D.CurrencyCode,P.VendorSKU,poc.CompanyName,D.MerchantSKU " +
                " ,P.EName as ProductEName,P.CName as ProductCName,P.ImageUrl1 as ImageUrl,p.Brand,isnull(D.ReturnAmount,0) ReturnAmount " +
                " ,IsNull((select SUM(b.OrderAmount-isNull(b.ReleaseAmount,0)+b.ReturnAmount) as OrderAmount \r\n                " +
                "from BizOrderDetail b\r\n                " +
                "inner join BizOrder as R on b.PRecordID = R.RecordID where R.IsValid = ''1'' and\r\n                " +
                "(b.OrderAmount - isNull(b.ReleaseAmount, 0) + b.ReturnAmount) > 0 and\r\n                " +
                "b.ProductCode = D.ProductCode and R.StoreCode = C.StoreCode\r\n                " +
                "group by b.ProductCode ,R.StoreCode),0) as PurOnRoad" +
                " ,isnull(D.ReturnAmount,0) ReturnAmount " +
                " , case  when D.OrderAmount+D.ReturnAmount <= D.ReleaseAmount then 2 " +
                "   when isnull(D.ReleaseAmount,0)=0 then 0" +
                "   when D.ReturnAmount > 0 then 3 " +
                "  else 1 end InventoryStatus " +
                ", case when D.OrderAmount-ISNULL(D.ReleaseAmount,0)-ISNULL(D.CheckAmount,0)-ISNULL(D.InboundQty,0)+isnull(D.ReturnAmount,0)>0 then 1 else 0 end as IsCanReceive ";

            // Used when no valid DataSort is given: newest orders first, then PONumber descending,
            // then product code within each order.
            string orderByfield = " order by C.InputDate desc,C.PONumber desc,D.ProductCode ";

            StringBuilder sbsql = new StringBuilder();
            sbsql.Append("set nocount on\n");
            sbsql.Append("declare @ExecSql varchar(max)\n");
            // @SqlCondition collects the optional ' and ...' filters as text. For pages after the
            // first it is used twice, in the outer query and in the not-in subquery.
            sbsql.Append("declare @SqlCondition varchar(max)\n");
            sbsql.Append("set @ExecSql = ''  --初始化\n");
            sbsql.Append("set @SqlCondition = ''  --初始化\n");
            #endregion
            try
            {
                #region 拼接sql
                // Only word characters, dots and optional asc/desc, separated by commas, pass the
                // pattern. Only the first listed column gets the C. prefix.
                if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != ""
                    && Regex.IsMatch(transferParams["DataSort"].ToString().Trim(), @"^[\w\.]+(\s+(asc|desc))?(\s*,\s*[\w\.]+(\s+(asc|desc))?)*$", RegexOptions.IgnoreCase))
                {
                    orderByfield = " order by C." + transferParams["DataSort"].ToString().Trim();
                }

                // Only the exact text "false" selects valid orders. Any other value, such as
                // "true", lists orders with IsValid 0. Keys read here without ContainsKey are
                // expected to be present.
                if (transferParams["cbStop"].ToString().Trim() == "false")
                {
                    countsql += " where C.IsValid = ''1''\n";
                }
                else
                {
                    countsql += " where C.IsValid = ''0''\n";
                }
                // This filter is always added. A null orderType counts as 0, so only type 2 orders
                // are left out.
                sbsql.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.orderType,0)<>2'\n");
                if (transferParams["PONumber"].ToString() != "")
                {
                    // A contains match. The date filters below add the start time of the From day
                    // and the last second of the To day, so a date-only value covers both whole
                    // days.
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.PONumber like ''%" + SqlText(transferParams["PONumber"]) + "%'''\n");
                }
                if (transferParams["InputDateFrom"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate >= ''" + SqlText(transferParams["InputDateFrom"]) + " 0:00:00'''\n");
                }
                if (transferParams["InputDateTo"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate <= ''" + SqlText(transferParams["InputDateTo"]) + " 23:59:59'''\n");
                }
                if (transferParams["TrackingNumber"].ToString() != "")
                {
                    // A prefix match only: no leading wildcard, unlike the PONumber filter.
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.TrackingNumber like ''" + SqlText(transferParams["TrackingNumber"]) + "%'''\n");
                }
                if (transferParams["VendorID"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.VendorID = ''" + SqlText(transferParams["VendorID"]) + "'''\n");
                }
                if (transferParams["ProductCode"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and D.ProductCode like ''%" + SqlText(transferParams["ProductCode"]) + "%'''\n");
                }
                if (transferParams.ContainsKey("ParentProductCode") && transferParams["ParentProductCode"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and pp.ProductCode like ''%" + SqlText(transferParams["ParentProductCode"]) + "%'''\n");
                }

                if (transferParams["ProductCName"].ToString() != "")
                {
                    // The test is on C.RecordID, so an order with any matching line returns all of
                    // its lines, not only the lines whose product name matches.
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select PRecordID from BizOrderDetail a,BizProductItem b where a.ProductCode=b.ProductCode and b.CName like ''%" + SqlText(transferParams["ProductCName"]) + "%'')'\n");
                }
                if (transferParams.ContainsKey("Developer") && transferParams["Developer"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select PRecordID from BizOrderDetail a,BizProductItem b where a.ProductCode=b.ProductCode and b.DeptCode = ''" + SqlText(transferParams["Developer"]) + "'')'\n");
                }
                if (transferParams["OrderInputUser"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.InputUserID = ''" + SqlText(transferParams["OrderInputUser"]) + "'''\n");
                }
                if (transferParams["ProductEName"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select PRecordID from BizOrderDetail a,BizProductItem b where a.ProductCode=b.ProductCode and b.EName like ''%" + SqlText(transferParams["ProductEName"]) + "%'')'\n");
                }
                if (transferParams.ContainsKey("VendorSKU") && transferParams["VendorSKU"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select PRecordID from BizOrderDetail a,BizProductItem b where a.ProductCode=b.ProductCode and b.VendorSKU like ''%" + SqlText(transferParams["VendorSKU"]) + "%'')'\n");
                }
                // The given user id matches orders that user entered or purchases for.
                if (transferParams.ContainsKey("IsOnlySelf")
                    && transferParams["IsOnlySelf"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and (C.InputUserID = ''" + SqlText(transferParams["IsOnlySelf"]) + "'' or C.Purchaser = ''" + SqlText(transferParams["IsOnlySelf"]) + "'')'\n");
                }

                if (transferParams.ContainsKey("IsOnlySelfVendor")
                    && transferParams["IsOnlySelfVendor"].ToString() != "")
                {
                    // The value is wrapped in commas before CHARINDEX, so a match in v.Purchasers
                    // counts only where commas bound it on both sides.
                    sbsql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and  CHARINDEX ('',{0},'',v.Purchasers)  >0  '\n", SqlText(transferParams["IsOnlySelfVendor"])));
                }

                if (transferParams.ContainsKey("Store")
                    && transferParams["Store"].ToString() != "")
                {
                    // The whole value becomes a single quoted literal, so it is compared as one
                    // store code.
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.StoreCode in (''" + SqlText(transferParams["Store"]) + "'')'\n");
                }

                if (transferParams["SoNo"].ToString() != "")
                {
                    // SoNo is searched with semicolons on both sides, so only a whole
                    // semicolon-delimited entry matches.
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select PRecordID from BizOrderDetail a where a.SoNo like ''%;" + SqlText(transferParams["SoNo"]) + ";%'')'\n");
                }
                if (transferParams["PaymentModeCode"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.PaymentModeCode = ''" + SqlText(transferParams["PaymentModeCode"]) + "'''\n");
                }
                if (transferParams["Purchaser"].ToString() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.Purchaser = ''" + SqlText(transferParams["Purchaser"]) + "'''\n");
                }
                // Codes not listed here, including an empty value and "6", add no state filter.
                switch (transferParams["OrderState"].ToString())
                {
                    case "0": //未入库
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and (D.ReleaseAmount is null or D.ReleaseAmount=0) '\n");
                        break;
                    case "1": //部分入库
                        // Example: 10 ordered, 4 released and 0 returned gives 4-0<10 with 4>0, so
                        // the line counts as partly stocked in.
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and  D.ReleaseAmount-D.ReturnAmount<D.OrderAmount and D.ReleaseAmount>0 '\n");
                        break;
                    case "2": //完成
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and  D.ReleaseAmount-D.ReturnAmount>=D.OrderAmount '\n");
                        break;
                    case "3": //未入库+部分入库
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and  Isnull(D.ReleaseAmount,0)<D.OrderAmount+D.ReturnAmount '\n");
                        break;
                    case "4": //未到货
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and (D.ReceivedQty is null or D.ReceivedQty=0) '\n");
                        break;
                    case "5": //部分到货
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and  D.ReceivedQty<D.OrderAmount+D.ReturnAmount and D.ReceivedQty>0 '\n");
                        break;
                    case "7": //退货待入库
                        sbsql.Append("set @SqlCondition = @SqlCondition + ' and  D.ReleaseAmount-D.ReturnAmount<D.OrderAmount and D.ReturnAmount>0 '\n");
                        break;
                }
                // As with OrderState, any other PayStatus value adds no payment filter.
                switch (transferParams["PayStatus"].ToString())
                {
                    case "0": //已申请预付款
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and exists(select 1 from VendorPayableAdvanceDetail a where a.OrderRecordID=c.RecordID) '\n");
                        break;
                    case "1": //已付预付款
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and exists(select 1 from VendorPayableAdvanceDetail a where a.OrderRecordID=c.RecordID and ISNULL(a.PayDate,'''')!='''') '\n");
                        break;
                    case "2": //已申请全款
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and exists(select 1 from VendorPayableDetail a where a.OrderRecordID=c.RecordID) '\n");
                        break;
                    case "3": //已付全款
                        // Matches when the order total (sum of price times quantity, plus
                        // shipping, minus discount) equals the amount paid on fully paid bills
                        // that have an AccountUserID. The paid amount is the PayType 1 totals,
                        // plus PayType 0 details of AmtType 0 or 1, minus PayType 0 details of
                        // AmtType 2, 3 or 4.
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and  ((select SUM(isnull(OA.Price,0)*ISNULL(OA.OrderAmount,0)) from BizOrderDetail OA where C.RecordID=OA.PRecordID)+ISNULL(c.ShippingFee,0)-ISNULL(c.DiscountAmount,0))=  ((select ISNUll(SUM(bd.Amt),0) from VendorPayBillDetail bd inner join VendorPayBill bm on bd.PRecordID=bm.RecordID where bm.PayType=1 and IsNull(bm.AccountUserID,'''')!='''' and bm.Amt=bm.ActualPayedAmt and bd.PONumber=c.PONumber)+  (select ISNUll(SUM(bd.Amt),0) from VendorPayBillDetail bd inner join VendorPayBill bm on bd.PRecordID=bm.RecordID where bm.PayType=0 and IsNull(bm.AccountUserID,'''')!='''' and bm.Amt=bm.ActualPayedAmt and bd.PONumber=c.PONumber and (bd.AmtType=0 or bd.AmtType=1))-  (select ISNUll(SUM(bd.Amt),0) from VendorPayBillDetail bd inner join VendorPayBill bm on bd.PRecordID=bm.RecordID where bm.PayType=0 and IsNull(bm.AccountUserID,'''')!='''' and bm.Amt=bm.ActualPayedAmt and bd.PONumber=c.PONumber and (bd.AmtType=2 or bd.AmtType=3 or bd.AmtType=4))) '\n");
                        break;
                    case "4": //未申请
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and (not exists(select 1 from VendorPayableAdvanceDetail a where a.OrderRecordID=c.RecordID)) and (not exists(select 1 from VendorPayableDetail a where a.OrderRecordID=c.RecordID)) '\n");
                        break;
                    case "5": //申请未付
                        sbsql.Append("set @SqlCondition = @SqlCondition + 'and exists(select 1 from VendorPayableAdvanceDetail a where a.OrderRecordID=c.RecordID and ISNULL(a.PayDate,'''')='''') '\n");
                        break;
                }

                if (transferParams.ContainsKey("PoCompany") && transferParams["PoCompany"] != null
                    && transferParams["PoCompany"].ToString().Trim() != "")
                {
                    sbsql.Append("set @SqlCondition = @SqlCondition + ' and C.OrderedCompany = ''" + SqlText(transferParams["PoCompany"]) + "'''\n");
                }


                // Convert.ToInt32 makes the page size numeric before it is written into the SQL.
                // With PageSize 20 the batch selects top 20 of the field list.
                sbsql.Append("set @ExecSql = '" + string.Format(countsql, "top ' + str(" + Convert.ToInt32(transferParams["PageSize"]) + ") + '", sqlfield) + "'\n");
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sbsql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderByfield + "'\n");
                }
                else
                {
                    // Later pages skip the rows of all earlier pages with a not-in subquery that
                    // uses the same filters and order. For example, PageIndex 3 with PageSize 20
                    // excludes the top 40 D.RecordIDs and takes the next 20.
                    sbsql.Append("set @ExecSql = @ExecSql + ' and D.RecordID not in (" + string.Format(countsql, "top ' + str((" + Convert.ToInt32(transferParams["PageIndex"]) + " - 1) * " + Convert.ToInt32(transferParams["PageSize"]) + ") + '", "D.RecordID") + "' + @SqlCondition + '" + orderByfield + ")' + @SqlCondition + '" + orderByfield + "'\n");
                }
                // The count query is added to the same exec string, so it returns as a second
                // result set and uses the same filters with no top clause.
                sbsql.Append("set @ExecSql = @ExecSql + ' " + string.Format(countsql, "", "count(*)") + "' + @SqlCondition\n");
                sbsql.Append("exec(@ExecSql)\n");
                #endregion 拼接sql

                DataSet ds = bll.GetDataSetAll(sbsql.ToString());
                // count(*) has no alias, so it is read from the second table under column1.
                dataListResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataListResponse.List = ds.Tables[0].ToDataList<PurchaseOrderListResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dataListResponse;
        }
        #endregion


        /// <summary>
        /// 取PO公司的数据
        /// </summary>
        /// <returns></returns>
        public DataListResponse<CodePoCompanyResponse> GetCodePoCompanyList()
        {
            // Returns every valid PO company without paging, so Total is simply the number of rows
            // read.
            BaseBLL<PurchaseBussiness> bll = new BaseBLL<PurchaseBussiness>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            string sSql = "select * from CodePoCompany where IsValid='1' ";
            DataTable ta = bll.QueryDataTable(sSql);
            DataListResponse<CodePoCompanyResponse> c = new DataListResponse<CodePoCompanyResponse>();
            c.Total = ta.Rows.Count;
            c.List = ta.ToDataList<CodePoCompanyResponse>();
            return c;
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <returns></returns>
        public DataListResponse<OrderStateResponse> GetOrderStateList()
        {
            DataListResponse<OrderStateResponse> c = new DataListResponse<OrderStateResponse>();
            BaseBLL<PurchaseBussiness> bll = new BaseBLL<PurchaseBussiness>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            string strsql = "select top 1 ProcessType from PurchasingSetting";
            object ob = bll.QueryDataObject(strsql);
            // When no PurchasingSetting row exists, the value defaults to "1", which gives the
            // shorter list.
            string processType = ob == null ? "1" : ob.ToString().Trim();
            List<OrderStateResponse> ls = new List<OrderStateResponse>();
            // Only process type "2" offers the arrival states 4 and 5. Both lists put "2", the
            // completed state, last.
            if (processType == "2")
            {
                ls.Add(new OrderStateResponse { Value = "0", Text = "未入库" });
                ls.Add(new OrderStateResponse { Value = "1", Text = "部分入库" });
                ls.Add(new OrderStateResponse { Value = "3", Text = "未入库+部分入库" });
                ls.Add(new OrderStateResponse { Value = "4", Text = "未到货" });
                ls.Add(new OrderStateResponse { Value = "5", Text = "部分到货" });
                ls.Add(new OrderStateResponse { Value = "7", Text = "退货待入库" });
                ls.Add(new OrderStateResponse { Value = "2", Text = "已完成" });
            }
            else
            {
                ls.Add(new OrderStateResponse { Value = "0", Text = "未入库" });
                ls.Add(new OrderStateResponse { Value = "1", Text = "部分入库" });
                ls.Add(new OrderStateResponse { Value = "3", Text = "未入库+部分入库" });
                ls.Add(new OrderStateResponse { Value = "7", Text = "退货待入库" });
                ls.Add(new OrderStateResponse { Value = "2", Text = "已完成" });
            }
            c.Total = ls.Count;
            c.List = ls;
            return c;
        }


        /// <summary>
        /// 根据订单id获取最后入库时间
        /// </summary>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public DataTable GetOrderTimeByListRecordID(List<string> recordIds)
        {
            BaseBLL<PurchaseBussiness> bll = new BaseBLL<PurchaseBussiness>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // Quotes are doubled only once because this SQL runs directly, not through exec. An
            // empty list produces in (''), which compares every id with an empty string.
            string[] safeIds = recordIds.Select(id => id == null ? id : id.Replace("'", "''")).ToArray();
            // The first part finds stock-in details reached through the check detail table, and
            // the second finds details tied directly to the order line with IOType '0'. Both keep
            // only rows where good plus bad quantity is above zero, and union removes duplicate
            // rows.
            string strsql = "select c.OrderDtlRecordID,b.InputDate,a.Qty,a.QtyBad from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID=b.RecordID inner join BizOrderCheckDetail c on a.OrderDtlRecordID=c.RecordID  where c.OrderDtlRecordID in ('" + string.Join("','", safeIds) + "') and ISNULL(a.Qty,0)+ISNULL(a.QtyBad,0)>0 union select a.OrderDtlRecordID,b.InputDate,a.Qty,a.QtyBad from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID=b.RecordID  where a.OrderDtlRecordID in ('" + string.Join("','", safeIds) + "') and ISNULL(a.Qty,0)+ISNULL(a.QtyBad,0)>0 and b.IOType='0' ";
            return bll.QueryDataTable(strsql);
        }

        /// <summary>
        /// 根据采购单Id获取 付款情况
        /// </summary>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public DataTable GetPayStatusByRecordIDs(List<string> recordIds)
        {
            BaseBLL<PurchaseBussiness> bll =
                new BaseBLL<PurchaseBussiness>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // AppliedPayable adds AmtType 0 and 1 and subtracts AmtType 2 and 3, for example
            // 1000+50-100-20=930. PayedAmt adds the full ActualPayedAmt of each bill that has an
            // AccountUserID and any detail for this PONumber. PayedAdvanceAmt counts only AmtType
            // 0 details on PayType 1 bills.
            string strsql = @"select a.RecordID as PORecordID,
                                ((select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='0')
                                +(select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='1')
                                -(select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='2')
                                -(select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='3')) as AppliedPayable,
                                (select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='0') as AppliedGoodsAmt,
                                (select ISNULL(Sum(Amt),0) from VendorPayableAdvanceDetail where OrderRecordID=a.RecordID) as AppliedAdvance,
                                (select IsNull(Sum(pb.ActualPayedAmt),0) from VendorPayBill pb 
								   where IsNull(pb.AccountUserID,'')!='' and exists(select 1 from VendorPayBillDetail b where b.PRecordID=pb.RecordID and b.PONumber=a.PONumber)) as PayedAmt,
                                (select ISNULL(Sum(Amt),0) from VendorPayableDetail where OrderRecordID=a.RecordID and AmtType='0' and ISNULL(PayDate,'')!='') as PayedGoodsAmt,
                                (select ISNULL(Sum(d.Amt),0) from VendorPayBillDetail d inner join VendorPayBill b on d.PRecordID=b.RecordID and b.PayType='1'
	                                inner join BizOrder c on c.PONumber =d.PONumber
	                                where ISNUll(b.AccountUserID,'')!='' and d.AmtType='0' and c.RecordID=a.RecordID) as PayedAdvanceAmt
                                 from BizOrder a where a.RecordID in ('" + string.Join("','", recordIds.Select(id => id == null ? id : id.Replace("'", "''")).ToArray()) + "') ";
            return bll.QueryDataTable(strsql);
        }
    }
}
