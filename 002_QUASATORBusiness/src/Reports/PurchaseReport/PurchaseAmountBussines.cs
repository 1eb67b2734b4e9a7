/*
 * Builds purchase-amount reports from order and stock-in tables and returns them either as pages
 * with grand totals or as whole DataTables for export. Each report method decrypts the connection
 * string held in tokenResponse, builds a BaseBLL with it, and sends one SQL batch that takes the
 * two date bounds as parameters. The four order-based reports share the same arithmetic for
 * ordered, stored and not-yet-stored quantities and amounts, and differ only in the grouping key.
 * The account-date report reads stock-in records instead. The export method picks one of the same
 * grouping queries from its two string arguments, and the detail method lists the single order
 * lines behind one product and currency.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SqlSugar;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Response;

namespace QUASATOR.Business.Reports.PurchaseReport
{
    /// <summary>
    /// Both constructors only set tokenResponse, and every query method reads its connection string
    /// from there, so an instance must be built through one of them before any report is run.
    /// </summary>
    public class PurchaseAmountBussines : BaseBussiness
    {
        /// <summary>
        /// Uses the shared main connection string kept in BaseBussiness.MainDBConn instead of one
        /// carried by a caller's token.
        /// </summary>
        public PurchaseAmountBussines()
        {
            // Writes into the tokenResponse object the base class already holds rather than
            // creating a new one.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Takes the caller's token as it is, so its DBconnstr decides which database every query
        /// of this instance reaches.
        /// </summary>
        public PurchaseAmountBussines(QUASATOR.Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 按入库时间查询采购金额报表
        /// </summary>
        public DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate> GetPurchaseReportByProductInputDateList(string dateFrom, string dateTo,
            int pageIndex, int pageSize)
        {
            // The connection string is passed through ToDBConneactionDESDecrype on every call, so
            // DBconnstr must hold the form that function expects, whichever constructor set it.
            BaseBLL<PurchaseReportByProductInputDate> userDB = new BaseBLL<PurchaseReportByProductInputDate>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // The response gets three parts, filled after the query: Total, List and TotalData.
            DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate> dataResponse = new DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate>();
            // Groups valid order lines whose header InputDate lies in the half-open range from
            // dateFrom up to but not including dateTo, giving one row per product and currency. A
            // product bought in two currencies therefore yields two rows with the same ProductCode
            // and consecutive row numbers. InstoreQty is released minus returned, with nulls read
            // as 0, and NotInstoreQty is ordered minus that. For example, ordered 100, released
            // 70, returned 10 and price 2.5 give Qty 100, Amt 250, InstoreQty 60, InstoreAmt 150,
            // NotInstoreQty 40 and NotInstoreAmt 100.
            string strSql = @"select row_number() over (order by k.ProductCode asc) as RowNumber,k.* from(select c.ProductCode,min(a.CName) as ProductCName,sum(c.OrderAmount) as Qty, 
                            sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt,
                            @InputDateFrom as DateFrom,@InputDateTo as DateTo
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join BizProductItem a on a.ProductCode = c.ProductCode
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by c.ProductCode,c.CurrencyCode)k";

            // The bounds go in as strings and the database converts them; because the end is
            // exclusive, a caller who wants a whole final day passes the following day as dateTo.
            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            // Filters the numbered rows down to one page: page 3 with size 20 gives bounds 40 and
            // 60, so it keeps RowNumber 41 to 60. Page 1 keeps 1 to pageSize, while pageIndex 0
            // gives bounds -pageSize and 0 and returns no rows. The page numbers are ints
            // formatted into the text; only the dates travel as parameters.
            string sqlGetList = "select * from ( " + strSql + ")m where  m.RowNumber > " + ((pageIndex - 1) * pageSize).ToString() + " and m.RowNumber <= " + (pageSize * pageIndex).ToString();
            // Appended to the same batch, so the DataSet comes back with three tables in this
            // order: the page, the count of all grouped rows, and the totals. The table indexes
            // read below rely on that order.
            sqlGetList += " select count(1) from( " + strSql + " )t ";
            // Totals cover every grouped row, not just the page. Quantities add up across
            // currencies, but an amount goes into the RMB or USD sums only when the currency's
            // EName is exactly that text. A row with any other name, or with no CodeCurrency match
            // so that Currency is NULL, adds to SumQty but to no amount sum. The inner query
            // repeats strSql without its row numbering, so a change to one must be copied to the
            // other or the totals stop matching the list.
            sqlGetList += @"  select sum(Qty) as SumQty,
                        sum(case when k.Currency='RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency='USD' then  Amt else 0 end) as SumAmtUSD,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(case when k.Currency='RMB' then  InstoreAmt else 0 end) as SumInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  InstoreAmt else 0 end) as SumInstoreAmtUSD,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(case when k.Currency='RMB' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtUSD
                        from(select c.ProductCode,min(a.CName) as ProductCName,sum(c.OrderAmount) as Qty, 
                        sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                        sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                        sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                        sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                        sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                        from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                        left join BizProductItem a on a.ProductCode = c.ProductCode
                        left join CodeCurrency cc on c.CurrencyCode = cc.Code
                        where b.IsValid = '1' 
                        and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                        group by c.ProductCode,c.CurrencyCode)k  ";
            try
            {
                // One round trip runs all three statements with the same two parameters.
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                // count(1) has no alias, so its column is read by the default name column1; the
                // value is an int, which the unboxing cast needs.
                dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataResponse.List = ds.Tables[0].ToDataList<PurchaseReportByProductInputDate>();
                // An aggregate with no group by returns one row even when no order falls in the
                // range, so First finds a row; in that case its sums are NULL.
                dataResponse.TotalData = ds.Tables[2].ToDataList<PurchaseReportSum>().First<PurchaseReportSum>();
                return dataResponse;

            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller; nothing is logged or translated
                // here.
                throw ex;
            }
                
        }

        /// <summary>
        /// 按财务确认时间查询采购金额报表
        /// </summary>
        public DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate> GetPurchaseReportByProductAccountList(string dateFrom, string dateTo,
            int pageIndex, int pageSize)
        {
            BaseBLL<PurchaseReportByProductAccountDate> userDB = new BaseBLL<PurchaseReportByProductAccountDate>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate> dataResponse = new DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate>();
            // Reads stock-in records instead of orders: BizStoreIO rows with IOType 0 and DoType 1
            // whose AccountDate lies in the half-open range, grouped by product and currency. Good
            // and bad quantities are added together, and a missing price counts as 0, so Qty 8,
            // QtyBad 2 and price 5 give a row with Qty 10 and Amt 50.
            string strSql = @"select row_number() over (order by k.ProductCode asc) as RowNumber,k.* from(select b.ProductCode,min(c.CName) as ProductCName,min(d.EName) as Currency,
                            sum(isnull(b.Qty,0)+isnull(b.QtyBad,0)) as Qty, sum(((isnull(b.Qty,0)+isnull(b.QtyBad,0)) *  isnull(b.Price,0))) as Amt
                            from BizStoreIO a inner join BizStoreIODetail b on a.RecordID = b.IORecordID
                            left join BizProductItem c on c.ProductCode = b.ProductCode
                            left join CodeCurrency d on b.CurrencyCode = d.Code
                            where a.IOType = 0 and a.DoType = 1
                            and a.AccountDate >= @InputDateFrom and a.AccountDate < @InputDateTo
                            group by b.ProductCode,b.CurrencyCode)k";

            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            // Same paging rule and the same three-statement order as the input-date report.
            string sqlGetList = "select * from ( " + strSql + ")m where  m.RowNumber > " + ((pageIndex - 1) * pageSize).ToString() + " and m.RowNumber <= " + (pageSize * pageIndex).ToString();
            sqlGetList += " select count(1) from( " + strSql + " )t ";
            // Only three totals come back here, so this query supplies no column for the in-store
            // and not-in-store fields of the totals model.
            sqlGetList += @"  select sum(Qty) as SumQty,
                        sum(case when k.Currency='RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency='USD' then  Amt else 0 end) as SumAmtUSD
                        from (select b.ProductCode,min(c.CName) as ProductCName,min(d.EName) as Currency,
                        sum(isnull(b.Qty,0)+isnull(b.QtyBad,0)) as Qty, sum(((isnull(b.Qty,0)+isnull(b.QtyBad,0)) *  isnull(b.Price,0))) as Amt
                        from BizStoreIO a inner join BizStoreIODetail b on a.RecordID = b.IORecordID
                        left join BizProductItem c on c.ProductCode = b.ProductCode
                        left join CodeCurrency d on b.CurrencyCode = d.Code
                        where a.IOType = 0 and a.DoType = 1
                        and a.AccountDate >= @InputDateFrom and a.AccountDate < @InputDateTo
                        group by b.ProductCode,b.CurrencyCode)k";
            try
            {
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataResponse.List = ds.Tables[0].ToDataList<PurchaseReportByProductAccountDate>();
                dataResponse.TotalData = ds.Tables[2].ToDataList<PurchaseReportSum>().First<PurchaseReportSum>();
                return dataResponse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按采购员查询采购金额报表
        /// </summary>
        public DataResponse<PurchaseReportSum, PurchaseReportByPurchaser> GetPurchaseReportByPurchaserList(string dateFrom, string dateTo,
            int pageIndex, int pageSize)
        {
            BaseBLL<PurchaseReportByPurchaser> userDB = new BaseBLL<PurchaseReportByPurchaser>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseReportSum, PurchaseReportByPurchaser> dataResponse = new DataResponse<PurchaseReportSum, PurchaseReportByPurchaser>();
            // Groups by the order header's InputUserID and currency, so one purchaser with orders
            // in two currencies gets two rows; no product table is joined.
            string strSql = @" select row_number() over (order by k.Purchaser asc) as RowNumber,k.* from(select b.InputUserID as Purchaser,sum(c.OrderAmount) as Qty, 
                            sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.InputUserID,c.CurrencyCode)k ";

            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            string sqlGetList = "select * from ( " + strSql + ")m where  m.RowNumber > " + ((pageIndex - 1) * pageSize).ToString() + " and m.RowNumber <= " + (pageSize * pageIndex).ToString();
            sqlGetList += " select count(1) from( " + strSql + " )t ";
            // Repeats the purchaser inner query with the same RMB and USD split; keep both copies
            // in step.
            sqlGetList += @"  select sum(Qty) as SumQty,
                        sum(case when k.Currency='RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency='USD' then  Amt else 0 end) as SumAmtUSD,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(case when k.Currency='RMB' then  InstoreAmt else 0 end) as SumInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  InstoreAmt else 0 end) as SumInstoreAmtUSD,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(case when k.Currency='RMB' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtUSD
                        from (select b.InputUserID as Purchaser,sum(c.OrderAmount) as Qty, 
                        sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                        sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                        sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                        sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                        sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                        from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                        left join CodeCurrency cc on c.CurrencyCode = cc.Code
                        where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                        group by b.InputUserID,c.CurrencyCode)k";
            try
            {
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataResponse.List = ds.Tables[0].ToDataList<PurchaseReportByPurchaser>();
                dataResponse.TotalData = ds.Tables[2].ToDataList<PurchaseReportSum>().First<PurchaseReportSum>();
                return dataResponse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按供应商查询采购金额报表
        /// </summary>
        public DataResponse<PurchaseReportSum, PurchaseReportByVendor> GetPurchaseReportByVendorList(string dateFrom, string dateTo,
            int pageIndex, int pageSize)
        {
            BaseBLL<PurchaseReportByVendor> userDB = new BaseBLL<PurchaseReportByVendor>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseReportSum, PurchaseReportByVendor> dataResponse = new DataResponse<PurchaseReportSum, PurchaseReportByVendor>();
            // Groups by the order header's VendorID and currency; the left join keeps orders whose
            // vendor has no BizVendor row, and VendorName is NULL for them.
            string strSql = @" select row_number() over (order by k.VendorID asc) as RowNumber,k.* from(select b.VendorID,min(v.Name) as VendorName,sum(c.OrderAmount) as Qty, 
                            sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join BizVendor v on b.VendorID=v.VendorID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.VendorID,c.CurrencyCode)k ";

            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            string sqlGetList = "select * from ( " + strSql + ")m where  m.RowNumber > " + ((pageIndex - 1) * pageSize).ToString() + " and m.RowNumber <= " + (pageSize * pageIndex).ToString();
            sqlGetList += " select count(1) from( " + strSql + " )t ";
            // Repeats the vendor inner query, including its BizVendor join; keep both copies in
            // step.
            sqlGetList += @" select sum(Qty) as SumQty,
                        sum(case when k.Currency='RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency='USD' then  Amt else 0 end) as SumAmtUSD,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(case when k.Currency='RMB' then  InstoreAmt else 0 end) as SumInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  InstoreAmt else 0 end) as SumInstoreAmtUSD,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(case when k.Currency='RMB' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtRMB,
                        sum(case when k.Currency='USD' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtUSD
                        from (select b.VendorID,min(v.Name) as VendorName,sum(c.OrderAmount) as Qty, 
                        sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                        sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                        sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                        sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                        sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                        from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                        left join BizVendor v on b.VendorID=v.VendorID
                        left join CodeCurrency cc on c.CurrencyCode = cc.Code
                        where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                        group by b.VendorID,c.CurrencyCode)k ";
            try
            {
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataResponse.List = ds.Tables[0].ToDataList<PurchaseReportByVendor>();
                dataResponse.TotalData = ds.Tables[2].ToDataList<PurchaseReportSum>().First<PurchaseReportSum>();
                return dataResponse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按采购订单号查询采购金额报表
        /// </summary>
        public DataResponse<PurchaseReportSum, PurchaseReportByPONumber> GetPurchaseReportByPONumberList(string dateFrom, string dateTo,
            int pageIndex, int pageSize)
        {
            BaseBLL<PurchaseReportByPONumber> userDB = new BaseBLL<PurchaseReportByPONumber>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseReportSum, PurchaseReportByPONumber> dataResponse = new DataResponse<PurchaseReportSum, PurchaseReportByPONumber>();
            // Groups by PONumber and currency, so an order whose lines use two currencies appears
            // as two rows with the same PONumber.
            string strSql = @" select row_number() over (order by k.PONumber asc) as RowNumber,k.* from(select b.PONumber,sum(c.OrderAmount) as Qty, 
                            sum(c.OrderAmount * c.Price) as Amt ,min(cc.EName) as Currency,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.PONumber,c.CurrencyCode)k ";

            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            string sqlGetList = "select * from ( " + strSql + ")m where  m.RowNumber > " + ((pageIndex - 1) * pageSize).ToString() + " and m.RowNumber <= " + (pageSize * pageIndex).ToString();
            sqlGetList += " select count(1) from( " + strSql + " )t ";
            // Repeats the PONumber inner query with the same filter and grouping, only laid out
            // differently.
            sqlGetList += @"  select sum(Qty) as SumQty,
                        sum(case when k.Currency = 'RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency = 'USD' then  Amt else 0 end) as SumAmtUSD,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(case when k.Currency = 'RMB' then  InstoreAmt else 0 end) as SumInstoreAmtRMB,
                        sum(case when k.Currency = 'USD' then  InstoreAmt else 0 end) as SumInstoreAmtUSD,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(case when k.Currency = 'RMB' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtRMB,
                        sum(case when k.Currency = 'USD' then  NotInstoreAmt else 0 end) as SumNotInstoreAmtUSD
                        from(select b.PONumber, sum(c.OrderAmount) as Qty,
                        sum(c.OrderAmount * c.Price) as Amt, min(cc.EName) as Currency,
                        sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as InstoreQty,
                        sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as InstoreAmt,
                        sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as NotInstoreQty,
                        sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as NotInstoreAmt
                        from BizOrder b inner
                        join BizOrderDetail c on b.RecordID = c.PRecordID
                        left
                        join CodeCurrency cc on c.CurrencyCode = cc.Code
                        where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                        group by b.PONumber, c.CurrencyCode)k ";
            try
            {
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataResponse.List = ds.Tables[0].ToDataList<PurchaseReportByPONumber>();
                dataResponse.TotalData = ds.Tables[2].ToDataList<PurchaseReportSum>().First<PurchaseReportSum>();
                return dataResponse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 采购金额报表导出
        /// </summary>
        public DataTable ExportPurchaseReport(string dateType, string dimension, string dateFrom, string dateTo)
        {
            // Returned unchanged, with no columns or rows, when dateType is inputdate but
            // dimension matches none of the four names.
            DataTable dt = new DataTable();

            // Every branch uses these two parameters; the export queries are not paged and return
            // no totals.
            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));

            try
            {
                // Trim and ToLower make the match ignore case and surrounding spaces. A null
                // dateType, or in this branch a null dimension, throws before any query runs. Any
                // value other than inputdate goes to the account-date export, and dimension is
                // then ignored.
                if (dateType.Trim().ToLower() =="inputdate")
                {
                    if (dimension.Trim().ToLower() == "productcode")
                    {
                        BaseBLL<PurchaseReportByProductInputDate> m = new BaseBLL<PurchaseReportByProductInputDate>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                        // Uses the same grouping and arithmetic as the paged product report, but
                        // the column aliases are the Chinese header texts the export shows, and
                        // the query itself sorts rows by ProductCode.
                        string sqlGetList = @"select c.ProductCode as 产品编号,min(a.CName) as 产品名称,sum(c.OrderAmount) as 总数量, 
                            sum(c.OrderAmount * c.Price) as 总金额 ,min(cc.EName) as 币种,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as 入库数量,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as 入库金额, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as 未入库数量,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as 未入库金额
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join BizProductItem a on a.ProductCode = c.ProductCode
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by c.ProductCode,c.CurrencyCode order by c.ProductCode asc "; 
                            // QueryDataTable returns the whole result; the BaseBLL type argument
                            // differs from branch to branch, but only the SQL decides the columns.
                            dt = m.QueryDataTable(sqlGetList, paramList);
                    }
                    else if (dimension.Trim().ToLower() == "purchaser")
                    {
                        BaseBLL<PurchaseReportByPurchaser> m = new BaseBLL<PurchaseReportByPurchaser>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                        // Purchaser export, matching the paged purchaser report's grouping by
                        // InputUserID and currency.
                        string sqlGetList = @"select b.InputUserID as 采购员,sum(c.OrderAmount) as 总数量, 
                            sum(c.OrderAmount * c.Price) as 总金额 ,min(cc.EName) as 币种,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as 入库数量,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as 入库金额, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as 未入库数量,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as 未入库金额
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.InputUserID,c.CurrencyCode order by b.InputUserID asc "; 
                            dt = m.QueryDataTable(sqlGetList, paramList);
                    }
                    else if (dimension.Trim().ToLower() == "vendor")
                    {
                        BaseBLL<PurchaseReportByVendor> m = new BaseBLL<PurchaseReportByVendor>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                        // Vendor export; a vendor missing from BizVendor leaves the name column
                        // empty for that row.
                        string sqlGetList = @"select b.VendorID as 供应商编号,min(v.Name) as 供应商名称,sum(c.OrderAmount) as 总数量, 
                            sum(c.OrderAmount * c.Price) as 总金额 ,min(cc.EName) as 币种,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as 入库数量,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as 入库金额, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as 未入库数量,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as 未入库金额
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join BizVendor v on b.VendorID=v.VendorID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.VendorID,c.CurrencyCode order by b.VendorID asc "; 
                            dt = m.QueryDataTable(sqlGetList, paramList);
                    }
                    else if (dimension.Trim().ToLower() == "ponumber")
                    {
                        BaseBLL<PurchaseReportByPONumber> m = new BaseBLL<PurchaseReportByPONumber>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                        // PO-number export, matching the paged PONumber report's grouping.
                        string sqlGetList = @"select b.PONumber as 采购订单号,sum(c.OrderAmount) as 总数量, 
                            sum(c.OrderAmount * c.Price) as 总金额 ,min(cc.EName) as 币种,
                            sum(isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) as 入库数量,
                            sum((isnull(c.ReleaseAmount, 0) - isnull(c.ReturnAmount, 0)) * c.Price) as 入库金额, 
                            sum(c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) as 未入库数量,
                            sum((c.OrderAmount - isnull(c.ReleaseAmount, 0) + isnull(c.ReturnAmount, 0)) * c.Price) as 未入库金额
                            from BizOrder b inner join BizOrderDetail c on b.RecordID = c.PRecordID
                            left join CodeCurrency cc on c.CurrencyCode = cc.Code
                            where b.IsValid = '1' and b.InputDate >= @InputDateFrom and b.InputDate < @InputDateTo
                            group by b.PONumber,c.CurrencyCode order by b.PONumber asc";
                            dt = m.QueryDataTable(sqlGetList, paramList);
                    }
                }
                else
                {
                    // Reached for every dateType other than inputdate and gives one output layout
                    // whatever dimension holds.
                    BaseBLL<PurchaseReportByProductAccountDate> m = new BaseBLL<PurchaseReportByProductAccountDate>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                    // Same filter and bounds as the account-date paged report: inbound records
                    // only, with an inclusive start and an exclusive end date.
                    string sqlGetList = @"select b.ProductCode as 产品编号,min(c.CName) as 产品名称,min(d.EName) as 币种,
                            sum(isnull(b.Qty,0)+isnull(b.QtyBad,0)) as 入库总数量, sum(((isnull(b.Qty,0)+isnull(b.QtyBad,0)) *  isnull(b.Price,0))) as 入库总金额
                            from BizStoreIO a inner join BizStoreIODetail b on a.RecordID = b.IORecordID
                            left join BizProductItem c on c.ProductCode = b.ProductCode
                            left join CodeCurrency d on b.CurrencyCode = d.Code
                            where a.IOType = 0 and a.DoType = 1
                            and a.AccountDate >= @InputDateFrom and a.AccountDate < @InputDateTo
                            group by b.ProductCode,b.CurrencyCode order by b.ProductCode asc"; 
                    dt = m.QueryDataTable(sqlGetList, paramList);
                }

                // dt is either the result of the branch that ran or the empty table created at the
                // start.
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
                
        }

        /// <summary>
        /// 查询采购金额报表明细
        /// </summary>
        public DataListResponse<PurchaseReportDetail> GetPurchaseAmountDetailList(string productCode,string currencyCode,string dateFrom ,string dateTo)  
        {
            // Lists the single order lines behind one grouped row of the input-date product
            // report, with no paging and no totals.
            BaseBLL<PurchaseReportDetail> userDB = new BaseBLL<PurchaseReportDetail>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<PurchaseReportDetail> response = new DataListResponse<PurchaseReportDetail>();
            // Uses the same validity and half-open date filter and the same per-line arithmetic as
            // the grouped reports, so these lines sum to the matching product-and-currency row.
            // The currency filter compares CurrencyCode, not the EName shown in the report's
            // Currency column, so the caller must pass the code.
            string sqlGetList = @"select o.PONumber,o.StoreCode as StoreID,o.InputDate,o.InputUserID,d.OrderAmount as Qty,d.OrderAmount*d.Price as Amt, 
                            isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0) as InstoreQty,
                            (isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0))*d.Price as InstoreAmt,
                            d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0) as NotInstoreQty,
                            (d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0))* d.Price as NotInstoreAmt
                            from BizOrder o inner join BizOrderDetail d on o.RecordID=d.PRecordID
                            where o.IsValid='1' and o.InputDate >= @InputDateFrom and o.InputDate < @InputDateTo
                            and d.CurrencyCode=@CurrencyCode and d.ProductCode=@ProductCode";

            List<SugarParameter> paramList = new List<SugarParameter>();
            paramList.Add(new SugarParameter("@InputDateFrom", dateFrom));
            paramList.Add(new SugarParameter("@InputDateTo", dateTo));
            // Both codes are bound as parameters; a code with no matching line returns an empty
            // list.
            paramList.Add(new SugarParameter("@CurrencyCode", currencyCode));
            paramList.Add(new SugarParameter("@ProductCode", productCode));
            try
            {
                // The batch holds a single statement, so table 0 is its only result.
                DataSet ds = userDB.GetDataSetAll(sqlGetList, paramList);

                // Only List is filled; the other members of the response keep whatever values
                // DataListResponse starts with.
                response.List = ds.Tables[0].ToDataList<PurchaseReportDetail>();
                return response;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
