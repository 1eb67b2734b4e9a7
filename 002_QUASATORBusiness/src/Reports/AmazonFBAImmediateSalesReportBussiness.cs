using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Response;
using SqlSugar;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// 亚马逊FBA即时销售报告
    /// </summary>
    /// <remarks>
    /// Sales of TodayDate, the day before and the same day a week before, per SKU of the chosen
    /// sellers' listings (Amazon_Listing with its flag, product relation, product and FBA stock),
    /// summed per SellerSKU, ASIN or PASIN as SearchType asks. They come either from the orders
    /// (Amazon_Orders, Amazon_OrderItems, cancelled orders left out, an item's money from
    /// Amazon_AllOrdersReport and otherwise its quantity times the listing price) or, when the
    /// company has that middle data, from the rows the immediate-sales task wrote
    /// (Amazon_FBAImmediateSales_Report of the seller's latest Amazon_FBAImmediateSales_Task of the
    /// day). Money stays in the seller's marketplace currency; a sum over several currencies is in
    /// USD.
    /// </remarks>
    public class AmazonFBAImmediateSalesReportBussiness : BaseBussiness
    {
        public AmazonFBAImmediateSalesReportBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        private static readonly string[] Periods = { "Today", "Yestoday", "LastWeekSameDay" };

        private static readonly string[] StockColumns = { "Working", "Inbound", "Fulfillable", "Unsellable", "Reserved", "Receiving" };

        private static readonly string[] SortColumns = { "SellerID", "PASIN", "ASIN", "SellerSKU", "Flagged", "CurrentPrice", "Currency", "Title",
            "TodaySaleQty", "TodayOrderQty", "TodaySaleMoney", "TodayPrice", "YestodaySaleQty", "YestodayOrderQty", "YestodaySaleMoney", "YestodayPrice",
            "LastWeekSameDaySaleQty", "LastWeekSameDayOrderQty", "LastWeekSameDaySaleMoney", "LastWeekSameDayPrice",
            "Working", "Inbound", "Fulfillable", "Unsellable", "Reserved", "Receiving", "StoreQty", "PurOnroad", "ProductCode", "ProductName", "ProductCName", "ProductTypeCode", "Lister" };

        /// <summary>
        /// 是否使用即时销售任务写入的中间数据
        /// </summary>
        /// <returns>True when the immediate-sales task has written any task row for the company.</returns>
        public bool IsUseMiddleData()
        {
            return NewBLL().QueryDataTable("select top 1 ID from Amazon_FBAImmediateSales_Task").Rows.Count > 0;
        }

        /// <summary>
        /// 即时销售报告（由订单统计）
        /// </summary>
        public PaginationResultDto GetAmazonFBAImmediateSalesReportData(FBAImmediateSalesReportInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            AddDayParameters(input.TodayDate, parameters);
            string sql = BuildSkuSql(input, parameters);
            string money = "isnull(r.itemPrice, i.OrderedQuantity * L.CurrentPrice)";
            string[] inDay =
            {
                "ao.PurchaseDate >= @Day0",
                "ao.PurchaseDate >= @Day1 and ao.PurchaseDate < @Day0",
                "ao.PurchaseDate >= @Day7 and ao.PurchaseDate < @Day6"
            };
            sql += "if object_id('tempdb..#SkuRows') is not null drop table #SkuRows\r\nselect L.*";
            for (int p = 0; p < Periods.Length; p++)
            {
                sql += ", sum(case when " + inDay[p] + " then i.OrderedQuantity else 0 end) " + Periods[p] + "SaleQty"
                    + ", count(distinct case when " + inDay[p] + " then ao.OrderId end) " + Periods[p] + "OrderQty"
                    + ", convert(decimal(18, 2), sum(case when " + inDay[p] + " then " + money + " else 0 end)) " + Periods[p] + "SaleMoney";
            }
            string[] stockSources = { "afnInboundWorkingQuantity", "afnInboundShippedQuantity", "afnFulfillableQuantity", "afnUnsellableQuantity", "afnReservedQuantity", "afnInboundReceivingQuantity" };
            for (int k = 0; k < StockColumns.Length; k++)
            {
                sql += ", isnull((select sum(isnull(a." + stockSources[k] + ", 0)) from Amazon_FBA_Inventory a where a.sellerID = L.SellerID and a.sku collate Chinese_PRC_CS_AS = L.SellerSKU), 0) " + StockColumns[k];
            }
            sql += @"
                        into #SkuRows
                        from Amazon_Orders ao
                        inner join Amazon_OrderItems i on i.OrderID = ao.OrderId
                        left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = i.OrderItemId
                        inner join #Sku L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS = i.SellerSKU
                        where ao.PurchaseDate >= @Day7 and ao.PurchaseDate < @DayEnd and (ao.PurchaseDate >= @Day1 or ao.PurchaseDate < @Day6)
                        and ao.OrderStatus != 'Canceled'" + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = @Fulfillment" : "") + @"
                        group by " + string.Join(", ", SkuColumns.Select(x => "L." + x)) + "\r\n";
            if (!string.IsNullOrEmpty(input.Fulfillment))
            {
                parameters.Add(new SugarParameter("@Fulfillment", input.Fulfillment));
            }
            return QueryReport(input, sql, parameters);
        }

        /// <summary>
        /// 即时销售报告（由即时销售任务的中间数据）
        /// </summary>
        /// <remarks>The task rows carry no order counts and no unsellable stock: those are 0.</remarks>
        public PaginationResultDto GetAmazonFBAImmediateSalesReportDataUseMiddleData(FBAImmediateSalesReportInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            AddDayParameters(input.TodayDate, parameters);
            string sql = BuildSkuSql(input, parameters);
            sql += @"if object_id('tempdb..#SkuRows') is not null drop table #SkuRows
                        select L.*, isnull(m.QtyToday, 0) TodaySaleQty, 0 TodayOrderQty, isnull(m.AmountToday, 0) TodaySaleMoney,
                        isnull(m.QtyYesterday, 0) YestodaySaleQty, 0 YestodayOrderQty, isnull(m.AmountYesterday, 0) YestodaySaleMoney,
                        isnull(m.QtylastWeek, 0) LastWeekSameDaySaleQty, 0 LastWeekSameDayOrderQty, isnull(m.AmountlastWeek, 0) LastWeekSameDaySaleMoney,
                        isnull(m.Working, 0) Working, isnull(m.inbound, 0) Inbound, isnull(m.Fulfillable, 0) Fulfillable, 0 Unsellable, isnull(m.Reserved, 0) Reserved, isnull(m.Receiving, 0) Receiving
                        into #SkuRows
                        from Amazon_FBAImmediateSales_Report m
                        inner join #Sku L on L.SellerID = m.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS = m.SellerSKU
                        where m.TaskID in (select max(ID) from Amazon_FBAImmediateSales_Task where SellerID in (select SellerID from #Sku)
                            and PurchaseDate >= @Day0 and PurchaseDate < @DayEnd group by SellerID)
";
            return QueryReport(input, sql, parameters);
        }

        /// <summary>
        /// 即时销售曲线：所选范围内每天的销量、订单量、销售额
        /// </summary>
        /// <returns>CurrentPageDataTable: PurchaseDate (yyyy-MM-dd), SaleQty, OrderQty, SaleMoney and Currency, one row a day from dtDateFrom to dtDateTo.</returns>
        public PaginationResultDto GetAmazonFBAImmediateSaleCurveData(FBAImmediateSalesReportInputDto input, DateTime dtDateFrom, DateTime dtDateTo)
        {
            List<SugarParameter> parameters = new List<SugarParameter>
            {
                new SugarParameter("@DateFrom", dtDateFrom.Date),
                new SugarParameter("@DateTo", dtDateTo.Date.AddDays(1))
            };
            string sql = BuildSkuSql(input, parameters) + @"declare @usRate decimal(18, 4)
                        set @usRate = 1
                        select @usRate = isnull(Rate, 1) from CodeCurrency where CName = 'USD'
                        declare @CurrencyCount int
                        select @CurrencyCount = count(distinct Currency) from #Sku
                        select convert(varchar(10), ao.PurchaseDate, 23) PurchaseDate, sum(i.OrderedQuantity) SaleQty, count(distinct ao.OrderId) OrderQty,
                        convert(decimal(18, 2), sum(isnull(r.itemPrice, i.OrderedQuantity * L.CurrentPrice) * (case when @CurrencyCount > 1 then L.Rate / @usRate else 1 end))) SaleMoney
                        from Amazon_Orders ao
                        inner join Amazon_OrderItems i on i.OrderID = ao.OrderId
                        left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = i.OrderItemId
                        inner join #Sku L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS = i.SellerSKU
                        where ao.PurchaseDate >= @DateFrom and ao.PurchaseDate < @DateTo and ao.OrderStatus != 'Canceled'" + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = @Fulfillment" : "") + @"
                        group by convert(varchar(10), ao.PurchaseDate, 23)
                        select case when @CurrencyCount > 1 then 'USD' else max(Currency) end Currency from #Sku";
            if (!string.IsNullOrEmpty(input.Fulfillment))
            {
                parameters.Add(new SugarParameter("@Fulfillment", input.Fulfillment));
            }
            DataSet ds = NewBLL().GetDataSetAll(sql, parameters);
            DataTable days = ds.Tables[0];
            string currency = ds.Tables[1].Rows.Count > 0 ? Convert.ToString(ds.Tables[1].Rows[0][0]) : "";

            DataTable table = new DataTable();
            table.Columns.Add("PurchaseDate", typeof(string));
            table.Columns.Add("SaleQty", typeof(int));
            table.Columns.Add("OrderQty", typeof(int));
            table.Columns.Add("SaleMoney", typeof(decimal));
            table.Columns.Add("Currency", typeof(string));
            for (DateTime day = dtDateFrom.Date; day <= dtDateTo.Date; day = day.AddDays(1))
            {
                DataRow data = days.AsEnumerable().FirstOrDefault(x => Convert.ToString(x["PurchaseDate"]) == day.ToString("yyyy-MM-dd"));
                table.Rows.Add(day.ToString("yyyy-MM-dd"), data == null ? 0 : Convert.ToInt32(data["SaleQty"]), data == null ? 0 : Convert.ToInt32(data["OrderQty"]),
                    data == null ? 0 : Convert.ToDecimal(data["SaleMoney"]), currency);
            }
            return new PaginationResultDto { TotalCount = table.Rows.Count, CurrentPageDataTable = table, StartTime = dtDateFrom.Date, EndTime = dtDateTo.Date };
        }

        /// <summary>
        /// 所选店铺中最近一次同步FBA订单的时间
        /// </summary>
        /// <returns>SellerID and CurFBAOrderLocalUpdateTime (Amazon_Account.CurFBAOrderUpdateTime, server time) of the seller synced last.</returns>
        public DataTable GetMaxOrderUpdateTimeTable(List<string> sellerIDList)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            string sql = "select top 1 SellerID, CurFBAOrderUpdateTime CurFBAOrderLocalUpdateTime from Amazon_Account where SellerID in ("
                + AddInParameters(parameters, sellerIDList, "@SellerID") + ") and CurFBAOrderUpdateTime is not null order by CurFBAOrderUpdateTime desc";
            return NewBLL().QueryDataTable(sql, parameters);
        }

        /// <summary>
        /// 所选店铺中最新订单的下单时间
        /// </summary>
        /// <returns>SellerID and PurchaseDate of the latest order.</returns>
        public DataTable GetMaxOrderTimeTable(List<string> sellerIDList)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            string sql = "select top 1 SellerID, PurchaseDate from Amazon_Orders where SellerID in ("
                + AddInParameters(parameters, sellerIDList, "@SellerID") + ") and PurchaseDate is not null order by PurchaseDate desc";
            return NewBLL().QueryDataTable(sql, parameters);
        }

        #region 私有方法
        /// <summary>The columns of #Sku, one row per SellerID and SellerSKU.</summary>
        private static readonly string[] SkuColumns = { "SellerID", "SellerSKU", "ASIN", "PASIN", "SmallImageUrl", "Flagged", "FlagName", "bgColor", "CurrentPrice",
            "Currency", "Rate", "Title", "Lister", "ProductCode", "ProductName", "ProductCName", "ProductTypeCode", "StoreQty", "PurOnroad" };

        private BaseBLL<object> NewBLL()
        {
            return new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
        }

        /// <summary>
        /// The values of a comma-separated list as the controllers pass it ('A','B' or A,B, with
        /// quotes doubled): each is trimmed, its surrounding quotes dropped and its doubled quotes
        /// undone.
        /// </summary>
        private static List<string> SplitValues(string values)
        {
            return (values ?? "").Split(',').Select(x => x.Trim().Trim('\'').Trim().Replace("''", "'")).Where(x => x.Length > 0).ToList();
        }

        /// <summary>
        /// Adds one parameter per value and returns their names for an IN list; no value gives
        /// NULL, which matches nothing.
        /// </summary>
        private static string AddInParameters(List<SugarParameter> parameters, IEnumerable<string> values, string name)
        {
            List<string> names = new List<string>();
            foreach (string value in values ?? new List<string>())
            {
                names.Add(name + names.Count);
                parameters.Add(new SugarParameter(names.Last(), value));
            }
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// "and (column op @name0 or column op @name1 ...)" for the values of a list, or "" when it
        /// has none; like wraps each value in % for a contains search.
        /// </summary>
        private static string AddOrFilter(List<SugarParameter> parameters, string values, string name, string column, bool like)
        {
            List<string> items = SplitValues(values);
            for (int i = 0; i < items.Count; i++)
            {
                parameters.Add(new SugarParameter(name + i, like ? "%" + items[i] + "%" : items[i]));
            }
            return items.Count > 0 ? " and (" + string.Join(" or ", items.Select((x, i) => column + (like ? " like " : " = ") + name + i)) + ")" : "";
        }

        /// <summary>
        /// Fills #Sku: one row per listing (SellerID, SellerSKU) of the input's sellers that passes
        /// its filters, with its ASIN, parent ASIN (its own ASIN when it has none), flag, price,
        /// marketplace currency and that currency's rate, title, listers and related product.
        /// </summary>
        private static string BuildSkuSql(FBAImmediateSalesReportInputDto input, List<SugarParameter> parameters)
        {
            string where = "L.SellerID in (" + AddInParameters(parameters, SplitValues(input.SellerId), "@SellerIdIn") + ")"
                + AddOrFilter(parameters, input.Sku, "@SellerSKU", "L.SellerSKU collate Chinese_PRC_CI_AS", true)
                + AddOrFilter(parameters, input.ASIN, "@ASIN", "L.Asin1", false)
                + AddOrFilter(parameters, input.PASIN, "@PASIN", "L.PASIN", false)
                + AddOrFilter(parameters, input.ProductCode, "@ProductCode", "isnull(R.ProductCode, L.SellerSKU)", true)
                + AddOrFilter(parameters, input.ProductCName, "@ProductCName", "P.EName", true)
                + AddOrFilter(parameters, input.ProductName, "@ProductName", "P.CName", true)
                + AddOrFilter(parameters, input.SelectTextForDetail, "@DetailSKU", "L.SellerSKU collate Chinese_PRC_CS_AS", false)
                + ListerFilter(parameters, input.Lister)
                + (SplitValues(input.FlagCode).Count > 0 ? " and isnull(L.Flagged, -1) in (" + AddInParameters(parameters, SplitValues(input.FlagCode), "@FlagCodeIn") + ")" : "")
                + (SplitValues(input.ProductType).Count > 0 ? " and P.ProductTypeCode in (" + AddInParameters(parameters, SplitValues(input.ProductType), "@ProductTypeIn") + ")" : "");
            return @"if object_id('tempdb..#Sku') is not null drop table #Sku
                        select L.SellerID, L.SellerSKU, max(L.Asin1) ASIN, max(isnull(nullif(L.PASIN, ''), L.Asin1)) PASIN, max(L.SmallImageUrl) SmallImageUrl,
                        max(isnull(L.Flagged, 0)) Flagged, max(F.FlagName) FlagName, max(F.bgColor) bgColor, max(isnull(L.Price, 0)) CurrentPrice,
                        max(t.CCurrency) Currency, max(isnull(c.Rate, 1)) Rate, max(L.ItemName) Title, max(L.Lister) Lister,
                        max(isnull(R.ProductCode, L.SellerSKU)) ProductCode, max(P.CName) ProductName, max(P.EName) ProductCName, max(P.ProductTypeCode) ProductTypeCode,
                        convert(int, 0) StoreQty, convert(int, 0) PurOnroad
                        into #Sku
                        from Amazon_Listing L
                        left join Flag F on L.Flagged = F.FlagCode
                        left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU collate Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'
                        left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode
                        left join Amazon_Account ac on ac.SellerID = L.SellerID
                        left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                        left join CodeCurrency c on c.CName = t.CCurrency
                        where " + where + @"
                        group by L.SellerID, L.SellerSKU
" + (input.isShowStoreQty ? "update k set StoreQty = isnull((select sum(b.Qty) from BizStore b where b.ProductCode = k.ProductCode), 0) from #Sku k\r\n" : "")
                + (input.isShowPurOnroad ? @"update k set PurOnroad = isnull((select sum(d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0)) from BizOrderDetail d
                        inner join BizOrder o on d.PRecordID = o.RecordID where o.IsValid = '1' and d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0) > 0
                        and d.ProductCode = k.ProductCode), 0) from #Sku k
" : "");
        }

        /// <summary>
        /// "and (...)" keeping the listings one of whose comma-separated listers is one of the
        /// listers asked for, or "" when none is asked for.
        /// </summary>
        private static string ListerFilter(List<SugarParameter> parameters, string listers)
        {
            List<string> items = SplitValues(listers);
            for (int i = 0; i < items.Count; i++)
            {
                parameters.Add(new SugarParameter("@Lister" + i, items[i]));
            }
            return items.Count > 0 ? " and (" + string.Join(" or ", items.Select((x, i) => "charindex(',' + @Lister" + i + " + ',', ',' + isnull(L.Lister, '') + ',') > 0")) + ")" : "";
        }

        /// <summary>@Day0 is TodayDate, @Day1 the day before, @Day7 and @Day6 the same day a week before and the day after it, @DayEnd the day after TodayDate.</summary>
        private static void AddDayParameters(DateTime todayDate, List<SugarParameter> parameters)
        {
            parameters.Add(new SugarParameter("@Day0", todayDate.Date));
            parameters.Add(new SugarParameter("@Day1", todayDate.Date.AddDays(-1)));
            parameters.Add(new SugarParameter("@Day6", todayDate.Date.AddDays(-6)));
            parameters.Add(new SugarParameter("@Day7", todayDate.Date.AddDays(-7)));
            parameters.Add(new SugarParameter("@DayEnd", todayDate.Date.AddDays(1)));
        }

        /// <summary>
        /// From #SkuRows (the #Sku columns with each period's SaleQty, OrderQty and SaleMoney and
        /// the FBA stock) makes the report: the rows of the page (RowNum after Rowbegin up to
        /// RowEnd, in DataSort) summed per SellerSKU, ASIN (SellerSKU lists the SKUs) or PASIN
        /// (ASIN and SellerSKU list its children), the detail rows of the page (ASIN: its SKUs;
        /// PASIN: its child ASINs), the sum of all rows, and their count.
        /// </summary>
        private PaginationResultDto QueryReport(FBAImmediateSalesReportInputDto input, string sql, List<SugarParameter> parameters)
        {
            parameters.Add(new SugarParameter("@RowBegin", input.Rowbegin));
            parameters.Add(new SugarParameter("@RowEnd", input.RowEnd));
            string key = input.SearchType == "ASIN" ? "ASIN" : input.SearchType == "PASIN" ? "PASIN" : "SellerSKU";
            string detailKey = input.SearchType == "ASIN" ? "SellerSKU" : input.SearchType == "PASIN" ? "ASIN" : null;

            sql += "if object_id('tempdb..#Rows') is not null drop table #Rows\r\n"
                + "select " + GroupSelect(key, null) + " into #Rows from #SkuRows s group by s.SellerID, s." + key + "\r\n"
                + "if object_id('tempdb..#Page') is not null drop table #Page\r\n"
                + "select * into #Page from (select row_number() over(order by " + GetOrderBy(input.DataSort) + ") RowNum, x.* from #Rows x) p where RowNum > @RowBegin and RowNum <= @RowEnd\r\n"
                + "select * from #Page order by RowNum\r\n"
                + "select count(*) from #Rows\r\n"
                + "declare @usRate decimal(18, 4)\r\nset @usRate = 1\r\nselect @usRate = isnull(Rate, 1) from CodeCurrency where CName = 'USD'\r\n"
                + "declare @CurrencyCount int\r\nselect @CurrencyCount = count(distinct Currency) from #SkuRows\r\n"
                + "select case when @CurrencyCount > 1 then 'USD' else max(Currency) end Currency";
            foreach (string period in Periods)
            {
                sql += ", isnull(sum(" + period + "SaleQty), 0) " + period + "SaleQty, isnull(sum(" + period + "OrderQty), 0) " + period + "OrderQty"
                    + ", convert(decimal(18, 2), isnull(sum(" + period + "SaleMoney * (case when @CurrencyCount > 1 then Rate / @usRate else 1 end)), 0)) " + period + "SaleMoney";
            }
            sql += string.Concat(StockColumns.Select(x => ", isnull(sum(" + x + "), 0) " + x))
                + (input.isShowStoreQty ? ", isnull(sum(StoreQty), 0) StoreQty" : "") + (input.isShowPurOnroad ? ", isnull(sum(PurOnroad), 0) PurOnroad" : "") + " from #Rows\r\n";
            if (detailKey != null)
            {
                sql += "select " + GroupSelect(detailKey, key) + " from #SkuRows s inner join #Page g on g.SellerID = s.SellerID and g." + key + " = s." + key
                    + " group by s.SellerID, s." + key + ", s." + detailKey + " order by max(g.RowNum), s." + detailKey + "\r\n";
            }
            DataSet ds = NewBLL().GetDataSetAll(sql, parameters);
            // The rate only serves the sum; it is no column of the report.
            ds.Tables[0].Columns.Remove("Rate");
            if (detailKey != null)
            {
                ds.Tables[3].Columns.Remove("Rate");
            }
            return new PaginationResultDto
            {
                CurrentPageDataTable = ds.Tables[0],
                TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]),
                SumDataTable = ds.Tables[2],
                CurrentPageDetailDataTable = detailKey != null ? ds.Tables[3] : null
            };
        }

        /// <summary>
        /// The select list of #SkuRows s grouped by SellerID and key (and detailKey for detail
        /// rows, whose group key is key): the SKU columns (the listed ones joined with commas, the
        /// others their max), each period's sums with its price, the stock sums.
        /// </summary>
        private static string GroupSelect(string key, string parentKey)
        {
            List<string> columns = new List<string> { "s.SellerID" };
            foreach (string column in new[] { "SellerSKU", "ASIN", "PASIN" })
            {
                bool grouped = column == key || column == parentKey;
                bool listed = !grouped && (column == "SellerSKU" || (column == "ASIN" && key == "PASIN"));
                columns.Add(grouped ? "s." + column : listed
                    ? "stuff((select distinct ',' + k." + column + " from #SkuRows k where k.SellerID = s.SellerID and k." + key + " = s." + key
                        + (parentKey != null ? " and k." + parentKey + " = s." + parentKey : "") + " for xml path('')), 1, 1, '') " + column
                    : "max(s." + column + ") " + column);
            }
            columns.AddRange(new[] { "SmallImageUrl", "Flagged", "FlagName", "bgColor", "CurrentPrice", "Currency", "Rate", "Title", "Lister", "ProductCode", "ProductName", "ProductCName", "ProductTypeCode" }
                .Select(x => "max(s." + x + ") " + x));
            foreach (string period in Periods)
            {
                columns.Add("sum(s." + period + "SaleQty) " + period + "SaleQty");
                columns.Add("sum(s." + period + "OrderQty) " + period + "OrderQty");
                columns.Add("sum(s." + period + "SaleMoney) " + period + "SaleMoney");
                columns.Add("case when sum(s." + period + "SaleQty) > 0 then convert(decimal(18, 2), sum(s." + period + "SaleMoney) / sum(s." + period + "SaleQty)) end " + period + "Price");
            }
            columns.AddRange(StockColumns.Concat(new[] { "StoreQty", "PurOnroad" }).Select(x => "sum(s." + x + ") " + x));
            return string.Join(", ", columns);
        }

        /// <summary>
        /// The ORDER BY of the report: dataSort when it is a report column with an optional asc or
        /// desc, else today's, yesterday's and last week's quantities, largest first.
        /// </summary>
        private static string GetOrderBy(string dataSort)
        {
            string[] parts = (dataSort ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string column = parts.Length > 0 ? SortColumns.FirstOrDefault(x => x.Equals(parts[0], StringComparison.OrdinalIgnoreCase)) : null;
            string direction = parts.Length > 1 ? parts[1].ToLower() : "asc";
            if (column == null || parts.Length > 2 || (direction != "asc" && direction != "desc"))
            {
                return "TodaySaleQty desc, YestodaySaleQty desc, LastWeekSameDaySaleQty desc";
            }
            return column + " " + direction;
        }
        #endregion
    }
}
