/*
 * Builds the home-page sales dashboard data: today, yesterday and same-day-last-week totals, a
 * per-day sales series, order counts by US state, abnormal sales swings, top-10 ASIN and SKU
 * lists, hourly order distribution, notices, review counts by star, stock totals and a profit
 * summary. Each public method creates its own BaseBLL on a decrypted connection string, runs
 * interpolated SQL batches, maps the result tables to DTOs by position and then shapes them in
 * memory. The two sales methods first read the main database's company list to choose between a
 * per-company warehouse table and the tenant database. If the warehouse read or its currency
 * conversion throws, they log the error and rerun the tenant query. Seller IDs and currency codes
 * reach the SQL text only through SqlInList and SqlText. The only instance state the methods read
 * is tokenResponse, which supplies the tenant connection and the logging context.
 */
using MarketplaceWebService;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Web.Configuration;
using QUASATOR.Model.MainPage.Dto.BuyerMap;
using QUASATOR.Model.MainPage.Dto.StoreInfo;

namespace QUASATOR.Business.MainPage.MainPageSale
{
    /// <summary>
    /// 首页—销售看板 的新实现
    /// </summary>
    public class MainPageSaleBussiness : BaseBussiness
    {
        /// <summary>
        /// With no token, the tenant connection is set to the main database connection. The value
        /// is written into the inherited tokenResponse rather than a new object, so every tenant
        /// query below then runs against the main database.
        /// </summary>
        public MainPageSaleBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Uses the caller's token as is. Every tenant query, and the log calls that take
        /// tokenResponse, use this token's DBconnstr and context.
        /// </summary>
        public MainPageSaleBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }
        /// <summary>
        /// 首页-今日，昨日，上周今日销售数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.InstantSale.InstantSaleOutputDto GetInstantSaleData(Model.MainPage.Dto.InputDto input,int CompanyId)
        {
            // Returns today's, yesterday's and same-weekday-last-week's sale quantity, order count
            // and sales amount for the sellers in input.SellerID. "Today" is input.TodayDate, not
            // the server clock. The two recent days come from the warehouse or the tenant
            // database, depending on the company check. The last-week figure always comes from the
            // tenant pre-statistics table. Money figures are converted to input.Currency.
            Model.MainPage.Dto.InstantSale.InstantSaleOutputDto output = new Model.MainPage.Dto.InstantSale.InstantSaleOutputDto();
            // Three connections: baseBLL for the tenant database named by the token, baseBLLSc for
            // the warehouse database, and baseBLL_Main for the main database that holds
            // CompanyInfo. Each stored connection string goes through ToDBConneactionDESDecrype
            // before use.
            BaseBLL<Model.MainPage.Dto.InstantSale.InstantSaleOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.InstantSale.InstantSaleOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            BaseBLL<Model.MainPage.Dto.InstantSale.InstantSaleOutputDto> baseBLLSc = new BaseBLL<Model.MainPage.Dto.InstantSale.InstantSaleOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.ShuCangDBConn));
            BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto> baseBLL_Main = new BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn));
            try
            {
                // Every date window in this method is measured from this value, so a caller can
                // ask for a past "today".
                DateTime nowDate = input.TodayDate;//今天日期

                #region 当天数据
                // Selects companies whose Isvalid and IsIgnore are '1', whose expiry is later than
                // this moment yesterday, and whose NetWorkDBconnstr column equals their DBconnstr
                // column.
                string sql = @"select CompanyID from CompanyInfo where Isvalid='1' and ExpirationTime>GETDATE()-1 and NetWorkDBconnstr=DBconnstr and IsIgnore='1'";

                List<Model.MainPage.Dto.SaleStatistic.CompanyDto> companyList = baseBLL_Main.GetDataSetAll(sql).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.CompanyDto>();//数仓公司
                List<int> companyIdList = new List<int>();
                // Companies in this list are sent to the tenant-database query in the else branch.
                // Any other CompanyId reads the per-company warehouse table.
                companyIdList = companyList.Select(x => x.CompanyId).ToList();

                Model.MainPage.Dto.SaleDataPerDayDto todayData = new Model.MainPage.Dto.SaleDataPerDayDto();
                Model.MainPage.Dto.SaleDataPerDayDto yestodayData = new Model.MainPage.Dto.SaleDataPerDayDto();
                List<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto> saleDataList = new List<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();

                // Warehouse path. The table name is built from CompanyId, so a table
                // Amazon_Orders_<id> must exist there for this company. A missing table surfaces
                // as an exception that the inner catch turns into the tenant fallback.
                if (!companyIdList.Contains(CompanyId))
                {
                    #region 数仓查询
                    // One row per seller per day over [today-1 00:00, today+1 00:00), so exactly
                    // yesterday and today. Only rows with DownOrderItem = 1 and a status other
                    // than either spelling of cancelled are counted. Amounts stay in each seller's
                    // own currency here, and the conversion happens in C# below.
                    string sp2Str = $@"select ao.SellerID,convert(varchar(10),ao.PurchaseDate,23) PurchaseDate,isnull(sum(ao.OrderedQuantity),0) SaleQty,isnull(count(distinct ao.AmazonOrderId),0) OrderQty,isnull(sum(Price),0) SaleMoney
                                                        from Amazon_Orders_{CompanyId.ToString()} ao
                                                        where DownOrderItem =1
                                                        and ao.SellerID in ({SqlInList(input.SellerID)})
                                                        and ao.OrderStatus != 'Canceled' and ao.OrderStatus != 'Cancelled'
                                                        and ao.PurchaseDate >= '{nowDate.AddDays(-1).ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{nowDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                                        group by ao.SellerID,convert(varchar(10),ao.PurchaseDate,23)";

                    // Any exception in this block, whether from the warehouse query, the currency
                    // lookup or the sums, drops to the catch. The catch recomputes both days from
                    // the tenant database. Values assigned before the failure are overwritten
                    // there.
                    try
                    {
                        saleDataList = baseBLLSc.GetDataSetAll(sp2Str).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();//查询数仓当天数据

                        #region 转换币种
                        // One batch with two result tables. Table 0 maps each seller to the
                        // currency of its marketplace country. Table 1 lists every currency's Rate
                        // keyed by EName. Both come from the tenant database, not the warehouse.
                        string currencyStr = $@"select a.SellerID,b.CCurrency Currency from Amazon_Account a
                                                        inner join CodeDeclaredCountry b on a.MarketplaceId=b.MarketplaceId

                                                    select c.EName Currency,c.Rate from  CodeCurrency c
                                                ";
                        DataSet currencyDatas = baseBLL.GetDataSetAll(currencyStr);
                        List<Model.MainPage.Dto.SaleStatistic.SellerCurrencyDto> sellerCurrencyList = currencyDatas.Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerCurrencyDto>();
                        List<Model.MainPage.Dto.SaleStatistic.CurrencyRateDto> currencyList = currencyDatas.Tables[1].ToDataList<Model.MainPage.Dto.SaleStatistic.CurrencyRateDto>();

                        saleDataList.ForEach(x =>
                        {
                            // Sellers with no account/country match get an empty currency string.
                            // That empty string then finds no rate and falls to 1 in the next
                            // step.
                            x.Currency = sellerCurrencyList.Exists(a => a.SellerID == x.SellerID) ? sellerCurrencyList.Where(a => a.SellerID == x.SellerID).FirstOrDefault().Currency : "";
                        });

                        saleDataList.ForEach(x =>
                        {
                            // A currency missing from CodeCurrency gets rate 1, so its amounts
                            // pass through unconverted.
                            x.Rate = currencyList.Exists(a => a.Currency == x.Currency) ? currencyList.Where(a => a.Currency == x.Currency).FirstOrDefault().Rate : 1;
                        });

                        // The target rate is looked up by EName, the same key used for the
                        // sellers. An unknown input.Currency gives 1, which leaves amounts in the
                        // seller rates' common base.
                        decimal currencyRate = currencyList.Exists(a => a.Currency == input.Currency) ? currencyList.Where(a => a.Currency == input.Currency).FirstOrDefault().Rate : 1;
                        #endregion
                        todayData.PurchaseDate = nowDate.ToString("yyyy-MM-dd");
                        // Rows are per seller, so a day's total is the sum across sellers. The
                        // Exists check yields 0 for a day with no sales at all.
                        todayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).Sum(a => a.SaleQty) : 0;
                        todayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).Sum(a => a.OrderQty) : 0;
                        // Each seller-day is converted and rounded to 2 decimals before summing.
                        // Example: 100.00 at seller rate 7.0 with target rate 6.5 gives 100 × 7.0
                        // / 6.5 = 107.69. The total is therefore a sum of rounded parts.
                        todayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).Sum(a => (Math.Round(a.SaleMoney* a.Rate / currencyRate,2))) : 0;

                        // Same aggregation as today, keyed on nowDate − 1 day.
                        yestodayData.PurchaseDate = nowDate.AddDays(-1).ToString("yyyy-MM-dd");
                        yestodayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).Sum(a => a.SaleQty) : 0;
                        yestodayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).Sum(a => a.OrderQty) : 0;
                        yestodayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).Sum(a => (Math.Round(a.SaleMoney * a.Rate / currencyRate, 2))) : 0;
                    }
                    catch (Exception ex)
                    {
                        // The failing warehouse SQL and the exception text are logged under the
                        // "GetSaleStatisticData" name. The method then continues with the tenant
                        // query instead of failing.
                        LogHelper.LogError("GetSaleStatisticData", tokenResponse, "新版首页", "即时销售", "数仓查询语句：" + sp2Str, ex.ToString());

                        // The tenant fallback groups by day only, giving at most one row per day.
                        // Currency conversion happens in SQL: the target rate is looked up by
                        // CName. Each item uses the report's itemPrice when a report line exists,
                        // otherwise quantity × listing price (0 when no listing). Both are scaled
                        // by the seller currency's Rate over the target rate. Only the 'Canceled'
                        // spelling is excluded here.
                        string sqlData = $@"declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                  select convert(varchar(20), ao.PurchaseDate, 23) PurchaseDate,count(distinct ao.OrderId) OrderQty,sum(aoi.OrderedQuantity) SaleQty,convert(decimal(18, 2), sum(isnull(r.itemPrice * c.Rate / @CurrencyRate, aoi.OrderedQuantity * isnull(L.Price, 0) * c.Rate / @CurrencyRate))) SaleMoney
                                  from Amazon_Orders ao
                                  inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                  left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = aoi.OrderItemId
                                  left join Amazon_Listing L on aoi.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU and ao.SellerID = L.SellerID
                                  left join Amazon_Account ac on ao.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where  ao.SellerID in ({SqlInList(input.SellerID)})
                                  and ao.PurchaseDate >= '{nowDate.AddDays(-1).ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{nowDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                  and ao.OrderStatus != 'Canceled'
                                  group by convert(varchar(20), ao.PurchaseDate, 23)
                        ";
                        // The column list has no SellerID, so the mapped DTOs carry only the date
                        // and the three measures.
                        saleDataList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();//查询当天数据

                        todayData.PurchaseDate = nowDate.ToString("yyyy-MM-dd");
                        // With one row per day, FirstOrDefault takes that day's totals directly. A
                        // missing day gives 0.
                        todayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().SaleQty : 0;
                        todayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().OrderQty : 0;
                        todayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().SaleMoney : 0;
                        yestodayData.PurchaseDate = nowDate.AddDays(-1).ToString("yyyy-MM-dd");
                        yestodayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().SaleQty : 0;
                        yestodayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().OrderQty : 0;
                        yestodayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().SaleMoney : 0;
                    }
                    #endregion
                }
                else
                {
                    #region 麦速销查询
                    // Tenant path for companies in the CompanyInfo list. This is the same SQL and
                    // mapping as the fallback above, run directly with no warehouse attempt.
                    string sqlData = $@"declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                  select convert(varchar(20), ao.PurchaseDate, 23) PurchaseDate,count(distinct ao.OrderId) OrderQty,sum(aoi.OrderedQuantity) SaleQty,convert(decimal(18, 2), sum(isnull(r.itemPrice * c.Rate / @CurrencyRate, aoi.OrderedQuantity * isnull(L.Price, 0) * c.Rate / @CurrencyRate))) SaleMoney
                                  from Amazon_Orders ao
                                  inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                  left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = aoi.OrderItemId
                                  left join Amazon_Listing L on aoi.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU and ao.SellerID = L.SellerID
                                  left join Amazon_Account ac on ao.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where  ao.SellerID in ({SqlInList(input.SellerID)})
                                  and ao.PurchaseDate >= '{nowDate.AddDays(-1).ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{nowDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                  and ao.OrderStatus != 'Canceled'
                                  group by convert(varchar(20), ao.PurchaseDate, 23)
                        ";
                    // Already converted and rounded to 2 decimals by the convert(decimal(18,2), …)
                    // in SQL, so no further rounding happens here.
                    saleDataList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();//查询当天数据

                    todayData.PurchaseDate = nowDate.ToString("yyyy-MM-dd");
                    todayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().SaleQty : 0;
                    todayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().OrderQty : 0;
                    todayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.Date).FirstOrDefault().SaleMoney : 0;
                    yestodayData.PurchaseDate = nowDate.AddDays(-1).ToString("yyyy-MM-dd");
                    yestodayData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().SaleQty : 0;
                    yestodayData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().OrderQty : 0;
                    yestodayData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date) ? saleDataList.Where(x => x.PurchaseDate.Date == nowDate.AddDays(-1).Date).FirstOrDefault().SaleMoney : 0;
                    #endregion
                }

                #endregion

                #region 上周同日数据

                // The last-week figure is read from OrderCurvePreStatistics for exactly nowDate −
                // 7 days. Each seller's OrderAmount is converted with its marketplace currency's
                // rate over the target rate. Grouping by that single date yields at most one row,
                // and "top 1" keeps it at one.
                string spStr = $@"declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                    select top 1 convert(varchar(20),a.OrderDate, 23) PurchaseDate, sum(OrderQty) OrderQty,sum(SKUSaleQty) SaleQty,sum(convert(decimal(18, 2), a.OrderAmount * c.Rate / @CurrencyRate)) SaleMoney
                                  from OrderCurvePreStatistics a
                                  left join Amazon_Account ac on a.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where a.OrderDate = '{nowDate.AddDays(-7).ToString("yyyy-MM-dd")}'
                                  and a.SellerID in ({SqlInList(input.SellerID)})
                                  group by convert(varchar(20),a.OrderDate, 23)
                ";
                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                // ToDataDto maps the first table to a single DTO. The following check handles the
                // case where it comes back null.
                Model.MainPage.Dto.SaleDataPerDayDto resultData = baseBLL.GetDataSetAll(spStr).Tables[0].ToDataDto<Model.MainPage.Dto.SaleDataPerDayDto>();

                // When no DTO comes back, a zero-filled one dated seven days back stands in, so
                // the three last-week output fields are always set.
                if (resultData == null)
                {
                    resultData = new Model.MainPage.Dto.SaleDataPerDayDto();
                    resultData.PurchaseDate = nowDate.AddDays(-7).ToString("yyyy-MM-dd");
                    resultData.SaleQty = 0;
                    resultData.SaleMoney = 0;
                    resultData.OrderQty = 0;

                }
                #endregion


                // The output only copies the measures; the PurchaseDate strings built on the day
                // DTOs are not passed on.
                output.TodaySaleQty = todayData.SaleQty;
                output.TodaySaleMoney = todayData.SaleMoney;
                output.TodayOrderQty = todayData.OrderQty;

                output.YestodaySaleQty = yestodayData.SaleQty;
                output.YestodaySaleMoney = yestodayData.SaleMoney;
                output.YestodayOrderQty = yestodayData.OrderQty;

                output.LastWeekSameDaySaleQty = resultData.SaleQty;
                output.LastWeekSameDaySaleMoney = resultData.SaleMoney;
                output.LastWeekSameDayOrderQty = resultData.OrderQty;

                // The currency in the output is the symbol CommonMethed returns for the requested
                // code, not the code itself.
                output.Currency = CommonMethed.GetSymbolOfCurrency(input.Currency);

                return output;
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack unchanged; nothing is logged at
                // this level.
                throw;
            }
        }

        /// <summary>
        /// 首页-销量分析
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto GetSaleStatisticData(Model.MainPage.Dto.InputDto input, int CompanyId)
        {
            // Returns a per-day series plus totals of sale quantity, order count and sales amount
            // for input.StartTime to input.EndTime, converted to input.Currency. Days before
            // yesterday come from the pre-statistics table. Yesterday and today come from live
            // orders, using the same warehouse-or-tenant routing and fallback as
            // GetInstantSaleData. The two parts are concatenated into one list and sorted by date
            // at the end.
            Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto output = new Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto();
            BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto> baseBLLSc = new BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.ShuCangDBConn));
            BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto> baseBLL_Main = new BaseBLL<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn));
            try
            {
                // Unlike GetInstantSaleData, "today" here is the server clock. The split between
                // historical and live days therefore moves with the time the request runs.
                DateTime date = DateTime.Now;

                #region 判断当前公司是否已经接入数仓（兼容接入数仓和还没有接入的）
                // Same company list as in GetInstantSaleData. CompanyIds in it skip the warehouse
                // and read the tenant database directly.
                string sql = @"select CompanyID from CompanyInfo where Isvalid='1' and ExpirationTime>GETDATE()-1 and NetWorkDBconnstr=DBconnstr and IsIgnore='1'";

                List<Model.MainPage.Dto.SaleStatistic.CompanyDto> companyList = baseBLL_Main.GetDataSetAll(sql).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.CompanyDto>();//数仓公司
                List<int> companyIdList = new List<int>();
                companyIdList = companyList.Select(x => x.CompanyId).ToList();

                List<Model.MainPage.Dto.SaleDataPerDayDto> saleList = new List<Model.MainPage.Dto.SaleDataPerDayDto>();



                #endregion
                // 1. 查询预统计表中的历史数据（前天及以前）
                if (input.StartTime.Date < date.Date.AddDays(-1).Date)
                {
                    // Historical part; it runs only when the range starts before yesterday. It
                    // ends at EndTime when EndTime is before yesterday, otherwise at the day
                    // before yesterday. Example with today D: range D-10..D gives D-10..D-2 here;
                    // range D-10..D-5 gives D-10..D-5 here and no live part.
                    DateTime spApiEndDate = date.AddDays(-1).Date > input.EndTime.Date ? input.EndTime.Date : date.AddDays(-2).Date;

                    // #DateTable lists every day from StartTime to spApiEndDate, using the type
                    // 'P' numbers of master..spt_values as day offsets. The left join to #SaleData
                    // keeps days without statistics, with null measures. Both sides are yyyy-mm-dd
                    // strings (style 120 cut to 10 characters and style 23), so the join is an
                    // exact string match. Each temp table is dropped first if it still exists on
                    // the connection.
                    string sqlDate = $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#DateTable'))  drop table  #DateTable
                                    select convert(varchar(10),dateadd(day,number,'{input.StartTime.ToString("yyyy-MM-dd")}'),120)  as PurchaseDate
                                    into #DateTable
                                    from master..spt_values 
                                    where  datediff(day,dateadd(day,number,'{input.StartTime.ToString("yyyy-MM-dd")}'),'{spApiEndDate.ToString("yyyy-MM-dd")}')>=0
                                    and number>=0 and type='p'

                                    declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SaleData'))  drop table  #SaleData
                                  select convert(varchar(20),a.OrderDate, 23) PurchaseDate, sum(OrderQty) OrderQty,sum(SKUSaleQty) SaleQty,sum(convert(decimal(18, 2), a.OrderAmount * c.Rate / @CurrencyRate)) SaleMoney
                                  into #SaleData
                                  from OrderCurvePreStatistics a
                                  left join Amazon_Account ac on a.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where a.OrderDate >= '{input.StartTime.ToString("yyyy-MM-dd")}' and a.OrderDate <= '{spApiEndDate.ToString("yyyy-MM-dd")}'
                                  and a.SellerID in ({SqlInList(input.SellerID)})
                                  group by convert(varchar(20), a.OrderDate, 23)

                                select d.PurchaseDate,s.OrderQty,s.SaleQty,s.SaleMoney from #DateTable d
                                left join #SaleData s on d.PurchaseDate = s.PurchaseDate
                                ";

                    // Replaces the empty list with the historical days. If this block was skipped,
                    // saleList stays empty until the live part adds to it.
                    saleList = baseBLL.GetDataSetAll(sqlDate).Tables[0].ToDataList<Model.MainPage.Dto.SaleDataPerDayDto>();

                }
                // 2. 判断是否需要查询实时数据（昨天和今天）
                if (date.AddDays(-1).Date <= input.EndTime.Date && date.Date >= input.StartTime.Date)
                {
                    #region 数仓查询
                    // Live part; it runs only when the range reaches yesterday or later and starts
                    // no later than today. Its window is clipped below to the overlap of
                    // [yesterday, today] with [StartTime, EndTime], so it never repeats a day the
                    // historical part returned.
                    List<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto> saleDataList = new List<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();

                    // 计算实时数据的日期范围
                    DateTime realTimeStartDate = date.AddDays(-1).Date >= input.StartTime.Date ? date.AddDays(-1).Date : input.StartTime.Date;
                    // Example with today D: StartTime D-3 and EndTime D-1 give a live window of
                    // D-1..D-1. StartTime D and EndTime D+5 give D..D.
                    DateTime realTimeEndDate = date.Date <= input.EndTime.Date ? date.Date : input.EndTime.Date;

                    // Same routing as GetInstantSaleData: companies not in the list try the
                    // warehouse table first.
                    if (!companyIdList.Contains(CompanyId))
                    {

                        // Per-seller, per-day totals over the clipped live window, with the end
                        // bound exclusive at midnight after realTimeEndDate. Status and
                        // DownOrderItem filters match the warehouse query in GetInstantSaleData.
                        string sp2Str = $@"select ao.SellerID,convert(varchar(10),ao.PurchaseDate,23) PurchaseDate,isnull(sum(ao.OrderedQuantity),0) SaleQty,isnull(count(distinct ao.AmazonOrderId),0) OrderQty,isnull(sum(Price),0) SaleMoney
                                                        from Amazon_Orders_{CompanyId.ToString()} ao
                                                        where DownOrderItem =1
                                                        and ao.SellerID in ({SqlInList(input.SellerID)})
                                                        and ao.OrderStatus != 'Canceled' and ao.OrderStatus != 'Cancelled'
                                                        and ao.PurchaseDate >= '{realTimeStartDate.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{realTimeEndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                                        group by ao.SellerID,convert(varchar(10),ao.PurchaseDate,23)";

                        try
                        {
                            // If this or any later step in the try throws, the catch rebuilds the
                            // live days from the tenant database. Entries already added to
                            // saleList by this block stay in it, and the fallback adds its own.
                            saleDataList = baseBLLSc.GetDataSetAll(sp2Str).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();

                            #region 转换币种
                            string currencyStr = $@"select a.SellerID,b.CCurrency Currency from Amazon_Account a
                                                        inner join CodeDeclaredCountry b on a.MarketplaceId=b.MarketplaceId

                                                    select c.EName Currency,c.Rate from  CodeCurrency c
                                                ";
                            // Seller-to-currency and currency-to-rate tables from the tenant
                            // database, applied below exactly as in GetInstantSaleData.
                            DataSet currencyDatas = baseBLL.GetDataSetAll(currencyStr);
                            List<Model.MainPage.Dto.SaleStatistic.SellerCurrencyDto> sellerCurrencyList = currencyDatas.Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerCurrencyDto>();
                            List<Model.MainPage.Dto.SaleStatistic.CurrencyRateDto> currencyList = currencyDatas.Tables[1].ToDataList<Model.MainPage.Dto.SaleStatistic.CurrencyRateDto>();

                            saleDataList.ForEach(x =>
                            {
                                x.Currency = sellerCurrencyList.Exists(a => a.SellerID == x.SellerID) ? sellerCurrencyList.Where(a => a.SellerID == x.SellerID).FirstOrDefault().Currency : "";
                            });

                            saleDataList.ForEach(x =>
                            {
                                x.Rate = currencyList.Exists(a => a.Currency == x.Currency) ? currencyList.Where(a => a.Currency == x.Currency).FirstOrDefault().Rate : 1;
                            });

                            // Target rate by EName, defaulting to 1 when input.Currency is not
                            // found.
                            decimal currencyRate = currencyList.Exists(a => a.Currency == input.Currency) ? currencyList.Where(a => a.Currency == input.Currency).FirstOrDefault().Rate : 1;
                            #endregion
                            // One entry is added per live day, even with no orders, so the chart
                            // has no gaps. Days with no rows get zeros.
                            for (DateTime currentDate = realTimeStartDate.Date; currentDate.Date <= realTimeEndDate.Date; currentDate = currentDate.AddDays(1))
                            {
                                Model.MainPage.Dto.SaleDataPerDayDto saleData = new Model.MainPage.Dto.SaleDataPerDayDto();
                                saleData.PurchaseDate = currentDate.ToString("yyyy-MM-dd");
                                saleData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).Sum(a => a.SaleQty) : 0;
                                saleData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).Sum(a => a.OrderQty) : 0;
                                // Each seller-day amount is converted and rounded to 2 decimals,
                                // then summed. Example: 50.00 at rate 1.0 plus 100.00 at rate 7.0,
                                // target 7.0, gives 7.14 + 100.00 = 107.14.
                                saleData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).Sum(a => (Math.Round(a.SaleMoney * a.Rate / currencyRate, 2))) : 0;

                                // Live days are appended after the historical ones. Final ordering
                                // is done when the output lists are built.
                                saleList.Add(saleData);
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logs the failed warehouse SQL, then recomputes the live days with
                            // the tenant query. That query converts currency in SQL and excludes
                            // only 'Canceled'.
                            LogHelper.LogError("GetSaleStatisticData", tokenResponse, "新版首页", "销量分析", "数仓查询语句：" + sp2Str, ex.ToString());

                            string sqlData = $@"declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                  select convert(varchar(20), ao.PurchaseDate, 23) PurchaseDate,count(distinct ao.OrderId) OrderQty,sum(aoi.OrderedQuantity) SaleQty,convert(decimal(18, 2), sum(isnull(r.itemPrice * c.Rate / @CurrencyRate, aoi.OrderedQuantity * isnull(L.Price, 0) * c.Rate / @CurrencyRate))) SaleMoney
                                  from Amazon_Orders ao
                                  inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                  left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = aoi.OrderItemId
                                  left join Amazon_Listing L on aoi.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU and ao.SellerID = L.SellerID
                                  left join Amazon_Account ac on ao.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where  ao.SellerID in ({SqlInList(input.SellerID)})
                                  and ao.PurchaseDate >= '{realTimeStartDate.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{realTimeEndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                  and ao.OrderStatus != 'Canceled'
                                  group by convert(varchar(20), ao.PurchaseDate, 23)
                        ";
                            // One row per day, already converted to input.Currency and rounded to
                            // 2 decimals by SQL.
                            saleDataList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();

                            // Same gap-free day loop as the warehouse path, but it takes the
                            // single row per day rather than summing sellers.
                            for (DateTime currentDate = realTimeStartDate.Date; currentDate.Date <= realTimeEndDate.Date; currentDate = currentDate.AddDays(1))
                            {
                                Model.MainPage.Dto.SaleDataPerDayDto saleData = new Model.MainPage.Dto.SaleDataPerDayDto();
                                saleData.PurchaseDate = currentDate.ToString("yyyy-MM-dd");
                                saleData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().SaleQty : 0;
                                saleData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().OrderQty : 0;
                                saleData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                    saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().SaleMoney : 0;

                                saleList.Add(saleData);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region 麦速销查询
                        // Direct tenant query for companies in the list. The SQL and per-day
                        // filling are identical to the fallback above.
                        string sqlData = $@"declare @CurrencyRate decimal(18, 4)
                                  select @CurrencyRate = isnull(Rate, 1) from CodeCurrency where CName = '{SqlText(input.Currency)}'

                                  select convert(varchar(20), ao.PurchaseDate, 23) PurchaseDate,count(distinct ao.OrderId) OrderQty,sum(aoi.OrderedQuantity) SaleQty,convert(decimal(18, 2), sum(isnull(r.itemPrice * c.Rate / @CurrencyRate, aoi.OrderedQuantity * isnull(L.Price, 0) * c.Rate / @CurrencyRate))) SaleMoney
                                  from Amazon_Orders ao
                                  inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                  left join Amazon_AllOrdersReport r on r.AmazonOrderItemCode = aoi.OrderItemId
                                  left join Amazon_Listing L on aoi.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU and ao.SellerID = L.SellerID
                                  left join Amazon_Account ac on ao.SellerID = ac.SellerID
                                  left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  left join CodeCurrency c on c.CName = t.CCurrency
                                  where  ao.SellerID in ({SqlInList(input.SellerID)})
                                  and ao.PurchaseDate >= '{realTimeStartDate.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{realTimeEndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                  and ao.OrderStatus != 'Canceled'
                                  group by convert(varchar(20), ao.PurchaseDate, 23)
                        ";
                        saleDataList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.SaleStatistic.SellerSaleDataDto>();

                        // Fills every day of the live window, with zeros where SQL returned no
                        // row.
                        for (DateTime currentDate = realTimeStartDate.Date; currentDate.Date <= realTimeEndDate.Date; currentDate = currentDate.AddDays(1))
                        {
                            Model.MainPage.Dto.SaleDataPerDayDto saleData = new Model.MainPage.Dto.SaleDataPerDayDto();
                            saleData.PurchaseDate = currentDate.ToString("yyyy-MM-dd");
                            saleData.SaleQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().SaleQty : 0;
                            saleData.OrderQty = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().OrderQty : 0;
                            saleData.SaleMoney = saleDataList.Exists(x => x.PurchaseDate.Date == currentDate.Date) ?
                                saleDataList.Where(x => x.PurchaseDate.Date == currentDate.Date).FirstOrDefault().SaleMoney : 0;

                            saleList.Add(saleData);
                        }
                        #endregion
                    }
                }

                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                // Totals are taken over historical and live days together.
                output.TotalSaleQty = saleList.Sum(x => x.SaleQty);
                output.TotalOrderQty = saleList.Sum(x => x.OrderQty);
                output.TotalSaleMoney = saleList.Sum(x => x.SaleMoney);
                output.Currency = CommonMethed.GetSymbolOfCurrency(input.Currency);

                output.DayList = new List<string>();
                output.SaleQtyList = new List<int>();
                output.OrderQtyList = new List<int>();
                output.SaleMoneyList = new List<decimal>();

                // PurchaseDate is a fixed-width yyyy-MM-dd string, so string ordering is
                // chronological. All four lists use the same ordering, which keeps index i of each
                // list on the same day. Labels are reformatted to MM/dd.
                output.DayList = saleList.OrderBy(x => x.PurchaseDate).Select(x => DateTime.Parse(x.PurchaseDate).ToString("MM/dd")).ToList();
                output.SaleQtyList = saleList.OrderBy(x => x.PurchaseDate).Select(x => x.SaleQty).ToList();
                output.OrderQtyList = saleList.OrderBy(x => x.PurchaseDate).Select(x => x.OrderQty).ToList();
                output.SaleMoneyList = saleList.OrderBy(x => x.PurchaseDate).Select(x => x.SaleMoney).ToList();

                return output;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 首页-买家地图
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto GetBuyerMapData(Model.MainPage.Dto.InputDto input)
        {
            // Returns order counts per US state or territory for the given sellers, each with its
            // share of all orders. Refunded-order counts are used instead when
            // input.IsRefoundOrder is set. Counts come from the pre-aggregated
            // AmazonBuyerMapDataStatistic table with no date filter. The returned
            // StartTime/EndTime are set afterwards as a window of 32 to 2 days before now.
            Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto output = new Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto();
            output.BuyerOrderMapList = new List<Model.MainPage.Dto.BuyerMap.BuyerMapDto>();
            BaseBLL<Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            try
            {
                #region 地区订单数据查询

                string sqlStr = "";

                // Both queries alias the count to OrderQty, so the matching code below handles
                // either choice the same way.
                if (input.IsRefoundOrder)
                {
                    sqlStr = $@"  select b.ShippingState StateCode,b.RefundedOrderQty  OrderQty
                                    from AmazonBuyerMapDataStatistic b
                                        where b.SellerID in ({SqlInList(input.SellerID)})
                         ";
                }
                else
                {
                    sqlStr = $@"  select b.ShippingState StateCode,b.OrderQty 
                                    from AmazonBuyerMapDataStatistic b
                                        where b.SellerID in ({SqlInList(input.SellerID)})
                         ";
                }

                
                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                // Raw state strings exactly as stored. The same state can appear under several
                // spellings, which the alias matching merges.
                List<Model.MainPage.Dto.BuyerMap.BuyerMapDto> buyerStateList = baseBLL.GetDataSetAll(sqlStr).Tables[0].ToDataList<Model.MainPage.Dto.BuyerMap.BuyerMapDto>();//地区订单数据

                #endregion

                #region 州简称匹配
                // The lookup table is rebuilt on every call.
                List<CountryStateDto> countryStateList = GetCountryStateList();//州简称对照
                #endregion

                #region 州订单数据拼接并计算订单百分比（升序排列）
                // The denominator is every returned row, whether or not its state is recognised.
                // Shares of the states plus the catch-all entry therefore add up to 100% before
                // rounding.
                int totalOrderQty = buyerStateList.Sum(x => x.OrderQty);//总订单量

                List<string> nameList = new List<string>();

                foreach (var item in countryStateList)//匹配到的
                {
                    // A stored state is normalised by removing dots and lower-casing, then
                    // compared with the state's aliases. Example: "N.Y" and "ny" both become "ny"
                    // and count toward New York. A null StateCode stays null and matches no state.
                    int orderQty1 = buyerStateList.Where(x => item.AnotherNameList.Contains(x.StateCode?.Replace(".", "").ToLower())).Sum(x => x.OrderQty);

                    // States with no orders are left out of the output.
                    if (orderQty1 > 0)
                    {
                        Model.MainPage.Dto.BuyerMap.BuyerMapDto orderMapDto = new Model.MainPage.Dto.BuyerMap.BuyerMapDto();
                        orderMapDto.CountryCode = item.CountryCode;
                        orderMapDto.StateCode = item.StateEName;
                        orderMapDto.OrderQty = orderQty1;
                        // The share is kept to 5 decimals, and the text to 2 decimals of a
                        // percent. Example: 37 of 120 orders gives 0.30833, shown as "30.83%".
                        orderMapDto.OrderRate = totalOrderQty > 0 ? Math.Round(decimal.Parse(orderQty1.ToString()) / decimal.Parse(totalOrderQty.ToString()), 5) : 0;
                        orderMapDto.OrderRateStr = (Math.Round(orderMapDto.OrderRate * 100, 2)).ToString() + "%";
                        output.BuyerOrderMapList.Add(orderMapDto);
                    }

                    // Collects every alias of every state, so the next step can find rows that
                    // matched none of them.
                    foreach (var item1 in item.AnotherNameList)
                    {
                        nameList.Add(item1);
                    }
                }
                #endregion

                #region 未知地区处理
                // Rows whose normalised state is in no alias list, including null states, are
                // pooled into one catch-all entry under country "US".
                int orderQty_other = buyerStateList.Where(x => !nameList.Contains(x.StateCode?.Replace(".", "").ToLower())).Sum(x => x.OrderQty);

                if (orderQty_other > 0)
                {
                    Model.MainPage.Dto.BuyerMap.BuyerMapDto orderMapDto = new Model.MainPage.Dto.BuyerMap.BuyerMapDto();
                    orderMapDto.CountryCode = "US";
                    orderMapDto.StateCode = "未知地区";
                    orderMapDto.OrderQty = orderQty_other;
                    orderMapDto.OrderRate = totalOrderQty > 0 ? Math.Round(decimal.Parse(orderMapDto.OrderQty.ToString()) / decimal.Parse(totalOrderQty.ToString()), 5) : 0;
                    orderMapDto.OrderRateStr = (Math.Round(orderMapDto.OrderRate * 100, 2)).ToString() + "%";
                    output.BuyerOrderMapList.Add(orderMapDto);
                }

                #endregion

                // Sorted by order count, largest first; the catch-all entry takes its place by
                // count like any state.
                output.BuyerOrderMapList = output.BuyerOrderMapList.OrderByDescending(x => x.OrderQty).ToList();
                // These dates describe a window relative to the request time; the query above does
                // not filter by them.
                output.StartTime = DateTime.Now.AddDays(-32);
                output.EndTime = DateTime.Now.AddDays(-2);

                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the fixed US state, territory and armed-forces region table used by
        /// GetBuyerMapData. GetBuyerMapData takes CountryCode and StateEName for output and
        /// AnotherNameList for matching.
        /// </summary>
        private List<CountryStateDto> GetCountryStateList()
        {
            List<CountryStateDto> countryStateList = new List<CountryStateDto>();

            // GetBuyerMapData strips dots and lower-cases stored values before comparing. An alias
            // can only match if it is written in lower case with no dots, like "al".
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AL", StateEName = "Alabama", StateCName = "阿拉巴马州", AnotherNameList = new List<string> { "alabama", "al" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AK", StateEName = "Alaska", StateCName = "阿拉斯加州", AnotherNameList = new List<string> { "alaska", "ak" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AZ", StateEName = "Arizona", StateCName = "亚利桑那州", AnotherNameList = new List<string> { "arizona", "az" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AR", StateEName = "Arkansas", StateCName = "阿肯色州", AnotherNameList = new List<string> { "arkansas", "ar" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "CA", StateEName = "California", StateCName = "加利福尼亚州", AnotherNameList = new List<string> { "california", "ca", "CA.", "Califórnia" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "CO", StateEName = "Colorado", StateCName = "科罗拉多州", AnotherNameList = new List<string> { "colorado", "co", "Co." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "CT", StateEName = "Connecticut", StateCName = "康涅狄格州", AnotherNameList = new List<string> { "connecticut", "ct" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "DE", StateEName = "Delaware", StateCName = "特拉华州", AnotherNameList = new List<string> { "delaware", "de" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "FL", StateEName = "Florida", StateCName = "佛罗里达州", AnotherNameList = new List<string> { "florida", "fl", "Fl." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "GA", StateEName = "Georgia", StateCName = "乔治亚州", AnotherNameList = new List<string> { "georgia", "ga", "Ga." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "HI", StateEName = "Hawaii", StateCName = "夏威夷州", AnotherNameList = new List<string> { "hawaii", "hi" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "ID", StateEName = "Idaho", StateCName = "爱达荷州", AnotherNameList = new List<string> { "idaho", "id" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "IL", StateEName = "Illinois", StateCName = "伊利诺斯州", AnotherNameList = new List<string> { "illinois", "il", "Il." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "IN", StateEName = "Indiana", StateCName = "印第安纳州", AnotherNameList = new List<string> { "indiana", "in" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "IA", StateEName = "Iowa", StateCName = "爱荷华州", AnotherNameList = new List<string> { "iowa", "ia" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "KS", StateEName = "Kansas", StateCName = "堪萨斯州", AnotherNameList = new List<string> { "kansas", "ks" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "KY", StateEName = "Kentucky", StateCName = "肯塔基州", AnotherNameList = new List<string> { "kentucky", "ky" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "LA", StateEName = "Louisiana", StateCName = "路易斯安那州", AnotherNameList = new List<string> { "louisiana", "la" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "ME", StateEName = "Maine", StateCName = "缅因州", AnotherNameList = new List<string> { "maine", "me" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MD", StateEName = "Maryland", StateCName = "马里兰州", AnotherNameList = new List<string> { "maryland", "md", "MD." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MA", StateEName = "Massachusetts", StateCName = "马萨诸塞州", AnotherNameList = new List<string> { "massachusetts", "ma" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MI", StateEName = "Michigan", StateCName = "密歇根州", AnotherNameList = new List<string> { "michigan", "mi", "Mi." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MN", StateEName = "Minnesota", StateCName = "明尼苏达州", AnotherNameList = new List<string> { "minnesota", "mn" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MS", StateEName = "Mississippi", StateCName = "密西西比州", AnotherNameList = new List<string> { "mississippi", "ms" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MO", StateEName = "Missouri", StateCName = "密苏里州", AnotherNameList = new List<string> { "missouri", "mo" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MT", StateEName = "Montana", StateCName = "蒙大拿州", AnotherNameList = new List<string> { "montana", "mt" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NE", StateEName = "Nebraska", StateCName = "内布拉斯加州", AnotherNameList = new List<string> { "nebraska", "ne" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NV", StateEName = "Nevada", StateCName = "内华达州", AnotherNameList = new List<string> { "nevada", "nv" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NH", StateEName = "New hampshire", StateCName = "新罕布什尔州", AnotherNameList = new List<string> { "new hampshire", "nh" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NJ", StateEName = "New jersey", StateCName = "新泽西州", AnotherNameList = new List<string> { "new jersey", "nj", "N.J." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NM", StateEName = "New mexico", StateCName = "新墨西哥州", AnotherNameList = new List<string> { "new mexico", "nm" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NY", StateEName = "New York", StateCName = "纽约州", AnotherNameList = new List<string> { "new york", "ny", "N.Y." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "NC", StateEName = "North Carolina", StateCName = "北卡罗来纳州", AnotherNameList = new List<string> { "north carolina", "nc", "N.C." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "ND", StateEName = "North Dakota", StateCName = "北达科他州", AnotherNameList = new List<string> { "north dakota", "nd" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "OH", StateEName = "Ohio", StateCName = "俄亥俄州", AnotherNameList = new List<string> { "ohio", "oh" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "OK", StateEName = "Oklahoma", StateCName = "俄克拉荷马州", AnotherNameList = new List<string> { "oklahoma", "ok" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "OR", StateEName = "Oregon", StateCName = "俄勒冈州", AnotherNameList = new List<string> { "oregon", "or", "OR." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "PA", StateEName = "Pennsylvania", StateCName = "宾夕法尼亚州", AnotherNameList = new List<string> { "pennsylvania", "pa", "Pa." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "RI", StateEName = "Rhode island", StateCName = "罗得岛州", AnotherNameList = new List<string> { "rhode island", "ri" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "SC", StateEName = "South carolina", StateCName = "南卡罗来纳州", AnotherNameList = new List<string> { "south carolina", "sc", "s.c." } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "SD", StateEName = "South dakota", StateCName = "南达科他州", AnotherNameList = new List<string> { "south dakota", "sd" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "TN", StateEName = "Tennessee", StateCName = "田纳西州", AnotherNameList = new List<string> { "tennessee", "tn" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "TX", StateEName = "Texas", StateCName = "德克萨斯州", AnotherNameList = new List<string> { "texas", "tx" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "UT", StateEName = "Utah", StateCName = "犹他州", AnotherNameList = new List<string> { "utah", "ut" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "VT", StateEName = "Vermont", StateCName = "佛蒙特州", AnotherNameList = new List<string> { "vermont", "vt" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "VA", StateEName = "Virginia", StateCName = "弗吉尼亚州", AnotherNameList = new List<string> { "virginia", "va" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "WA", StateEName = "Washington", StateCName = "华盛顿州", AnotherNameList = new List<string> { "washington", "wa" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AS", StateEName = "American Samoa", StateCName = "美属萨摩亚", AnotherNameList = new List<string> { "american samoa", "as" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "GU", StateEName = "Guam", StateCName = "关岛", AnotherNameList = new List<string> { "guam", "gu" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "PR", StateEName = "Puerto Rico", StateCName = "波多黎各", AnotherNameList = new List<string> { "puerto rico", "pr" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MP", StateEName = "Northern Marianas", StateCName = "北马里亚纳群岛	", AnotherNameList = new List<string> { "northern marianas", "mp" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "VI", StateEName = "U.S. Virgin Islands", StateCName = "美属维尔京群岛", AnotherNameList = new List<string> { "us virgin islands", "vi", "usvi" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AA", StateEName = "Armed Forces Americas", StateCName = "美洲军事", AnotherNameList = new List<string> { "armed forces americas", "aa" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AE", StateEName = "Armed Forces Europe", StateCName = "欧洲军事", AnotherNameList = new List<string> { "armed forces europe", "ae" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "AP", StateEName = "Armed Forces Pacific", StateCName = "太平洋军事", AnotherNameList = new List<string> { "armed forces pacific", "ap" } });
            // District of Columbia accepts the run-together "washingtondc", which is what
            // "Washington D.C." becomes only if its space is also gone. The dot-stripped "dc" is
            // the short form that matches here.
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "DC", StateEName = "WashingtonD.C.", StateCName = "华盛顿哥伦比亚特区", AnotherNameList = new List<string> { "washingtondc", "dc", "district of columbia" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "WY", StateEName = "Wyoming", StateCName = "怀俄明州", AnotherNameList = new List<string> { "wyoming", "wy" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "WI", StateEName = "Wisconsin", StateCName = "威斯康星州", AnotherNameList = new List<string> { "wisconsin", "wi" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "WV", StateEName = "West Virginia", StateCName = "西弗吉尼亚州", AnotherNameList = new List<string> { "west virginia", "wv" } });
            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "FM", StateEName = "The Federated States of Micronesia", StateCName = "密克罗尼西亚联邦", AnotherNameList = new List<string> { "the federated states of micronesia", "fm" } });

            countryStateList.Add(new CountryStateDto { CountryCode = "US", StateCode = "MH", StateEName = "The Republic of the Marshall Islands", StateCName = "马绍尔群岛共和国", AnotherNameList = new List<string> { "the republic of the marshall islands", "mh" } });

            // The list order does not affect the result, since the output is re-sorted by order
            // count.
            return countryStateList;
        }

        /// <summary>
        /// 首页-价格异动订单量异常波动 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto GetSaleAbnormalFluctuationData(Model.MainPage.Dto.InputDto input, bool IsRegister, string userId)
        {
            // Returns up to 50 ASINs whose sales rose, or fell when IsSaleIncrease is false,
            // between the two comparison periods. Each comes with listing details and a flag. The
            // stored procedure runs first for the user, then today's rows of
            // AbnormalitySalesStatistics are read. The result is also filtered in memory by
            // input.SellerIDList.
            Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto output = new Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto();
            BaseBLL<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                #region 获取价格异动订单量异常波动数据
                // Top 50 is taken in the chosen direction, largest gain first or deepest drop
                // first, and only from rows updated today. For each seller and ASIN, the
                // ROW_NUMBER picks one listing: Active before Inactive before Deleted, then by
                // FulfillmentChannel, newest OpenDate, and SmallImageUrl descending. An ASIN with
                // no listing still keeps one row, with null listing columns.
                string spStr = $@"exec Pro_AbnormalitySalesStatistics 1,'',@InputUserID,'' 

                            if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#AsinData')) drop table #AsinData
                           select top 50 a.SellerID,a.ASIN,a.OldSalesQty,a.SalesQty,a.SalesQty-a.OldSalesQty difSales,
                            b.MarketPlaceName
							into #AsinData
                            From AbnormalitySalesStatistics a 
                            inner join Amazon_Account b on b.SellerID=a.SellerID
                            where a.LastUpdateTime>=convert(varchar,getdate(),23)
                            and a.SellerID in ({SqlInList(input.SellerID)})
			               {(input.IsSaleIncrease ? "and a.SalesQty>=a.OldSalesQty" : "and a.SalesQty<a.OldSalesQty")} 
			                {(input.IsSaleIncrease ? "order by a.SalesQty-a.OldSalesQty desc" : "order by a.SalesQty-a.OldSalesQty asc")} 
                            select * from (select ROW_NUMBER() over(partition by a.SellerID,a.ASIN order by CHARINDEX(L.Status,'Active,Inactive,Deleted'),L.FulfillmentChannel asc,L.OpenDate desc,L.SmallImageUrl desc) RowNum,
				            a.*,L.SmallImageUrl ImageUrl,L.Price,L.Currency,F.FlagName,F.bgColor,L.SellerSKU
							from #AsinData a
							left join Amazon_Listing L on a.SellerID=L.SellerID and a.ASIN=L.Asin1
				            left join Flag F on F.FlagCode = L.Flagged  
                            )as t1 where RowNum = 1
             ";
                // @UserID is empty when IsRegister is true and the given userId otherwise.
                // @InputUserID always carries userId.
                SugarParameter[] sqlParameters = new SugarParameter[]
                {
                        new SugarParameter("@SellerID",""),
                        new SugarParameter("@UserID",IsRegister ? "" : userId),
                        new SugarParameter("@InputUserID",userId),
                        new SugarParameter("@ConvertCurrency",input.Currency)
                };
                List<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationDto> saleAbnormalFluctuationList = baseBLL.GetDataSetAll(spStr, sqlParameters).Tables[0].ToDataList<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationDto>();
                output.SaleDataList = new List<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationDto>();

                // A second filter on input.SellerIDList, on top of the SQL IN on input.SellerID. A
                // row survives only if its seller is in both.
                output.SaleDataList = saleAbnormalFluctuationList.Where(x => input.SellerIDList.Contains(x.SellerID)).ToList();
                output.SaleDataList.ForEach(x =>
                {
                    // Each row's currency code is replaced by its display symbol.
                    x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                });
                #endregion

                #region 添加tooltop文本
                // The tooltips describe two seven-day windows: 8 to 2 days ago for the first, and
                // 15 to 9 days ago for the last. The labels come from resource keys and are split
                // by an HTML line break.
                output.FirstToolTip = $"{ResourceConfigHelper.GetResourceConfig("StatisticsOrderTime")}<br/>{DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd")} {ResourceConfigHelper.GetResourceConfig("lblTo")} {DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd")} {ResourceConfigHelper.GetResourceConfig("ForData")}";
                output.LastToolTip = $"{ResourceConfigHelper.GetResourceConfig("StatisticsOrderTime")}<br/>{DateTime.Now.AddDays(-15).ToString("yyyy-MM-dd")} {ResourceConfigHelper.GetResourceConfig("lblTo")} {DateTime.Now.AddDays(-9).ToString("yyyy-MM-dd")} {ResourceConfigHelper.GetResourceConfig("ForData")}";

                #endregion

                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-销量 Top 10
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.SaleTop10.SaleTop10Output GetSaleTop10Data(Model.MainPage.Dto.InputDto input)
        {
            // Returns four top-10 lists for the date range: ASINs by order count, ASINs by units
            // sold, SKUs by order count, and SKUs by units sold. Each item carries a thumbnail
            // from a non-deleted listing.
            Model.MainPage.Dto.SaleTop10.SaleTop10Output output = new Model.MainPage.Dto.SaleTop10.SaleTop10Output();
            BaseBLL<Model.MainPage.Dto.SaleTop10.SaleTop10Output> baseBLL = new BaseBLL<Model.MainPage.Dto.SaleTop10.SaleTop10Output>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                #region 获取数据

                // The ASIN lists group by seller and ASIN, so one ASIN sold by two sellers can
                // appear twice. The SKU lists group by SKU alone. count(ao.OrderId) counts joined
                // item rows, so an order with two lines in the group adds 2. The thumbnail is the
                // first non-null SmallImageUrl by Status ascending, and SKU matching uses a
                // case-sensitive collation.
                string sqlData = $@"  select top 10 aoi.ASIN,count(ao.OrderId) OrderQty,(select top 1 SmallImageUrl from Amazon_Listing L where L.Asin1 = aoi.ASIN and L.Status != 'Deleted' and SmallImageUrl is not null order by Status asc) SmallImageUrl from Amazon_Orders ao
                                        inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                        where  ao.SellerID in ({SqlInList(input.SellerID)})
                                        and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        and ao.OrderStatus != 'Canceled'
                                        group by ao.SellerID,aoi.ASIN
                                        order by count(ao.OrderId) desc

                                        select top 10 aoi.ASIN,sum(aoi.OrderedQuantity) SaleQty,(select top 1 SmallImageUrl from Amazon_Listing L where L.Asin1 = aoi.ASIN and L.Status != 'Deleted' and SmallImageUrl is not null order by Status asc) SmallImageUrl from Amazon_Orders ao
                                        inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                        where   ao.SellerID in ({SqlInList(input.SellerID)})
                                        and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        and ao.OrderStatus != 'Canceled'
                                        group by ao.SellerID,aoi.ASIN
                                        order by sum(aoi.OrderedQuantity) desc

                                        select top 10 aoi.SellerSKU SKU,count(ao.OrderId) OrderQty,(select top 1 SmallImageUrl from Amazon_Listing L where L.SellerSKU  collate Chinese_PRC_CS_AS = aoi.SellerSKU and L.Status != 'Deleted' and SmallImageUrl is not null order by Status asc) SmallImageUrl from Amazon_Orders ao
                                        inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                        where  ao.SellerID in ({SqlInList(input.SellerID)})
                                        and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        and ao.OrderStatus != 'Canceled'
                                        group by aoi.SellerSKU
                                        order by count(ao.OrderId) desc

                                        select top 10 aoi.SellerSKU SKU,sum(aoi.OrderedQuantity) SaleQty,(select top 1 SmallImageUrl from Amazon_Listing L where L.SellerSKU  collate Chinese_PRC_CS_AS = aoi.SellerSKU and L.Status != 'Deleted' and SmallImageUrl is not null order by Status asc) SmallImageUrl from Amazon_Orders ao
                                        inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                        where  ao.SellerID in ({SqlInList(input.SellerID)})
                                        and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        and ao.OrderStatus != 'Canceled'
                                        group by aoi.SellerSKU
                                        order by sum(aoi.OrderedQuantity) desc
                         ";
                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                DataSet dataSet = baseBLL.GetDataSetAll(sqlData);

                output.ASINOrderQtyTop10List = new List<Model.MainPage.Dto.SaleTop10.ASINOrderQtyTop10Dto>();
                output.ASINSaleQtyTop10List = new List<Model.MainPage.Dto.SaleTop10.ASINSaleQtyTop10Dto>();
                output.SKUOrderQtyTop10List = new List<Model.MainPage.Dto.SaleTop10.SKUOrderQtyTop10Dto>();
                output.SKUSaleQtyTop10List = new List<Model.MainPage.Dto.SaleTop10.SKUSaleQtyTop10Dto>();

                // Result tables are read by position, so the four SELECTs must stay in this order.
                output.ASINOrderQtyTop10List = dataSet.Tables[0].ToDataList<Model.MainPage.Dto.SaleTop10.ASINOrderQtyTop10Dto>();
                output.ASINSaleQtyTop10List = dataSet.Tables[1].ToDataList<Model.MainPage.Dto.SaleTop10.ASINSaleQtyTop10Dto>();
                output.SKUOrderQtyTop10List = dataSet.Tables[2].ToDataList<Model.MainPage.Dto.SaleTop10.SKUOrderQtyTop10Dto>();
                output.SKUSaleQtyTop10List = dataSet.Tables[3].ToDataList<Model.MainPage.Dto.SaleTop10.SKUSaleQtyTop10Dto>();

                #endregion

                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-下单时间分布 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto GetOrderDateAnalysisData(Model.MainPage.Dto.InputDto input)
        {
            // Returns order and unit counts by hour of day for the date range. These are summed
            // from the pre-aggregated Amazon_OrderDateStatistic table across the requested
            // sellers.
            Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto output = new Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto();
            BaseBLL<Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                #region 查询数据

                // Summing by Hour gives one row per hour value, so the lookup below can take the
                // first match.
                string sqlData = $@"select Hour,sum(OrderQty) OrderQty,sum(SaleQty) SaleQty 
                                    from Amazon_OrderDateStatistic ao
                                    where SellerID in ({SqlInList(input.SellerID)})
                                    and OrderDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and OrderDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                    group by Hour";

                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                List<Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisDto> orderDateAnalysisList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisDto>();
                #endregion
                output.HoursList = new List<int>();
                output.OrderQtyList = new List<Int32>();
                output.SaleQtyList = new List<int>();

                // Always returns exactly 24 entries, hours 0 to 23. Hours with no row get 0, and
                // rows with an hour outside that range are not read.
                for (int i = 0; i < 24; i++)
                {
                    output.HoursList.Add(i);

                    int orderQty = orderDateAnalysisList.Exists(x => x.Hour == i) ? orderDateAnalysisList.Where(x => x.Hour == i).FirstOrDefault().OrderQty : 0;
                    output.OrderQtyList.Add(orderQty);

                    int saleQty = orderDateAnalysisList.Exists(x => x.Hour == i) ? orderDateAnalysisList.Where(x => x.Hour == i).FirstOrDefault().SaleQty : 0;
                    output.SaleQtyList.Add(saleQty);
                }
                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-新版本升级日志 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public List<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto> GetUpdateLogData(Model.MainPage.Dto.InputDto input)
        {
            // Reads the main database rather than the tenant one, so every company sees the same
            // notices. The input argument is not read.
            BaseBLL<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto> baseBLL = new BaseBLL<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn));
            try
            {
                #region 查询数据

                // Keeps the ten notices whose IsShowWindow is 0 or null. Ordering is by Priority
                // ascending, with a missing priority placed as 10000, then newest NoticeDate
                // first.
                string sqlData = $@" select top 10 * from SystemNotice where ISNULL(IsShowWindow,0)=0 order by isNull(Priority,10000) asc ,NoticeDate desc 
                         ";

                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                List<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto> updateLogList = baseBLL.GetDataSetAll(sqlData).Tables[0].ToDataList<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto>();

                #endregion

                return updateLogList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-评价信息 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput GetReviewInfoData(Model.MainPage.Dto.InputDto input)
        {
            // Returns review counts per day for the date range, split into good (5 stars), middle
            // (3–4) and bad (1–2), plus a total for each group.
            Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput output = new Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput();
            BaseBLL<Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput> baseBLL = new BaseBLL<Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            try
            {
                #region 获取数据

                // One row per star value and review date, with the number of reviews in Quantity.
                string sqlStr = $@" select Star,Date ReviewDate,count(*) Quantity from Amazon_Review
                                where SellerID in ({SqlInList(input.SellerID)})
                                and Date >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and Date<'{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                group by Star,Date
                         ";

                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                List<Model.MainPage.Dto.ReviewInfo.ReviewInfoDto> reviewInfoList = baseBLL.GetDataSetAll(sqlStr).Tables[0].ToDataList<Model.MainPage.Dto.ReviewInfo.ReviewInfoDto>();
                #endregion

                output.DayList = new List<string>();
                output.GoodReviewQtyList = new List<int>();
                output.MiddleReviewQtyList = new List<int>();
                output.BadReviewQtyList = new List<int>();
                // Every day from StartTime to EndTime gets an entry, so the three count lists stay
                // the same length as DayList.
                for (DateTime i = input.StartTime.Date; i <= input.EndTime.Date; i = i.AddDays(1))
                {
                    output.DayList.Add(i.ToString("MM/dd"));
                    // Example for one day with 3 five-star, 1 four-star and 2 one-star reviews:
                    // good 3, middle 1, bad 2. Star values outside 1–5 fall into no group.
                    output.GoodReviewQtyList.Add(reviewInfoList.Where(x => x.ReviewDate.Date == i.Date && x.Star == 5).Sum(x => x.Quantity));
                    output.MiddleReviewQtyList.Add(reviewInfoList.Where(x => x.ReviewDate.Date == i.Date && (x.Star == 3 || x.Star == 4)).Sum(x => x.Quantity));
                    output.BadReviewQtyList.Add(reviewInfoList.Where(x => x.ReviewDate.Date == i.Date && (x.Star == 1 || x.Star == 2)).Sum(x => x.Quantity));
                }

                // Totals are summed from the per-day lists, so they cover only days inside the
                // loop's range.
                output.TotalGoodReviewQty = output.GoodReviewQtyList.Sum();
                output.TotalMiddleReviewQty = output.MiddleReviewQtyList.Sum();
                output.TotalBadReviewQty = output.BadReviewQtyList.Sum();
                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-仓储信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.StoreInfo.StoreInfoOutput GetStoreInfoData(Model.MainPage.Dto.InputDto input)
        {
            // Returns local warehouse stock, FBA stock, and their sum for the given sellers.
            Model.MainPage.Dto.StoreInfo.StoreInfoOutput output = new Model.MainPage.Dto.StoreInfo.StoreInfoOutput();

            BaseBLL<Model.MainPage.Dto.StoreInfo.StoreInfoOutput> baseBLL = new BaseBLL<Model.MainPage.Dto.StoreInfo.StoreInfoOutput>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                #region 获取数据

                // The first result sums BizStore quantities over each valid account's store plus
                // any extra warehouses linked to the account. UNION removes duplicate store IDs,
                // so a store reachable both ways is counted once. The second result sums six FBA
                // inventory quantities, with isnull turning missing values and empty results into
                // 0.
                string sqlStr = $@" select isnull(sum(b.Qty),0) LocalStoreQty 
						        from (select CorStoreID from Amazon_Account where IsValid=1
                                and SellerID in ({SqlInList(input.SellerID)}) 
                                union
                                select t1.StoreID CorStoreID from Amazon_AcMoreWarehouse t1
                                inner join Amazon_Account t2 on t2.RecordID=t1.PRecordID
                                where t2.SellerID  in ({SqlInList(input.SellerID)}) 
                                ) pt
								left join BizStore b on b.StoreID = pt.CorStoreID

                             select isnull(sum(isnull(afnFulfillableQuantity,0)),0) Fulfillable,isnull(sum(isnull(afnInboundWorkingQuantity,0)),0) Working,isnull(sum(isnull(afnInboundShippedQuantity,0)),0) Inbound,
							isnull(sum(isnull(afnReservedQuantity,0)),0) Reserved,isnull(sum(isnull(afnInboundReceivingQuantity,0)),0) Receiving,isnull(sum(isnull(afnUnsellableQuantity,0)),0) Unsellable 
							from Amazon_FBA_Inventory
							where SellerID  in ({SqlInList(input.SellerID)}) 
                         ";

                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };

                DataSet dataSet = baseBLL.GetDataSetAll(sqlStr);

                // Both SELECTs are aggregates without GROUP BY, so each table holds a single row
                // to map.
                LocalStoreQtyDto localStoreQty = dataSet.Tables[0].ToDataDto<LocalStoreQtyDto>();
                FBAStoreQtyDto fbaStoreQty = dataSet.Tables[1].ToDataDto<FBAStoreQtyDto>();
                // The FBA total is the sum of all six FBA quantities, including unsellable and
                // still-inbound stock. The total adds local stock to that figure.
                output.TotalStoreQty = localStoreQty.LocalStoreQty + fbaStoreQty.Fulfillable + fbaStoreQty.Working + fbaStoreQty.Inbound + fbaStoreQty.Reserved + fbaStoreQty.Receiving + fbaStoreQty.Unsellable;
                output.LocalStoreQty = localStoreQty.LocalStoreQty;
                output.FBAStoreQty = fbaStoreQty.Fulfillable + fbaStoreQty.Working + fbaStoreQty.Inbound + fbaStoreQty.Reserved + fbaStoreQty.Receiving + fbaStoreQty.Unsellable;
                #endregion

                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 首页-利润统计
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput GetProfitStatisticsData(Model.MainPage.Dto.InputDto input)
        {
            // Returns sales, fees, costs, revenue, spending, gross profit and margin for the date
            // range, all converted to input.Currency. The data comes from the
            // AmazonProfitStasticsForHomePage statistics table.
            Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput output = new Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput();

            BaseBLL<Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput> baseBLL = new BaseBLL<Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                #region 获取数据

                // Sales and platform fees are converted from the row's own currency with c.Rate /
                // @usRate. Purchase cost and first-leg shipping are converted from the RMB rate
                // with @cnRate / @usRate. GrossProfit adds all cost terms to sales as stored. The
                // margin divides that by converted sales, counting a null SalesAmount as 1, and
                // multiplies by 100.
                string sqlStr = $@" 
--人民币汇率
declare @cnRate decimal(18, 4)
select @cnRate = Rate from CodeCurrency where CName = 'RMB'

--传入的币种
declare @usRate decimal(18, 4)
select @usRate = Rate from CodeCurrency where CName ='{SqlText(input.Currency)}'

select sum(isnull(SalesQuantity,0)) SalesQuantity,cast(sum(isnull(SalesAmount,0)*c.Rate/@usRate) as decimal(18,2)) SalesAmount,
cast(sum(isnull(CommissionFee,0)*c.Rate/@usRate) as decimal(18,2)) CommissionFee,cast(sum(isnull(FbaFee,0)*c.Rate/@usRate) as decimal(18,2)) FbaFee,
cast(sum(isnull(PromotionalRebatesFee,0)*c.Rate/@usRate) as decimal(18,2)) PromotionalRebatesFee,cast(sum(isnull(AdFee,0)*c.Rate/@usRate) as decimal(18,2)) AdFee,
cast(sum(isnull(PurchaseCost,0)*@cnRate/@usRate) as decimal(18,2)) PurchaseCost,cast(sum(isnull(FbaFirstShippingCost,0)*@cnRate/@usRate) as decimal(18,2)) FbaFirstShippingCost,
cast(sum(isnull(SalesAmount*c.Rate/@usRate,0)) as decimal(18,2)) as TotalRevenue,
cast(sum(isnull(CommissionFee,0)*c.Rate/@usRate+isnull(FbaFee,0)*c.Rate/@usRate+isnull(PromotionalRebatesFee,0)*c.Rate/@usRate+isnull(AdFee,0)*c.Rate/@usRate+isnull(PurchaseCost,0)*@cnRate/@usRate+isnull(FbaFirstShippingCost,0)*@cnRate/@usRate) as decimal(18,2)) TotalSpending,
cast(sum(isnull(SalesAmount,0)*c.Rate/@usRate+(isnull(CommissionFee,0)*c.Rate/@usRate+isnull(FbaFee,0)*c.Rate/@usRate+isnull(PromotionalRebatesFee,0)*c.Rate/@usRate+isnull(AdFee,0)*c.Rate/@usRate+isnull(PurchaseCost,0)*@cnRate/@usRate+isnull(FbaFirstShippingCost,0)*@cnRate/@usRate)) as decimal(18,2)) GrossProfit,
cast(((sum(isnull(SalesAmount,0)*c.Rate/@usRate+(isnull(CommissionFee,0)*c.Rate/@usRate+isnull(FbaFee,0)*c.Rate/@usRate+isnull(PromotionalRebatesFee,0)*c.Rate/@usRate+isnull(AdFee,0)*c.Rate/@usRate+isnull(PurchaseCost,0)*@cnRate/@usRate+isnull(FbaFirstShippingCost,0)*@cnRate/@usRate)))/sum(isnull(SalesAmount,1)*c.Rate/@usRate)*100) as decimal(18,2)) GrossProfitMargin
from AmazonProfitStasticsForHomePage o
left join CodeCurrency c on c.CName = o.Currency
where SellerId in({SqlInList(input.SellerID)}) and StasticsDate>='{input.StartTime.Date}' and StasticsDate<'{input.EndTime.AddDays(1).Date}'

                         ";
                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                };
                DataSet dataSet = baseBLL.GetDataSetAll(sqlStr);
                // The timer starts after the query returns, so it measures only mapping the first
                // table to the DTO.
                DateTime dt2 = DateTime.Now;
                output = dataSet.Tables[0].ToDataDto<Model.MainPage.Dto.ProfitStatistics.ProfitStatisticsInfoOutput>();
                DateTime time = DateTime.Now;
                double sec = time.Subtract(dt2).TotalSeconds;
                // Five seconds or more logs the request input as JSON along with the elapsed
                // seconds.
                if (sec >= 5)
                {
                    LogHelper.LogInfo("QUASATOR.Business.MainPage/MainPageSale/MainPageSaleBussiness/GetProfitStatisticsData", this.tokenResponse, ModuNameTypeEnum.MainPage, "首页->利润统计", "请求参数：" + JsonConvert.SerializeObject(input), sec);
                }
                // An empty or null currency is reported as "USD". The SQL above still used the raw
                // value when it looked up @usRate.
                output.Currency = string.IsNullOrEmpty(input.Currency) ? "USD" : input.Currency;
                // Falls back to the currency code itself when CommonMethed has no symbol for it.
                output.CurrencyCode = string.IsNullOrEmpty(CommonMethed.GetSymbolOfCurrency(output.Currency)) ? output.Currency : CommonMethed.GetSymbolOfCurrency(output.Currency);
                #endregion

                return output;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 将店铺ID列表整理为带引号的 SQL IN 列表
        /// </summary>
        private static string SqlInList(string ids)
        {
            // Null or empty input is returned unchanged, leaving the IN list empty.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Each comma-separated ID is trimmed of spaces and outer single quotes, has inner
            // quotes doubled, and is re-quoted. Example: "A1, 'B2',C'3" becomes
            // "'A1','B2','C''3'".
            return string.Join(",", ids.Split(',').Select(x => "'" + x.Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example "a'b" becomes "a''b". Null stays null.
            return value?.Replace("'", "''");
        }

    }
}
