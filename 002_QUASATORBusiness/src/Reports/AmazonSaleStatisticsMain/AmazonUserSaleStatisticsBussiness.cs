/*
 * Builds an Amazon sales statistics report per seller SKU from one batched T-SQL script, either
 * aggregated per SKU (GetDataTable) or per order item for one seller and SKU (GetDetailDataTable).
 * Each script leaves three result sets: a total row count, the requested page and grand totals.
 * GetList and GetDetailList read them by index into a DataResponse, add currency symbols and turn
 * comma-separated lister user IDs into user names. Sales money comes from the all-orders report
 * price, with gaps priced from same-day prices or the listing price, and is converted to USD and
 * RMB through CodeCurrency rates. The private helpers quote values, build IN lists and check the
 * sort clause that is interpolated into the SQL text.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonUserSaleStatistics;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// tokenResponse, inherited from BaseBussiness, supplies the encrypted connection string used
    /// by both queries and the CompanyID used for the lister name lookup.
    /// </summary>
    public class AmazonUserSaleStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// Only the connection string on the inherited tokenResponse is set here, pointing every
        /// query at BaseBussiness.MainDBConn.
        /// </summary>
        public AmazonUserSaleStatisticsBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// The caller's token is used as it is, so its DBconnstr chooses the database and its
        /// CompanyID chooses the users for the name lookup.
        /// </summary>
        public AmazonUserSaleStatisticsBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Runs GetDataTable in paged mode, then maps table 0 to Total, table 1 to the page rows
        /// and table 2 to totals taken over every filtered row, not just the page.
        /// </summary>
        public DataResponse<ListDto, ListDto> GetList(InputDto input)
        {
            DataResponse<ListDto, ListDto> resultData = new DataResponse<ListDto, ListDto>();
            try
            {
                DataSet ds = GetDataTable(input);
                // count(*) returns one row even when nothing matches, so Rows[0] exists and Total
                // becomes 0 on an empty result.
                resultData.Total = Convert.ToInt32(ds.Tables[0].Rows[0]["TotalCount"]);
                resultData.List = ds.Tables[1].ToDataList<ListDto>();
                resultData.TotalData = ds.Tables[2].ToDataDto<ListDto>();
                if (resultData.List != null && resultData.List.Count > 0)
                {
                    resultData.List.ForEach(x =>
                    {
                        x.CurrencySymbol = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });

                    #region 转换Lister为负责人的名字

                    // The company's users are fetched once per call and reused for every row and
                    // every lister entry.
                    List<SalesManResponse> allSalesManResponse = new SystemBussiness().GetAllUserByCompanyID(this.tokenResponse.CompanyID);
                    foreach (var ListDto in resultData.List.Where(x => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        // Example: ",u1,u2," splits into "", "u1", "u2", ""; the empty ends are
                        // skipped, and if u1 belongs to user Ann and u2 has no match, Lister
                        // becomes "Ann,u2".
                        List<string> items = ListDto.Lister.Split(',').ToList();
                        string newLister = "";
                        foreach (var itemListerName in items)
                        {
                            // When the user list is null or empty nothing is appended, newLister
                            // stays empty and the row keeps its original Lister.
                            if (allSalesManResponse != null && allSalesManResponse.Count > 0 &&
                                                        !string.IsNullOrEmpty(itemListerName.Trim()))
                            {
                                // Both sides are trimmed before comparing, and if several users
                                // share an ID the first one in the list wins.
                                var find = allSalesManResponse.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (find != null)
                                {
                                    newLister += string.IsNullOrEmpty(newLister) ? find.UserName : "," + find.UserName;
                                }
                                else
                                {
                                    // An ID with no matching user is kept in the untrimmed form it
                                    // had after the split.
                                    newLister += string.IsNullOrEmpty(newLister) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }
                        // The row is overwritten only when at least one entry was produced;
                        // otherwise the raw value from the database stays.
                        if (!string.IsNullOrEmpty(newLister))
                        {
                            ListDto.Lister = newLister;
                        }
                    }

                    #endregion 转换Lister为负责人的名字
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultData;
        }

        /// <summary>
        /// Builds one SQL batch from the filters and runs it in a single call. With IsReport set,
        /// paging is replaced by rows 1 to 10000000, so an export gets that whole range in one
        /// result set.
        /// </summary>
        public DataSet GetDataTable(InputDto input, bool IsReport = false)
        {
            // The stored connection string is decrypted through DefaultFunction before the data
            // layer receives it.
            BaseBLL<List<ListDto>> bll = new BaseBLL<List<ListDto>>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));

            DataSet ds = new DataSet();
            try
            {
                #region 查询条件

                string empWhere = "";
                // With statuses given, each one is escaped and quoted into an IN list, e.g.
                // Shipped and Pending give " and ao.OrderStatus in ('Shipped','Pending')"; with
                // none given, only Canceled orders are left out.
                if (input.OrderStatusList != null && input.OrderStatusList.Count > 0)
                {
                    string orderStatusStr = string.Join("','", input.OrderStatusList.Select(EscapeSql));
                    empWhere += $@" and ao.OrderStatus in ('{orderStatusStr}')";
                }
                else
                {
                    empWhere += $@" and ao.OrderStatus != 'Canceled'";
                }
                #endregion

                #region 处理listers查询条件

                string listerWhere = "";
                if (input.ListerList != null && input.ListerList.Count > 0)
                {
                    // i counts terms actually added, not loop passes, so skipped empty entries
                    // don't decide which term opens the parenthesis.
                    int i = 0;
                    foreach (string item in input.ListerList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            // The search text is wrapped in commas, so only a whole
                            // comma-delimited entry matches, e.g. u1 does not match inside u10; an
                            // entry at the very start or end of L.Lister matches only if the
                            // stored value has commas there too.
                            listerWhere += i == 0 ? " and (  charindex(',"+EscapeSql(item)+",', isnull(L.Lister, '')) > 0 " : " or charindex(',"+EscapeSql(item)+",', isnull(L.Lister, '')) > 0 ";
                            i++;
                        }
                    }
                    if (!string.IsNullOrEmpty(listerWhere))
                    {
                        // The closing parenthesis is added only when at least one term opened the
                        // group, so an all-empty ListerList adds no condition at all.
                        listerWhere += ")";
                    }
                }

                #endregion 处理listers查询条件
                // SellerID may hold several comma-separated sellers; all three seller filters in
                // the script share this IN list.
                string sellerIdList = ToSqlInList(input.SellerID);
                // With a lister filter, the inner join drops sales rows whose listing failed the
                // filter; without one, the left join keeps SKUs that have no listing row, with
                // null Lister, image and ASIN.
                string listingJoin = string.IsNullOrEmpty(listerWhere) ? "left" : "inner";
                // Rows are numbered from 1, so PageNum 3 with PageSize 20 gives start 41 and end
                // 60, both inclusive in the BETWEEN below.
                int start = IsReport ? 1 : (input.PageNum - 1) * input.PageSize + 1,
                    end = IsReport ? 10000000 : input.PageNum * input.PageSize;
                // Each temp table is dropped first so the batch can run again in the same session.
                // The date filter ends at midnight after EndTime, exclusive, so the whole end day
                // counts. Sales are grouped per seller, SKU and day (style 23 gives yyyy-mm-dd).
                // Items with no report row are priced by their own TodayPrice, else that SKU's
                // highest same-day price, else the listing price, else 0. Rates convert as
                // SaleMoney*rowRate/usdRate: with rates 8 and 4, 100 becomes 200 USD. Rows whose
                // currency is missing from CodeCurrency keep 0 in both converted columns.
                var allSql = $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                            select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                            where SellerID in ({sellerIdList})

                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay
                            select ao.SellerID,aoi.SellerSKU,convert(varchar(20),ao.PurchaseDate,23) PurchaseDate,
							max(ao.OrderCurrency) Currency,
							sum(aoi.OrderedQuantity) SaleQty,sum(convert(decimal(18,2),isnull(r.itemprice/r.quantity*aoi.OrderedQuantity, 0))) SaleMoney,
                            max(convert(decimal(18,2),r.itemprice/r.quantity)) TodayPrice,
                            convert(decimal(18,2),0) USDSaleMoney,convert(decimal(18,2),0) RMBSaleMoney,
							sum((case when r.quantity is null then aoi.OrderedQuantity else 0 end)) WithoutReportSaleQty
							into #SkuSaleQtyPerDay
			                from Amazon_Orders ao 
                            inner  join Amazon_OrderItems aoi on aoi.OrderID = ao.OrderId
                            left  join Amazon_AllOrdersReport r on aoi.OrderItemId = r.AmazonOrderItemCode and r.quantity>0
                            where 1=1 
							and ao.SellerID in ({sellerIdList})
                            and ao.purchasedate  >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and  ao.purchasedate  < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                            {empWhere}
							group by ao.SellerID,aoi.SellerSKU,convert(varchar(20),ao.PurchaseDate,23)

                            update ao set ao.SaleMoney = ao.SaleMoney + convert(decimal(18,2),isnull(ao.TodayPrice,isnull((select max(ar.TodayPrice) from #SkuSaleQtyPerDay ar 
								where ar.SellerID = ao.SellerID and ar.SellerSKU  COLLATE Chinese_PRC_CS_AS  = ao.SellerSKU and convert(varchar(20),ar.PurchaseDate,23) = ao.PurchaseDate),isnull(L.Price,0))))*ao.WithoutReportSaleQty
								from #SkuSaleQtyPerDay ao
								left join Amazon_Listing L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS  = ao.SellerSKU
								where ao.WithoutReportSaleQty>0

                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao
                        inner join #CurrencyData c on c.SellerID = ao.SellerID
                        where ao.Currency is null or ao.Currency = ''

						declare @usRate decimal(18, 4)
						select @usRate = Rate from CodeCurrency where CName = 'USD'

						declare @rmbRate decimal(18, 4)
						select @rmbRate = Rate from CodeCurrency where CName = 'RMB'

						update ao set ao.USDSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@usRate),
									ao.RMBSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@rmbRate)
						from  #SkuSaleQtyPerDay ao
                        inner join CodeCurrency c on c.CName = ao.Currency

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingData'))  drop table  #ListingData
						select L.SellerID,L.SellerSKU,max(L.Lister) Lister,max(L.SmallImageUrl) SmallImageUrl,max(L.asin1) ASIN,max(ac.MarketplaceName) MarketPlaceName
						into #ListingData
						from Amazon_Listing L
                        left join Amazon_Account ac on ac.SellerID = L.SellerID
						where L.SellerID in ({sellerIdList})
                        {listerWhere}
						group by L.SellerID,L.SellerSKU

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ToatlPageData'))  drop table  #ToatlPageData
                        select ROW_NUMBER() over(order by {GetOrderBy(input.SortField, input.SortType)}) as rows,p.*
						into #ToatlPageData
						from (select max(L.Lister) Lister,max(SmallImageUrl) SmallImageUrl,max(MarketPlaceName) MarketPlaceName,max(ASIN) ASIN,s.SellerID,s.SellerSKU,sum(s.SaleQty) SaleQty,sum(s.SaleMoney) SaleMoney,sum(s.USDSaleMoney) USDSaleMoney,max(s.Currency) Currency,sum(s.RMBSaleMoney) RMBSaleMoney
						from  #SkuSaleQtyPerDay s
						{listingJoin} join #ListingData L on s.SellerID = L.SellerID and s.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU
						group by s.SellerID,s.SellerSKU) p

                        select count(*) TotalCount from #ToatlPageData

						select * from #ToatlPageData s where s.rows between {start} and {end}

                        select sum(SaleQty) SaleQty,sum(SaleMoney) SaleMoney,sum(USDSaleMoney) USDSaleMoney,sum(RMBSaleMoney) RMBSaleMoney from #ToatlPageData
                ";

                // The result sets come back in statement order, count, page and totals, which is
                // the table order GetList reads them in.
                ds = bll.GetDataSetAll(allSql);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Same flow as GetList, but over GetDetailDataTable, so each row is one order item, and
        /// the totals row also carries OrderAmount.
        /// </summary>
        public DataResponse<DetailListDto, DetailListDto> GetDetailList(DetailInputDto input)
        {
            DataResponse<DetailListDto, DetailListDto> resultData = new DataResponse<DetailListDto, DetailListDto>();
            try
            {
                DataSet ds = GetDetailDataTable(input);
                resultData.Total = Convert.ToInt32(ds.Tables[0].Rows[0]["TotalCount"]);
                resultData.List = ds.Tables[1].ToDataList<DetailListDto>();
                resultData.TotalData = ds.Tables[2].ToDataDto<DetailListDto>();
                if (resultData.List != null && resultData.List.Count > 0)
                {
                    resultData.List.ForEach(x =>
                    {
                        x.CurrencySymbol = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });

                    #region 转换Lister为负责人的名字

                    List<SalesManResponse> allSalesManResponse = new SystemBussiness().GetAllUserByCompanyID(this.tokenResponse.CompanyID);
                    // This is the same lister-to-name replacement as in GetList, so a change to
                    // one copy needs the same change in the other.
                    foreach (var DetailListDto in resultData.List.Where(x => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        List<string> items = DetailListDto.Lister.Split(',').ToList();
                        string newLister = "";
                        foreach (var itemListerName in items)
                        {
                            if (allSalesManResponse != null && allSalesManResponse.Count > 0 &&
                                                        !string.IsNullOrEmpty(itemListerName.Trim()))
                            {
                                var find = allSalesManResponse.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (find != null)
                                {
                                    newLister += string.IsNullOrEmpty(newLister) ? find.UserName : "," + find.UserName;
                                }
                                else
                                {
                                    newLister += string.IsNullOrEmpty(newLister) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(newLister))
                        {
                            DetailListDto.Lister = newLister;
                        }
                    }

                    #endregion 转换Lister为负责人的名字
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultData;
        }

        /// <summary>
        /// Restricted to a single SellerID and SellerSKU, with no lister filter and no grouping, so
        /// each order item is one row. The page order is fixed at RMBSaleMoney descending, and
        /// IsReport pages the same way as in GetDataTable.
        /// </summary>
        public DataSet GetDetailDataTable(DetailInputDto input, bool IsReport = false)
        {
            BaseBLL<List<ListDto>> bll = new BaseBLL<List<ListDto>>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));

            DataSet ds = new DataSet();
            try
            {
                #region 查询条件

                string empWhere = "";
                // The status filter works the same way as in GetDataTable: an escaped IN list when
                // statuses are given, otherwise every status except Canceled.
                if (input.OrderStatusList != null && input.OrderStatusList.Count > 0)
                {
                    string orderStatusStr = string.Join("','", input.OrderStatusList.Select(EscapeSql));
                    empWhere += $@" and ao.OrderStatus in ('{orderStatusStr}')";
                }
                else
                {
                    empWhere += $@" and ao.OrderStatus != 'Canceled'";
                }
                #endregion

                // The paging arithmetic matches GetDataTable: PageNum 2 with PageSize 50 reads
                // rows 51 through 100.
                int start = IsReport ? 1 : (input.PageNum - 1) * input.PageSize + 1,
                    end = IsReport ? 10000000 : input.PageNum * input.PageSize;
                // The rows are not grouped, so the fallback price subquery compares the day part
                // of both PurchaseDate values explicitly. The SellerSKU filters use the column's
                // own collation, while the later joins force Chinese_PRC_CS_AS, a case- and
                // accent-sensitive comparison. Because of the left join, order items without a
                // listing row are still returned.
                var allSql = $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                            select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                            where SellerID in ('{EscapeSql(input.SellerID)}')

                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay
                            select ao.SellerID,aoi.SellerSKU,ao.PurchaseDate,
							ao.OrderId,
							ao.OrderStatus,
							ao.OrderAmount,
							ao.OrderCurrency Currency,
							aoi.OrderedQuantity SaleQty,(convert(decimal(18,2),isnull(r.itemprice/r.quantity*aoi.OrderedQuantity, 0))) SaleMoney,
                            (convert(decimal(18,2),r.itemprice/r.quantity)) TodayPrice,
                            convert(decimal(18,2),0) USDSaleMoney,
							convert(decimal(18,2),0) RMBSaleMoney,
							((case when r.quantity is null then aoi.OrderedQuantity else 0 end)) WithoutReportSaleQty
							into #SkuSaleQtyPerDay
			                from Amazon_Orders ao 
                            inner  join Amazon_OrderItems aoi on aoi.OrderID = ao.OrderId
                            left  join Amazon_AllOrdersReport r on aoi.OrderItemId = r.AmazonOrderItemCode and r.quantity>0
                            where 1=1 
							and ao.SellerID = '{EscapeSql(input.SellerID)}'
							and aoi.SellerSKU = '{EscapeSql(input.SellerSKU)}'
                            and ao.purchasedate  >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and  ao.purchasedate  < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                            {empWhere}


                            update ao set ao.SaleMoney = ao.SaleMoney + convert(decimal(18,2),isnull(ao.TodayPrice,isnull((select max(ar.TodayPrice) from #SkuSaleQtyPerDay ar 
								where ar.SellerID = ao.SellerID and ar.SellerSKU  COLLATE Chinese_PRC_CS_AS  = ao.SellerSKU and convert(varchar(20),ar.PurchaseDate,23) = convert(varchar(20),ao.PurchaseDate,23)),isnull(L.Price,0))))*ao.WithoutReportSaleQty
								from #SkuSaleQtyPerDay ao
								left join Amazon_Listing L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS  = ao.SellerSKU
								where ao.WithoutReportSaleQty>0

                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao
                        inner join #CurrencyData c on c.SellerID = ao.SellerID
                        where ao.Currency is null or ao.Currency = ''

						declare @usRate decimal(18, 4)
						select @usRate = Rate from CodeCurrency where CName = 'USD'

						declare @rmbRate decimal(18, 4)
						select @rmbRate = Rate from CodeCurrency where CName = 'RMB'

						update ao set ao.USDSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@usRate),
									ao.RMBSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@rmbRate)
						from  #SkuSaleQtyPerDay ao
                        inner join CodeCurrency c on c.CName = ao.Currency

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingData'))  drop table  #ListingData
						select L.SellerID,L.SellerSKU,max(L.Lister) Lister,max(L.SmallImageUrl) SmallImageUrl,max(L.asin1) ASIN,max(ac.MarketplaceName) MarketPlaceName
						into #ListingData
						from Amazon_Listing L
                        left join Amazon_Account ac on ac.SellerID = L.SellerID
						where L.SellerID = '{EscapeSql(input.SellerID)}'
						and L.SellerSKU = '{EscapeSql(input.SellerSKU)}'
						group by L.SellerID,L.SellerSKU

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ToatlPageData'))  drop table  #ToatlPageData
                        select ROW_NUMBER() over(order by RMBSaleMoney desc) as rows,p.*
						into #ToatlPageData
						from (select s.SellerID,s.SellerSKU,L.Lister,SmallImageUrl,MarketPlaceName,ASIN,s.OrderStatus,s.PurchaseDate,s.OrderAmount,s.OrderId,
						s.SaleQty,s.SaleMoney,s.USDSaleMoney,s.Currency,s.RMBSaleMoney
						from  #SkuSaleQtyPerDay s
						left join #ListingData L on s.SellerID = L.SellerID and s.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU
						) p

                        select count(*) TotalCount from #ToatlPageData

						select * from #ToatlPageData s where s.rows between {start} and {end}

                        select sum(SaleQty) SaleQty,sum(SaleMoney) SaleMoney,sum(OrderAmount) OrderAmount,sum(USDSaleMoney) USDSaleMoney,sum(RMBSaleMoney) RMBSaleMoney from #ToatlPageData
                ";

                // The result sets come back as count, page and totals, the order GetDetailList
                // reads them in; the totals row also sums OrderAmount over every filtered row.
                ds = bll.GetDataSetAll(allSql);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a T-SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and interpolation turns that into empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas, trims spaces and any surrounding single quotes, then escapes and
        /// quotes each entry: "A1, 'B2'" becomes 'A1','B2'. Null or empty input yields the single
        /// literal ''.
        /// </summary>
        private static string ToSqlInList(string value)
        {
            var items = (value ?? "").Split(',')
                .Select(x => x.Trim().Trim('\''))
                .Select(x => "'" + EscapeSql(x) + "'");
            return string.Join(",", items);
        }

        /// <summary>
        /// The field is accepted only if it is made of letters, digits, underscores and dots;
        /// otherwise the default RMBSaleMoney desc is used. The direction is kept only if it is asc
        /// or desc, in any case, and otherwise dropped, so SQL Server sorts ascending:
        /// ("SaleQty","DESC") gives "SaleQty DESC", while ("SaleQty","up") gives "SaleQty ".
        /// </summary>
        private static string GetOrderBy(string sortField, string sortType)
        {
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$"))
            {
                return "RMBSaleMoney desc";
            }
            string type = (sortType ?? "").Trim();
            if (!type.Equals("asc", StringComparison.OrdinalIgnoreCase) && !type.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                type = "";
            }
            return sortField + " " + type;
        }
    }
}
