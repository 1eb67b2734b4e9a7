/*
 * Builds and runs one T-SQL batch that reports Amazon sales grouped by SKU, ASIN, parent ASIN,
 * product code or parent product code. The result is a wide DataTable with a quantity and an
 * amount column for each day, week or month bucket, followed by total and average columns, plus
 * column descriptors, footer totals and a total count. GetDataTable maps the search box onto one
 * filter and fills listing and order temp tables. It then ranks and pages the grouped keys and
 * reads page rows and their bucket rows back by result-set position. QuoteSellerIdList quotes the
 * seller id list that every seller filter splices into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// Amazon SKU销量统计业务层
    /// </summary>
    public partial class AmazonSKUSalesStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// 获取数据表格数据
        /// </summary>
        /// <param name="inputOrigin"></param>
        /// <returns></returns>
        public ExportDataTableDto GetDataTable(InputDto inputOrigin, bool IsReport)
        {
            // Each filter starts empty, and SearchType decides which one of these seven, if any,
            // receives the search text. The empty ones add nothing to the SQL, because every later
            // fragment built from them is guarded by an IsNullOrEmpty or non-blank check.
            string sku = "";
            string asin = "";
            string pasin = "";
            string productCode = "";
            string productCName = "";
            string productName = "";
            string productBrand = "";
            string searchType = inputOrigin.SearchType;
            string searchContent = inputOrigin.SearchContent;
            // With an empty search box nothing is assigned. A SearchType that matches none of the
            // labels also assigns nothing, yet a non-empty searchContent still turns on
            // IsNeedSelectListingFirst further down. That check looks at searchContent itself, not
            // at these fields.
            if (!string.IsNullOrEmpty(searchContent))
            {
                // Labels are compared exactly. SKU, ASIN and PASIN are plain text, while the
                // Chinese labels select product code, product name (stored in productName),
                // Chinese product name (stored in productCName) and brand.
                if (searchType == "SKU")
                {
                    sku = searchContent;
                }
                else if (searchType == "ASIN")
                {
                    asin = searchContent;
                }
                else if (searchType == "PASIN")
                {
                    pasin = searchContent;
                }
                else if (searchType == "产品编号")
                {
                    productCode = searchContent;
                }
                else if (searchType == "产品名称")
                {
                    productName = searchContent;
                }
                else if (searchType == "产品中文名")
                {
                    productCName = searchContent;
                }
                else if (searchType == "产品品牌")
                {
                    productBrand = searchContent;
                }
            }

            // Copies the request into the query DTO. ProductTypeList, FlagCodeList and
            // DeptCodeList become quoted SQL lists: null items turn into empty strings and single
            // quotes are doubled, so [A, B'C] becomes 'A','B''C'. ListerList is joined with bare
            // commas and split again later. DataSort is SortField plus SortType, such as SaleQty
            // desc. Rows are 1-based and inclusive: page 3 of size 20 gives rows 41 to 60. A
            // report takes rows 1 to 10000000, so one call returns everything up to that cap.
            GetProductSaleDataStatisticInputDto input = new GetProductSaleDataStatisticInputDto
            {
                SellerId = inputOrigin.SellerID,
                Sku = sku,
                ASIN = asin,
                PASIN = pasin,
                ProductCode = productCode,
                ProductCName = productCName,
                ProductName = productName,
                ProductBrand = productBrand,
                ProductType = inputOrigin.ProductTypeList != null && inputOrigin.ProductTypeList.Count > 0 ? "'" + string.Join("','", inputOrigin.ProductTypeList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "",
                FlagCode = inputOrigin.FlagCodeList != null && inputOrigin.FlagCodeList.Count > 0 ? "'" + string.Join("','", inputOrigin.FlagCodeList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "",
                Fulfillment = inputOrigin.Fulfillment,
                IsSum = inputOrigin.IsSum,
                IncludePending = inputOrigin.IncludePending,
                IncludeRefunded = inputOrigin.IncludeRefunded,
                DayOrMonth = inputOrigin.DayOrMonth,
                SearchType = inputOrigin.StatisticType,
                StartTime = inputOrigin.StartTime,
                EndTime = inputOrigin.EndTime,
                Lister = inputOrigin.ListerList != null && inputOrigin.ListerList.Count > 0 ? string.Join(",", inputOrigin.ListerList) : "",
                DeptCode = inputOrigin.DeptCodeList != null && inputOrigin.DeptCodeList.Count > 0 ? "'" + string.Join("','", inputOrigin.DeptCodeList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "",
                DataSort = !string.IsNullOrEmpty(inputOrigin.SortField) ? inputOrigin.SortField + " " + inputOrigin.SortType : "",
                Rowbegin = IsReport ? 1 : (inputOrigin.PageNum - 1) * inputOrigin.PageSize + 1,//起始行
                RowEnd = IsReport ? 10000000 : inputOrigin.PageNum * inputOrigin.PageSize,//结束行
            };
            // Any listing-side filter sets IsNeedSelectListingFirst. The overall bucket totals and
            // the ao rows of the ranking then inner join #ListingForSku, so sales of SKUs that the
            // filters kept out of the listing temp table no longer count. Without a filter, the
            // overall bucket totals include every qualifying sale of the selected sellers.
            if (!string.IsNullOrEmpty(searchContent) ||
                !string.IsNullOrEmpty(input.ProductType) ||
                !string.IsNullOrEmpty(input.FlagCode) ||
                !string.IsNullOrEmpty(input.Lister) ||
                !string.IsNullOrEmpty(input.DeptCode))
            {
                input.IsNeedSelectListingFirst = true;
            }

            // From here on, input.SearchType holds the grouping key taken from StatisticType, not
            // the search-box type. Every layout branch, result-row lookup and
            // DataClickSearchContent value below reads it as a column name.
            input.IsReport = IsReport;
            // Seller ids are quoted before any SQL text is built, because the seller filters
            // splice input.SellerId in directly. After quoting, a single id contains no comma and
            // the filters use '='. Several ids contain commas and switch the filters to 'in
            // (...)'.
            input.SellerId = QuoteSellerIdList(input.SellerId);

            ExportDataTableDto result = new ExportDataTableDto();
            // Every statement below is appended to one string and sent in a single call through
            // this BaseBLL. Its connection string is tokenResponse.DBconnstr passed through
            // ToDBConneactionDESDecrype. Sending one string means temp tables created early in the
            // batch are still there for the later statements.
            BaseBLL<object> dalcontext = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // sql grows in a fixed order: currency table, listing table, bucketed sales,
                // ranking, count, overall totals, page, page rows, page bucket rows and the
                // optional detail sets. Statements that return result sets must keep this order,
                // because the tables are read back from the DataSet by index.
                var sql = "";

                // SKU filter: the text is split on commas, each entry is trimmed, blank entries
                // are skipped, and the rest are OR-ed as substring matches on L.SellerSKU under
                // Chinese_PRC_CI_AS, which ignores case. For ab, ,cd the fragment becomes and (
                // L.SellerSKU like '%ab%' or L.SellerSKU like '%cd%' ).
                var sql_SkuCondition = "";
                if (!string.IsNullOrEmpty(input.Sku) && input.Sku.Trim().Length > 0)
                {
                    List<string> sku_list = input.Sku.Trim().Split(',').ToList();
                    sql_SkuCondition += " and (";
                    int iNumber = 0;
                    foreach (string str_sku in sku_list)
                    {
                        if (!string.IsNullOrEmpty(str_sku.Trim()))
                        {
                            if (iNumber == 0)
                            {
                                // The first kept entry is written without or. iNumber counts kept
                                // entries rather than list positions, so a blank first entry does
                                // not leave a leading or.
                                sql_SkuCondition = sql_SkuCondition + " L.SellerSKU  COLLATE Chinese_PRC_CI_AS  like '%" + str_sku.Trim().Replace("'", "''") + "%' ";
                            }
                            else
                            {
                                sql_SkuCondition = sql_SkuCondition + " or L.SellerSKU  COLLATE Chinese_PRC_CI_AS  like '%" + str_sku.Trim().Replace("'", "''") + "%' ";
                            }
                            iNumber++;
                        }
                    }
                    sql_SkuCondition += " ) ";
                    // If every entry was blank, as with a lone comma, no comparison was written.
                    // The whole fragment, including its and ( ) shell, is then dropped rather than
                    // sent as an empty group.
                    if (iNumber == 0)
                    {
                        sql_SkuCondition = "";
                    }
                }

                // ASIN filter, built the same way as the SKU filter, except that each entry must
                // equal L.Asin1 exactly instead of matching a substring.
                var sql_AsinCondition = "";
                if (!string.IsNullOrEmpty(input.ASIN) && input.ASIN.Trim().Length > 0)
                {
                    List<string> asin_list = input.ASIN.Trim().Split(',').ToList();
                    sql_AsinCondition += " and (";
                    int iNumber = 0;
                    foreach (string str_asin in asin_list)
                    {
                        if (!string.IsNullOrEmpty(str_asin.Trim()))
                        {
                            if (iNumber == 0)
                            {
                                sql_AsinCondition = sql_AsinCondition + " L.Asin1 = '" + str_asin.Trim().Replace("'", "''") + "' ";
                            }
                            else
                            {
                                sql_AsinCondition = sql_AsinCondition + " or L.Asin1 = '" + str_asin.Trim().Replace("'", "''") + "' ";
                            }
                            iNumber++;
                        }
                    }
                    sql_AsinCondition += " ) ";
                    if (iNumber == 0)
                    {
                        sql_AsinCondition = "";
                    }
                }

                // Parent ASIN filter with the same shape, using an exact match on L.PASIN.
                // Listings whose PASIN is empty are not matched here by their ASIN, even though
                // PASIN grouping later substitutes the ASIN.
                var sql_PAsinCondition = "";
                if (!string.IsNullOrEmpty(input.PASIN) && input.PASIN.Trim().Length > 0)
                {
                    List<string> pasin_list = input.PASIN.Trim().Split(',').ToList();
                    sql_PAsinCondition += " and (";
                    int iNumber = 0;
                    foreach (string str_pasin in pasin_list)
                    {
                        if (!string.IsNullOrEmpty(str_pasin.Trim()))
                        {
                            if (iNumber == 0)
                            {
                                sql_PAsinCondition = sql_PAsinCondition + " L.PASIN = '" + str_pasin.Trim().Replace("'", "''") + "' ";
                            }
                            else
                            {
                                sql_PAsinCondition = sql_PAsinCondition + " or L.PASIN = '" + str_pasin.Trim().Replace("'", "''") + "' ";
                            }
                            iNumber++;
                        }
                    }
                    sql_PAsinCondition += " ) ";
                    if (iNumber == 0)
                    {
                        sql_PAsinCondition = "";
                    }
                }

                // Product code filter with the same shape, using a substring match on
                // isnull(R.ProductCode, L.SellerSKU). A listing without a relation row is matched
                // by its own SKU as if that were its product code.
                var sql_ProductCodeCondition = "";
                if (!string.IsNullOrEmpty(input.ProductCode) && input.ProductCode.Trim().Length > 0)
                {
                    List<string> productCode_list = input.ProductCode.Trim().Split(',').ToList();
                    sql_ProductCodeCondition += " and (";
                    int iNumber = 0;
                    foreach (string str_productCode in productCode_list)
                    {
                        if (!string.IsNullOrEmpty(str_productCode.Trim()))
                        {
                            if (iNumber == 0)
                            {
                                sql_ProductCodeCondition = sql_ProductCodeCondition + " isnull(R.ProductCode, L.SellerSKU) like '%" + str_productCode.Trim().Replace("'", "''") + "%' ";
                            }
                            else
                            {
                                sql_ProductCodeCondition = sql_ProductCodeCondition + " or isnull(R.ProductCode, L.SellerSKU) like '%" + str_productCode.Trim().Replace("'", "''") + "%' ";
                            }
                            iNumber++;
                        }
                    }
                    sql_ProductCodeCondition += " ) ";
                    if (iNumber == 0)
                    {
                        sql_ProductCodeCondition = "";
                    }
                }

                // Lister filter: each non-empty name becomes charindex(',name,',
                // isnull(L.Lister,'')) > 0. A name therefore matches only where the Lister text
                // holds it between two commas, so 'Li' is not found inside ',Lin,'.
                var sql_Lister = "";

                if (!string.IsNullOrEmpty(input.Lister))
                {
                    var sql_ListerList = input.Lister.Split(',').ToList();

                    var sql_ListerNumber = 0;
                    foreach (string str_lister in sql_ListerList)
                    {
                        if (!string.IsNullOrEmpty(str_lister))
                        {
                            sql_Lister += sql_ListerNumber == 0 ? " and (  charindex('," + str_lister.Replace("'", "''") + ",', isnull(L.Lister, '')) > 0 " : " or charindex('," + str_lister.Replace("'", "''") + ",', isnull(L.Lister, '')) > 0 ";
                        }
                        sql_ListerNumber++;
                    }
                    sql_Lister += " ) ";
                }

                // First statement of the batch. #CurrencyData maps each selected seller to its
                // marketplace currency through CodeDeclaredCountry, and @CurrencyCount counts the
                // distinct currencies. Later steps fill blank currencies from this table, and when
                // @CurrencyCount is above 1 some amounts switch to USDSaleMoney labelled USD. Each
                // temp table is dropped first if it exists, so the batch can run again in the same
                // session.
                sql = sql + "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData\r\n                             select ac.SellerID,t.CCurrency Currency\r\n\t\t\t\t\t\t\tinto #CurrencyData\r\n\t\t\t\t\t\t\tfrom Amazon_Account ac\r\n                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId\r\n                                  where SellerID in(" + input.SellerId + ")\r\n\r\n                                  declare @CurrencyCount int \r\n                                  select @CurrencyCount = count(distinct Currency) from #CurrencyData\r\n                        ";

                // These three pieces define the listing temp table: its name, its select list, and
                // the text placed right after its where clause. For the SKU family that text is a
                // group by plus a currency fill; otherwise it is a derived #ListingForSku plus a
                // currency fill.
                var skuSelect = "";
                var skuSelectGroup = "";
                var skuUpdateCurrencyWhere = "";


                //得到SKU的可售数、占用数等
                if (input.SearchType == "SellerSKU" || input.SearchType == "ASIN" || input.SearchType == "PASIN")
                {
                    // For SellerSKU, ASIN and PASIN statistics, listings collapse into
                    // #ListingForSku with one row per SellerID and SellerSKU. Every other column
                    // is taken with max, so relation data such as ProductCode reduces to one value
                    // and FBA quantities are not multiplied by relation quantities.
                    skuSelect = "#ListingForSku";
                    // In PASIN statistics, a null or empty PASIN is replaced by the listing's
                    // ASIN, so an ASIN without a parent groups under itself, as the PASIN column
                    // tip tells users. The SellerSKU and ASIN modes keep the raw PASIN.
                    skuSelectGroup = "L.SellerID,L.SellerSKU,max(L.Asin1) ASIN,\r\n                            " + (input.SearchType == "PASIN" ? "max((case when L.PASIN is null or L.PASIN = '' then L.Asin1 else L.PASIN end))" : "max(L.PASIN)") + " PASIN,\r\n                           max(L.Currency) Currency,\r\n                            max(R.ProductCode) ProductCode,\r\n               \t\t\t\tmax(L.Flagged) Flagged,max(F.FlagName) FlagName,max(F.bgColor) bgColor,max(L.ItemName) Title,\r\n\t\t\t\t\t\t\tmax(c.CName) ProductTypeName,\r\n\t\t\t\t\t\t\tmax(L.Rank2) SmallTypeRank,\r\n                            max(s.TotalStar) TotalStar,\r\n\t\t\t\t\t\t\tmax(L.Lister) Lister,\r\n\t\t\t\t\t\t\tmax(P.DeptCode) DeptCode,\r\n\t\t\t\t\t\t\tmax(P.EName) ProductCName,\r\n\t\t\t\t\t\t\tmax(P.CName) ProductName,           \r\n\t\t\t\t\t\t\tmax(L.SmallImageUrl) SmallImageUrl,max(isnull(L.Price, 0)) CurrentPrice,max(ac.MarketplaceName) MarketPlaceName,\r\n\t\t\t\t\t\t\tmax(isnull(a.afnFulfillableQuantity, 0)) Fulfillable,max(isnull(a.afnInboundWorkingQuantity, 0)) Working,max(isnull(a.afnInboundShippedQuantity, 0)) Inbound,\r\n\t\t\t\t\t\t\tmax(isnull(a.afnReservedQuantity, 0)) Reserved,max(isnull(a.afnInboundReceivingQuantity, 0)) Receiving,max(isnull(a.afnUnsellableQuantity, 0)) Unsellable";
                    // This text starts with the group by that closes the select into above, so it
                    // must come after all the where fragments. It then fills blank Currency values
                    // from #CurrencyData.
                    skuUpdateCurrencyWhere = "group by L.SellerID,L.SellerSKU\r\n                        update L set L.Currency =   c.Currency from  #ListingForSku L\r\n                        inner join #CurrencyData c on c.SellerID = L.SellerID\r\n                        where L.Currency is null or L.Currency = ''\r\n                    ";
                }
                else
                {
                    // ProductCode and ParentProductCode statistics, and any other StatisticType,
                    // keep one ungrouped row per listing and relation row in
                    // #ListingForProductCode. A SKU tied to several products therefore appears
                    // once per product.
                    skuSelect = "#ListingForProductCode";
                    // FBA quantities, except Unsellable, are multiplied by isnull(R.Qty,1): 5
                    // fulfillable units of a SKU whose relation has Qty 2 count as 10 of that
                    // product. In ProductCode mode, ParentProductCode is the parent item's code
                    // and may be null. In other modes it falls back to the product code and then
                    // to the SKU, which matches the ParentProductCode tip.
                    skuSelectGroup = "L.SellerID,L.Asin1 ASIN,\r\n                            L.PASIN PASIN,\r\n                            L.SellerSKU,L.Currency Currency,ac.MarketplaceName MarketPlaceName,\r\n                            isnull(R.ProductCode, L.SellerSKU) ProductCode,L.SmallImageUrl," + (input.SearchType == "ProductCode" ? "e.ProductCode" : "isnull(e.ProductCode,isnull(R.ProductCode, L.SellerSKU))") + " ParentProductCode,\r\n                            isnull(R.Qty,1) RelatedQty,isnull(L.Price,0) CurrentPrice,\r\n                            isnull(a.afnFulfillableQuantity,0)*isnull(R.Qty,1) Fulfillable,isnull(a.afnInboundWorkingQuantity,0)*isnull(R.Qty,1) Working,isnull(a.afnInboundShippedQuantity,0)*isnull(R.Qty,1) Inbound,\r\n                            isnull(a.afnReservedQuantity,0)*isnull(R.Qty,1) Reserved,isnull(a.afnInboundReceivingQuantity,0)*isnull(R.Qty,1) Receiving,isnull(a.afnUnsellableQuantity,0) Unsellable,\r\n                            c.CName ProductTypeName,L.Rank2 SmallTypeRank,s.TotalStar,L.Lister,P.DeptCode,\r\n                            L.Flagged Flagged,F.FlagName FlagName,F.bgColor bgColor,L.ItemName Title,\r\n                            P.EName ProductCName,P.CName ProductName";
                    // After the product-level table, a slim #ListingForSku (SellerID, SellerSKU,
                    // max CurrentPrice) is derived from it. It is needed because the ranking and
                    // overall-total queries join #ListingForSku whenever filters are active, in
                    // every mode. Blank currencies in #ListingForProductCode are then filled.
                    skuUpdateCurrencyWhere = "\r\n                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku\r\n                            select SellerID, SellerSKU,max(CurrentPrice) CurrentPrice\r\n                            into #ListingForSku\r\n                            from #ListingForProductCode \r\n                            group by SellerID,SellerSKU\r\n\r\n                        update L set L.Currency =   c.Currency from  #ListingForProductCode L\r\n                        inner join #CurrencyData c on c.SellerID = L.SellerID\r\n                        where L.Currency is null or L.Currency = ''\r\n                            ";
                }
                // Listing query. Relation rows must have site 'amazon'. SellerSKU is compared with
                // R.SKU case-insensitively but with the FBA inventory sku case-sensitively. An
                // unflagged listing compares as -1 against the FlagCode list. ProductCName filters
                // P.EName and ProductName filters P.CName, both by substring; type, flag and
                // department use the quoted lists. skuUpdateCurrencyWhere must stay the last
                // fragment.
                sql = sql + "if exists(select * from tempdb..sysobjects where id = object_id('tempdb.." + skuSelect + "'))  drop table  " + skuSelect + "\r\n                            select " + skuSelectGroup + "\r\n                            into " + skuSelect + "\r\n                            from Amazon_Listing L With (NoLock)\r\n                            left join Amazon_Account ac on ac.SellerID = L.SellerID\r\n                             left join Flag F on L.Flagged = F.FlagCode  \r\n                             left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'\r\n                             left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode  \r\n                             left join BizProductItem e on P.ParentRecordID = e.RecordID\r\n                             left join CodeProductType c on c.Code = P.ProductTypeCode \r\n                             left join Amazon_ReviewSummary s WITH(NOLOCK) on L.SellerID = s.SellerID and L.Asin1 = s.ASIN\r\n                             left join Amazon_FBA_Inventory a on a.sellerID = L.SellerID and a.asin = L.Asin1 and a.sku COLLATE Chinese_PRC_CS_AS = L.SellerSKU\r\n                            where " + (input.SellerId.Contains(",") ? "L.SellerID in (" + input.SellerId + ")" : "L.SellerID = " + input.SellerId) + "\r\n                            " + sql_SkuCondition + "\r\n                            " + sql_AsinCondition + "\r\n                            " + sql_PAsinCondition + "\r\n                            " + sql_ProductCodeCondition + "\r\n                            " + (!string.IsNullOrEmpty(input.ProductBrand) ? " and P.Brand like '%" + input.ProductBrand.Replace("'", "''") + "%'" : "") + "\r\n                            " + (!string.IsNullOrEmpty(input.ProductCName) ? " and P.EName like '%" + input.ProductCName.Replace("'", "''") + "%'" : "") + "\r\n                            " + (!string.IsNullOrEmpty(input.ProductName) ? " and P.CName like '%" + input.ProductName.Replace("'", "''") + "%'" : "") + "\r\n                            " + (!string.IsNullOrEmpty(input.ProductType) ? " and p.ProductTypeCode  in (" + input.ProductType + ") " : "") + "\r\n                            " + (!string.IsNullOrEmpty(input.FlagCode) ? " and isnull(L.Flagged,-1) in (" + input.FlagCode + ") " : "") + "\r\n                            " + (!string.IsNullOrEmpty(input.DeptCode) ? " and P.DeptCode in (" + input.DeptCode + ")" : "") + "\r\n                            " + sql_Lister + "\r\n                            " + skuUpdateCurrencyWhere + "\r\n                            \r\n                ";



                // Oselect is the bucket expression over PurchaseDate; its alias is stripped with
                // Replace wherever it is used for grouping. Day buckets use style 23, which gives
                // yyyy-mm-dd text. The C# side compares these PurchaseDate strings with bucket
                // keys from DateConvertForProductSaleDataStatistic, so both must produce identical
                // text.
                string Oselect = "CONVERT(varchar(20),ao.PurchaseDate,23) PurchaseDate";
                if (input.DayOrMonth == "week")
                {
                    // Week buckets are the year, a dash and the week number, with a Sunday moved
                    // back one week so that weeks run Monday to Sunday. For example, a Sunday that
                    // DATENAME puts in week 12 is labelled week 11. The Sunday test compares
                    // DATENAME(WEEKDAY) with the Chinese word for Sunday, so it only applies when
                    // the session returns Chinese weekday names.
                    Oselect = "(DATENAME(Year,ao.PurchaseDate) + '-' + convert(varchar(10),(case when DATENAME(WEEKDAY,ao.PurchaseDate) != '星期日' then DATENAME(WEEK,ao.PurchaseDate) else (DATENAME(WEEK,ao.PurchaseDate)-1) end))) PurchaseDate";
                }
                else if (input.DayOrMonth == "month")
                {
                    // Month buckets are the year, a dash and DATENAME(Month), which is the month
                    // name as the session language spells it.
                    Oselect = "(DATENAME(Year,ao.PurchaseDate) + '-' + DATENAME(Month,ao.PurchaseDate)) PurchaseDate";
                }
                // #SkuSaleQtyPerDay sums order lines per seller, SKU (compared case-sensitively)
                // and bucket WITH ROLLUP. Every rollup row is labelled 总计 (grand total), including
                // the per-seller and all-seller rows whose SellerSKU or SellerID is null; later
                // queries exclude those rows or never join them. SaleMoney uses the report unit
                // price itemprice/quantity times OrderedQuantity, or 0 when no report line with
                // quantity above 0 matches. Units priced at 0 this way are counted in
                // WithoutReportSaleQty. The date range runs from midnight of StartTime up to the
                // midnight after EndTime.
                sql = sql + "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay\r\n                            select ao.SellerID,i.SellerSKU  COLLATE Chinese_PRC_CS_AS SellerSKU,case grouping(" + Oselect.Replace(" PurchaseDate", "") + ")\r\n                                    when 0 then " + Oselect.Replace(" PurchaseDate", "") + "\r\n\t\t\t                        when 1 then  '总计'\r\n                                    end as PurchaseDate,sum(i.OrderedQuantity) SaleQty,convert(decimal(18,2),sum(isnull(r.itemprice/r.quantity*i.OrderedQuantity, 0))) SaleMoney,\r\n                            convert(decimal(18,2),max(r.itemprice/r.quantity)) TodayPrice,\r\n                            max(ao.OrderCurrency) Currency,convert(decimal(18,2),0) USDSaleMoney,sum(case when r.quantity is null then i.OrderedQuantity else 0 end) WithoutReportSaleQty\r\n                            into #SkuSaleQtyPerDay\r\n\t\t\t                from Amazon_Orders ao \r\n                            inner  join Amazon_OrderItems i on i.OrderID = ao.OrderId\r\n                            left  join Amazon_AllOrdersReport r on i.OrderItemId = r.AmazonOrderItemCode and r.quantity>0\r\n                            where 1 = 1\r\n                            and "
                    + (input.SellerId.Contains(",") ? "ao.SellerID in (" + input.SellerId + ")" : "ao.SellerID = " + input.SellerId)
                    + "\r\n                            and ao.PurchaseDate >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + "' and ao.PurchaseDate < '" + input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + "'\r\n                            and ao.OrderStatus != 'Canceled'\r\n                            "
                    + (!input.IncludePending ? " and ao.OrderStatus != 'Pending'" : "") + "\r\n                            "
                    + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Pending Refund'" : "") + "\r\n                            "
                    + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Refunded'" : "") + "\r\n                            "
                    + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = '" + input.Fulfillment.Replace("'", "''") + "'" : "")
                    + "\r\n                            group by ao.SellerID,i.SellerSKU  COLLATE Chinese_PRC_CS_AS," + Oselect.Replace(" PurchaseDate", "")
                    + "\r\n                            with Rollup\r\n\r\n                        update o set o.SaleMoney = o.SaleMoney + isnull(o.TodayPrice,isnull(L.Price,0))*o.WithoutReportSaleQty from #SkuSaleQtyPerDay o\r\n\t\t\t\t\t\t\tinner join Amazon_Listing L on o.SellerID = L.SellerID and o.SellerSKU  COLLATE Chinese_PRC_CS_AS = L.SellerSKU\r\n                        where o.WithoutReportSaleQty > 0\r\n\r\n                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao\r\n                        inner join #CurrencyData c on c.SellerID = ao.SellerID\r\n                        where ao.Currency is null or ao.Currency = ''\r\n\r\n\t\t\t\t\t\tdeclare @usRate decimal(18, 4)\r\n\t\t\t\t\t\tselect @usRate = Rate from CodeCurrency where CName = 'USD'\r\n\r\n\t\t\t\t\t\tupdate ao set ao.USDSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@usRate) from  #SkuSaleQtyPerDay ao\r\n                        inner join CodeCurrency c on c.CName = ao.Currency\r\n                ";


                // pageData will hold the ORDER BY of the ROW_NUMBER that ranks groups; each layout
                // branch below chooses it from totalOrderBy and totalOrderType.
                var pageData = "";
                // SaleQty is the default ranking column, so under desc the groups that sold the
                // most units come first.
                var totalOrderBy = "SaleQty";
                // The direction is asc if DataSort contains asc anywhere; otherwise it is desc,
                // which also covers an empty DataSort.
                var totalOrderType = input.DataSort.Contains("asc") ? "asc" : "desc";
                // A DataSort that names a bucket column (its text contains -, /, 周 week or 月
                // month), the total (合计) or the average (平均销量) keeps SaleQty as the ranking
                // column. The ranking query then decides which SaleQty that means. Any other name
                // is used only if it consists of letters, digits and underscores. So Fulfillable
                // desc ranks by Fulfillable, while a name with spaces or symbols falls back to
                // SaleQty.
                if (!string.IsNullOrEmpty(input.DataSort) &&
                    !input.DataSort.Contains("-") &&
                    !input.DataSort.Contains("/") &&
                    !input.DataSort.Contains("周") &&
                    !input.DataSort.Contains("月") &&
                    !input.DataSort.Contains("平均销量") &&
                    !input.DataSort.Contains("合计"))
                {
                    var sortColumn = input.DataSort.Replace("asc", "").Replace("desc", "").Trim();
                    if (sortColumn.Length > 0 && sortColumn.All(c => char.IsLetterOrDigit(c) || c == '_'))
                    {
                        totalOrderBy = sortColumn;
                    }
                }
                // When IsSum merges sellers that use more than one currency, amounts are summed in
                // USD and the currency is labelled USD. Otherwise SaleMoney and the listing
                // currency are used as stored.
                var saleMoneyColumn = input.IsSum ? "(case when @CurrencyCount>1 then USDSaleMoney else SaleMoney end)" : "SaleMoney";
                var currencyStr = (input.IsSum ? "(case when @CurrencyCount>1 then 'USD' else max(L.Currency) end) Currency" : "max(L.Currency) Currency");
                var select = "";
                var selectInGrouup = "";
                //关联
                var joinTable = "inner join #ListingForSku L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                // Shared middle of every page-row select. It starts and ends with a comma so it
                // fits between the key columns and the product-code column. Text attributes take
                // max across the grouped listings, while FBA quantities are summed.
                var selectColumnText = "," + currencyStr + @",max(L.Flagged) Flagged,max(L.FlagName) FlagName,max(L.bgColor) bgColor,max(L.MarketPlaceName) MarketPlaceName,max(L.Title) Title,max(L.ProductTypeName) ProductTypeName
                                                ,max(L.SmallTypeRank) SmallTypeRank,max(L.TotalStar) TotalStar,max(L.Lister) Lister,max(L.DeptCode) DeptCode,max(L.SmallImageUrl) SmallImageUrl
                                                ,max(L.CurrentPrice) CurrentPrice,sum(L.Fulfillable) Fulfillable,sum(L.Working) Working,sum(L.Inbound) Inbound,sum(L.Reserved) Reserved,sum(L.Receiving) Receiving,sum(L.Unsellable) Unsellable,";
                // Per-layout pieces. select and selectInGrouup shape the ranking; selectOne and
                // select2 shape the page rows; selecGrouup and selectTotal shape the page bucket
                // rows. The selectIn* and selecGrouup2 pieces shape the detail rows, which are
                // built only for IsSum, PASIN and ParentProductCode. tableColumnList fixes the
                // order of the key columns in the output.
                var selectOne = "";
                var select2 = "";
                var selecGrouup = "";
                var selectTotal = "";
                var selectInObColumn = "";
                var selectInOb = "";
                var selecGrouup2 = "";
                var selectInTotal = "";
                //表格的列
                List<string> tableColumnList = new List<string>();

                if (input.SearchType == "SellerSKU")
                {
                    // When a SellerSKU layout sorts by SaleQty, SellerSKU or SellerID, the ranking
                    // needs nothing from the listing table, so the join is dropped. Other layouts
                    // keep it because their key columns come from L.
                    if (totalOrderBy == "SaleQty" || totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                    {
                        joinTable = "";
                    }

                    if (!input.IsSum)
                    {
                        // Per seller and SKU, the ranking needs no group by, because ao already
                        // has one row per pair.
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "SellerSKU", "ASIN", "PASIN", "ProductCode" };
                        select = "ao.SellerID,ao.SellerSKU";
                        // stuff(... for xml path(''),1,1,'') joins values with a leading comma and
                        // then cuts that first comma, so ,P1,P2 becomes P1,P2. Product names come
                        // from the relation row whose ItemIndex is '1'.
                        selectOne = "pa.SellerID,pa.SellerSKU,max(L.ASIN) ASIN,\r\n                            max(L.PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + ProductCode from ListingSkuRelational p where  p.SKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU and p.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from  ListingSkuRelational R   With (NoLock) \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = pa.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from  ListingSkuRelational R   With (NoLock) \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = pa.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by pa.SellerID,pa.SellerSKU\r\n                    ";
                        selecGrouup = "pa.SellerID,pa.SellerSKU";
                        // Joining the page to #SkuSaleQtyPerDay on seller and SKU brings in both
                        // the bucket rows and each pair's 总计 row. Per-seller and all-seller rollup
                        // rows have a null SKU, so they never match this equality join.
                        selectTotal = " inner join #SkuSaleQtyPerDay o on pa.SellerID = o.SellerID and pa.SellerSKU = o.SellerSKU\r\n                            group by pa.SellerID,pa.SellerSKU,o.PurchaseDate";
                        // This layout has no group by, so a SaleQty sort ranks by the ao or aoi
                        // value directly, and SellerSKU and SellerID are qualified with ao. Any
                        // other column name resolves against L from joinTable.
                        if (totalOrderBy == "SaleQty")
                        {
                            pageData = totalOrderBy + " " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                        {
                            pageData = "ao." + totalOrderBy + " " + totalOrderType;
                        }
                        else
                        {
                            pageData = totalOrderBy + " " + totalOrderType;
                        }
                    }
                    else
                    {
                        // One row per SKU across sellers. Rows from several sellers are grouped,
                        // so the ranking uses aggregates: sum for SaleQty and Fulfillable, and max
                        // for other columns.
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerSKU", "SellerID", "ASIN", "PASIN", "ProductCode" };
                        select = "ao.SellerSKU";
                        // The ranking groups ao rows by SKU alone, merging sellers.
                        selectInGrouup = " group by ao.SellerSKU";

                        // Detail layout for a merged SKU: one detail row per seller of each page
                        // SKU, read into dataTable2 and returned as DetailTableData.
                        selectInObColumn = "L.SellerID,pa.SellerSKU,max(L.ASIN) ASIN,\r\n                            max(L.PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + ProductCode from ListingSkuRelational p where  p.SKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU and p.SellerID = L.SellerID for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from  ListingSkuRelational R   With (NoLock) \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from  ListingSkuRelational R   With (NoLock) \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForSku L on L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by L.SellerID,pa.SellerSKU\r\n                    ";
                        selecGrouup2 = "o.SellerID,pa.SellerSKU";
                        selectInTotal = " inner join #SkuSaleQtyPerDay o on pa.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by o.SellerID,pa.SellerSKU,o.PurchaseDate";

                        // In a merged row, SellerID is the comma list of every seller whose
                        // #ListingForSku holds the SKU.
                        selectOne = "stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.SellerSKU  collate Chinese_PRC_CS_AS= pa.SellerSKU for xml path('')),1,1,'') SellerID,pa.SellerSKU,max(L.ASIN) ASIN,\r\n                            max(L.PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + p.ProductCode from #ListingForSku s left join ListingSkuRelational p on p.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = p.SKU where  s.SellerSKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join  ListingSkuRelational R   With (NoLock)  on R.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and  s.SellerSKU COLLATE Chinese_PRC_CS_AS =  pa.SellerSKU) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName  from #ListingForSku s left join  ListingSkuRelational R   With (NoLock)  on R.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and  s.SellerSKU COLLATE Chinese_PRC_CS_AS =  pa.SellerSKU) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by pa.SellerSKU\r\n                    ";
                        selecGrouup = "pa.SellerSKU";
                        // Bucket rows of a merged SKU sum every seller's rows, joining through
                        // #ListingForSku to find the sellers that list the SKU.
                        selectTotal = "inner join #ListingForSku L on L.SellerSKU  COLLATE Chinese_PRC_CS_AS = pa.SellerSKU\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and pa.SellerSKU = o.SellerSKU\r\n                            group by pa.SellerSKU,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU")
                        {
                            pageData = "ao.SellerSKU " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerID")
                        {
                            pageData = "max(ao.SellerID) " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                }
                else if (input.SearchType == "ASIN")
                {
                    // ASIN layouts group listing rows by the ASIN taken from L, so joinTable stays
                    // in place even for a SaleQty sort. The SKUs and product codes under an ASIN
                    // are shown as comma lists.
                    if (!input.IsSum)
                    {
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "ASIN", "SellerSKU", "PASIN", "ProductCode" };
                        select = "ao.SellerID,ASIN";
                        selectInGrouup = " group by ao.SellerID,ASIN";

                        selectOne = "pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = pa.SellerID and p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,\r\n                            max(PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = pa.ASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  pa.ASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  pa.ASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.ASIN  = pa.ASIN\r\n                             group by pa.SellerID,pa.ASIN\r\n                    ";
                        selecGrouup = "pa.SellerID,pa.ASIN";
                        // The bucket rows for an ASIN sum the rows of all that seller's SKUs that
                        // carry the ASIN.
                        selectTotal = "inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.ASIN = pa.ASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS  = o.SellerSKU\r\n                            group by pa.SellerID,pa.ASIN,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerID")
                        {
                            pageData = "ao.SellerID " + totalOrderType;
                        }
                        else if (totalOrderBy == "ASIN")
                        {
                            pageData = "ASIN " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU")
                        {
                            pageData = "max(ao.SellerSKU) " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                    else
                    {
                        // Merged ASIN: the ranking groups by ASIN alone, and the detail rows split
                        // each ASIN by seller.
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "ASIN", "SellerID", "SellerSKU", "PASIN", "ProductCode" };
                        select = "ASIN";
                        selectInGrouup = " group by ASIN";

                        selectInObColumn = "L.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = L.SellerID and p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,\r\n                            max(PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = pa.ASIN for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.ASIN =  pa.ASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.ASIN =  pa.ASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForSku L on L.ASIN  = pa.ASIN\r\n                             group by L.SellerID,pa.ASIN\r\n                    ";
                        selecGrouup2 = "L.SellerID,pa.ASIN";
                        selectInTotal = "inner join #ListingForSku L on L.ASIN = pa.ASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by L.SellerID,pa.ASIN,o.PurchaseDate";
                        selectOne = "stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,\r\n                            max(PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku L left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  L.ASIN  = pa.ASIN for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku L left join ListingSkuRelational R   With (NoLock)  on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and L.ASIN =  pa.ASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku L left join ListingSkuRelational R With (NoLock)  on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and L.ASIN =  pa.ASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.ASIN   = pa.ASIN\r\n                             group by pa.ASIN\r\n                    ";
                        selecGrouup = "pa.ASIN";
                        selectTotal = "inner join #ListingForSku L on L.ASIN = pa.ASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.ASIN,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                        {
                            pageData = "max(ao." + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "ASIN")
                        {
                            pageData = "ASIN " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                }
                else if (input.SearchType == "PASIN")
                {
                    // select is overwritten in both branches below. PASIN layouts group by the
                    // PASIN stored in #ListingForSku, which already holds the ASIN when a listing
                    // has no parent.
                    select = "SellerID,PASIN";
                    if (!input.IsSum)
                    {
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "PASIN", "ASIN", "SellerSKU", "ProductCode" };
                        select = "ao.SellerID,PASIN";
                        selectInGrouup = " group by ao.SellerID,PASIN";

                        // The non-merged PASIN layout still has a detail table. Each seller's
                        // parent ASIN is split into its child ASINs, one detail row per ASIN.
                        selectInObColumn = "pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where p.SellerID = pa.SellerID and  p.ASIN = L.ASIN for xml path('')),1,1,'') SellerSKU, ASIN,\r\n                            max(pa.PASIN) PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = L.ASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  L.ASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R   With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  L.ASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN\r\n                             group by pa.SellerID,ASIN\r\n                    ";
                        selecGrouup2 = "pa.SellerID,L.ASIN";
                        selectInTotal = "inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.SellerID,L.ASIN,o.PurchaseDate";

                        selectOne = "pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where p.SellerID = pa.SellerID and  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where p.SellerID = pa.SellerID and  p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,\r\n                            pa.PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.PASIN =  pa.PASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.PASIN =  pa.PASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN  = pa.PASIN\r\n                             group by pa.SellerID,pa.PASIN\r\n                    ";
                        selecGrouup = "pa.SellerID,pa.PASIN";
                        selectTotal = "inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.SellerID,pa.PASIN,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerID")
                        {
                            pageData = "ao.SellerID " + totalOrderType;
                        }
                        else if (totalOrderBy == "PASIN")
                        {
                            pageData = "PASIN " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU")
                        {
                            pageData = "max(ao.SellerSKU) " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                    else
                    {
                        // Merged PASIN: the ranking groups by PASIN alone, and the detail rows
                        // split each parent ASIN by seller.
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "PASIN", "SellerID", "ASIN", "SellerSKU", "ProductCode" };
                        select = "PASIN";
                        selectInGrouup = " group by PASIN";

                        selectInObColumn = "L.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = L.SellerID and p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where  p.SellerID = L.SellerID and p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,\r\n                            pa.PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN  for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and  s.PASIN =  pa.PASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and  s.PASIN =  pa.PASIN) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForSku L on L.PASIN = pa.PASIN\r\n                             group by L.SellerID,pa.PASIN\r\n                    ";
                        selecGrouup2 = "L.SellerID,pa.PASIN";
                        selectInTotal = "inner join #ListingForSku L on L.PASIN = pa.PASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS= o.SellerSKU\r\n                            group by L.SellerID,pa.PASIN,o.PurchaseDate";
                        selectOne = "stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,\r\n                            pa.PASIN\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tstuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN for xml path('')),1,1,'') ProductCode,\r\n\t\t\t\t\t\t\t(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.PASIN =  pa.PASIN) ProductCName,\r\n\t\t\t\t\t\t\t(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU \r\n                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  \r\n\t\t\t\t\t\t\t where R.site = 'amazon' and R.ItemIndex = '1' and s.PASIN =  pa.PASIN) ProductName     \r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForSku L on L.PASIN = pa.PASIN\r\n                             group by pa.PASIN\r\n                    ";
                        selecGrouup = "pa.PASIN";
                        selectTotal = "inner join #ListingForSku L on L.PASIN = pa.PASIN\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS= o.SellerSKU\r\n                            group by pa.PASIN,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                        {
                            pageData = "max(ao." + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "PASIN")
                        {
                            pageData = "PASIN " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                }
                else if (input.SearchType == "ProductCode")
                {
                    // Product layouts rank against #ListingForProductCode, so a sold SKU linked to
                    // two products counts once under each product.
                    if (!input.IsSum)
                    {
                        // Combo export adds IsCombo and ChildProductCode columns after
                        // ProductCode.
                        if (input.isExportComboProduct)
                        {
                            tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "ProductCode", "IsCombo", "ChildProductCode", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                        }
                        else
                        {
                            tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "ProductCode", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                        }
                        select = "ao.SellerID,ProductCode";
                        selectInGrouup = " group by ao.SellerID,ProductCode";
                        // joinTable switches to the product-level table so that ProductCode is
                        // available for grouping and ranking.
                        joinTable = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                        selectOne = "pa.SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        // For combo export, the derived table p lists the products that are
                        // combos. A non-null max(p.ProductCode) then marks the page row as a
                        // combo, shown as 是 (yes) or 否 (no), in the combo select further down.
                        select2 = " left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ProductCode  = pa.ProductCode\r\n                            " + (input.isExportComboProduct ? "left join (select P.ProductCode from BizComboProduct b left join BizProductItem P on P.RecordID = b.PRecordID) p on p.ProductCode = L.ProductCode" : "") + "\r\n                             group by pa.SellerID,pa.ProductCode\r\n                    ";
                        selecGrouup = "pa.SellerID,pa.ProductCode";
                        // Bucket rows sum the sales of every SKU linked to the product;
                        // JustPagingForKRCode later scales each sale by RelatedQty.
                        selectTotal = "inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ProductCode = pa.ProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.SellerID,pa.ProductCode,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerID")
                        {
                            pageData = "ao.SellerID " + totalOrderType;
                        }
                        else if (totalOrderBy == "ProductCode")
                        {
                            pageData = "ProductCode " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU")
                        {
                            pageData = "max(ao.SellerSKU) " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                    else
                    {
                        if (input.isExportComboProduct)
                        {
                            tableColumnList = new List<string>() { "rows", "SmallImageUrl", "ProductCode", "IsCombo", "ChildProductCode", "SellerID", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                        }
                        else
                        {
                            tableColumnList = new List<string>() { "rows", "SmallImageUrl", "ProductCode", "SellerID", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                        }
                        select = "ProductCode";
                        selectInGrouup = " group by ProductCode";
                        joinTable = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                        selectInObColumn = "L.SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForProductCode L on L.ProductCode  = pa.ProductCode\r\n                             group by L.SellerID,pa.ProductCode\r\n                    ";
                        selecGrouup2 = "L.SellerID,pa.ProductCode";
                        selectInTotal = "inner join #ListingForProductCode L on L.ProductCode = pa.ProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by L.SellerID,pa.ProductCode,o.PurchaseDate";
                        selectOne = "stuff((select distinct ',' + SellerID from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForProductCode L on L.ProductCode  = pa.ProductCode\r\n                    " + (input.isExportComboProduct ? "left join (select P.ProductCode from BizComboProduct b left join BizProductItem P on P.RecordID = b.PRecordID) p on p.ProductCode = L.ProductCode" : "") + "\r\n                             group by pa.ProductCode\r\n                    ";
                        selecGrouup = "pa.ProductCode";
                        selectTotal = "inner join #ListingForProductCode L on L.ProductCode = pa.ProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU COLLATE Chinese_PRC_CS_AS  = o.SellerSKU\r\n                            group by pa.ProductCode,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                        {
                            pageData = "max(ao." + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "ProductCode")
                        {
                            pageData = "ProductCode " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                }
                else if (input.SearchType == "ParentProductCode")
                {
                    // Parent-product layouts group by ParentProductCode. The non-merged form still
                    // builds a detail table that splits each parent into its product codes within
                    // each seller.
                    if (!input.IsSum)
                    {
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "SellerID", "ParentProductCode", "ProductCode", "SellerSKU", "ASIN", "PASIN" };
                        select = "ao.SellerID,ParentProductCode";
                        selectInGrouup = " group by ao.SellerID,ParentProductCode";
                        joinTable = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  collate Chinese_PRC_CS_AS = ao.SellerSKU";
                        selectInObColumn = "pa.SellerID,ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ProductCode = L.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ProductCode = L.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(pa.ParentProductCode) ParentProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode\r\n                             group by pa.SellerID,ProductCode\r\n                    ";
                        selecGrouup2 = "pa.SellerID,ProductCode";
                        selectInTotal = "inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.SellerID,ProductCode,o.PurchaseDate";

                        // In a parent row, ProductCode is the comma list of the child product
                        // codes under that parent for the seller.
                        selectOne = "pa.SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode  = pa.ParentProductCode\r\n                             group by pa.SellerID,pa.ParentProductCode\r\n                    ";
                        selecGrouup = "pa.SellerID,pa.ParentProductCode";
                        selectTotal = "inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.SellerID,pa.ParentProductCode,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerID")
                        {
                            pageData = "ao.SellerID " + totalOrderType;
                        }
                        else if (totalOrderBy == "ParentProductCode")
                        {
                            pageData = "ParentProductCode " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU")
                        {
                            pageData = "max(ao.SellerSKU) " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                    else
                    {
                        // Merged parent product: the ranking groups by parent code alone, and the
                        // detail rows split each parent by seller.
                        tableColumnList = new List<string>() { "rows", "SmallImageUrl", "ParentProductCode", "SellerID", "ProductCode", "SellerSKU", "ASIN", "PASIN" };
                        select = "ParentProductCode";
                        selectInGrouup = " group by ParentProductCode";
                        joinTable = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                        selectInObColumn = "L.SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        selectInOb = " left join #ListingForProductCode L on L.ParentProductCode  = pa.ParentProductCode\r\n                             group by L.SellerID,pa.ParentProductCode\r\n                    ";
                        selecGrouup2 = "L.SellerID,pa.ParentProductCode";
                        selectInTotal = "inner join #ListingForProductCode L on L.ParentProductCode = pa.ParentProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by L.SellerID,pa.ParentProductCode,o.PurchaseDate";
                        selectOne = "stuff((select distinct ',' + SellerID from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode\r\n                           " + selectColumnText + "\r\n\t\t\t\t\t\t\tmax(ProductCName) ProductCName,\r\n\t\t\t\t\t\t\tmax(ProductName) ProductName\r\n\t\t\t\t\t\t\t";
                        select2 = " left join #ListingForProductCode L on  L.ParentProductCode  = pa.ParentProductCode\r\n                             group by pa.ParentProductCode\r\n                    ";
                        selecGrouup = "pa.ParentProductCode";
                        selectTotal = "inner join #ListingForProductCode L on L.ParentProductCode = pa.ParentProductCode\r\n                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU\r\n                            group by pa.ParentProductCode,o.PurchaseDate";
                        if (totalOrderBy == "SaleQty" || totalOrderBy == "Fulfillable")
                        {
                            pageData = "sum(" + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "SellerSKU" || totalOrderBy == "SellerID")
                        {
                            pageData = "max(ao." + totalOrderBy + ") " + totalOrderType;
                        }
                        else if (totalOrderBy == "ParentProductCode")
                        {
                            pageData = "ParentProductCode " + totalOrderType;
                        }
                        else
                        {
                            pageData = "max(" + totalOrderBy + ") " + totalOrderType;
                        }
                    }
                }


                // dataTable becomes TableData. dataTable2 becomes DetailTableData and receives
                // columns only under the same condition that builds the detail result sets: IsSum,
                // PASIN or ParentProductCode.
                DataTable dataTable = new DataTable();
                DataTable dataTable2 = new DataTable();
                // Attribute columns placed after the key columns in every layout.
                // DataClickSearchContent carries the row's key value so the screen can search by
                // it.
                List<string> listFixWithColumn = new List<string>() { "Flagged", "FlagName", "bgColor", "MarketPlaceName", "ProductCName", "ProductName", "Title", "ProductTypeName"
                                                                                                                ,"SmallTypeRank","TotalStar","Lister","DeptCode","CurrentPrice","Currency","Fulfillable","Working","Inbound","Reserved","Receiving","Unsellable","DataClickSearchContent" };


                // DynamicColumns tells the screen which columns to show and in what order: key
                // columns, visible attributes, the sales curve, one column per bucket, then the
                // total and the average.
                OtherDataNewDto otherData = new OtherDataNewDto();
                otherData.DynamicColumns = new List<DynamicColumnDto>();

                //列对应的标题
                var columnTitleKeyValue = new Dictionary<string, string>();
                // Column titles; a column without an entry here is titled with its raw name.
                columnTitleKeyValue.Add("SmallImageUrl", "图片");
                columnTitleKeyValue.Add("SellerSKU", "SKU");
                columnTitleKeyValue.Add("SellerID", "店铺");
                columnTitleKeyValue.Add("ASIN", "ASIN");
                columnTitleKeyValue.Add("PASIN", "父ASIN");
                columnTitleKeyValue.Add("ProductCode", "产品编号");
                columnTitleKeyValue.Add("ParentProductCode", "父产品编号");
                columnTitleKeyValue.Add("ProductCName", "产品中文名");
                columnTitleKeyValue.Add("ProductName", "产品名称");
                columnTitleKeyValue.Add("Title", "标题");
                columnTitleKeyValue.Add("ProductTypeName", "产品分类");
                columnTitleKeyValue.Add("SmallTypeRank", "小类排名");
                columnTitleKeyValue.Add("TotalStar", "评分");
                columnTitleKeyValue.Add("Lister", "业务员");
                columnTitleKeyValue.Add("DeptCode", "开发员");
                columnTitleKeyValue.Add("Fulfillable", "FBA可售");
                columnTitleKeyValue.Add("Inbound", "在途");
                columnTitleKeyValue.Add("Reserved", "预留");
                columnTitleKeyValue.Add("Receiving", "接收中");

                //列对应的tips
                var columnTipsKeyValue = new Dictionary<string, string>();
                // Tooltips. The list columns say that multiple values are comma separated, and
                // PASIN and ParentProductCode explain their fallback to the item itself. The FBA
                // columns warn that summing across stores simply adds quantities, so shared
                // European FBA stock is counted more than once.
                columnTipsKeyValue.Add("SellerSKU", "多个SKU以逗号隔开");
                columnTipsKeyValue.Add("ASIN", "多个ASIN以逗号隔开");
                columnTipsKeyValue.Add("ProductCode", "多个产品编号以逗号隔开");
                columnTipsKeyValue.Add("PASIN", "父ASIN：按父ASIN统计时，如果ASIN没有父ASIN，则父ASIN取ASIN本身");
                columnTipsKeyValue.Add("ParentProductCode", "父产品：如果产品编号没有父产品，则父产品编号取产品编号本身");
                columnTipsKeyValue.Add("Fulfillable", "FBA可售<br>提示：<br>由于欧洲店铺FBA库存相同，多店铺汇总时，只做了简单加和，欧洲店铺的FBA库存会重复计算。");
                columnTipsKeyValue.Add("Inbound", "在途<br>提示：<br>由于欧洲店铺FBA库存相同，多店铺汇总时，只做了简单加和，欧洲店铺的FBA库存会重复计算。");
                columnTipsKeyValue.Add("Reserved", "预留<br>提示：<br>由于欧洲店铺FBA库存相同，多店铺汇总时，只做了简单加和，欧洲店铺的FBA库存会重复计算。");
                columnTipsKeyValue.Add("Receiving", "接受中<br>提示：<br>由于欧洲店铺FBA库存相同，多店铺汇总时，只做了简单加和，欧洲店铺的FBA库存会重复计算。");

                // flenSign counts visible columns as they are added, and the first four key
                // columns after rows are pinned to the left. In the per-seller SKU layout this
                // pins SmallImageUrl, SellerID, SellerSKU and ASIN.
                var flenSign = 1;
                foreach (var item in tableColumnList)
                {
                    dataTable.Columns.Add(item);

                    // This condition recurs wherever dataTable2 or the detail result sets are
                    // touched, so the detail table's columns match the rows later filled into it.
                    if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                    {
                        dataTable2.Columns.Add(item);
                    }
                    if (item != "rows")
                    {
                        // Key columns are sortable, except the image column, which is also
                        // narrower.
                        var dynamicColumn = new DynamicColumnDto
                        {
                            dataIndex = item,
                            slotName = item,
                            sorter = item == "SmallImageUrl" ? 0 : 1,
                            title = columnTitleKeyValue.Keys.Contains(item) ? columnTitleKeyValue[item] : item,
                            tips = columnTipsKeyValue.Keys.Contains(item) ? columnTipsKeyValue[item] : "",
                            width = (item == "SmallImageUrl" ? 60 : 110)
                        };
                        if (flenSign < 5)
                        {
                            dynamicColumn.@fixed = "left";
                        }
                        otherData.DynamicColumns.Add(dynamicColumn);
                        flenSign += 1;
                    }
                }

                foreach (var item in listFixWithColumn)
                {
                    // Rank, star and inventory columns are typed decimal, so they hold numbers
                    // rather than text and dataTable2's DataView sorts them numerically.
                    if (item == "SmallTypeRank" || item == "TotalStar" || item == "Fulfillable" || item == "Working" || item == "Inbound" || item == "Reserved" || item == "Receiving" || item == "Unsellable")
                    {
                        dataTable.Columns.Add(item, typeof(decimal));

                        if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                        {
                            dataTable2.Columns.Add(item, typeof(decimal));
                        }
                    }
                    else
                    {
                        dataTable.Columns.Add(item);

                        if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                        {
                            dataTable2.Columns.Add(item);
                        }
                    }
                    // The marketplace, flag fields, current price, currency, Working, Unsellable
                    // and DataClickSearchContent stay in the data but get no visible column.
                    if (item != "rows" && item != "MarketPlaceName" && item != "Flagged" && item != "FlagName" && item != "bgColor" && item != "CurrentPrice" && item != "Currency" && item != "Working" && item != "Unsellable" && item != "DataClickSearchContent")
                    {
                        var dynamicColumn = new DynamicColumnDto
                        {
                            dataIndex = item,
                            slotName = item,
                            sorter = 1,
                            title = columnTitleKeyValue.Keys.Contains(item) ? columnTitleKeyValue[item] : item,
                            tips = columnTipsKeyValue.Keys.Contains(item) ? columnTipsKeyValue[item] : "",
                            width = 100
                        };
                        otherData.DynamicColumns.Add(dynamicColumn);
                        flenSign += 1;
                    }
                }
                // A non-sortable sales curve column, placed between the attributes and the bucket
                // columns.
                var dynamicColumn12 = new DynamicColumnDto
                {
                    dataIndex = "SaleCurve",
                    slotName = "SaleCurve",
                    title = "销量曲线",
                    sorter = 0,
                    width = 80
                };
                otherData.DynamicColumns.Add(dynamicColumn12);

                // isBeginThanEnd is true when the range covers a full year, that is, when the
                // start plus one year falls on or before the end. It is passed to every
                // DateConvertForProductSaleDataStatistic call, so the header loop and the row
                // loops produce keys and names the same way.
                DateTime nextYearTime = input.StartTime.AddYears(1);

                bool isBeginThanEnd = nextYearTime.Date <= input.EndTime.Date;
                var tempDateTime = "";
                DataTable todayTable = new DataTable();
                var dateColumnCount = 0;
                var todayColumns = "";
                flenSign = 1;
                // Walks every day of the range. Consecutive days with the same bucket key (the
                // helper called with true) produce one column pair, named by the helper called
                // with false and IsReport. A 10-day range gives 10 pairs in day mode, and one pair
                // per week touched in week mode.
                for (var iDate = input.StartTime.Date; iDate <= input.EndTime.Date; iDate = iDate.AddDays(1))
                {
                    var thisTempDateTime = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, true, false);
                    if (string.IsNullOrEmpty(tempDateTime) || tempDateTime != thisTempDateTime)
                    {
                        tempDateTime = thisTempDateTime;
                        var thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, false, input.IsReport);
                        // When the sort column equals a bucket's screen name (the helper called
                        // with IsReport false), todayColumns keeps that bucket's key. The ranking
                        // uses it to read SaleQty for that bucket alone, so this loop must run
                        // before the ranking SQL is built.
                        if (input.DataSort.Replace("asc", "").Replace("desc", "").Trim() == DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, false, false))
                        {
                            todayColumns = thisTempDateTime;
                        }
                        // Each bucket gets an int quantity column and a decimal amount column
                        // whose name ends in 金额 (amount). The Contains checks stop a repeated name
                        // from adding a duplicate column.
                        if (!dataTable.Columns.Contains(thisColumnName))
                        {
                            dataTable.Columns.Add(thisColumnName, typeof(int));
                        }
                        if (!dataTable.Columns.Contains(thisColumnName + "金额"))
                        {
                            dataTable.Columns.Add(thisColumnName + "金额", typeof(decimal));
                        }
                        // todayTable mirrors the bucket columns and holds one footer row with
                        // totals across all filtered sales, not just the page.
                        if (!todayTable.Columns.Contains(thisColumnName))
                        {
                            todayTable.Columns.Add(thisColumnName, typeof(int));
                        }
                        if (!todayTable.Columns.Contains(thisColumnName + "金额"))
                        {
                            todayTable.Columns.Add(thisColumnName + "金额", typeof(decimal));
                        }

                        if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                        {
                            if (!dataTable2.Columns.Contains(thisColumnName))
                            {
                                dataTable2.Columns.Add(thisColumnName, typeof(int));
                            }
                            if (!dataTable2.Columns.Contains(thisColumnName + "金额"))
                            {
                                dataTable2.Columns.Add(thisColumnName + "金额", typeof(decimal));
                            }
                        }
                        // dateColumnCount is the number of buckets and serves as the divisor for
                        // the averages.
                        dateColumnCount += 1;
                        var dynamicColumn1 = new DynamicColumnDto
                        {
                            dataIndex = thisColumnName,
                            slotName = "Amount",
                            sorter = 1,
                            title = thisColumnName
                        };

                        // Week labels get a tooltip showing their Monday to Sunday range. The
                        // label, with <br> turned into $ and 周 removed, must split into a week
                        // number followed by a year, both integers. Other labels get no tip.
                        var tempNum = 0;
                        var tempDateText = thisColumnName.Replace("<br>", "$");
                        if (tempDateText.Contains("周") && tempDateText.Contains('$') && int.TryParse(tempDateText.Replace("周", "").Split('$')[0], out tempNum) && int.TryParse(tempDateText.Replace("周", "").Split('$')[1], out tempNum))
                        {
                            var tempYear = int.Parse(tempDateText.Replace("周", "").Split('$')[1]);
                            var tempWeeks = int.Parse(tempDateText.Replace("周", "").Split('$')[0]);
                            var tempBeginTime = input.StartTime;
                            var tempEndTime = input.EndTime;

                            // Sunday (DayOfWeek 0) is counted as 7, so monday1 lands on the first
                            // Sunday on or after January 1, or on January 1 itself when that is a
                            // Sunday. Week N ends on that Sunday plus 7×(N−1) days and starts six
                            // days earlier. Both ends are clamped to the requested range.
                            var oldYearOldDay = new DateTime(tempYear, 1, 1);
                            var oldYearOldDayDayWeekint = Convert.ToInt32(oldYearOldDay.DayOfWeek);
                            oldYearOldDayDayWeekint = oldYearOldDayDayWeekint == 0 ? 7 : oldYearOldDayDayWeekint;

                            var differentNumber = 7 - oldYearOldDayDayWeekint;

                            var monday1 = oldYearOldDay.AddDays(differentNumber);
                            // Example: if January 1 is a Wednesday (3), monday1 is the 5th. Week 1
                            // then runs from the 30th of the previous December to the 5th, and
                            // week 2 from the 6th to the 12th, unless StartTime or EndTime cut
                            // them short.
                            var tempEndTime1 = monday1.AddDays((tempWeeks - 1) * 7) < tempEndTime ? monday1.AddDays((tempWeeks - 1) * 7) : tempEndTime;
                            var tempStartTime1 = monday1.AddDays((tempWeeks - 2) * 7 + 1) > tempBeginTime ? monday1.AddDays((tempWeeks - 2) * 7 + 1) : tempBeginTime;

                            // When the clamped range crosses a year end, the tip keeps only the
                            // part inside one year. Week 1 shows January 1 to its end, and later
                            // weeks show their start to December 31.
                            if (tempEndTime1.Year != tempStartTime1.Year)
                            {
                                if (tempWeeks != 1)
                                {
                                    dynamicColumn1.tips = "<br>周一 ~ 周日：<br>" + tempStartTime1.ToString("yyyy-MM-dd") + " ~ " + new DateTime(tempEndTime1.Year, 1, 1).AddDays(-1).ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    dynamicColumn1.tips = "<br>周一 ~ 周日：<br>" + new DateTime(tempEndTime1.Year, 1, 1).ToString("yyyy-MM-dd") + " ~ " + tempEndTime1.ToString("yyyy-MM-dd");
                                }
                            }
                            else
                            {
                                dynamicColumn1.tips = "<br>周一 ~ 周日：<br>" + tempStartTime1.ToString("yyyy-MM-dd") + " ~ " + tempEndTime1.ToString("yyyy-MM-dd");
                            }
                        }

                        dynamicColumn1.width = 90;
                        otherData.DynamicColumns.Add(dynamicColumn1);
                        flenSign += 1;
                    }
                }
                // Total and average column pairs are appended after all the buckets, in every
                // table.
                dataTable.Columns.Add("合计", typeof(int));
                dataTable.Columns.Add("合计金额", typeof(decimal));
                dataTable.Columns.Add("平均销量", typeof(decimal));
                dataTable.Columns.Add("平均销量金额", typeof(decimal));

                // The tips tell users that in day mode the total and the average leave out today.
                // The row loops subtract today's sales only when the range ends today.
                var dynamicColumn2 = new DynamicColumnDto
                {
                    dataIndex = "合计",
                    slotName = "Amount",
                    sorter = 1,
                    title = "合计",
                    tips = "合计(按日统计时，不包含今日)",
                    width = 80
                };
                otherData.DynamicColumns.Add(dynamicColumn2);
                var dynamicColumn3 = new DynamicColumnDto
                {
                    dataIndex = "平均销量",
                    slotName = "Amount",
                    sorter = 1,
                    title = "平均销量",
                    tips = "平均销量(按日统计时，不包含今日)",
                    width = 80
                };
                otherData.DynamicColumns.Add(dynamicColumn3);
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    dataTable2.Columns.Add("合计", typeof(int));
                    dataTable2.Columns.Add("合计金额", typeof(decimal));
                    dataTable2.Columns.Add("平均销量", typeof(decimal));
                    dataTable2.Columns.Add("平均销量金额", typeof(decimal));
                }
                todayTable.Columns.Add("合计", typeof(int));
                todayTable.Columns.Add("合计金额", typeof(decimal));
                todayTable.Columns.Add("平均销量", typeof(decimal));
                todayTable.Columns.Add("平均销量金额", typeof(decimal));
                // Currency on the footer row lets the screen put a currency symbol in front of the
                // footer amounts.
                todayTable.Columns.Add("Currency");
                // Ranking. ao is each seller and SKU's 总计 row, so only pairs with at least one
                // qualifying order line in the range are ranked and shown. ao carries SaleQty, the
                // range total, when there is no sort or the sort is on the total or average. For a
                // bucket sort it does not, so SaleQty in the ORDER BY resolves to aoi.SaleQty,
                // that bucket's quantity, which is null for pairs with no sales in it. joinTable
                // adds listing columns, and selectInGrouup merges rows into the layout key.
                sql = sql + "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalPageData'))  drop table  #TotalPageData\r\n                            select ROW_NUMBER() over(order by " + pageData + ") as rows, " + select + "\r\n                            into #TotalPageData\r\n                            from (select p.SellerID,p.SellerSKU" + ((string.IsNullOrEmpty(input.DataSort) || input.DataSort.Contains("合计") || input.DataSort.Contains("平均销量")) ? ",p.SaleQty" : "") + " from #SkuSaleQtyPerDay p " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku s on p.SellerID = s.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = s.SellerSKU" : "") + " where p.PurchaseDate ='总计' and p.SellerID is not null and p.SellerSKU is not null) ao\r\n                            " +
                    (input.DataSort.Contains("-") || input.DataSort.Contains("/") || input.DataSort.Contains("周") || input.DataSort.Contains("月") ? " left join (select p.SellerID,p.SellerSKU,p.SaleQty from #SkuSaleQtyPerDay p " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku s on p.SellerID = s.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = s.SellerSKU" : "") + " where p.PurchaseDate ='" + todayColumns + "') aoi on aoi.SellerID = ao.SellerID and aoi.SellerSKU = ao.SellerSKU " : " ") + "\r\n                           " +
                    joinTable + "\r\n                            " +
                    selectInGrouup + "\r\n                            ";

                // Result set 0. TotalCount is the highest rank, which equals the number of ranked
                // groups; with no groups it is null and becomes 0 below.
                sql = sql + " select max(rows) TotalCount from #TotalPageData\r\n            ";

                // Result set 1: overall totals per bucket plus a rollup 总计 row, across all
                // filtered sales rather than just the page. Only non-total rows are read, so
                // nothing is counted twice. Amounts use USD whenever the sellers have several
                // currencies, whether or not IsSum is set.
                sql = sql + "\tselect case grouping(PurchaseDate)\r\n                            when 0 then PurchaseDate\r\n                            when 1 then  '总计'\r\n                            end as PurchaseDate,sum(SaleQty) SaleQty ,sum(case when @CurrencyCount>1 then USDSaleMoney else SaleMoney end) SaleMoney,(case when @CurrencyCount>1 then 'USD' else max(p.Currency) end) Currency\r\n                            from #SkuSaleQtyPerDay p\r\n                             " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku L on p.SellerID = L.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = L.SellerSKU" : "") + "\r\n                            where PurchaseDate != '总计'\r\n                            group by PurchaseDate\r\n                            with Rollup\r\n            ";
                // #PageData keeps the ranked rows of the requested page; Rowbegin and RowEnd are
                // both inclusive.
                sql = sql +
                    "\tif exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData\r\n                            select *\r\n                            into #PageData\r\n                            from #TotalPageData pa\r\n                            where rows between " + input.Rowbegin + " and " + input.RowEnd + "\r\n            ";

                // In product layouts, sold units are scaled by the relation quantity: 4 units of a
                // SKU whose relation Qty is 3 count as 12 of the product. SaleMoney is not scaled.
                var JustPagingForKRCode = "";
                if (input.SearchType == "ProductCode" || input.SearchType == "ParentProductCode")
                {
                    JustPagingForKRCode = " * L.RelatedQty ";
                }
                // Combo export: result sets 2 and 3 get one extra row for each component of a
                // combo product, placed right after the combo's own row.
                if (input.isExportComboProduct && input.SearchType == "ProductCode")
                {
                    #region 导出导出销售

                    #region 查询组合明细数据
                    // #ComboData lists each combo's component products with their amount (1 when
                    // null) and the combo's own product code.
                    sql = sql + @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ComboData'))  drop table  #ComboData
                            select p.ProductCode,p.CName ProductName,p.EName ProductCName,isnull(d.ProductAmount,1) ProductAmount,(select pd.ProductCode from BizProductItem pd where pd.RecordID = b.PRecordID) ComboProductCode 
                            into #ComboData
                            from BizComboProduct b
                            inner join BizComboProductDetail d on d.CRecordID = b.RecordID
                            left join BizProductItem P on P.RecordID = d.PRecordID
                            order by ComboProductCode desc
                ";
                    #endregion

                    #region select
                    // #ProductPageData holds the page rows with detailRow 0, the IsCombo flag and
                    // an empty ChildProductCode. A select into returns no result set, so the
                    // result-set numbering is unchanged.
                    sql = sql + @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ProductPageData'))  drop table  #ProductPageData
                            select " + (input.isExportComboProduct ? "max(pa.rows) rows,0 detailRow,(case when max(p.ProductCode) is null then '否' else '是' end) IsCombo,'' ChildProductCode," : "") + "" + selectOne + @"
                            into #ProductPageData
                            from #PageData pa
                            " + select2 + @"
                            order by max(pa.rows) asc
                        ";



                    // Result set 2 for combo export: the page rows plus one row per component,
                    // with detailRow 1, the component code in ChildProductCode and inventory
                    // multiplied by ProductAmount. The component select lists its columns by
                    // position, so it must keep the same count and order as the selectOne-based
                    // rows. UNION drops exact duplicates, and ordering by rows and then detailRow
                    // places components under their combo.
                    sql = sql + @"select * from (select * from #ProductPageData
                                union 
                                select pa.rows,1 detailRow,'' IsCombo,co.ProductCode ChildProductCode," + (input.IsSum ? "'' SellerID" : "pa.SellerID") + @",pa.ProductCode ProductCode,'' SellerSKU,'' ASIN,
                                '' PASIN, '' ParentProductCode,pa.CUrrency,'' Flagged,'' FlagName,'' bgColor,'' MarketPlaceName,'' Title,'' ProductTypeName
                                                ,null SmallTypeRank,null TotalStar,'' Lister,'' DeptCode,'' SmallImageUrl
                                                ,null CurrentPrice,pa.Fulfillable*co.ProductAmount Fulfillable,pa.Working*co.ProductAmount Working,pa.Inbound*co.ProductAmount Inbound,pa.Reserved*co.ProductAmount Reserved,
                                                pa.Receiving*co.ProductAmount Receiving,pa.Unsellable*co.ProductAmount Unsellable,co.ProductCName,co.ProductName
                                from #ProductPageData pa
                                inner join #ComboData co on co.ComboProductCode = pa.ProductCode
                                ) t
                                order by t.rows asc,t.detailRow asc
                ";
                    #endregion

                    #region groupBy
                    // Result set 3 for combo export: the page bucket rows with an empty
                    // ChildProductCode, plus the same rows per component with SaleQty and
                    // SaleMoney multiplied by ProductAmount. A combo that sells 3 in a bucket,
                    // with a component amount of 2, gives that component 6. SellerID is included
                    // only when the layout groups by seller.
                    sql = sql + @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ProductPageSaleData'))  drop table  #ProductPageSaleData
                            select " + selecGrouup + ",'' ChildProductCode,o.PurchaseDate,sum(SaleQty" + JustPagingForKRCode + ") SaleQty ,sum(" + saleMoneyColumn + @") SaleMoney
                            into #ProductPageSaleData
                            from #PageData pa
                            " + selectTotal + @"
                            
                            select * from #ProductPageSaleData
                            union 
                            select " + (selecGrouup.Contains("pa.SellerID") ? "pa.SellerID," : "") + "pa.ProductCode ProductCode,co.ProductCode ChildProductCode,pa.PurchaseDate,SaleQty*co.ProductAmount SaleQty,SaleMoney*co.ProductAmount SaleMoney " + @"
                            from #ProductPageSaleData pa
                            inner join #ComboData co on co.ComboProductCode = pa.ProductCode

            ";
                    #endregion

                    #endregion
                }
                else
                {
                    #region select
                    // Result set 2: one row per page group in rank order, with keys, attributes
                    // and comma lists.
                    sql = sql + @"select max(pa.rows) rows," + selectOne + @"
                            from #PageData pa
                            " + select2 + @"
                            order by max(pa.rows) asc
                        ";
                    #endregion

                    #region groupBy
                    // Result set 3: summed quantity and amount per page group and bucket,
                    // including each group's 总计 row from #SkuSaleQtyPerDay.
                    sql = sql + "\tselect " + selecGrouup + ",o.PurchaseDate,sum(SaleQty" + JustPagingForKRCode + ") SaleQty ,sum(" + saleMoneyColumn + @") SaleMoney
                            from #PageData pa
                            " + selectTotal + @"
            ";
                    #endregion
                }

                // Result sets 4 and 5, the detail rows and their bucket rows, are added only for
                // screen requests in merged, PASIN or ParentProductCode layouts.
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    if (!input.IsReport)
                    {
                        sql = sql + @"select max(pa.rows) rows," + selectInObColumn + @"
                            from #PageData pa
                            " + selectInOb + @"
                        ";

                        sql = sql + "\tselect " + selecGrouup2 + ",o.PurchaseDate,sum(SaleQty" + JustPagingForKRCode + ") SaleQty ,sum(" + saleMoneyColumn + @") SaleMoney
                            from #PageData pa
                            " + selectInTotal + @"
                ";
                    }
                }
                // The whole batch runs in one call, and the tables below are picked by position.
                // These index reads therefore depend on the order of the result-producing
                // statements above.
                DataSet dataSet = dalcontext.GetDataSetAll(sql);

                DataTable dataTableTotalPageData = dataSet.Tables[0];
                DataTable dataTablePageSaleData = dataSet.Tables[1];
                DataTable dataTable3 = dataSet.Tables[2];
                DataTable dataTable4 = dataSet.Tables[3];
                // The detail tables stay empty unless result sets 4 and 5 were requested.
                DataTable dataTable5 = new DataTable();
                DataTable dataTable6 = new DataTable();
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    if (!input.IsReport)
                    {
                        dataTable5 = dataSet.Tables[4];
                        dataTable6 = dataSet.Tables[5];
                    }
                }
                // All bucket rows of the page are loaded once and then filtered in memory for each
                // page row.
                DataRow[] dataRowArray = dataTable4.Rows.Cast<DataRow>().ToArray();
                // Rows and footer values are filled only when the page has both rows and bucket
                // rows. Otherwise TableData is returned with its columns but no rows, and
                // FooterColumns stays empty.
                if (dataTable3 != null && dataTable3.Rows.Count > 0 && dataTable4 != null && dataTable4.Rows.Count > 0)
                {
                    // todayRow is filled from the overall totals in result set 1, and only while
                    // handling the first page row; it becomes the footer.
                    DataRow todayRow = todayTable.NewRow();
                    DataRow[] dataRowArrayAllCol = dataTablePageSaleData.Rows.Cast<DataRow>().ToArray();
                    var iNum = 0;
                    // iNum counts page rows so that only the first one fills the footer.
                    foreach (DataRow dr in dataTable3.Rows)
                    {
                        iNum += 1;
                        DataRow newRow = dataTable.NewRow();
                        foreach (var item in tableColumnList)
                        {
                            // In a combo report, component rows show 此组合子产品 (a child product of
                            // this combo) in ProductCode, while their own code sits in
                            // ChildProductCode.
                            if (item == "ProductCode" && input.SearchType == "ProductCode" && input.IsReport && input.isExportComboProduct && dataTable3.Columns.Contains("ChildProductCode") && !string.IsNullOrEmpty(dr["ChildProductCode"].ToString()))
                            {
                                newRow["ProductCode"] = "此组合子产品";
                            }
                            else
                            {
                                newRow[item] = dr[item];
                            }
                        }
                        foreach (var item in listFixWithColumn)
                        {
                            if (item == "DataClickSearchContent")
                            {
                                // DataClickSearchContent is the row's value in the key column
                                // named by SearchType, such as the SKU in SellerSKU layouts.
                                newRow[item] = dr[input.SearchType].ToString();
                            }
                            else
                            {
                                newRow[item] = dr[item];
                            }
                        }
                        var tempColumnName = "";
                        // drzzss holds this row's bucket rows from result set 3. Merged layouts
                        // match them on the key column; other layouts also match on SellerID.
                        // Combo component rows in reports also match on ChildProductCode.
                        DataRow[] drzzss = null;
                        //获取数据集合
                        if (input.IsSum)
                        {
                            if (input.SearchType == "ProductCode" && input.IsReport && input.isExportComboProduct && dataTable3.Columns.Contains("ChildProductCode") && !string.IsNullOrEmpty(dr["ChildProductCode"].ToString()))
                            {
                                drzzss = dataRowArray.Where(x => x[input.SearchType].ToString() == dr[input.SearchType].ToString() && x["ChildProductCode"].ToString() == dr["ChildProductCode"].ToString()).ToArray();
                            }
                            else
                            {
                                drzzss = dataRowArray.Where(x => x[input.SearchType].ToString() == dr[input.SearchType].ToString()).ToArray();
                            }
                        }
                        else if (input.SearchType == "ProductCode" && input.IsReport && input.isExportComboProduct && dataTable3.Columns.Contains("ChildProductCode") && !string.IsNullOrEmpty(dr["ChildProductCode"].ToString()))
                        {
                            drzzss = dataRowArray.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString() && x["ChildProductCode"].ToString() == dr["ChildProductCode"].ToString()).ToArray();
                        }
                        else
                        {
                            drzzss = dataRowArray.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString()).ToArray();
                        }
                        // Same walk over the days as the header loop. tempColumnName is never
                        // reassigned here, so the body runs for every day, and days in the same
                        // bucket write the same lookup result into the same columns.
                        for (var iDate = input.StartTime.Date; iDate <= input.EndTime.Date; iDate = iDate.AddDays(1))
                        {
                            string thisTimeColumnNameForDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, true, false);
                            if (string.IsNullOrEmpty(tempColumnName) || tempColumnName != thisTimeColumnNameForDate)
                            {
                                var thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, false, input.IsReport);

                                if (!dataTable.Columns.Contains(thisColumnName))
                                {
                                    dataTable.Columns.Add(thisColumnName, typeof(int));
                                }
                                if (!dataTable.Columns.Contains(thisColumnName + "金额"))
                                {
                                    dataTable.Columns.Add(thisColumnName + "金额", typeof(decimal));
                                }
                                // A bucket with no matching row gets 0 quantity and 0 amount
                                // rather than DBNull.
                                DataRow drHasDate = drzzss.FirstOrDefault(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate);
                                if (drHasDate != null)
                                {
                                    newRow[thisColumnName] = drHasDate["SaleQty"];
                                    newRow[thisColumnName + "金额"] = drHasDate["SaleMoney"];
                                }
                                else
                                {
                                    newRow[thisColumnName] = 0;
                                    newRow[thisColumnName + "金额"] = 0;
                                }
                                //到今天为止的统计
                                if (iNum == 1)
                                {
                                    // Footer values come from result set 1, matched by the same
                                    // bucket key.
                                    DataRow drzzss2 = dataRowArrayAllCol.FirstOrDefault(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate);
                                    if (drzzss2 != null)
                                    {
                                        todayRow[thisColumnName] = drzzss2["SaleQty"];
                                        todayRow[thisColumnName + "金额"] = drzzss2["SaleMoney"];
                                    }
                                    else
                                    {
                                        todayRow[thisColumnName] = 0;
                                        todayRow[thisColumnName + "金额"] = 0;
                                    }
                                }

                            }
                        }

                        // Today's bucket key, used to take today's sales out of the totals.
                        string columnNameToday = DateConvertForProductSaleDataStatistic(input.DayOrMonth, DateTime.Now.Date, isBeginThanEnd, true, false);
                        // The 总计 row holds the group's totals for the whole range.
                        DataRow drHasDateTotal = drzzss.FirstOrDefault(x => x["PurchaseDate"].ToString() == "总计");
                        if (drHasDateTotal != null)
                        {
                            // In day mode with a range that ends today, today's sales are removed
                            // from the total and the average divides by one bucket fewer. For
                            // example, 10 days with total 55 and 5 sold today give a total of 50
                            // and an average of 50/9 = 5.56. A one-day range gives an average of 0
                            // instead of dividing by zero. Otherwise the average is the total over
                            // the bucket count, e.g. 55/10 = 5.5.
                            if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                            {
                                var todayPruSaleQty = drzzss.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleQty"].ToString()));
                                var todayPruSaleMoney = drzzss.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));
                                var allPruSaleQty = decimal.Parse(drHasDateTotal["SaleQty"].ToString());
                                var allPruSaleMoney = decimal.Parse(drHasDateTotal["SaleMoney"].ToString());

                                newRow["合计"] = allPruSaleQty - todayPruSaleQty;
                                newRow["合计金额"] = allPruSaleMoney - todayPruSaleMoney;

                                newRow["平均销量"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleQty - todayPruSaleQty) / (dateColumnCount - 1), 2);
                                newRow["平均销量金额"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleMoney - todayPruSaleMoney) / (dateColumnCount - 1), 2);
                            }
                            else
                            {
                                newRow["合计"] = drHasDateTotal["SaleQty"];
                                newRow["合计金额"] = drHasDateTotal["SaleMoney"];

                                newRow["平均销量"] = Decimal.Round(decimal.Parse(drHasDateTotal["SaleQty"].ToString()) / dateColumnCount, 2);
                                newRow["平均销量金额"] = Decimal.Round(decimal.Parse(drHasDateTotal["SaleMoney"].ToString()) / dateColumnCount, 2);
                            }
                        }
                        else
                        {
                            // A group without a 总计 row gets zero totals and averages.
                            newRow["合计"] = 0;
                            newRow["合计金额"] = 0;
                            newRow["平均销量"] = 0;
                            newRow["平均销量金额"] = 0;
                        }

                        // Rows are added in result-set order, which is rank order, so the main
                        // table needs no sort afterwards.
                        dataTable.Rows.Add(newRow);
                        // The footer's total and average follow the same today rule, applied to
                        // the overall 总计 row. Its Currency is USD or the single currency, as
                        // chosen in result set 1.
                        if (iNum == 1)
                        {
                            DataRow drHasDateTotal2 = dataRowArrayAllCol.FirstOrDefault(x => x["PurchaseDate"].ToString() == "总计");
                            if (drHasDateTotal2 != null)
                            {
                                if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                                {
                                    var todayPruSaleQty = dataRowArrayAllCol.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleQty"].ToString()));
                                    var todayPruSaleMoney = dataRowArrayAllCol.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));
                                    var allPruSaleQty = decimal.Parse(drHasDateTotal2["SaleQty"].ToString());
                                    var allPruSaleMoney = decimal.Parse(drHasDateTotal2["SaleMoney"].ToString());

                                    todayRow["合计"] = allPruSaleQty - todayPruSaleQty;
                                    todayRow["合计金额"] = allPruSaleMoney - todayPruSaleMoney;

                                    todayRow["平均销量"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleQty - todayPruSaleQty) / (dateColumnCount - 1), 2);
                                    todayRow["平均销量金额"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleMoney - todayPruSaleMoney) / (dateColumnCount - 1), 2);
                                }
                                else
                                {
                                    todayRow["合计"] = drHasDateTotal2["SaleQty"];
                                    todayRow["合计金额"] = drHasDateTotal2["SaleMoney"];

                                    todayRow["平均销量"] = Decimal.Round(decimal.Parse(drHasDateTotal2["SaleQty"].ToString()) / dateColumnCount, 2);
                                    todayRow["平均销量金额"] = Decimal.Round(decimal.Parse(drHasDateTotal2["SaleMoney"].ToString()) / dateColumnCount, 2);
                                }
                            }
                            else
                            {
                                todayRow["合计"] = 0;
                                todayRow["合计金额"] = 0;
                                todayRow["平均销量"] = 0;
                                todayRow["平均销量金额"] = 0;
                            }

                            todayRow["Currency"] = drHasDateTotal2["Currency"];


                            todayTable.Rows.Add(todayRow);
                        }
                    }
                }
                // Detail rows repeat the main loop, using result sets 4 and 5.
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    if (!input.IsReport)
                    {
                        DataRow[] dataRowArraydetail = dataTable6.Rows.Cast<DataRow>().ToArray();
                        if (dataTable5 != null && dataTable5.Rows.Count > 0 && dataTable6 != null && dataTable6.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dataTable5.Rows)
                            {
                                DataRow newRow = dataTable2.NewRow();
                                foreach (var item in tableColumnList)
                                {
                                    newRow[item] = dr[item];
                                }
                                foreach (var item in listFixWithColumn)
                                {
                                    if (item == "DataClickSearchContent")
                                    {
                                        // In non-merged PASIN and ParentProductCode layouts, each
                                        // detail row is one ASIN or one product code. The click
                                        // value is therefore taken from that column instead of the
                                        // layout key.
                                        var tempSearchType = input.SearchType;
                                        if (input.IsSum == false)
                                        {
                                            if (input.SearchType == "PASIN")
                                            {
                                                tempSearchType = "ASIN";
                                            }
                                            else if (input.SearchType == "ParentProductCode")
                                            {
                                                tempSearchType = "ProductCode";
                                            }
                                        }
                                        newRow[item] = dr[tempSearchType].ToString();
                                    }
                                    else
                                    {
                                        newRow[item] = dr[item];
                                    }
                                }
                                var tempColumnName = "";
                                //获取数据集合
                                DataRow[] drzzss = null;
                                // Merged detail rows match their bucket rows on seller and layout
                                // key. Non-merged PASIN and ParentProductCode detail rows match on
                                // seller and on ASIN or product code.
                                if (input.IsSum)
                                {
                                    drzzss = dataRowArraydetail.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString()).ToArray();
                                }
                                else
                                {
                                    string thisSearchType = input.SearchType == "PASIN" ? "ASIN" : "ProductCode";
                                    drzzss = dataRowArraydetail.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[thisSearchType].ToString() == dr[thisSearchType].ToString()).ToArray();
                                }
                                for (var iDate = input.StartTime.Date; iDate <= input.EndTime.Date; iDate = iDate.AddDays(1))
                                {
                                    string thisTimeColumnNameForDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, true, false);
                                    if (string.IsNullOrEmpty(tempColumnName) || tempColumnName != thisTimeColumnNameForDate)
                                    {
                                        var thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, iDate, isBeginThanEnd, false, input.IsReport);

                                        if (!dataTable2.Columns.Contains(thisColumnName))
                                        {
                                            // These columns were already added, typed, in the
                                            // header loop under the same condition. This add runs
                                            // only for a name the header loop did not produce.
                                            dataTable2.Columns.Add(thisColumnName);
                                        }
                                        if (!dataTable2.Columns.Contains(thisColumnName + "金额"))
                                        {
                                            dataTable2.Columns.Add(thisColumnName + "金额");
                                        }
                                        DataRow drHasDate = drzzss.FirstOrDefault(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate);
                                        if (drHasDate != null)
                                        {
                                            newRow[thisColumnName] = drHasDate["SaleQty"];
                                            newRow[thisColumnName + "金额"] = drHasDate["SaleMoney"];
                                        }
                                        else
                                        {
                                            newRow[thisColumnName] = 0;
                                            newRow[thisColumnName + "金额"] = 0;
                                        }
                                    }
                                }
                                // Totals and averages follow the same today rule as the main rows.
                                string columnNameToday = DateConvertForProductSaleDataStatistic(input.DayOrMonth, DateTime.Now.Date, isBeginThanEnd, true, false);
                                DataRow drHasDateTotal = drzzss.FirstOrDefault(x => x["PurchaseDate"].ToString() == "总计");
                                if (drHasDateTotal != null)
                                {
                                    if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                                    {
                                        var todayPruSaleQty = drzzss.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleQty"].ToString()));
                                        var todayPruSaleMoney = drzzss.Where(x => x["PurchaseDate"].ToString() == columnNameToday).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));
                                        var allPruSaleQty = decimal.Parse(drHasDateTotal["SaleQty"].ToString());
                                        var allPruSaleMoney = decimal.Parse(drHasDateTotal["SaleMoney"].ToString());

                                        newRow["合计"] = allPruSaleQty - todayPruSaleQty;
                                        newRow["合计金额"] = allPruSaleMoney - todayPruSaleMoney;

                                        newRow["平均销量"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleQty - todayPruSaleQty) / (dateColumnCount - 1), 2);
                                        newRow["平均销量金额"] = dateColumnCount == 1 ? 0 : Decimal.Round((allPruSaleMoney - todayPruSaleMoney) / (dateColumnCount - 1), 2);
                                    }
                                    else
                                    {
                                        newRow["合计"] = drHasDateTotal["SaleQty"];
                                        newRow["合计金额"] = drHasDateTotal["SaleMoney"];

                                        newRow["平均销量"] = Decimal.Round(decimal.Parse(drHasDateTotal["SaleQty"].ToString()) / dateColumnCount, 2);
                                        newRow["平均销量金额"] = Decimal.Round(decimal.Parse(drHasDateTotal["SaleMoney"].ToString()) / dateColumnCount, 2);
                                    }
                                }
                                else
                                {
                                    newRow["合计"] = 0;
                                    newRow["合计金额"] = 0;
                                    newRow["平均销量"] = 0;
                                    newRow["平均销量金额"] = 0;
                                }

                                dataTable2.Rows.Add(newRow);
                            }
                        }
                    }
                }


                // TableData stays in SQL rank order.
                result.TableData = dataTable;
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    if (!input.IsReport)
                    {
                        if (dataTable2 != null)
                        {
                            // Detail rows arrive in result-set order. They are re-sorted by
                            // DataSort when it names a column of dataTable2, or by total
                            // descending when there is no sort. ToTable copies the sorted view
                            // into the returned table.
                            if (dataTable2.Columns.Contains(input.DataSort.Replace("asc", "").Replace("desc", "").Trim()) || string.IsNullOrEmpty(input.DataSort))
                            {
                                dataTable2.DefaultView.Sort = string.IsNullOrEmpty(input.DataSort) ? "合计 desc" : input.DataSort;
                            }
                        }
                        result.DetailTableData = dataTable2.DefaultView.ToTable();
                    }
                }

                // One footer entry per quantity column of todayTable: each bucket, the total and
                // the average. Amount and Currency columns get no entries of their own and are
                // read through their quantity partner instead.
                otherData.FooterColumns = new List<FooterSumColumnDto>();
                foreach (DataColumn dataColudataColumn in todayTable.Columns)
                {
                    if (todayTable.Rows != null && todayTable.Rows.Count > 0 && !dataColudataColumn.ColumnName.Contains("金额") && !dataColudataColumn.ColumnName.Contains("Currency"))
                    {
                        FooterSumColumnDto sumDto = new FooterSumColumnDto();
                        sumDto.ColumnName = dataColudataColumn.ColumnName;
                        sumDto.SumValue = todayTable.Rows[0][dataColudataColumn.ColumnName]?.ToString();
                        // Reports keep the amount and the currency apart. Screens get the amount
                        // prefixed with the symbol returned by getSymbolOfCurrency.
                        if (input.IsReport)
                        {
                            sumDto.OtherSumValue = todayTable.Rows[0][dataColudataColumn.ColumnName + "金额"]?.ToString();
                            sumDto.Currency = todayTable.Rows[0]["Currency"]?.ToString();
                        }
                        else
                        {
                            sumDto.OtherSumValue = getSymbolOfCurrency(todayTable.Rows[0]["Currency"]?.ToString()) + todayTable.Rows[0][dataColudataColumn.ColumnName + "金额"]?.ToString();
                        }
                        otherData.FooterColumns.Add(sumDto);
                    }

                }


                // TotalCount falls back to 0 when result set 0 is absent, has no rows or holds
                // null.
                var totalCount = 0;
                if (dataTableTotalPageData != null && dataTableTotalPageData.Rows.Count > 0 && dataTableTotalPageData.Columns.Contains("TotalCount") && int.TryParse(dataTableTotalPageData.Rows[0]["TotalCount"].ToString(), out totalCount))
                {

                    result.TotalCount = int.Parse(dataTableTotalPageData.Rows[0]["TotalCount"].ToString());
                }
                else
                {
                    result.TotalCount = 0;
                }
                result.OtherDataNew = otherData;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Turns a comma separated id list into a quoted SQL list. Each id is trimmed of spaces and
        /// surrounding single quotes, inner quotes are doubled, and the result is wrapped in
        /// quotes, so A1, 'B2' becomes 'A1','B2'. A null or empty input is returned unchanged, and
        /// an empty entry, such as one after a trailing comma, becomes ''.
        /// </summary>
        private static string QuoteSellerIdList(string sellerIds)
        {
            if (string.IsNullOrEmpty(sellerIds))
            {
                return sellerIds;
            }
            return string.Join(",", sellerIds.Split(',').Select(x => "'" + x.Trim().Trim('\'').Replace("'", "''") + "'"));
        }
    }
}
