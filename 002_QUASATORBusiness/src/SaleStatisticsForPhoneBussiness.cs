/*
 * Builds the sales figures of the phone screens from the company database, each as one SQL batch
 * assembled from strings and run with SqlSugar parameters. Public methods turn their input DTOs
 * into filters and hand them to shared private builders. GetDateRange fixes the day window,
 * AddInParameters and GetTodaySaleDataWhere add parameters and filter text, QueryDayBuckets runs
 * and pages the four-day lists through temp tables, and GetSaleDataDetail fills a per-day detail.
 * Every query reuses OrderFrom, so each caller must add @DateFrom and @DateTo. Result tables are
 * read by position, so the order of the SELECTs in a batch must match the table indexes read
 * afterwards.
 */
using QUASATOR.Common;
using QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone;
using QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics;
using QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QUASATOR.Business
{
    /// <summary>
    /// 手机端销售统计
    /// </summary>
    /// <remarks>
    /// Sales are read from the live order tables of the company database, as the home page does:
    /// Amazon_Orders with Amazon_OrderItems, cancelled orders left out, an item's money taken from
    /// Amazon_AllOrdersReport and otherwise from its quantity times the listing price. Days follow
    /// the server clock. A row keeps its seller's currency; totals over several sellers are
    /// converted to USD with the CodeCurrency rates.
    /// </remarks>
    public class SaleStatisticsForPhoneBussiness : BaseBussiness
    {
        /// <summary>
        /// Only the token is kept; NewBLL decrypts its DBconnstr again for every query.
        /// </summary>
        public SaleStatisticsForPhoneBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        private const string OrderFrom = @" from Amazon_Orders ao
                                  inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                  left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = aoi.OrderItemId
                                  left join Amazon_Listing L on aoi.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU and ao.SellerID = L.SellerID
                                  left join Amazon_Account ac on ao.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where ao.PurchaseDate >= @DateFrom and ao.PurchaseDate < @DateTo and ao.OrderStatus != 'Canceled' ";

        /// <summary>
        /// Uses the report's price when the item has a report row, else quantity times the listing
        /// price, else 0. Example: 3 units with no report row and a listing price of 12.50 give
        /// 37.50; with no listing either they give 0.
        /// </summary>
        private const string ItemMoney = "isnull(r.itemPrice, aoi.OrderedQuantity * isnull(L.Price, 0))";

        /// <summary>The parent ASIN of an order item: the listing's PASIN, or the item's own ASIN when it has none.</summary>
        private const string PasinOfItem = "isnull(nullif(L.PASIN, ''), aoi.ASIN)";

        private const string UsdRateSql = @"declare @usRate decimal(18, 4)
                                  set @usRate = 1
                                  select @usRate = isnull(Rate, 1) from CodeCurrency where CName = 'USD'
";

        /// <summary>The product page of an ASIN column on the marketplace of Amazon_Account ac.</summary>
        private static string AmazonUrlSql(string asinColumn)
        {
            // One marketplace name is rewritten to another host before the path and ASIN are
            // appended. The query that uses this must join Amazon_Account as ac.
            return "'https://www.' + (case when ac.MarketplaceName = 'amazon.jp' then 'amazon.co.jp' else ac.MarketplaceName end) + '/dp/' + " + asinColumn;
        }

        /// <summary>
        /// Index i is the day i days before today. The names become column prefixes (TodaySaleQty,
        /// YestodaySaleMoney, ...) that the DTOs and the allowed sort columns depend on. The count
        /// of entries sets the length of the QueryDayBuckets window.
        /// </summary>
        private static readonly string[] DayBuckets = { "Today", "Yestoday", "OneDayMore", "TwoMoreDays" };

        /// <summary>
        /// 首页-店铺销售数据
        /// </summary>
        /// <remarks>
        /// Totals and one entry a day over the last LastDaysNum days up to today (7 when not set),
        /// or over this month when IsThisMonth; money in USD.
        /// </remarks>
        public SellerStatisticMainPageDto GetMainPageSellerStatisticData(InputDto input, string userId)
        {
            SellerStatisticMainPageDto output = new SellerStatisticMainPageDto();
            DateTime dateFrom, dateTo;
            // The window is never empty: dateFrom is at most dateTo, so the day loop below yields
            // at least one entry.
            GetDateRange(input.LastDaysNum, input.IsThisMonth, out dateFrom, out dateTo);
            // With LastDaysNum 7, @DateFrom is six days ago at midnight and @DateTo is tomorrow at
            // midnight, so today counts in full.
            List<SugarParameter> parameters = new List<SugarParameter>
            {
                new SugarParameter("@DateFrom", dateFrom),
                new SugarParameter("@DateTo", dateTo.AddDays(1))
            };
            // Style 23 groups by 'yyyy-MM-dd' strings, which the loop matches with
            // day.ToString("yyyy-MM-dd"). Each item is converted with its own seller's rate before
            // summing. The seller parameters follow the two date parameters, so they are named
            // from @p2. An empty list gives in ('') and matches no seller.
            string sql = UsdRateSql + @"select convert(varchar(10), ao.PurchaseDate, 23) PurchaseDate, sum(aoi.OrderedQuantity) SaleQty,
                                  convert(decimal(18, 2), sum(" + ItemMoney + " * isnull(c.Rate, 1) / @usRate)) SaleMoney"
                                  + OrderFrom + " and ao.SellerID in (" + AddInParameters(parameters, input.SellerIDList) + @")
                                  group by convert(varchar(10), ao.PurchaseDate, 23)";
            List<SaleDataPerDayDto> saleList = NewBLL<SaleDataPerDayDto>().GetDataSetAll(sql, parameters).Tables[0].ToDataList<SaleDataPerDayDto>();

            output.DayList = new List<string>();
            output.SaleQtyList = new List<decimal>();
            output.SaleMoneyList = new List<decimal>();
            // Days without orders get a zero DTO, so the three lists have one entry per day from
            // dateFrom to dateTo, in order.
            for (DateTime day = dateFrom; day <= dateTo; day = day.AddDays(1))
            {
                SaleDataPerDayDto data = saleList.FirstOrDefault(x => x.PurchaseDate == day.ToString("yyyy-MM-dd")) ?? new SaleDataPerDayDto();
                output.DayList.Add(day.ToString("MM-dd"));
                output.SaleQtyList.Add(data.SaleQty);
                output.SaleMoneyList.Add(data.SaleMoney);
            }
            // The totals are sums of the per-day lists, so they cover exactly the window shown.
            output.TotalSaleQty = output.SaleQtyList.Sum();
            output.TotalSaleMoney = output.SaleMoneyList.Sum();
            output.TodayDate = dateTo.ToString("MM/dd/yyyy");
            // Last() is today, because the loop ends at dateTo and the list is never empty.
            output.TodaySaleQty = output.SaleQtyList.Last();
            output.TodaySaleMoney = output.SaleMoneyList.Last();
            // The money was converted to USD in the query, so the symbol is fixed.
            output.Currency = CommonMethed.GetSymbolOfCurrency("USD");
            return output;
        }

        /// <summary>
        /// 7日热销产品（分页）
        /// </summary>
        public AsinSellWellSevenDaysOutputDto GetAsinSevenDaysSellWellData(SevenDaysSellWellInputDto input)
        {
            // Page handling, including pageSize 0 meaning every row, is done in
            // GetAsinSellWellSevenDays.
            return GetAsinSellWellSevenDays(input.SellerIDList, input.PageIndex, input.PageSize);
        }

        /// <summary>
        /// 7日热销产品前5名
        /// </summary>
        public Top5SevenDaysSellWellOutDto GetTop5AsinSevenDaysSellWellData(Top5SevenDaysSellWellInputDto input)
        {
            // Takes the first page of five and discards the total count.
            return new Top5SevenDaysSellWellOutDto { AsinSellWellSevenDaysList = GetAsinSellWellSevenDays(input.SellerIDList, 1, 5).AsinSellWellSevenDaysList };
        }

        /// <summary>
        /// 今日、昨日的产品（SKU）销售数据
        /// </summary>
        public TodaySaleDataOutput GetTodayAndYestodaySaleData(TodaySaleDataInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            // Builds the order filter first; QueryDayBuckets then appends the day and paging
            // parameters to the same list.
            string where = GetTodaySaleDataWhere(input, parameters);
            // Enriches each #SaleData row into #Rows. Average prices are money divided by
            // quantity, with 0 when nothing sold; e.g. 59.97 over 3 units gives 19.99. These
            // per-row amounts stay in the seller's currency. FBAStoreQty adds six inventory
            // quantities of the seller's SKU, matched case-sensitively.
            string rowsSql = @"select s.*, L.SmallImageUrl, " + AmazonUrlSql("s.ASIN") + @" AmazonUrl, isnull(L.Price, 0) CurrentPrice,
                                  case when s.TodaySaleQty > 0 then convert(decimal(18, 2), s.TodaySaleMoney / s.TodaySaleQty) else 0 end TodayPrice,
                                  case when s.YestodaySaleQty > 0 then convert(decimal(18, 2), s.YestodaySaleMoney / s.YestodaySaleQty) else 0 end YestodayPrice,
                                  isnull((select sum(isnull(a.afnFulfillableQuantity, 0) + isnull(a.afnInboundWorkingQuantity, 0) + isnull(a.afnInboundShippedQuantity, 0)
                                      + isnull(a.afnReservedQuantity, 0) + isnull(a.afnInboundReceivingQuantity, 0) + isnull(a.afnUnsellableQuantity, 0))
                                      from Amazon_FBA_Inventory a where a.sellerID = s.SellerId and a.sku collate Chinese_PRC_CS_AS = s.SellerSKU), 0) FBAStoreQty,
                                  isnull(L.Rank2, 0) SmallTypeRank,
                                  isnull((select max(v.TotalStar) from Amazon_ReviewSummary v where v.SellerID = s.SellerId and v.Asin = s.ASIN), 0) TotalStar
                                  into #Rows
                                  from #SaleData s
                                  left join Amazon_Listing L on L.SellerID = s.SellerId and L.SellerSKU collate Chinese_PRC_CS_AS = s.SellerSKU
                                  left join Amazon_Account ac on ac.SellerID = s.SellerId
";
            // Only these #Rows columns can be sorted on; anything else in DataSort falls back to
            // the default order.
            string orderBy = GetOrderBy(input.DataSort, new[] { "SellerId", "ASIN", "SellerSKU", "TodaySaleQty", "TodaySaleMoney", "TodayPrice", "YestodaySaleQty", "YestodaySaleMoney", "YestodayPrice", "CurrentPrice", "FBAStoreQty", "SmallTypeRank", "TotalStar" }, "TodaySaleQty desc, YestodaySaleQty desc");
            // The key is seller, ASIN and SKU. The extra totals add FBAStoreQty, which only this
            // rowsSql puts into #Rows.
            DataSet ds = QueryDayBuckets("ao.SellerID SellerId, aoi.ASIN, aoi.SellerSKU", "ao.SellerID, aoi.ASIN, aoi.SellerSKU", where, rowsSql, ", isnull(sum(FBAStoreQty), 0) FBAStoreQty", orderBy, input.PageIndex, input.PageSize, parameters);

            // Tables[0] is the single totals row with money in USD; Tables[1] is the requested
            // page with money in each row's currency.
            TotalTodaySaleDataDto total = ds.Tables[0].ToDataDto<TotalTodaySaleDataDto>();
            TodaySaleDataOutput output = new TodaySaleDataOutput
            {
                TotalCount = total.TotalCount,
                TodayDate = DateTime.Now.ToString("MM/dd/yyyy"),
                Currency = CommonMethed.GetSymbolOfCurrency("USD"),
                TotalTodaySaleQty = total.TodaySaleQty,
                TotalTodaySaleMoney = total.TodaySaleMoney,
                TotalYestodaySaleQty = total.YestodaySaleQty,
                TotalYestodaySaleMoney = total.YestodaySaleMoney,
                TotalFBAStoreQty = total.FBAStoreQty,
                TodayAndYestodaySaleDataList = ds.Tables[1].ToDataList<TodaySaleDataDto>()
            };
            // The rows carry the currency code from CodeDeclaredCountry, which is replaced here by
            // its symbol.
            output.TodayAndYestodaySaleDataList.ForEach(x => x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency));
            return output;
        }

        /// <summary>
        /// 产品（ASIN或SKU）的销售详情
        /// </summary>
        public SaleDataDetailOutput GetSaleDataDetailPerSku(SaleDataDetailInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            string orderFilter = "", asinFilter = "", inventoryFilter = "";
            // The order filter matches the item's ASIN. asinFilter keeps a {0} slot that
            // GetSaleDataDetail fills with b.ASIN or v.ASIN for sessions and clicks.
            if (!string.IsNullOrEmpty(input.ASIN))
            {
                parameters.Add(new SugarParameter("@ASIN", input.ASIN.Trim()));
                orderFilter += " and aoi.ASIN = @ASIN";
                asinFilter = " and {0} = @ASIN";
                inventoryFilter += " and a.asin = @ASIN";
            }
            if (!string.IsNullOrEmpty(input.SKU))
            {
                parameters.Add(new SugarParameter("@SKU", input.SKU.Trim()));
                orderFilter += " and aoi.SellerSKU = @SKU";
                // With only a SKU, sessions and clicks follow the Asin1 values of the seller's
                // listings with that SKU; when an ASIN is also given, the ASIN filter is used
                // instead. @SellerID is added later by GetSaleDataDetail, but it belongs to the
                // same batch. With neither an ASIN nor a SKU, all three filters stay empty and the
                // whole seller is shown.
                if (asinFilter == "")
                {
                    asinFilter = " and {0} in (select Asin1 from Amazon_Listing where SellerID = @SellerID and SellerSKU = @SKU)";
                }
                inventoryFilter += " and a.sku = @SKU";
            }
            return GetSaleDataDetail(input.SellerID, input.LastDaysNum, input.IsThisMonth, orderFilter, asinFilter, inventoryFilter, parameters);
        }

        /// <summary>
        /// 今日、昨日及之前两天的父ASIN销售数据
        /// </summary>
        public PasinTodaySaleDataOutput GetTodayAndYestodayPASINSaleData(TodaySaleDataInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            string where = GetTodaySaleDataWhere(input, parameters);
            // The image comes from any listing of the seller whose parent, meaning its PASIN or
            // else its own Asin1, equals the row's PASIN and that has a non-empty image. The link
            // is built on the PASIN.
            string rowsSql = @"select s.*, (select top 1 L.SmallImageUrl from Amazon_Listing L where L.SellerID = s.SellerId and isnull(nullif(L.PASIN, ''), L.Asin1) = s.PASIN and isnull(L.SmallImageUrl, '') <> '') SmallImageUrl,
                                  " + AmazonUrlSql("s.PASIN") + @" AmazonUrl
                                  into #Rows
                                  from #SaleData s
                                  left join Amazon_Account ac on ac.SellerID = s.SellerId
";
            // Sorting is allowed on SellerId, PASIN and the eight day-bucket columns.
            string orderBy = GetOrderBy(input.DataSort, new[] { "SellerId", "PASIN" }.Concat(DayBucketColumns()).ToArray(), "TodaySaleQty desc, YestodaySaleQty desc");
            // The group by repeats the PasinOfItem expression, because SQL Server cannot group by
            // a select alias.
            DataSet ds = QueryDayBuckets("ao.SellerID SellerId, " + PasinOfItem + " PASIN", "ao.SellerID, " + PasinOfItem, where, rowsSql, "", orderBy, input.PageIndex, input.PageSize, parameters);

            // The parent-ASIN totals carry all four day buckets.
            PasinTotalTodaySaleDataDto total = ds.Tables[0].ToDataDto<PasinTotalTodaySaleDataDto>();
            PasinTodaySaleDataOutput output = new PasinTodaySaleDataOutput
            {
                TotalCount = total.TotalCount,
                TodayDate = DateTime.Now.ToString("MM/dd/yyyy"),
                Currency = CommonMethed.GetSymbolOfCurrency("USD"),
                TotalTodaySaleQty = total.TodaySaleQty,
                TotalTodaySaleMoney = total.TodaySaleMoney,
                TotalYestodaySaleQty = total.YestodaySaleQty,
                TotalYestodaySaleMoney = total.YestodaySaleMoney,
                TotalOneDayMoreSaleQty = total.OneDayMoreSaleQty,
                TotalOneDayMoreSaleMoney = total.OneDayMoreSaleMoney,
                TotalTwoMoreDaysSaleQty = total.TwoMoreDaysSaleQty,
                TotalTwoMoreDaysSaleMoney = total.TwoMoreDaysSaleMoney,
                TodayAndYestodaySaleDataList = ds.Tables[1].ToDataList<PasinTodaySaleDataDto>()
            };
            output.TodayAndYestodaySaleDataList.ForEach(x => x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency));
            return output;
        }

        /// <summary>
        /// 父ASIN的销售详情
        /// </summary>
        public SaleDataDetailOutput GetSaleDataPASINDetail(PasinSaleDataDetailInputDto input)
        {
            // A null PASIN becomes an empty string, so the parameter always has a value.
            List<SugarParameter> parameters = new List<SugarParameter> { new SugarParameter("@PASIN", (input.PASIN ?? "").Trim()) };
            // Selects the Asin1 values of the seller's listings whose parent is @PASIN, a listing
            // without a PASIN counting as its own parent. The same list filters the sessions, the
            // clicks and the FBA inventory rows.
            string listingAsins = " in (select Asin1 from Amazon_Listing where SellerID = @SellerID and isnull(nullif(PASIN, ''), Asin1) = @PASIN)";
            // Orders are matched on the item's parent, while report and inventory rows are matched
            // through listingAsins.
            return GetSaleDataDetail(input.SellerID, input.LastDaysNum, input.IsThisMonth, " and " + PasinOfItem + " = @PASIN", " and {0}" + listingAsins, " and a.asin" + listingAsins, parameters);
        }

        /// <summary>
        /// 今日、昨日及之前两天的店铺销售数据
        /// </summary>
        public SellerSaleDataOutputDto GetTodayAndYestodaySellerSaleData(SellerSaleDataInputDto input)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            // Unlike GetTodaySaleDataWhere, a single SellerId does not override the list here.
            string where = " and ao.SellerID in (" + AddInParameters(parameters, input.SellerIDList) + ")";
            string orderBy = GetOrderBy(input.DataSort, new[] { "SellerId" }.Concat(DayBucketColumns()).ToArray(), "TodaySaleQty desc, YestodaySaleQty desc");
            // The key is the seller alone, and rowsSql copies #SaleData into #Rows as it is.
            DataSet ds = QueryDayBuckets("ao.SellerID SellerId", "ao.SellerID", where, "select s.* into #Rows from #SaleData s\r\n", "", orderBy, input.PageIndex, input.PageSize, parameters);

            SellerTotalTodaySaleDataDto total = ds.Tables[0].ToDataDto<SellerTotalTodaySaleDataDto>();
            SellerSaleDataOutputDto output = new SellerSaleDataOutputDto
            {
                TotalCount = total.TotalCount,
                TodayDate = DateTime.Now.ToString("MM/dd/yyyy"),
                Currency = CommonMethed.GetSymbolOfCurrency("USD"),
                TotalTodaySaleQty = total.TodaySaleQty,
                TotalTodaySaleMoney = total.TodaySaleMoney,
                TotalYestodaySaleQty = total.YestodaySaleQty,
                TotalYestodaySaleMoney = total.YestodaySaleMoney,
                TotalOneDayMoreSaleQty = total.OneDayMoreSaleQty,
                TotalOneDayMoreSaleMoney = total.OneDayMoreSaleMoney,
                TotalTwoMoreDaysSaleQty = total.TwoMoreDaysSaleQty,
                TotalTwoMoreDaysSaleMoney = total.TwoMoreDaysSaleMoney,
                TodayAndYestodaySaleDataList = ds.Tables[1].ToDataList<SellerTodaySaleDataDto>()
            };
            output.TodayAndYestodaySaleDataList.ForEach(x => x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency));
            return output;
        }

        /// <summary>
        /// 店铺的销售详情
        /// </summary>
        public SaleDataDetailOutput GetSaleDataSellerDetail(PasinSaleDataDetailInputDto input)
        {
            // Empty filters cover all of the seller's orders, sessions, clicks and stock.
            return GetSaleDataDetail(input.SellerID, input.LastDaysNum, input.IsThisMonth, "", "", "", new List<SugarParameter>());
        }

        #region 私有方法
        private BaseBLL<T> NewBLL<T>() where T : class, new()
        {
            // Each call builds a new BaseBLL on the token's decrypted connection string. The SQL
            // and parameters come from the caller, whatever type argument is given.
            return new BaseBLL<T>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
        }

        /// <summary>
        /// Adds one parameter per value and returns their names for an IN list; no value gives ''.
        /// </summary>
        private static string AddInParameters(List<SugarParameter> parameters, IEnumerable<string> values)
        {
            // Names come from parameters.Count, so they stay distinct from the earlier @p names in
            // the list. Example: with two parameters present, values A and B become @p2 and @p3,
            // and the result is "@p2,@p3".
            List<string> names = new List<string>();
            // A null list counts as empty, and a null value is sent as an empty string.
            foreach (string value in values ?? new List<string>())
            {
                string name = "@p" + parameters.Count;
                parameters.Add(new SugarParameter(name, value ?? ""));
                names.Add(name);
            }
            // '' keeps "in ()" out of the SQL, since an empty IN list is a syntax error; in ('')
            // matches nothing.
            return names.Count > 0 ? string.Join(",", names) : "''";
        }

        /// <summary>
        /// The first and last day of a window ending today: this month, or the last lastDaysNum
        /// days (7 when not set).
        /// </summary>
        private static void GetDateRange(int lastDaysNum, bool isThisMonth, out DateTime dateFrom, out DateTime dateTo)
        {
            // Both ends are midnights; callers add a day to dateTo to make the bound exclusive.
            dateTo = DateTime.Now.Date;
            // A lastDaysNum of 0 or less means 7. Example: lastDaysNum 3 gives dateFrom two days
            // before today, so three days count, today included.
            dateFrom = isThisMonth ? new DateTime(dateTo.Year, dateTo.Month, 1) : dateTo.AddDays(1 - (lastDaysNum > 0 ? lastDaysNum : 7));
        }

        /// <summary>
        /// The ORDER BY of a list: dataSort when each of its comma-separated items is an allowed
        /// column with an optional asc or desc, else defaultSort.
        /// </summary>
        private static string GetOrderBy(string dataSort, string[] columns, string defaultSort)
        {
            // A null, empty or blank sort falls back to the default.
            if (string.IsNullOrWhiteSpace(dataSort))
            {
                return defaultSort;
            }
            List<string> items = new List<string>();
            foreach (string item in dataSort.Split(','))
            {
                // Each comma-separated item is split on spaces into a column and an optional
                // direction; an empty item yields no parts and so no column.
                string[] parts = item.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The column is matched ignoring case, but the spelling from the allowed array is
                // the one written into the SQL.
                string column = parts.Length > 0 ? columns.FirstOrDefault(x => x.Equals(parts[0], StringComparison.OrdinalIgnoreCase)) : null;
                string direction = parts.Length > 1 ? parts[1].ToLower() : "asc";
                // A single bad item rejects the whole sort, not just that item. Example:
                // "todaysaleqty desc, SellerId" gives "TodaySaleQty desc, SellerId asc", while
                // "SellerId up" gives the default.
                if (column == null || parts.Length > 2 || (direction != "asc" && direction != "desc"))
                {
                    return defaultSort;
                }
                items.Add(column + " " + direction);
            }
            return string.Join(", ", items);
        }

        private static IEnumerable<string> DayBucketColumns()
        {
            // Yields TodaySaleQty, TodaySaleMoney, YestodaySaleQty and so on, eight names in
            // DayBuckets order.
            return DayBuckets.SelectMany(x => new[] { x + "SaleQty", x + "SaleMoney" });
        }

        /// <summary>
        /// The order filter of the today lists: SellerId alone when given, else SellerIDList, and
        /// the optional ASIN, PASIN and SKU.
        /// </summary>
        private static string GetTodaySaleDataWhere(TodaySaleDataInputDto input, List<SugarParameter> parameters)
        {
            // A single SellerId takes precedence over the list. A null list makes AddInParameters
            // return '', so no orders match.
            List<string> sellers = !string.IsNullOrEmpty(input.SellerId) ? new List<string> { input.SellerId } : input.SellerIDList;
            string where = " and ao.SellerID in (" + AddInParameters(parameters, sellers) + ")";
            if (!string.IsNullOrEmpty(input.ASIN))
            {
                parameters.Add(new SugarParameter("@ASIN", input.ASIN.Trim()));
                where += " and aoi.ASIN = @ASIN";
            }
            if (!string.IsNullOrEmpty(input.PASIN))
            {
                parameters.Add(new SugarParameter("@PASIN", input.PASIN.Trim()));
                where += " and " + PasinOfItem + " = @PASIN";
            }
            if (!string.IsNullOrEmpty(input.SKU))
            {
                parameters.Add(new SugarParameter("@SKU", input.SKU.Trim()));
                where += " and aoi.SellerSKU = @SKU";
            }
            return where;
        }

        /// <summary>
        /// Runs the today lists. #SaleData gets one row per key with the quantity and money of
        /// today, yesterday, the day before (OneDayMore) and the day before that (TwoMoreDays), in
        /// the seller's currency with its rate; rowsSql makes #Rows from it. Returns the totals of
        /// #Rows (count, and money in USD) and the page of #Rows in orderBy.
        /// </summary>
        private DataSet QueryDayBuckets(string keySelect, string keyGroup, string where, string rowsSql, string extraTotals, string orderBy, int pageIndex, int pageSize, List<SugarParameter> parameters)
        {
            DateTime today = DateTime.Now.Date;
            for (int i = 0; i < DayBuckets.Length; i++)
            {
                // @Day0 is today at midnight, @Day1 yesterday, up to @Day3.
                parameters.Add(new SugarParameter("@Day" + i, today.AddDays(-i)));
            }
            // @DateFrom is three days ago and @DateTo is tomorrow, so OrderFrom's window covers
            // exactly the four buckets.
            parameters.Add(new SugarParameter("@DateFrom", today.AddDays(1 - DayBuckets.Length)));
            parameters.Add(new SugarParameter("@DateTo", today.AddDays(1)));
            // A pageIndex below 1 counts as 1. A pageSize of 0 or less returns every row through
            // int.MaxValue. Example: page 3 of 20 gives rows 41 to 60.
            int rowBegin = pageSize > 0 ? (Math.Max(pageIndex, 1) - 1) * pageSize + 1 : 1;
            parameters.Add(new SugarParameter("@RowBegin", rowBegin));
            parameters.Add(new SugarParameter("@RowEnd", pageSize > 0 ? rowBegin + pageSize - 1 : int.MaxValue));

            StringBuilder sql = new StringBuilder(UsdRateSql);
            // Dropping the temp tables first lets SELECT ... INTO run again on a session that
            // still holds them.
            sql.Append("if object_id('tempdb..#SaleData') is not null drop table #SaleData\r\n");
            sql.Append("if object_id('tempdb..#Rows') is not null drop table #Rows\r\n");
            // keySelect and keyGroup must name the same key: one carries the aliases and the other
            // repeats the expressions.
            sql.Append("select " + keySelect);
            StringBuilder totals = new StringBuilder("select count(*) TotalCount");
            for (int i = 0; i < DayBuckets.Length; i++)
            {
                // Bucket 0 has only a lower bound, since OrderFrom already stops at @DateTo. A
                // later bucket i runs from @Day i up to @Day(i-1); e.g. i=2 is the whole day
                // before yesterday.
                string inDay = "ao.PurchaseDate >= @Day" + i + (i > 0 ? " and ao.PurchaseDate < @Day" + (i - 1) : "");
                // The quantity and money of each key stay in its seller's currency here;
                // conversion happens only in the totals.
                sql.Append(", sum(case when " + inDay + " then aoi.OrderedQuantity else 0 end) " + DayBuckets[i] + "SaleQty");
                sql.Append(", convert(decimal(18, 2), sum(case when " + inDay + " then " + ItemMoney + " else 0 end)) " + DayBuckets[i] + "SaleMoney");
                totals.Append(", isnull(sum(" + DayBuckets[i] + "SaleQty), 0) " + DayBuckets[i] + "SaleQty");
                // Each row's money is converted with its own Rate and @usRate. isnull turns the
                // null sums of an empty #Rows into 0.
                totals.Append(", convert(decimal(18, 2), isnull(sum(" + DayBuckets[i] + "SaleMoney * Rate / @usRate), 0)) " + DayBuckets[i] + "SaleMoney");
            }
            // Each of the three callers' keys includes ao.SellerID, so max() returns the one
            // seller's currency and rate of each key.
            sql.Append(", max(t.CCurrency) Currency, max(isnull(c.Rate, 1)) Rate into #SaleData" + OrderFrom + where + " group by " + keyGroup + "\r\n");
            // rowsSql must create #Rows from #SaleData and keep the bucket and Rate columns, since
            // the totals read them.
            sql.Append(rowsSql);
            sql.Append(totals + extraTotals + " from #Rows\r\n");
            // Rows are numbered over all of #Rows in orderBy and then cut to the page, so the
            // numbering does not depend on the page.
            sql.Append("select * from (select row_number() over(order by " + orderBy + ") RowNum, x.* from #Rows x) p where RowNum between @RowBegin and @RowEnd order by RowNum\r\n");
            // Only the totals SELECT and the page SELECT return rows, so they arrive as Tables[0]
            // and Tables[1].
            return NewBLL<TodaySaleDataOutput>().GetDataSetAll(sql.ToString(), parameters);
        }

        /// <summary>
        /// The ASINs of the sellers ranked by the quantity sold over the last seven days, today
        /// included, with the page asked for and the count of all.
        /// </summary>
        private AsinSellWellSevenDaysOutputDto GetAsinSellWellSevenDays(List<string> sellerIdList, int pageIndex, int pageSize)
        {
            DateTime today = DateTime.Now.Date;
            int rowBegin = pageSize > 0 ? (Math.Max(pageIndex, 1) - 1) * pageSize + 1 : 1;
            List<SugarParameter> parameters = new List<SugarParameter>
            {
                new SugarParameter("@DateFrom", today.AddDays(-6)),
                new SugarParameter("@DateTo", today.AddDays(1)),
                new SugarParameter("@RowBegin", rowBegin),
                new SugarParameter("@RowEnd", pageSize > 0 ? rowBegin + pageSize - 1 : int.MaxValue)
            };
            // Ties in quantity are ranked by seller and then ASIN, so the order is the same from
            // one page to the next. The link is wrapped in max() because its ac columns are not
            // grouped. SKU is the greatest SKU sold under that ASIN.
            string sql = @"if object_id('tempdb..#Rank') is not null drop table #Rank
                                  select row_number() over(order by sum(aoi.OrderedQuantity) desc, ao.SellerID, aoi.ASIN) RowNum, ao.SellerID, aoi.ASIN, max(aoi.SellerSKU) SKU, sum(aoi.OrderedQuantity) SaleQty,
                                  (select top 1 SmallImageUrl from Amazon_Listing where SellerID = ao.SellerID and Asin1 = aoi.ASIN and isnull(SmallImageUrl, '') <> '') SmallImageUrl,
                                  max(" + AmazonUrlSql("aoi.ASIN") + @") AmazonUrl
                                  into #Rank" + OrderFrom + " and ao.SellerID in (" + AddInParameters(parameters, sellerIdList) + @")
                                  group by ao.SellerID, aoi.ASIN
                                  select count(*) from #Rank
                                  select * from #Rank where RowNum between @RowBegin and @RowEnd order by RowNum";
            // The seller parameters come after the four fixed ones, so they are named from @p4.
            DataSet ds = NewBLL<AsinSellWellSevenDaysDto>().GetDataSetAll(sql, parameters);
            return new AsinSellWellSevenDaysOutputDto
            {
                TotalCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]),
                AsinSellWellSevenDaysList = ds.Tables[1].ToDataList<AsinSellWellSevenDaysDto>()
            };
        }

        /// <summary>
        /// One seller's detail over the window of lastDaysNum or this month: sales, orders and
        /// money (in the seller's currency) per day from the orders matching orderFilter, sessions
        /// (Amazon_BusinessReport) and ad clicks (V_Amazon_AdProductExpression) per day of the
        /// ASINs matching asinFilter ({0} is the ASIN column), and the FBA stock matching
        /// inventoryFilter. Every day of the window has an entry.
        /// </summary>
        private SaleDataDetailOutput GetSaleDataDetail(string sellerId, int lastDaysNum, bool isThisMonth, string orderFilter, string asinFilter, string inventoryFilter, List<SugarParameter> parameters)
        {
            DateTime dateFrom, dateTo;
            GetDateRange(lastDaysNum, isThisMonth, out dateFrom, out dateTo);
            // Filters built by the callers refer to @SellerID; it is added here before the batch
            // runs.
            parameters.Add(new SugarParameter("@SellerID", sellerId ?? ""));
            parameters.Add(new SugarParameter("@DateFrom", dateFrom));
            parameters.Add(new SugarParameter("@DateTo", dateTo.AddDays(1)));
            // The batch returns five tables in order: sales per day, sessions per day, ad clicks
            // per day, one row of FBA stock and the account's currency. Money is not converted, so
            // it stays in the seller's currency. OrderQty counts distinct orders, so an order with
            // several items counts once. The stock SELECT has no group by, so it returns one row,
            // with isnull giving zeros when nothing matches.
            string sql = @"select convert(varchar(10), ao.PurchaseDate, 23) PurchaseDate, sum(aoi.OrderedQuantity) SaleQty, count(distinct ao.OrderId) OrderQty, convert(decimal(18, 2), sum(" + ItemMoney + ")) SaleMoney"
                                  + OrderFrom + " and ao.SellerID = @SellerID" + orderFilter + @"
                                  group by convert(varchar(10), ao.PurchaseDate, 23)
                                  select convert(varchar(10), b.ReportDate, 23) PurchaseDate, sum(isnull(b.Sessions, 0)) Sessions from Amazon_BusinessReport b
                                  where b.SellerID = @SellerID and b.ReportDate >= @DateFrom and b.ReportDate < @DateTo" + string.Format(asinFilter, "b.ASIN") + @"
                                  group by convert(varchar(10), b.ReportDate, 23)
                                  select convert(varchar(10), v.ReportDate, 23) PurchaseDate, sum(isnull(v.Clicks, 0)) Clicks from V_Amazon_AdProductExpression v
                                  where v.SellerID = @SellerID and v.ReportDate >= @DateFrom and v.ReportDate < @DateTo" + string.Format(asinFilter, "v.ASIN") + @"
                                  group by convert(varchar(10), v.ReportDate, 23)
                                  select isnull(sum(isnull(a.afnFulfillableQuantity, 0)), 0) Fulfillable, isnull(sum(isnull(a.afnUnsellableQuantity, 0)), 0) Unsellable,
                                  isnull(sum(isnull(a.afnInboundWorkingQuantity, 0)), 0) Working, isnull(sum(isnull(a.afnInboundShippedQuantity, 0)), 0) Inbound,
                                  isnull(sum(isnull(a.afnReservedQuantity, 0)), 0) Reserved, isnull(sum(isnull(a.afnInboundReceivingQuantity, 0)), 0) Receiving
                                  from Amazon_FBA_Inventory a where a.sellerID = @SellerID" + inventoryFilter + @"
                                  select top 1 t.CCurrency Currency from Amazon_Account ac left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId where ac.SellerID = @SellerID";
            DataSet ds = NewBLL<SaleDataDetailOutput>().GetDataSetAll(sql, parameters);
            List<SkuDetailSaleDataDto> saleList = ds.Tables[0].ToDataList<SkuDetailSaleDataDto>();
            List<SkuDetailSaleDataDto> sessionList = ds.Tables[1].ToDataList<SkuDetailSaleDataDto>();
            List<SkuDetailSaleDataDto> clickList = ds.Tables[2].ToDataList<SkuDetailSaleDataDto>();
            // A seller without an account row passes an empty code to GetSymbolOfCurrency.
            string currency = CommonMethed.GetSymbolOfCurrency(ds.Tables[4].Rows.Count > 0 ? Convert.ToString(ds.Tables[4].Rows[0][0]) : "");

            // The output object starts as the single stock row, then gets the per-day lists.
            SaleDataDetailOutput output = ds.Tables[3].ToDataDto<SaleDataDetailOutput>();
            output.SaleDataPerDayList = new List<SkuDetailSaleDataDto>();
            for (DateTime day = dateFrom; day <= dateTo; day = day.AddDays(1))
            {
                string date = day.ToString("yyyy-MM-dd");
                // A day without sales gets a zero entry that still carries its date, which the
                // DateTime.Parse below needs.
                SkuDetailSaleDataDto data = saleList.FirstOrDefault(x => x.PurchaseDate == date) ?? new SkuDetailSaleDataDto { PurchaseDate = date };
                // Each date appears at most once in the grouped sessions, so the sum is that day's
                // value or 0.
                data.Sessions = sessionList.Where(x => x.PurchaseDate == date).Sum(x => x.Sessions);
                data.Clicks = clickList.Where(x => x.PurchaseDate == date).Sum(x => x.Clicks);
                data.Currency = currency;
                output.SaleDataPerDayList.Add(data);
            }
            // The six lists are built from the same per-day list, so index i of each refers to the
            // same day.
            output.DayList = output.SaleDataPerDayList.Select(x => DateTime.Parse(x.PurchaseDate).ToString("MM-dd")).ToList();
            output.SaleQtyList = output.SaleDataPerDayList.Select(x => x.SaleQty).ToList();
            output.OrderQtyList = output.SaleDataPerDayList.Select(x => x.OrderQty).ToList();
            output.SaleMoneyList = output.SaleDataPerDayList.Select(x => x.SaleMoney).ToList();
            output.SessionList = output.SaleDataPerDayList.Select(x => x.Sessions).ToList();
            output.ClickList = output.SaleDataPerDayList.Select(x => x.Clicks).ToList();
            return output;
        }
        #endregion
    }
}
