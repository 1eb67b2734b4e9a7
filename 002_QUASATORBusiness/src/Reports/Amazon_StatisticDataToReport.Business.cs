/*
 * Produces an Amazon product sales statistics page by assembling one large T-SQL batch, running it
 * once through BaseBLL.GetDataSetAll, and turning the returned result sets into DataTables with a
 * quantity column and a money column for each day, week or month. The batch fills temp tables in a
 * fixed order: seller currencies, filtered listings, per-SKU sales per period with rollup totals,
 * a ranked key list, then the requested page. Each statement therefore relies on tables built
 * before it. Result sets are read by position. Period keys from
 * DateConvertForProductSaleDataStatistic must equal the PurchaseDate text the SQL produces, or the
 * period cells stay 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using SqlSugar;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// 功能描述    ：亚马逊业务报表，产品销售数据统计（单表+明细思路）
    /// </summary>
    public class Amazon_StatisticUseMiddleDataBussiness : BaseBussiness
    {
        /// <summary>
        /// Sets the inherited tokenResponse to the MainDBConn connection string;
        /// GetProductSaleDataStatistic reads it from there when it opens its BaseBLL.
        /// </summary>
        public Amazon_StatisticUseMiddleDataBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces tokenResponse with the caller's token, so the report runs against the DBconnstr
        /// carried in that token.
        /// </summary>
        public Amazon_StatisticUseMiddleDataBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 产品销售数据统计-新版明细思路
        /// </summary>
        public PaginationResultDto GetProductSaleDataStatistic(Model.Reports.Request.GetProductSaleDataStatisticInputDto input)
        {
            // Every statement of the report runs through this one BaseBLL in a single call. The
            // stored DBconnstr is passed through DefaultFunction.ToDBConneactionDESDecrype first,
            // whichever constructor set it.
            BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Shared by every filter builder below and by AddInParameters. Each parameter name
            // must be unique across the whole batch, which the distinct prefixes (@SellerSKU,
            // @ASIN, @PASIN, @SellerIdIn, @FlagCodeIn and so on) keep apart.
            List<SugarParameter> sqlParams = new List<SugarParameter>();
            // sql accumulates the entire multi-statement batch; each block below appends to it in
            // the order the statements must execute.
            string sql = "", sqlSellerSKUSplit = "";
            // SKU filter: each non-blank comma-separated piece becomes a substring match on
            // L.SellerSKU under a case-insensitive collation, and all pieces are OR-ed inside one
            // and ( ... ) group. Example: "AB, ,cd" yields @SellerSKU0 = '%AB%' and @SellerSKU1 =
            // '%cd%', and the blank piece is skipped.
            if (input.Sku != null && input.Sku.Trim().Length > 0)
            {
                // The whole input is trimmed once, then each piece is trimmed again below, so
                // spaces around commas do not end up in the parameter values.
                List<string> skuList = input.Sku.Trim().Split(',').ToList();
                sqlSellerSKUSplit += " and (";
                var skuEffective = 0;
                foreach (var sellerSKU in skuList)
                {
                    if (!string.IsNullOrEmpty(sellerSKU.Trim()))
                    {
                        // Only the first kept term omits the leading or, so the group reads and (
                        // a like ... or b like ... ).
                        if (skuEffective == 0)
                        {
                            sqlSellerSKUSplit += " L.SellerSKU  COLLATE Chinese_PRC_CI_AS  like @SellerSKU" + skuEffective + " ";
                        }
                        else
                        {
                            sqlSellerSKUSplit += " or L.SellerSKU  COLLATE Chinese_PRC_CI_AS  like @SellerSKU" + skuEffective + " ";
                        }
                        // The suffix is the count of kept terms, not the position in the input, so
                        // names run 0, 1, 2 without gaps even when blank pieces are skipped.
                        sqlParams.Add(new SugarParameter("@SellerSKU" + skuEffective, "%" + sellerSKU.Trim() + "%"));
                        skuEffective += 1;
                    }
                }
                sqlSellerSKUSplit += " ) ";
                // When every piece was blank, the half-built "and ( )" group is discarded, because
                // an empty parenthesised condition is not valid SQL.
                if (skuEffective == 0)
                {
                    sqlSellerSKUSplit = "";
                }
            }
            string sqlASIN = "";
            // ASIN filter: built the same way as the SKU filter, but with exact equality on
            // L.Asin1 and no wildcards, so a partial ASIN matches nothing.
            if (input.ASIN != null && input.ASIN.Trim().Length > 0)
            {
                // Pieces are split on commas only; each one keeps its own parameter named @ASIN
                // plus the count of kept pieces.
                List<string> asinList = input.ASIN.Trim().Split(',').ToList();
                sqlASIN += " and (";
                var asinEffective = 0;
                foreach (var asin in asinList)
                {
                    if (!string.IsNullOrEmpty(asin.Trim()))
                    {
                        if (asinEffective == 0)
                        {
                            sqlASIN += " L.Asin1 = @ASIN" + asinEffective + " ";
                        }
                        else
                        {
                            sqlASIN += " or L.Asin1 = @ASIN" + asinEffective + " ";
                        }
                        sqlParams.Add(new SugarParameter("@ASIN" + asinEffective, asin.Trim()));
                        asinEffective += 1;
                    }
                }
                sqlASIN += " ) ";
                if (asinEffective == 0)
                {
                    sqlASIN = "";
                }
            }
            string sqlPASIN = "";
            // PASIN filter with exact equality on the raw L.PASIN column. In PASIN search mode the
            // middle table later puts Asin1 into an empty PASIN, but that replacement happens in
            // the select list, after this where condition has been applied.
            if (input.PASIN != null && input.PASIN.Trim().Length > 0)
            {
                List<string> pasinList = input.PASIN.Trim().Split(',').ToList();
                sqlPASIN += " and (";
                var pasinEffective = 0;
                foreach (var pasin in pasinList)
                {
                    if (!string.IsNullOrEmpty(pasin.Trim()))
                    {
                        if (pasinEffective == 0)
                        {
                            sqlPASIN += " L.PASIN = @PASIN" + pasinEffective + " ";
                        }
                        else
                        {
                            sqlPASIN += " or L.PASIN = @PASIN" + pasinEffective + " ";
                        }
                        sqlParams.Add(new SugarParameter("@PASIN" + pasinEffective, pasin.Trim()));
                        pasinEffective += 1;
                    }
                }
                sqlPASIN += " ) ";
                if (pasinEffective == 0)
                {
                    sqlPASIN = "";
                }
            }
            string sqlProductCode = "";
            // Product code filter: a substring match on the related product code when the listing
            // has a ListingSkuRelational row, otherwise on the SKU itself. This mirrors the
            // isnull(R.ProductCode, L.SellerSKU) used to join BizProductItem.
            if (input.ProductCode != null && input.ProductCode.Trim().Length > 0)
            {
                List<string> productCodeList = input.ProductCode.Trim().Split(',').ToList();
                sqlProductCode += " and (";
                var productCodeEffective = 0;
                foreach (var productCode in productCodeList)
                {
                    if (!string.IsNullOrEmpty(productCode.Trim()))
                    {
                        if (productCodeEffective == 0)
                        {
                            // The same isnull expression appears in the select list of
                            // #ListingForProductCode, so rows kept by this filter carry the code
                            // that was matched.
                            sqlProductCode += " isnull(R.ProductCode, L.SellerSKU) like @ProductCode" + productCodeEffective + " ";
                        }
                        else
                        {
                            sqlProductCode += " or isnull(R.ProductCode, L.SellerSKU) like @ProductCode" + productCodeEffective + " ";
                        }
                        sqlParams.Add(new SugarParameter("@ProductCode" + productCodeEffective, "%" + productCode.Trim() + "%"));
                        productCodeEffective += 1;
                    }
                }
                sqlProductCode += " ) ";
                if (productCodeEffective == 0)
                {
                    sqlProductCode = "";
                }
            }
            string sqlLister = "";
            // Lister filter: charindex searches for ',' + name + ',' inside isnull(L.Lister, ''),
            // so a name only matches when the stored value has a comma on each side of it.
            // Example: a stored ',amy,bo,' matches bo.
            if (!string.IsNullOrEmpty(input.Lister))
            {
                // Here the pieces are neither trimmed nor stripped of quotes, so each one is
                // compared exactly as it was written between commas.
                List<string> listerList = input.Lister.Split(',').ToList();
                var listerCount = 0;
                foreach (var lister in listerList)
                {
                    if (!string.IsNullOrEmpty(lister))
                    {
                        // Unlike the other filters, the parameter suffix here is the piece's
                        // position in the input list, because the counter also advances for pieces
                        // that are skipped.
                        sqlLister += listerCount == 0 ? " and (  charindex(',' + @Lister" + listerCount + " + ',', isnull(L.Lister, '')) > 0 " : " or charindex(',' + @Lister" + listerCount + " + ',', isnull(L.Lister, '')) > 0 ";
                        sqlParams.Add(new SugarParameter("@Lister" + listerCount, lister));
                    }
                    listerCount += 1;
                }
                sqlLister += " ) ";
            }
            // Seller ids become @SellerIdIn0, @SellerIdIn1, ... and this one list is reused in
            // every statement below that restricts by seller. With no usable id, AddInParameters
            // returns NULL, and IN (NULL) matches no row, so every table comes back empty.
            string sqlSellerIdIn = AddInParameters(input.SellerId, "@SellerIdIn", sqlParams);
            // #CurrencyData maps each requested seller to the currency of its marketplace through
            // Amazon_Account and CodeDeclaredCountry. @CurrencyCount, the number of distinct
            // currencies among those sellers, later decides whether summed money stays local or is
            // converted to USD. Each temp table in the batch is dropped first, because select ...
            // into fails when its target already exists on the connection.
            sql += "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData\r\n" +
                   $"                            select ac.SellerID,t.CCurrency Currency\r\n\t\t\t\t\t\t\tinto #CurrencyData\r\n\t\t\t\t\t\t\tfrom Amazon_Account ac\r\n                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId\r\n                                  where SellerID in({sqlSellerIdIn})\r\n\r\n                                  declare @CurrencyCount int \r\n                                  select @CurrencyCount = count(distinct Currency) from #CurrencyData\r\n                        ";
            // SellerSKU, ASIN and PASIN searches use the aggregated #ListingForSku, and every
            // other search type uses #ListingForProductCode. sqlGetListing is the select list, and
            // sqlGetAfterGet holds the statements appended after the shared where clause.
            string ListingMiddleTable = "";
            string sqlGetListing = "";
            string sqlGetAfterGet = "";
            // SKU-level searches: one middle-table row per SellerID and SellerSKU.
            if (input.SearchType == "SellerSKU" || input.SearchType == "ASIN" || input.SearchType == "PASIN")
            {
                ListingMiddleTable = "#ListingForSku";
                // Every column is wrapped in max() because the joins to relations, products and
                // inventory can return several rows for one SKU. In PASIN mode a null or empty
                // PASIN is replaced by the listing's own Asin1, so that listing forms a parent
                // group of its own.
                sqlGetListing = @"L.SellerID,L.SellerSKU,max(L.Asin1) ASIN,
                            " + (input.SearchType == "PASIN" ? "max((case when L.PASIN is null or L.PASIN = '' then L.Asin1 else L.PASIN end))" : "max(L.PASIN)") + @" PASIN,
                           max(L.Currency) Currency,
                            max(R.ProductCode) ProductCode,
               				max(L.Flagged) Flagged,max(F.FlagName) FlagName,max(F.bgColor) bgColor,max(L.ItemName) Title,
							max(c.CName) ProductTypeName,
							max(L.Rank2) SmallTypeRank,
                            max(s.TotalStar) TotalStar,
							max(L.Lister) Lister,
							max(P.DeptCode) DeptCode,
							max(P.EName) ProductCName,
							max(P.CName) ProductName,           
							max(L.SmallImageUrl) SmallImageUrl,max(isnull(L.Price, 0)) CurrentPrice,
							max(isnull(a.afnFulfillableQuantity, 0)) Fulfillable,max(isnull(a.afnInboundWorkingQuantity, 0)) Working,max(isnull(a.afnInboundShippedQuantity, 0)) Inbound,
							max(isnull(a.afnReservedQuantity, 0)) Reserved,max(isnull(a.afnInboundReceivingQuantity, 0)) Receiving,max(isnull(a.afnUnsellableQuantity, 0)) Unsellable";
                // Starts with the group by that completes the select into, so it must be appended
                // after every filter fragment. The update then gives listings without a currency
                // the marketplace currency of their seller from #CurrencyData.
                sqlGetAfterGet = @"group by L.SellerID,L.SellerSKU
                        update L set L.Currency =   c.Currency from  #ListingForSku L
                        inner join #CurrencyData c on c.SellerID = L.SellerID
                        where L.Currency is null or L.Currency = ''
                    ";
            }
            else
            {
                // Product-code searches keep one row per listing and related product, without
                // grouping. All inventory counts except Unsellable are multiplied by the relation
                // quantity, which puts them in product units. Example: 10 fulfillable units of a
                // SKU with R.Qty = 3 count as 30.
                ListingMiddleTable = "#ListingForProductCode";
                // ParentProductCode is the code of the product's parent item. In ProductCode mode
                // it is null when the product has no parent. In the other product-code mode it
                // falls back to the product code, then to the SKU, so every listing lands in some
                // parent group.
                sqlGetListing = @"L.SellerID,L.Asin1 ASIN,
                            L.PASIN PASIN,
                            L.SellerSKU,L.Currency Currency,
                            isnull(R.ProductCode, L.SellerSKU) ProductCode,L.SmallImageUrl," + (input.SearchType == "ProductCode" ? "e.ProductCode" : "isnull(e.ProductCode,isnull(R.ProductCode, L.SellerSKU))") + @" ParentProductCode,
                            isnull(R.Qty,1) RelatedQty,isnull(L.Price,0) CurrentPrice,
                            isnull(a.afnFulfillableQuantity,0)*isnull(R.Qty,1) Fulfillable,isnull(a.afnInboundWorkingQuantity,0)*isnull(R.Qty,1) Working,isnull(a.afnInboundShippedQuantity,0)*isnull(R.Qty,1) Inbound,
                            isnull(a.afnReservedQuantity,0)*isnull(R.Qty,1) Reserved,isnull(a.afnInboundReceivingQuantity,0)*isnull(R.Qty,1) Receiving,isnull(a.afnUnsellableQuantity,0) Unsellable,
                            c.CName ProductTypeName,L.Rank2 SmallTypeRank,s.TotalStar,L.Lister,P.DeptCode,
                            L.Flagged Flagged,F.FlagName FlagName,F.bgColor bgColor,L.ItemName Title,
                            P.EName ProductCName,P.CName ProductName";
                // A per-SKU #ListingForSku is still derived from the product-code table, because
                // the sales step below joins #ListingForSku to price order items that have no
                // report line. max(CurrentPrice) picks one price when a SKU relates to several
                // products. The currency update then fills blanks as in the SKU branch.
                sqlGetAfterGet = @"
                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku
                            select SellerID, SellerSKU,max(CurrentPrice) CurrentPrice
                            into #ListingForSku
                            from #ListingForProductCode 
                            group by SellerID,SellerSKU

                        update L set L.Currency =   c.Currency from  #ListingForProductCode L
                        inner join #CurrencyData c on c.SellerID = L.SellerID
                        where L.Currency is null or L.Currency = ''
                            ";
            }
            // Brand and the two name parameters are added only when their where fragment is also
            // emitted, which keeps parameters and placeholders paired. All three are substring
            // matches.
            if (!string.IsNullOrEmpty(input.ProductBrand))
            {
                sqlParams.Add(new SugarParameter("@ProductBrand", "%" + input.ProductBrand + "%"));
            }
            if (!string.IsNullOrEmpty(input.ProductCName))
            {
                sqlParams.Add(new SugarParameter("@ProductCName", "%" + input.ProductCName + "%"));
            }
            if (!string.IsNullOrEmpty(input.ProductName))
            {
                sqlParams.Add(new SugarParameter("@ProductName", "%" + input.ProductName + "%"));
            }
            // Creates the listing middle table. It joins the listings of the requested sellers to
            // flags, amazon-site SKU relations (case-insensitive SKU), product items and their
            // parents, product types, review summaries and FBA inventory (case-sensitive SKU),
            // then narrows them by every filter fragment. Product type, flag and department lists
            // become IN parameters. FlagCode loses its last character before it is split, and
            // isnull(L.Flagged, -1) lets a -1 in that list select unflagged listings.
            // sqlGetAfterGet comes last and closes the statement.
            sql += $"if exists(select * from tempdb..sysobjects where id = object_id('tempdb.." + ListingMiddleTable + $"'))  drop table  " + ListingMiddleTable + @"
                            select " + sqlGetListing + $@"
                            into " + ListingMiddleTable + $@"
                            from Amazon_Listing L With (NoLock)
                             left join Flag F on L.Flagged = F.FlagCode  
                             left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'
                             left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode  
                             left join BizProductItem e on P.ParentRecordID = e.RecordID
                             left join CodeProductType c on c.Code = P.ProductTypeCode 
                             left join Amazon_ReviewSummary s WITH(NOLOCK) on L.SellerID = s.SellerID and L.Asin1 = s.ASIN
                             left join Amazon_FBA_Inventory a on a.sellerID = L.SellerID and a.asin = L.Asin1 and a.sku COLLATE Chinese_PRC_CS_AS = L.SellerSKU
                            where {"L.SellerID in (" + sqlSellerIdIn + ")"}
                            " + sqlSellerSKUSplit + @"
                            " + sqlASIN + @"
                            " + sqlPASIN + @"
                            " + sqlProductCode + @"
                            " + (!string.IsNullOrEmpty(input.ProductBrand) ? " and P.Brand like @ProductBrand" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductCName) ? " and P.EName like @ProductCName" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductName) ? " and P.CName like @ProductName" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductType) ? $" and p.ProductTypeCode  in (" + AddInParameters(input.ProductType, "@ProductTypeIn", sqlParams) + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.FlagCode) ? $" and isnull(L.Flagged,-1) in (" + AddInParameters(input.FlagCode.Substring(0, input.FlagCode.Length - 1), "@FlagCodeIn", sqlParams) + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.DeptCode) ? $" and P.DeptCode in (" + AddInParameters(input.DeptCode, "@DeptCodeIn", sqlParams) + ")" : "") + @"
                            " + sqlLister + @"
                            " + sqlGetAfterGet + @"
                            
                ";
            // Period key of each order as text. Day mode uses CONVERT style 23, yyyy-mm-dd, which
            // matches the day keys from DateConvertForProductSaleDataStatistic once their d_
            // prefix is removed.
            string temp_PurchaseDate = $"CONVERT(varchar(20),ao.PurchaseDate,23) PurchaseDate";
            // Week key is the year, a dash and the week number. Sundays are moved back one week so
            // that SQL weeks start on Monday, like the Monday-based GetWeekOfYear numbers on the
            // C# side.
            if (input.DayOrMonth == "week")
            {
                // The weekday test compares against the name DATENAME returns for Sunday under a
                // Chinese session language. No padding is added, so week 5 reads 2024-5, the same
                // form the C# key uses.
                temp_PurchaseDate = $"(DATENAME(Year,ao.PurchaseDate) + '-' + convert(varchar(10),(case when DATENAME(WEEKDAY,ao.PurchaseDate) != '星期日' then DATENAME(WEEK,ao.PurchaseDate) else (DATENAME(WEEK,ao.PurchaseDate)-1) end))) PurchaseDate";
            }
            else if (input.DayOrMonth == "month")
            {
                // Month key built from DATENAME; it has to equal the yyyy-MM text of the C# month
                // keys for the month cells to be filled.
                temp_PurchaseDate = $"(DATENAME(Year,ao.PurchaseDate) + '-' + DATENAME(Month,ao.PurchaseDate)) PurchaseDate";
            }
            // Fulfillment channel must match exactly, and its parameter is added only when its
            // condition is emitted. The sales statement below counts orders from StartTime
            // midnight up to, but not including, the midnight after EndTime, so the whole end day
            // is included. Canceled orders are always excluded, Pending ones unless IncludePending
            // is set, and Pending Refund and Refunded unless IncludeRefunded is set.
            if (!string.IsNullOrEmpty(input.Fulfillment))
            {
                sqlParams.Add(new SugarParameter("@Fulfillment", input.Fulfillment));
            }
            // Fills #SkuSaleQtyPerDay per seller, case-sensitive SKU and period WITH ROLLUP.
            // grouping(period) is 1 for every subtotal, so per-SKU, per-seller (SKU null) and
            // grand totals are all labelled 总计. Money is the report line's unit price times the
            // ordered quantity. Units with no report line go into WithoutReportSaleQty and are
            // then priced at the listing's CurrentPrice: 3 such units at 12.50 add 37.50. A
            // missing currency falls back to #CurrencyData, and USDSaleMoney is SaleMoney times
            // the currency's rate divided by the USD rate in CodeCurrency.
            sql += "" +
                            $"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay\r\n" +
                            $"                            select ao.SellerID,i.SellerSKU  COLLATE Chinese_PRC_CS_AS SellerSKU,case grouping(" + temp_PurchaseDate.Replace(" PurchaseDate", "") + @")
                                    when 0 then " + temp_PurchaseDate.Replace(" PurchaseDate", "") + @"
			                        when 1 then  '总计'
                                    end as PurchaseDate,sum(i.OrderedQuantity) SaleQty,convert(decimal(18,2),sum(isnull(r.itemprice/r.quantity*i.OrderedQuantity, 0))) SaleMoney,max(ao.OrderCurrency) Currency,convert(decimal(18,2),0) USDSaleMoney,sum(case when r.quantity is null then i.OrderedQuantity else 0 end) WithoutReportSaleQty
                            into #SkuSaleQtyPerDay
			                from Amazon_Orders ao 
                            inner  join Amazon_OrderItems i on i.OrderID = ao.OrderId
                            left  join Amazon_AllOrdersReport r on i.OrderItemId = r.AmazonOrderItemCode
                            where 1 = 1
                            and " + "ao.SellerID in (" + sqlSellerIdIn + ")" + @"
                            and ao.PurchaseDate >= '" + $"{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'" + @"
                            and ao.OrderStatus != 'Canceled'
                            " + (!input.IncludePending ? " and ao.OrderStatus != 'Pending'" : "") + @"
                            " + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Pending Refund'" : "") + @"
                            " + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Refunded'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = @Fulfillment" : "") + @"
                            group by ao.SellerID,i.SellerSKU  COLLATE Chinese_PRC_CS_AS," + temp_PurchaseDate.Replace(" PurchaseDate", "") + @"
                            with Rollup

                        update o set o.SaleMoney = o.SaleMoney + L.CurrentPrice*o.WithoutReportSaleQty from #SkuSaleQtyPerDay o
							inner join #ListingForSku L on o.SellerID = L.SellerID and o.SellerSKU  COLLATE Chinese_PRC_CS_AS = L.SellerSKU
                        where o.WithoutReportSaleQty > 0

                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao
                        inner join #CurrencyData c on c.SellerID = ao.SellerID
                        where ao.Currency is null

						declare @usRate decimal(18, 4)
						select @usRate = Rate from CodeCurrency where CName = 'USD'

						update ao set ao.USDSaleMoney = ao.SaleMoney*c.Rate/@usRate from  #SkuSaleQtyPerDay ao
                        inner join CodeCurrency c on c.CName = ao.Currency
                ";


            //开始分表查询
            var SalesSqlParamter = "SaleQty";
            // Direction is asc only when DataSort contains asc; any other text, including no
            // direction at all, sorts descending.
            string sort = input.DataSort.Contains("asc") == true ? "asc" : "desc";
            // A DataSort that names a period or total column (it contains -, /, 周, 月, 平均销量 or 合计)
            // keeps SaleQty as the key. For a period, SaleQty then resolves to that period's
            // quantity through the aoi join in #TotalPageData. Otherwise the text minus asc or
            // desc is taken as a column name, e.g. "TotalStar desc" gives TotalStar.
            if (!string.IsNullOrEmpty(input.DataSort) && input.DataSort.Contains("-") == false && input.DataSort.Contains("/") == false && input.DataSort.Contains("周") == false && input.DataSort.Contains("月") == false && input.DataSort.Contains("平均销量") == false && input.DataSort.Contains("合计") == false)
            {
                SalesSqlParamter = input.DataSort.Replace("asc", "").Replace("desc", "").Trim();
            }
            // The key is pasted into the ORDER BY text, so anything other than letters, digits and
            // underscores falls back to SaleQty.
            if (!Regex.IsMatch(SalesSqlParamter, "^[A-Za-z0-9_]+$"))
            {
                SalesSqlParamter = "SaleQty";
            }
            Dictionary<string, string> PageTable = new Dictionary<string, string>();
            PageTable.Add("ASIN", "max(ASIN)");
            PageTable.Add("PASIN", "max(PASIN)");
            PageTable.Add("ProductCode", "ProductCode");
            PageTable.Add("Title", ",max(Title) Title");
            PageTable.Add("ProductTypeName", ",max(ProductTypeName) ProductTypeName");
            PageTable.Add("SmallTypeRank", ",max(L.Rank2) SmallTypeRank");
            PageTable.Add("TotalStar", ",max(s.TotalStar) TotalStar");
            PageTable.Add("Lister", ",max(L.Lister) Lister");
            PageTable.Add("DeptCode", ",max(P.DeptCode) DeptCode");
            PageTable.Add("ProductCName", ",max(P.EName) ProductCName");
            PageTable.Add("ProductName", ",max(P.CName) ProductName");
            PageTable.Add("Fulfillable", ",max(isnull(a.afnFulfillableQuantity,0)) Fulfillable");
            // When summing across sellers that use more than one currency, the USD-converted
            // amount is summed, so every amount is in one unit. With a single currency, or in
            // per-seller mode, the local amount is kept.
            string SaleMoney = input.IsSum ? "(case when @CurrencyCount>1 then USDSaleMoney else SaleMoney end)" : "SaleMoney";
            // Currency label matching the money choice above: USD when converted, otherwise the
            // listing currency of the group.
            string Currency = input.IsSum ? "(case when @CurrencyCount>1 then 'USD' else max(L.Currency) end) Currency" : "max(L.Currency) Currency";
            var sql_order = "";
            var sql_group = "";
            var sql_group_ = "";
            // Default ranking join: it keeps only SKUs present in #ListingForSku and makes listing
            // columns such as TotalStar or Fulfillable available to ORDER BY.
            var sql_join_listing = "inner join #ListingForSku L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
            // Shared middle part of every page select list: listing attributes by max() and
            // inventory counts by sum() over the listings in the group. It begins and ends with a
            // comma, so each search type places it between its key columns and its product code
            // and name columns.
            var sql_select_group = "," + Currency + @",max(L.Flagged) Flagged,max(L.FlagName) FlagName,max(L.bgColor) bgColor,max(L.Title) Title,max(L.ProductTypeName) ProductTypeName
                                                ,max(L.SmallTypeRank) SmallTypeRank,max(L.TotalStar) TotalStar,max(L.Lister) Lister,max(L.DeptCode) DeptCode,max(L.SmallImageUrl) SmallImageUrl
                                                ,max(L.CurrentPrice) CurrentPrice,sum(L.Fulfillable) Fulfillable,sum(L.Working) Working,sum(L.Inbound) Inbound,sum(L.Reserved) Reserved,sum(L.Receiving) Receiving,sum(L.Unsellable) Unsellable,";
            var sql_group_left_join = "";
            var sql_select_total_group = "";
            var sql_left_join = "";
            var sql_select_listing = "";
            var sql_detail_left_join = "";
            var sql_detail_total_group = "";
            var sql_detail_join = "";
            // Key columns of the result DataTable in display order. Rows are copied by column
            // name, so every name here must come back as a column of the page select.
            List<string> thisColumn = new List<string> { };
            // Each search type fills the same fragments. sql_group and sql_group_ decide what one
            // ranked row is, and sql_order ranks those rows. sql_select_group and
            // sql_group_left_join build the page header rows, and sql_select_total_group with
            // sql_left_join their sales per period. sql_select_listing and the sql_detail_*
            // fragments build a per-seller or per-child breakdown, used in sum mode and for PASIN
            // and ParentProductCode.
            if (input.SearchType == "SellerSKU")
            {
                // Ranking single SKUs by sales, SKU or seller needs no listing column, so the
                // listing join is dropped. Listing filters then narrow the ranking only when
                // IsNeedSelectListingFirst adds its own join inside the subquery.
                if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                {
                    sql_join_listing = "";
                }
                // Per-seller SKU rows: the ranking subquery already has one row per SellerID and
                // SellerSKU, so sql_group_ stays empty.
                if (input.IsSum == false)
                {
                    thisColumn = new List<string> { "SmallImageUrl", "SellerID", "SellerSKU", "ASIN", "PASIN", "ProductCode" };
                    // These are the columns stored per ranked row in #TotalPageData, and they are
                    // what #PageData (alias pa) later joins on.
                    sql_group = "ao.SellerID,ao.SellerSKU";
                    // ProductCode joins every related code of the seller and SKU with commas: for
                    // xml path('') concatenates ",A,B" and stuff drops the first character, giving
                    // "A,B". The two names come from the relation row whose ItemIndex is 1.
                    sql_select_group = "pa.SellerID,pa.SellerSKU,max(L.ASIN) ASIN,\r\n                            max(L.PASIN) PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + ProductCode from ListingSkuRelational p where  p.SKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU and p.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = pa.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductCName,
							(select top 1 P.CName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = pa.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductName
							";
                    // Header rows left join the listings, so a ranked SKU that is missing from
                    // #ListingForSku still appears, with empty listing fields.
                    sql_group_left_join = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by pa.SellerID,pa.SellerSKU\r\n                    ";
                    sql_select_total_group = "pa.SellerID,pa.SellerSKU";
                    // Sales per page row and period, including the 总计 lines the C# side uses as
                    // row totals. Only per-SKU 总计 lines can match here, because the seller and
                    // grand rollup totals have null SKU or seller.
                    sql_left_join = @" inner join #SkuSaleQtyPerDay o on pa.SellerID = o.SellerID and pa.SellerSKU = o.SellerSKU
                            group by pa.SellerID,pa.SellerSKU,o.PurchaseDate";
                    // This ranking is not grouped, so the key is used as it stands. SellerSKU and
                    // SellerID are prefixed with ao, the alias of the ranking subquery.
                    if (SalesSqlParamter == "SaleQty")
                    {
                        sql_order = SalesSqlParamter + " " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                    {
                        sql_order = "ao." + SalesSqlParamter + " " + sort;
                    }
                    else
                    {
                        sql_order = SalesSqlParamter + " " + sort;
                    }
                }
                else
                {
                    // Sum mode for SKUs: one ranked row per SellerSKU across all sellers. The
                    // header lists, joined with commas, every seller whose listing has that SKU.
                    thisColumn = new List<string> { "SmallImageUrl", "SellerSKU", "SellerID", "ASIN", "PASIN", "ProductCode" };
                    // Only SellerSKU is kept per ranked row, so every later join on pa matches
                    // listings and sales by SKU alone.
                    sql_group = "ao.SellerSKU";
                    sql_group_ = " group by ao.SellerSKU";
                    // Breakdown header: one row per listing seller of the SKU, with that seller's
                    // related product codes and names.
                    sql_select_listing = "L.SellerID,pa.SellerSKU,max(L.ASIN) ASIN,\r\n                            max(L.PASIN) PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + ProductCode from ListingSkuRelational p where  p.SKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU and p.SellerID = L.SellerID for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductCName,
							(select top 1 P.CName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  pa.SellerSKU) ProductName
							";
                    // The breakdown joins listings on SKU only and groups by their seller, giving
                    // one breakdown row per seller listing the SKU.
                    sql_detail_left_join = " left join #ListingForSku L on L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by L.SellerID,pa.SellerSKU\r\n                    ";
                    sql_detail_total_group = "o.SellerID,pa.SellerSKU";
                    // Breakdown sales join on SKU alone and group by the seller of the sales row,
                    // giving one series per seller and period. The C# side pairs them with
                    // breakdown rows by SellerID and SellerSKU.
                    sql_detail_join = @" inner join #SkuSaleQtyPerDay o on pa.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by o.SellerID,pa.SellerSKU,o.PurchaseDate";
                    // Aggregated header: the seller ids and related product codes of all listings
                    // with this SKU, each joined with commas.
                    sql_select_group = @"stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.SellerSKU  collate Chinese_PRC_CS_AS= pa.SellerSKU for xml path('')),1,1,'') SellerID,pa.SellerSKU,max(L.ASIN) ASIN,
                            max(L.PASIN) PASIN
                            " + sql_select_group + @"
							stuff((select distinct ',' + p.ProductCode from #ListingForSku s left join ListingSkuRelational p on p.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = p.SKU where  s.SellerSKU COLLATE Chinese_PRC_CI_AS = pa.SellerSKU for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join  ListingSkuRelational R   With (NoLock)  on R.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and  s.SellerSKU COLLATE Chinese_PRC_CS_AS =  pa.SellerSKU) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join  ListingSkuRelational R   With (NoLock)  on R.sellerID = s.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and  s.SellerSKU COLLATE Chinese_PRC_CS_AS =  pa.SellerSKU) ProductName
							";
                    // The group by pa.SellerSKU inside this fragment closes the aggregated header
                    // select.
                    sql_group_left_join = " left join #ListingForSku L on L.SellerSKU  collate Chinese_PRC_CS_AS = pa.SellerSKU\r\n                             group by pa.SellerSKU\r\n                    ";
                    sql_select_total_group = "pa.SellerSKU";
                    // Aggregated sales: each listing seller of the SKU is joined to that seller's
                    // sales, then the sales are summed per SKU and period.
                    sql_left_join = @"inner join #ListingForSku L on L.SellerSKU  COLLATE Chinese_PRC_CS_AS = pa.SellerSKU
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and pa.SellerSKU = o.SellerSKU
                            group by pa.SellerSKU,o.PurchaseDate";
                    // Grouped rankings need aggregates in ORDER BY: sums for the quantity columns,
                    // max for text and listing attributes, and the bare grouping column when it is
                    // the key.
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU")
                    {
                        sql_order = "ao.SellerSKU " + sort;
                    }
                    else if (SalesSqlParamter == "SellerID")
                    {
                        sql_order = "max(ao.SellerID) " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
            }
            else if (input.SearchType == "ASIN")
            {
                // Per-seller ASIN rows. The ranking gets ASIN from the joined listing row, because
                // the sales subquery only carries SellerID and SellerSKU.
                if (input.IsSum == false)
                {
                    thisColumn = new List<string> { "SmallImageUrl", "SellerID", "ASIN", "SellerSKU", "PASIN", "ProductCode" };
                    // Ranked rows hold SellerID and ASIN, so #PageData joins listings by both.
                    sql_group = "ao.SellerID,ASIN";
                    sql_group_ = " group by ao.SellerID,ASIN";
                    // The header lists the seller's SKUs under the ASIN, joined with commas,
                    // together with their related product codes.
                    sql_select_group = "pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = pa.SellerID and p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,\r\n                            max(PASIN) PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = pa.ASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  pa.ASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  pa.ASIN) ProductName
							";
                    // Group by pa.SellerID and pa.ASIN ends the header select; listing attributes
                    // are max or sum over that seller's SKUs for the ASIN.
                    sql_group_left_join = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.ASIN  = pa.ASIN\r\n                             group by pa.SellerID,pa.ASIN\r\n                    ";
                    sql_select_total_group = "pa.SellerID,pa.ASIN";
                    // A seller's ASIN sales are the sum over every SKU that seller lists under the
                    // ASIN.
                    sql_left_join = @"inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.ASIN = pa.ASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS  = o.SellerSKU
                            group by pa.SellerID,pa.ASIN,o.PurchaseDate";
                    // SaleQty and Fulfillable rank by their group sum. SellerID and ASIN are
                    // grouping columns and are used bare, and other columns are wrapped in max.
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerID")
                    {
                        sql_order = "ao.SellerID " + sort;
                    }
                    else if (SalesSqlParamter == "ASIN")
                    {
                        sql_order = "ASIN " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU")
                    {
                        sql_order = "max(ao.SellerSKU) " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
                else
                {
                    // Sum mode for ASIN: one ranked row per ASIN across sellers, with the seller
                    // ids and SKUs joined by commas. The breakdown splits it back per seller.
                    thisColumn = new List<string> { "SmallImageUrl", "ASIN", "SellerID", "SellerSKU", "PASIN", "ProductCode" };
                    sql_group = "ASIN";
                    sql_group_ = " group by ASIN";
                    // Breakdown header per listing seller of the ASIN: that seller's SKUs for the
                    // ASIN and the related product codes of all its listings.
                    sql_select_listing = "L.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = L.SellerID and p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,\r\n                            max(PASIN) PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = pa.ASIN for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.ASIN =  pa.ASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.ASIN =  pa.ASIN) ProductName
							";
                    // Breakdown rows group listings of the ASIN by seller.
                    sql_detail_left_join = " left join #ListingForSku L on L.ASIN  = pa.ASIN\r\n                             group by L.SellerID,pa.ASIN\r\n                    ";
                    sql_detail_total_group = "L.SellerID,pa.ASIN";
                    // Breakdown sales per seller and period, reaching the sales through that
                    // seller's SKUs under the ASIN.
                    sql_detail_join = @"inner join #ListingForSku L on L.ASIN = pa.ASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = o.SellerSKU
                            group by L.SellerID,pa.ASIN,o.PurchaseDate";
                    // Aggregated header across sellers: seller ids, SKUs and product codes of all
                    // listings with the ASIN, each joined with commas.
                    sql_select_group = @"stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.ASIN = pa.ASIN for xml path('')),1,1,'') SellerSKU, pa.ASIN,
                            max(PASIN) PASIN
                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku L left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  L.ASIN  = pa.ASIN for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku L left join ListingSkuRelational R   With (NoLock)  on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and L.ASIN =  pa.ASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku L left join ListingSkuRelational R With (NoLock)  on L.SellerID = R.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and L.ASIN =  pa.ASIN) ProductName
							";
                    sql_group_left_join = " left join #ListingForSku L on L.ASIN   = pa.ASIN\r\n                             group by pa.ASIN\r\n                    ";
                    sql_select_total_group = "pa.ASIN";
                    // ASIN totals per period over every seller and SKU listed under it.
                    sql_left_join = @"inner join #ListingForSku L on L.ASIN = pa.ASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.ASIN,o.PurchaseDate";
                    // Same ranking rules as above; SellerSKU and SellerID are not grouping columns
                    // here, so they take max.
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                    {
                        sql_order = "max(ao." + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "ASIN")
                    {
                        sql_order = "ASIN " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
            }
            else if (input.SearchType == "PASIN")
            {
                sql_group = "SellerID,PASIN";
                // Per-seller PASIN rows. A breakdown is produced even without sum mode: one row
                // per seller and child ASIN, so each parent can be expanded into its children.
                if (input.IsSum == false)
                {
                    thisColumn = new List<string> { "SmallImageUrl", "SellerID", "PASIN", "ASIN", "SellerSKU", "ProductCode" };
                    sql_group = "ao.SellerID,PASIN";
                    sql_group_ = " group by ao.SellerID,PASIN";
                    // Breakdown header per seller and child ASIN, with that child's SKUs and
                    // related product codes.
                    sql_select_listing = "pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where p.SellerID = pa.SellerID and  p.ASIN = L.ASIN for xml path('')),1,1,'') SellerSKU, ASIN,\r\n                            max(pa.PASIN) PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.ASIN  = L.ASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  L.ASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R   With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.ASIN =  L.ASIN) ProductName
							";
                    // Breakdown rows are the seller's listings under the parent, grouped by their
                    // ASIN. The C# side matches them to their sales by SellerID and ASIN.
                    sql_detail_left_join = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN\r\n                             group by pa.SellerID,ASIN\r\n                    ";
                    sql_detail_total_group = "pa.SellerID,L.ASIN";
                    sql_detail_join = @"inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.SellerID,L.ASIN,o.PurchaseDate";
                    // Parent header per seller: the child SKUs and ASINs under the PASIN, joined
                    // with commas.
                    sql_select_group = @"pa.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where p.SellerID = pa.SellerID and  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where p.SellerID = pa.SellerID and  p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,
                            pa.PASIN
                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN and s.SellerID = pa.SellerID for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.PASIN =  pa.PASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.SellerID = pa.SellerID and s.PASIN =  pa.PASIN) ProductName
							";
                    sql_group_left_join = " left join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN  = pa.PASIN\r\n                             group by pa.SellerID,pa.PASIN\r\n                    ";
                    sql_select_total_group = "pa.SellerID,pa.PASIN";
                    // A seller's parent sales are the sum over every SKU that seller lists under
                    // the parent.
                    sql_left_join = @"inner join #ListingForSku L on L.SellerID  = pa.SellerID and L.PASIN = pa.PASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.SellerID,pa.PASIN,o.PurchaseDate";
                    // Same ranking rules; PASIN is a grouping column and is used bare.
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerID")
                    {
                        sql_order = "ao.SellerID " + sort;
                    }
                    else if (SalesSqlParamter == "PASIN")
                    {
                        sql_order = "PASIN " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU")
                    {
                        sql_order = "max(ao.SellerSKU) " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
                else
                {
                    // Sum mode for PASIN: one row per parent across sellers, broken down per
                    // seller.
                    thisColumn = new List<string> { "SmallImageUrl", "PASIN", "SellerID", "ASIN", "SellerSKU", "ProductCode" };
                    sql_group = "PASIN";
                    sql_group_ = " group by PASIN";
                    // Breakdown header per listing seller of the parent, with that seller's SKUs
                    // and ASINs under it.
                    sql_select_listing = "L.SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.SellerID = L.SellerID and p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where  p.SellerID = L.SellerID and p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,\r\n                            pa.PASIN\r\n                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN  for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and  s.PASIN =  pa.PASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and  s.PASIN =  pa.PASIN) ProductName
							";
                    // Breakdown rows group the parent's listings by seller.
                    sql_detail_left_join = " left join #ListingForSku L on L.PASIN = pa.PASIN\r\n                             group by L.SellerID,pa.PASIN\r\n                    ";
                    sql_detail_total_group = "L.SellerID,pa.PASIN";
                    sql_detail_join = @"inner join #ListingForSku L on L.PASIN = pa.PASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS= o.SellerSKU
                            group by L.SellerID,pa.PASIN,o.PurchaseDate";
                    // Aggregated header across sellers: seller ids, SKUs, ASINs and product codes
                    // under the parent, each joined with commas.
                    sql_select_group = @"stuff((select distinct ',' + SellerID from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerID,stuff((select distinct ',' + SellerSKU from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForSku p  where  p.PASIN = pa.PASIN for xml path('')),1,1,'') ASIN,
                            pa.PASIN
                            " + sql_select_group + @"
							stuff((select distinct ',' + R.ProductCode from #ListingForSku s left join ListingSkuRelational R on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU where  s.PASIN  = pa.PASIN for xml path('')),1,1,'') ProductCode,
							(select top 1 P.EName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.PASIN =  pa.PASIN) ProductCName,
							(select top 1 P.CName from #ListingForSku s left join ListingSkuRelational R  With (NoLock)  on s.SellerID = R.SellerID and s.SellerSKU  COLLATE Chinese_PRC_CI_AS  = R.SKU 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and s.PASIN =  pa.PASIN) ProductName     
							";
                    sql_group_left_join = " left join #ListingForSku L on L.PASIN = pa.PASIN\r\n                             group by pa.PASIN\r\n                    ";
                    sql_select_total_group = "pa.PASIN";
                    // Parent totals per period over every seller and SKU listed under it.
                    sql_left_join = @"inner join #ListingForSku L on L.PASIN = pa.PASIN
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS= o.SellerSKU
                            group by pa.PASIN,o.PurchaseDate";
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                    {
                        sql_order = "max(ao." + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "PASIN")
                    {
                        sql_order = "PASIN " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
            }
            else if (input.SearchType == "ProductCode")
            {
                // Product code rows per seller. The ranking must join #ListingForProductCode
                // rather than #ListingForSku, because only that table carries ProductCode.
                if (input.IsSum == false)
                {
                    // Combo export adds IsCombo and ChildProductCode columns for the component
                    // lines appended to combo products later.
                    if (input.isExportComboProduct)
                    {
                        thisColumn = new List<string> { "SmallImageUrl", "SellerID", "ProductCode", "IsCombo", "ChildProductCode", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                    }
                    else
                    {
                        thisColumn = new List<string> { "SmallImageUrl", "SellerID", "ProductCode", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                    }
                    sql_group = "ao.SellerID,ProductCode";
                    sql_group_ = " group by ao.SellerID,ProductCode";
                    // One sold SKU can relate to several product codes, so its sales count toward
                    // each of them.
                    sql_join_listing = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                    // Header per seller and product code: the SKUs and ASINs of the code, joined
                    // with commas, and the max over its listing rows for the rest.
                    sql_select_group = "pa.SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode\r\n                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    // With combo export, an extra left join looks the product code up among combo
                    // parents. A match makes max(p.ProductCode) non-null, which the combo header
                    // select turns into IsCombo.
                    sql_group_left_join = @" left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ProductCode  = pa.ProductCode
                            " + (input.isExportComboProduct ? "left join (select P.ProductCode from BizComboProduct b left join BizProductItem P on P.RecordID = b.PRecordID) p on p.ProductCode = L.ProductCode" : "") + @"
                             group by pa.SellerID,pa.ProductCode
                    ";
                    sql_select_total_group = "pa.SellerID,pa.ProductCode";
                    // Product code sales per seller: every listing SKU related to the code. With
                    // thisPara each SKU's units are also multiplied by its RelatedQty.
                    sql_left_join = @"inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ProductCode = pa.ProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.SellerID,pa.ProductCode,o.PurchaseDate";
                    // Same ranking rules; ProductCode is a grouping column and is used bare.
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerID")
                    {
                        sql_order = "ao.SellerID " + sort;
                    }
                    else if (SalesSqlParamter == "ProductCode")
                    {
                        sql_order = "ProductCode " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU")
                    {
                        sql_order = "max(ao.SellerSKU) " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
                else
                {
                    // Sum mode for product codes: one row per code across sellers, with a
                    // per-seller breakdown.
                    if (input.isExportComboProduct)
                    {
                        thisColumn = new List<string> { "SmallImageUrl", "ProductCode", "IsCombo", "ChildProductCode" , "SellerID", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                    }
                    else
                    {
                        thisColumn = new List<string> { "SmallImageUrl", "ProductCode", "SellerID", "SellerSKU", "ASIN", "PASIN", "ParentProductCode" };
                    }
                    // Ranked rows hold only ProductCode, so later joins on pa match listings of
                    // every seller.
                    sql_group = "ProductCode";
                    sql_group_ = " group by ProductCode";
                    sql_join_listing = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                    // Breakdown header per listing seller of the code.
                    sql_select_listing = "L.SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode\r\n                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    sql_detail_left_join = " left join #ListingForProductCode L on L.ProductCode  = pa.ProductCode\r\n                             group by L.SellerID,pa.ProductCode\r\n                    ";
                    sql_detail_total_group = "L.SellerID,pa.ProductCode";
                    // Breakdown sales per seller and period for the code's SKUs.
                    sql_detail_join = @"inner join #ListingForProductCode L on L.ProductCode = pa.ProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = o.SellerSKU
                            group by L.SellerID,pa.ProductCode,o.PurchaseDate";
                    sql_select_group = @"stuff((select distinct ',' + SellerID from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerID,pa.ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where  p.ProductCode = pa.ProductCode for xml path('')),1,1,'') ASIN,
                            max(PASIN) PASIN,max(ParentProductCode) ParentProductCode
                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    // The combo lookup join is applied to the aggregated header in the same way as
                    // in per-seller mode.
                    sql_group_left_join = " left join #ListingForProductCode L on L.ProductCode  = pa.ProductCode\r\n                    " + (input.isExportComboProduct ? "left join (select P.ProductCode from BizComboProduct b left join BizProductItem P on P.RecordID = b.PRecordID) p on p.ProductCode = L.ProductCode" : "") + "\r\n                             group by pa.ProductCode\r\n                    ";
                    sql_select_total_group = "pa.ProductCode";
                    sql_left_join = @"inner join #ListingForProductCode L on L.ProductCode = pa.ProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU COLLATE Chinese_PRC_CS_AS  = o.SellerSKU
                            group by pa.ProductCode,o.PurchaseDate";
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                    {
                        sql_order = "max(ao." + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "ProductCode")
                    {
                        sql_order = "ProductCode " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
            }
            else if (input.SearchType == "ParentProductCode")
            {
                // Per-seller parent product rows. The header joins the children's product codes,
                // SKUs and ASINs with commas, and the breakdown splits each parent into its
                // product codes.
                if (input.IsSum == false)
                {
                    // ParentProductCode comes before ProductCode here, so the parent is the row
                    // key and its children appear as comma-joined codes.
                    thisColumn = new List<string> { "SmallImageUrl", "SellerID", "ParentProductCode", "ProductCode", "SellerSKU", "ASIN", "PASIN" };
                    sql_group = "ao.SellerID,ParentProductCode";
                    sql_group_ = " group by ao.SellerID,ParentProductCode";
                    sql_join_listing = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  collate Chinese_PRC_CS_AS = ao.SellerSKU";
                    // Breakdown header per seller and child product code under the parent.
                    sql_select_listing = "pa.SellerID,ProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ProductCode = L.ProductCode for xml path('')),1,1,'') SellerSKU, stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ProductCode = L.ProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,max(pa.ParentProductCode) ParentProductCode\r\n                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    // Breakdown rows: one per seller and product code under the parent. The C#
                    // side matches them to their sales by SellerID and ProductCode.
                    sql_detail_left_join = @" left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode
                             group by pa.SellerID,ProductCode
                    ";
                    sql_detail_total_group = "pa.SellerID,ProductCode";
                    // Breakdown sales per seller, child product code and period.
                    sql_detail_join = @"inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.SellerID,ProductCode,o.PurchaseDate";
                    // Parent header per seller, with every child code, SKU and ASIN joined with
                    // commas.
                    sql_select_group = @"pa.SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,
                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.SellerID = pa.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode
                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    sql_group_left_join = " left join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode  = pa.ParentProductCode\r\n                             group by pa.SellerID,pa.ParentProductCode\r\n                    ";
                    sql_select_total_group = "pa.SellerID,pa.ParentProductCode";
                    // Parent sales per seller sum every SKU of every child product, scaled by
                    // RelatedQty through thisPara.
                    sql_left_join = @"inner join #ListingForProductCode L on L.SellerID  = pa.SellerID and L.ParentProductCode = pa.ParentProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   collate Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.SellerID,pa.ParentProductCode,o.PurchaseDate";
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerID")
                    {
                        sql_order = "ao.SellerID " + sort;
                    }
                    else if (SalesSqlParamter == "ParentProductCode")
                    {
                        sql_order = "ParentProductCode " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU")
                    {
                        sql_order = "max(ao.SellerSKU) " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
                else
                {
                    // Sum mode for parent product codes: one row per parent across sellers, with a
                    // per-seller breakdown.
                    thisColumn = new List<string> { "SmallImageUrl", "ParentProductCode", "SellerID", "ProductCode", "SellerSKU", "ASIN", "PASIN" };
                    sql_group = "ParentProductCode";
                    sql_group_ = " group by ParentProductCode";
                    sql_join_listing = "inner join #ListingForProductCode L on L.SellerID = ao.SellerID and L.SellerSKU  COLLATE Chinese_PRC_CS_AS = ao.SellerSKU";
                    // Breakdown header per listing seller of the parent, with that seller's child
                    // codes, SKUs and ASINs.
                    sql_select_listing = "L.SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,\r\n                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.SellerID = L.SellerID and  p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode\r\n                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    sql_detail_left_join = " left join #ListingForProductCode L on L.ParentProductCode  = pa.ParentProductCode\r\n                             group by L.SellerID,pa.ParentProductCode\r\n                    ";
                    sql_detail_total_group = "L.SellerID,pa.ParentProductCode";
                    // Breakdown sales per seller and period for all SKUs under the parent.
                    sql_detail_join = @"inner join #ListingForProductCode L on L.ParentProductCode = pa.ParentProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU
                            group by L.SellerID,pa.ParentProductCode,o.PurchaseDate";
                    // Aggregated header across sellers for the parent.
                    sql_select_group = @"stuff((select distinct ',' + SellerID from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerID,pa.ParentProductCode,stuff((select distinct ',' + SellerSKU from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') SellerSKU,stuff((select distinct ',' + ASIN from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ASIN,
                            max(PASIN) PASIN,stuff((select distinct ',' + ProductCode from #ListingForProductCode p  where p.ParentProductCode = pa.ParentProductCode for xml path('')),1,1,'') ProductCode
                            " + sql_select_group + @"
							max(ProductCName) ProductCName,
							max(ProductName) ProductName
							";
                    sql_group_left_join = " left join #ListingForProductCode L on  L.ParentProductCode  = pa.ParentProductCode\r\n                             group by pa.ParentProductCode\r\n                    ";
                    sql_select_total_group = "pa.ParentProductCode";
                    // Parent totals per period over every seller and SKU below it.
                    sql_left_join = @"inner join #ListingForProductCode L on L.ParentProductCode = pa.ParentProductCode
                                                             inner join #SkuSaleQtyPerDay o on L.SellerID  = o.SellerID  and L.SellerSKU   COLLATE Chinese_PRC_CS_AS = o.SellerSKU
                            group by pa.ParentProductCode,o.PurchaseDate";
                    if (SalesSqlParamter == "SaleQty" || SalesSqlParamter == "Fulfillable")
                    {
                        sql_order = "sum(" + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "SellerSKU" || SalesSqlParamter == "SellerID")
                    {
                        sql_order = "max(ao." + SalesSqlParamter + ") " + sort;
                    }
                    else if (SalesSqlParamter == "ParentProductCode")
                    {
                        sql_order = "ParentProductCode " + sort;
                    }
                    else
                    {
                        sql_order = "max(" + SalesSqlParamter + ") " + sort;
                    }
                }
            }
            // SaleQtyByChartAsXandId gets one row per ranked key on the page.
            // SumSaleQtyByChartAsXandId gets the breakdown rows and is only given columns in sum
            // mode or for PASIN and ParentProductCode.
            DataTable SaleQtyByChartAsXandId = new DataTable();
            DataTable SumSaleQtyByChartAsXandId = new DataTable();
            // Listing attributes copied from each page row by name; each page select must alias
            // all of them.
            List<string> thisColumnForDate = new List<string> { "Flagged", "FlagName", "bgColor", "ProductCName", "ProductName", "Title", "ProductTypeName", "SmallTypeRank", "TotalStar", "Lister", "DeptCode", "CurrentPrice", "Currency", "Fulfillable", "Working", "Inbound", "Reserved", "Receiving", "Unsellable" };
            foreach (var item in thisColumn)
            {
                SaleQtyByChartAsXandId.Columns.Add(item);
                if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                {
                    SumSaleQtyByChartAsXandId.Columns.Add(item);
                }
            }
            foreach (var item in thisColumnForDate)
            {
                // Rank, stars and inventory counts are typed decimal, so sorting the breakdown
                // view compares them as numbers; the other columns stay strings.
                if (item == "SmallTypeRank" || item == "TotalStar" || item == "Fulfillable" || item == "Working" || item == "Inbound"
                    || item == "Reserved" || item == "Receiving" || item == "Unsellable")
                {
                    SaleQtyByChartAsXandId.Columns.Add(item, typeof(decimal));
                    if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                    {
                        SumSaleQtyByChartAsXandId.Columns.Add(item, typeof(decimal));
                    }
                }
                else
                {
                    SaleQtyByChartAsXandId.Columns.Add(item);
                    if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                    {
                        SumSaleQtyByChartAsXandId.Columns.Add(item);
                    }
                }
            }
            //创建动态列
            DateTime dateTimeOverYear = input.StartTime.Date.AddYears(1);
            DateTime EnddateTimeOverYear = input.EndTime.Date;
            // Day column names carry the year only when the range spans at least a full year.
            // Example: 2023-03-01 to 2024-03-01 is over a year and gives names like
            // d_2023_03_01#周三, while ending on 2024-02-29 gives d_03_01#周三.
            bool IsOverYear = dateTimeOverYear.Date <= EnddateTimeOverYear.Date;

            // Walks every day of the range and adds a column pair only when the period key
            // changes, so thisCount ends as the number of distinct periods. Example: month mode
            // from 2024-01-20 to 2024-03-05 gives keys 2024-01, 2024-02 and 2024-03, so thisCount
            // is 3; day mode over one week gives 7.
            var thisTime = "";
            var sumDataTable = new DataTable();
            int thisCount = 0;
            string thisAllDate = "";
            for (var createColumnDate = input.StartTime.Date; createColumnDate <= input.EndTime.Date; createColumnDate = createColumnDate.AddDays(1))
            {
                // Key form (IsGetColumn true), e.g. d_2024-03-05, d_2024-10 or d_2024-03. Days are
                // walked in order, so a key only changes at a period boundary.
                string thisTimeColumnNameForDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, true);
                if (string.IsNullOrEmpty(thisTime) || thisTime!= thisTimeColumnNameForDate)
                {
                    // Header name of the period's columns: report mode gives plain names such as
                    // d_03_05 or d_2024-10, the other mode adds weekday or 周 and 月 markers.
                    string thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, false, input.IsReport);
                    // When DataSort names this period by its non-report header name, the key
                    // without d_ is kept in thisAllDate, so the ranking can join that period's
                    // sales.
                    if (input.DataSort.Replace("asc", "").Replace("desc", "").Trim() == DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, false))
                    {
                        thisAllDate = thisTimeColumnNameForDate.Replace("d_", "");
                    }
                    // A quantity column typed int and a money column (the name plus 金额) typed
                    // decimal. Columns.Add throws on a duplicate name, hence the Contains checks.
                    if (SaleQtyByChartAsXandId.Columns.Contains(thisColumnName) == false)
                    {
                        SaleQtyByChartAsXandId.Columns.Add(thisColumnName, typeof(int));
                    }
                    if (SaleQtyByChartAsXandId.Columns.Contains(thisColumnName + "金额") == false)
                    {
                        SaleQtyByChartAsXandId.Columns.Add(thisColumnName + "金额", typeof(decimal));
                    }
                    // sumDataTable gets the same period columns but no key or listing columns; it
                    // holds at most the single grand-total row.
                    if (sumDataTable.Columns.Contains(thisColumnName) == false)
                    {
                        sumDataTable.Columns.Add(thisColumnName, typeof(int));
                    }
                    if (sumDataTable.Columns.Contains(thisColumnName + "金额") == false)
                    {
                        sumDataTable.Columns.Add(thisColumnName + "金额", typeof(decimal));
                    }
                    // The breakdown table receives the period columns only when a breakdown is
                    // produced.
                    if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
                    {
                        if (SumSaleQtyByChartAsXandId.Columns.Contains(thisColumnName) == false)
                        {
                            SumSaleQtyByChartAsXandId.Columns.Add(thisColumnName, typeof(int));
                        }
                        if (SumSaleQtyByChartAsXandId.Columns.Contains(thisColumnName + "金额") == false)
                        {
                            SumSaleQtyByChartAsXandId.Columns.Add(thisColumnName + "金额", typeof(decimal));
                        }
                    }
                    // thisCount later divides row totals into per-period averages.
                    thisCount += 1;
                    thisTime = thisTimeColumnNameForDate;
                }
            }
            // Row total and per-period average, each for quantity and money, follow the last
            // period column.
            SaleQtyByChartAsXandId.Columns.Add("合计", typeof(int));
            SaleQtyByChartAsXandId.Columns.Add("合计金额", typeof(decimal));
            SaleQtyByChartAsXandId.Columns.Add("平均销量", typeof(decimal));
            SaleQtyByChartAsXandId.Columns.Add("平均销量金额", typeof(decimal));
            if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
            {
                SumSaleQtyByChartAsXandId.Columns.Add("合计", typeof(int));
                SumSaleQtyByChartAsXandId.Columns.Add("合计金额", typeof(decimal));
                SumSaleQtyByChartAsXandId.Columns.Add("平均销量", typeof(decimal));
                SumSaleQtyByChartAsXandId.Columns.Add("平均销量金额", typeof(decimal));
            }
            // The grand-total table has the same total and average columns.
            sumDataTable.Columns.Add("合计", typeof(int));
            sumDataTable.Columns.Add("合计金额", typeof(decimal));
            sumDataTable.Columns.Add("平均销量", typeof(decimal));
            sumDataTable.Columns.Add("平均销量金额", typeof(decimal));
            // Currency of the grand total, taken from the 总计 line of the per-period sums.
            sumDataTable.Columns.Add("Currency");
            //创建动态列end

            //分页查询条件
            sql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalPageData'))  drop table  #TotalPageData
                            select ROW_NUMBER() over(order by " + sql_order + @") as rows, " + sql_group + @"
                            into #TotalPageData
                            from (select p.SellerID,p.SellerSKU" + (string.IsNullOrEmpty(input.DataSort) == true || input.DataSort.Contains("合计") == true || input.DataSort.Contains("平均销量") == true ? ",p.SaleQty" : "") + " from #SkuSaleQtyPerDay p " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku s on p.SellerID = s.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = s.SellerSKU" : "") + " where p.PurchaseDate ='总计' and p.SellerID is not null and p.SellerSKU is not null) ao\r\n                            " + (input.DataSort.Contains("-") || input.DataSort.Contains("/") || input.DataSort.Contains("周") || input.DataSort.Contains("月") ? " left join (select p.SellerID,p.SellerSKU,p.SaleQty from #SkuSaleQtyPerDay p " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku s on p.SellerID = s.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = s.SellerSKU" : "") + " where p.PurchaseDate ='" + thisAllDate + "') aoi on aoi.SellerID = ao.SellerID and aoi.SellerSKU = ao.SellerSKU " : " ") + @"
                            " + sql_join_listing + @"
                            " + sql_group_ + @"
                            ";
            //下一表开始
            sql += " select max(rows) TotalCount from #TotalPageData\r\n            ";
            //下一表结束
            sql += "	select case grouping(PurchaseDate)\r\n                            when 0 then PurchaseDate\r\n                            when 1 then  '总计'\r\n                            end as PurchaseDate,sum(SaleQty) SaleQty ,sum(case when @CurrencyCount>1 then USDSaleMoney else SaleMoney end) SaleMoney,(case when @CurrencyCount>1 then 'USD' else max(p.Currency) end)" + @" Currency
                            from #SkuSaleQtyPerDay p
                             " + (input.IsNeedSelectListingFirst ? "inner join #ListingForSku L on p.SellerID = L.SellerID and p.SellerSKU  COLLATE Chinese_PRC_CS_AS = L.SellerSKU" : "") + @"
                            where PurchaseDate != '总计'
                            group by PurchaseDate
                            with Rollup
            ";
            //下一表开始
            sql += @"	if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                            select *
                            into #PageData
                            from #TotalPageData pa
                            where rows between @Rowbegin and @RowEnd
            ";
            // #TotalPageData numbers the search keys with ROW_NUMBER over the per-SKU 总计 rows;
            // requiring non-null SellerID and SellerSKU excludes the seller and grand rollup
            // totals. IsNeedSelectListingFirst restricts those rows, and the per-period grand
            // sums, to SKUs in #ListingForSku. Result set 0 is max(rows); result set 1 holds the
            // grand sums per period plus a 总计 rollup line.
            sqlParams.Add(new SugarParameter("@Rowbegin", input.Rowbegin));
            // @Rowbegin and @RowEnd are inclusive row numbers counted from 1, so the second page
            // of 20 uses 21 and 40. #PageData, aliased pa below, holds only these keys.
            sqlParams.Add(new SugarParameter("@RowEnd", input.RowEnd));
            //下一表结束
            string thisPara = "";
            // Product-code modes multiply each SKU's sold units by the number of products one unit
            // contains: 4 sold of a 3-pack count as 12. Money is not multiplied.
            if (input.SearchType == "ProductCode" || input.SearchType == "ParentProductCode")
            {
                thisPara = " * L.RelatedQty ";
            }
            //如果是导出组合产品的格式
            if (input.isExportComboProduct && input.SearchType == "ProductCode")
            {
                // #ComboData lists every combo's components with the amount per combo, 1 when it
                // is missing, and the combo's own product code.
                sql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ComboData'))  drop table  #ComboData
                            select p.ProductCode,p.CName ProductName,p.EName ProductCName,isnull(d.ProductAmount,1) ProductAmount,(select pd.ProductCode from BizProductItem pd where pd.RecordID = b.PRecordID) ComboProductCode 
                            into #ComboData
                            from BizComboProduct b
                            inner join BizComboProductDetail d on d.CRecordID = b.RecordID
                            left join BizProductItem P on P.RecordID = d.PRecordID
                            order by ComboProductCode desc
                ";
                // Page header rows keep rows for ordering and detailRow 0. IsCombo holds yes/no
                // text depending on whether the join in sql_group_left_join found the code among
                // combo parents, and ChildProductCode is empty on these rows.
                sql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ProductPageData'))  drop table  #ProductPageData
                            select " + (input.isExportComboProduct == true ? "max(pa.rows) rows,0 detailRow,(case when max(p.ProductCode) is null then '否' else '是' end) IsCombo,'' ChildProductCode," : "") + sql_select_group + @"
                            into #ProductPageData
                            from #PageData pa
                            " + sql_group_left_join + @"
                            order by max(pa.rows) asc
                        ";
                // Union of the header rows and one line per component, sorted by rows and then
                // detailRow, so each combo is followed by its components. Component inventory is
                // the combo's count times the component amount: 5 fulfillable combos with 2 of a
                // part give 10. The second select must supply the same columns in the same
                // positions as #ProductPageData.
                sql += @"select * from (select * from #ProductPageData
                                union 
                                select pa.rows,1 detailRow,'' IsCombo,co.ProductCode ChildProductCode," + (input.IsSum ? "'' SellerID" : "pa.SellerID") + @",pa.ProductCode ProductCode,'' SellerSKU,'' ASIN,
                                '' PASIN, '' ParentProductCode,pa.CUrrency,'' Flagged,'' FlagName,'' bgColor,'' Title,'' ProductTypeName
                                                ,null SmallTypeRank,null TotalStar,'' Lister,'' DeptCode,'' SmallImageUrl
                                                ,null CurrentPrice,pa.Fulfillable*co.ProductAmount Fulfillable,pa.Working*co.ProductAmount Working,pa.Inbound*co.ProductAmount Inbound,pa.Reserved*co.ProductAmount Reserved,
                                                pa.Receiving*co.ProductAmount Receiving,pa.Unsellable*co.ProductAmount Unsellable,co.ProductCName,co.ProductName
                                from #ProductPageData pa
                                inner join #ComboData co on co.ComboProductCode = pa.ProductCode
                                ) t
                                order by t.rows asc,t.detailRow asc
                ";
                // Page sales plus, for each combo, component lines whose quantity and money are
                // the combo's figures times the component amount. ChildProductCode is empty on the
                // combo's own lines, which is how the C# side keeps the two apart.
                sql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ProductPageSaleData'))  drop table  #ProductPageSaleData
                            select " + sql_select_total_group + ",'' ChildProductCode,o.PurchaseDate,sum(SaleQty" + thisPara + ") SaleQty ,sum(" + SaleMoney + @") SaleMoney
                            into #ProductPageSaleData
                            from #PageData pa
                            " + sql_left_join + @"
                            
                            select * from #ProductPageSaleData
                            union 
                            select " + (sql_select_total_group.Contains("pa.SellerID") ? "pa.SellerID," : "") + @"pa.ProductCode ProductCode,co.ProductCode ChildProductCode,pa.PurchaseDate,SaleQty*co.ProductAmount SaleQty,SaleMoney*co.ProductAmount SaleMoney 
                            from #ProductPageSaleData pa
                            inner join #ComboData co on co.ComboProductCode = pa.ProductCode

            ";
            }
            else
            {
                // Page header rows in ranking order (result set 2).
                sql += "select " + sql_select_group + @"
                            from #PageData pa
                            " + sql_group_left_join + @"
                            order by max(pa.rows) asc
                        ";
                // Per-period sales of the page keys, including their 总计 lines (result set 3).
                sql += @"	select " + sql_select_total_group + @",o.PurchaseDate,sum(SaleQty" + thisPara + ") SaleQty ,sum(" + SaleMoney + @") SaleMoney
                            from #PageData pa
                            " + sql_left_join + @"
            ";
            }
            // Breakdown headers and sales become result sets 4 and 5, and only outside report
            // mode.
            if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
            {
                if (input.IsReport == false)
                {
                    sql += @"select " + sql_select_listing + @"
                            from #PageData pa
                            " + sql_detail_left_join + @"
                        ";
                    sql += @"	select " + sql_detail_total_group + @",o.PurchaseDate,sum(SaleQty" + thisPara + ") SaleQty ,sum(" + SaleMoney + @") SaleMoney
                            from #PageData pa
                            " + sql_detail_join + @"
                ";
                }
            }
            //下一表开始
            var Params = sqlParams.ToArray();
            // Result sets are read by position: 0 total count, 1 per-period grand sums, 2 page
            // headers, 3 page sales, 4 and 5 the breakdown. Statements that select into a temp
            // table or update rows return no result set, so they do not shift these indexes.
            DataSet data = bll.GetDataSetAll(sql, Params);
            var totalCountTable = data.Tables[0];
            var sumTable = data.Tables[1];
            var currentPage = data.Tables[2];
            var currentPageData = data.Tables[3];
            // The breakdown tables stay empty unless result sets 4 and 5 were requested.
            var currentCombineProductDetailPage = new DataTable();
            var currentCombineProductDetailPageData = new DataTable();
            if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
            {
                if (input.IsReport == false)
                {
                    currentCombineProductDetailPage = data.Tables[4];
                    currentCombineProductDetailPageData = data.Tables[5];
                }
            }
            //下一表结束
            //装载
            var data_ = currentPageData.Rows.Cast<DataRow>().ToArray();
            // Rows are loaded only when both the page headers and their sales came back. Otherwise
            // the page table has no rows and sumDataTable stays empty.
            if (currentPage != null && currentPage.Rows.Count > 0 && currentPageData != null && currentPageData.Rows.Count > 0)
            {
                // The grand-total row is filled once, while the first header row is handled, from
                // result set 1.
                var thisSum = sumDataTable.NewRow();//总计
                var thisSumData = sumTable.Rows.Cast<DataRow>().ToArray();
                // i counts header rows from 1.
                var i = 0;
                foreach (DataRow dr in currentPage.Rows)
                {
                    i += 1;
                    var allCount = SaleQtyByChartAsXandId.NewRow();
                    // Key columns are copied by name. In combo report export, a component line
                    // shows a fixed Chinese label in ProductCode instead of the combo's code.
                    foreach (var item in thisColumn)
                    {
                        if (item == "ProductCode" && input.SearchType == "ProductCode" && input.IsReport == true && input.isExportComboProduct == true && currentPage.Columns.Contains("ChildProductCode") && string.IsNullOrEmpty(dr["ChildProductCode"].ToString()) == false)
                        {
                            allCount[item] = "此组合子产品";
                        }
                        else
                        {
                            allCount[item] = dr[item];
                        }
                    }
                    // The listing attributes come from the same header row.
                    foreach (var item in thisColumnForDate)
                    {
                        allCount[item] = dr[item];
                    }
                    //计算总数
                    var day = "";
                    DataRow[] drs = null;
                    // Picks this row's sales lines. In sum mode the search key alone is matched,
                    // because ranked rows span sellers; otherwise SellerID must match too.
                    // Component lines match their own ChildProductCode, and every other row takes
                    // only lines with an empty ChildProductCode, so component figures never mix
                    // into the combo's.
                    if (input.IsSum)
                    {
                        // The combo handling applies only in report mode, where the header rows
                        // carry a ChildProductCode column.
                        if (input.SearchType == "ProductCode" && input.IsReport == true && input.isExportComboProduct == true && currentPage.Columns.Contains("ChildProductCode") && string.IsNullOrEmpty(dr["ChildProductCode"].ToString()) == false)
                        {
                            drs = data_.Where(x => x[input.SearchType].ToString() == dr[input.SearchType].ToString() && x["ChildProductCode"].ToString() == dr["ChildProductCode"].ToString()).ToArray();
                        }
                        else
                        {
                            drs = data_.Where(x => x[input.SearchType].ToString() == dr[input.SearchType].ToString() && (!currentPageData.Columns.Contains("ChildProductCode") || string.IsNullOrEmpty(x["ChildProductCode"].ToString()))).ToArray();
                        }
                    }
                    else
                    {
                        if (input.SearchType == "ProductCode" && input.IsReport == true && input.isExportComboProduct == true && currentPage.Columns.Contains("ChildProductCode") && string.IsNullOrEmpty(dr["ChildProductCode"].ToString()) == false)
                        {
                            drs = data_.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString() && x["ChildProductCode"].ToString() == dr["ChildProductCode"].ToString()).ToArray();
                        }
                        else
                        {
                            drs = data_.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString() && (!currentPageData.Columns.Contains("ChildProductCode") || string.IsNullOrEmpty(x["ChildProductCode"].ToString()))).ToArray();
                        }
                    }
                    // Runs once per calendar day, so in week and month mode a period's cells are
                    // written once for each day in that period, each time with the same value. A
                    // period without a sales line is set to 0.
                    for (var createColumnDate = input.StartTime.Date; createColumnDate <= input.EndTime.Date; createColumnDate = createColumnDate.AddDays(1))
                    {
                        string thisTimeColumnNameForDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, true);
                        if (string.IsNullOrEmpty(day) || day != thisTimeColumnNameForDate.Replace("d_", ""))
                        {
                            string thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, false, input.IsReport);
                            if (SaleQtyByChartAsXandId.Columns.Contains(thisColumnName) == false)
                            {
                                SaleQtyByChartAsXandId.Columns.Add(thisColumnName, typeof(int));
                            }
                            if (SaleQtyByChartAsXandId.Columns.Contains(thisColumnName + "金额") == false)
                            {
                                SaleQtyByChartAsXandId.Columns.Add(thisColumnName + "金额", typeof(decimal));
                            }
                            // The key without d_ (e.g. 2024-03-05, 2024-10 or 2024-03) is compared
                            // with the PurchaseDate text of the SQL rows.
                            var thisData = drs.Where(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate.Replace("d_", "")).FirstOrDefault();
                            if (thisData != null)
                            {
                                // Quantity and money are stored as returned by SQL, and missing
                                // periods are set to 0, so the typed cells are never left unset.
                                allCount[thisColumnName] = thisData["SaleQty"];
                                allCount[thisColumnName + "金额"] = thisData["SaleMoney"];
                            }
                            else
                            {
                                allCount[thisColumnName] = 0;
                                allCount[thisColumnName + "金额"] = 0;
                            }
                            if (i == 1)//总计为1的时候第二张表查询的内容
                            {
                                // Result set 1 has one line per period and one 总计 line; these fill
                                // the grand-total row.
                                var thisSumTable = thisSumData.Where(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate.Replace("d_", "")).FirstOrDefault();
                                if (thisSumTable != null)
                                {
                                    thisSum[thisColumnName] = thisSumTable["SaleQty"];
                                    thisSum[thisColumnName + "金额"] = thisSumTable["SaleMoney"];
                                }
                                else
                                {
                                    thisSum[thisColumnName] = 0;
                                    thisSum[thisColumnName + "金额"] = 0;
                                }
                            }
                        }
                    }
                    //处理总计
                    //------------start
                    string thisDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, DateTime.Now.Date, IsOverYear, true);
                    // The row total is the 总计 line. When a day range ends today, today's partial
                    // sales are removed and the average is taken over the other days: 7 days with
                    // a total of 70, 14 of them today, give 合计 56 and 平均销量 56 / 6 = 9.33.
                    var dr_1 = drs.Where(x => x["PurchaseDate"].ToString() == "总计").FirstOrDefault();
                    if (dr_1 != null)
                    {
                        // Applies only in day mode; week and month totals always include the
                        // current period.
                        if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                        {
                            //当日
                            decimal needReductionQty = drs.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleQty"].ToString()));//当日的数量
                            decimal needReductionM = drs.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));//当日的金额
                            decimal thisQty = decimal.Parse(dr_1["SaleQty"].ToString());//查询结果的总数
                            decimal thisM = decimal.Parse(dr_1["SaleMoney"].ToString());//查询结果的总金额
                            allCount["合计"] = thisQty - needReductionQty;
                            allCount["合计金额"] = thisM - needReductionM;
                            // With a one-day range that is today, no full day is left, so the
                            // averages are 0 instead of dividing by zero.
                            allCount["平均销量"] = thisCount == 1 ? 0 : Math.Round((thisQty - needReductionQty) / (thisCount - 1), 2);
                            allCount["平均销量金额"] = thisCount == 1 ? 0 : Math.Round((thisM - needReductionM) / (thisCount - 1), 2);
                        }
                        else
                        {
                            allCount["合计"] = dr_1["SaleQty"];
                            allCount["合计金额"] = dr_1["SaleMoney"];
                            // Otherwise the average divides by every period, with decimal division
                            // rounded to 2 places: 10 over 3 periods gives 3.33.
                            allCount["平均销量"] = Math.Round(decimal.Parse(dr_1["SaleQty"].ToString()) / thisCount, 2);
                            allCount["平均销量金额"] = Math.Round(decimal.Parse(dr_1["SaleMoney"].ToString()) / thisCount, 2);
                        }
                    }
                    else
                    {
                        // Rows without a 总计 line show zero totals and averages.
                        allCount["合计"] = 0;
                        allCount["合计金额"] = 0;
                        allCount["平均销量"] = 0;
                        allCount["平均销量金额"] = 0;
                    }
                    //------------end
                    SaleQtyByChartAsXandId.Rows.Add(allCount);
                    // The grand-total row applies the same today rule to the result set 1 totals
                    // and takes its currency from that 总计 line.
                    if (i == 1)
                    {
                        //总计需要特殊处理
                        var thisSumDr_1 = thisSumData.Where(x => x["PurchaseDate"].ToString() == "总计").FirstOrDefault();
                        if (thisSumDr_1 != null)
                        {
                            //处理总计
                            //------------start
                            if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                            {
                                //当日
                                decimal needReductionQty = thisSumData.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleQty"].ToString()));//当日的数量
                                decimal needReductionM = thisSumData.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));//当日的金额
                                decimal thisQty = decimal.Parse(thisSumDr_1["SaleQty"].ToString());//查询结果的总数
                                decimal thisM = decimal.Parse(thisSumDr_1["SaleMoney"].ToString());//查询结果的总金额
                                thisSum["合计"] = thisQty - needReductionQty;
                                thisSum["合计金额"] = thisM - needReductionM;
                                thisSum["平均销量"] = thisCount == 1 ? 0 : Math.Round((thisQty - needReductionQty) / (thisCount - 1), 2);
                                thisSum["平均销量金额"] = thisCount == 1 ? 0 : Math.Round((thisM - needReductionM) / (thisCount - 1), 2);
                            }
                            else
                            {
                                thisSum["合计"] = thisSumDr_1["SaleQty"];
                                thisSum["合计金额"] = thisSumDr_1["SaleMoney"];
                                thisSum["平均销量"] = Math.Round(decimal.Parse(thisSumDr_1["SaleQty"].ToString()) / thisCount, 2);
                                thisSum["平均销量金额"] = Math.Round(decimal.Parse(thisSumDr_1["SaleMoney"].ToString()) / thisCount, 2);
                            }
                        }
                        else
                        {
                            thisSum["合计"] = 0;
                            thisSum["合计金额"] = 0;
                            thisSum["平均销量"] = 0;
                            thisSum["平均销量金额"] = 0;
                        }
                        //------------end
                        thisSum["Currency"] = thisSumDr_1["Currency"];
                        sumDataTable.Rows.Add(thisSum);
                    }
                }
            }
            //下一表开始
            if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
            {
                // Breakdown rows follow the same loading steps against result sets 4 and 5.
                if (input.IsReport == false)
                {
                    var data_2 = currentCombineProductDetailPageData.Rows.Cast<DataRow>().ToArray();
                    if (currentCombineProductDetailPage != null && currentCombineProductDetailPage.Rows.Count > 0 && currentCombineProductDetailPageData != null && currentCombineProductDetailPageData.Rows.Count > 0)
                    {
                        // Each breakdown header becomes one row with the same key, attribute and
                        // period columns as the page rows.
                        foreach (DataRow dr in currentCombineProductDetailPage.Rows)
                        {
                            var allCount = SumSaleQtyByChartAsXandId.NewRow();
                            foreach (var item in thisColumn)
                            {
                                allCount[item] = dr[item];
                            }
                            foreach (var item in thisColumnForDate)
                            {
                                allCount[item] = dr[item];
                            }
                            //计算总数
                            var day = "";
                            DataRow[] drs = null;
                            // In sum mode breakdown rows match their sales by SellerID and the
                            // search key. For PASIN and ParentProductCode outside sum mode they
                            // match by SellerID and the child key, ASIN or ProductCode, that the
                            // breakdown query grouped by.
                            if (input.IsSum)
                            {
                                drs = data_2.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[input.SearchType].ToString() == dr[input.SearchType].ToString()).ToArray();
                            }
                            else
                            {
                                var thisSearchType = input.SearchType == "PASIN" ? "ASIN" : "ProductCode";
                                drs = data_2.Where(x => x["SellerID"].ToString() == dr["SellerID"].ToString() && x[thisSearchType].ToString() == dr[thisSearchType].ToString()).ToArray();
                            }
                            // Same per-day walk as for the page rows, filling the breakdown's
                            // period cells.
                            for (var createColumnDate = input.StartTime.Date; createColumnDate <= input.EndTime.Date; createColumnDate = createColumnDate.AddDays(1))
                            {
                                string thisTimeColumnNameForDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, true);
                                if (string.IsNullOrEmpty(day) || day != thisTimeColumnNameForDate.Replace("d_", ""))
                                {
                                    string thisColumnName = DateConvertForProductSaleDataStatistic(input.DayOrMonth, createColumnDate, IsOverYear, false, input.IsReport);
                                    if (SumSaleQtyByChartAsXandId.Columns.Contains(thisColumnName) == false)
                                    {
                                        SumSaleQtyByChartAsXandId.Columns.Add(thisColumnName);
                                    }
                                    if (SumSaleQtyByChartAsXandId.Columns.Contains(thisColumnName + "金额") == false)
                                    {
                                        SumSaleQtyByChartAsXandId.Columns.Add(thisColumnName + "金额");
                                    }
                                    var thisData = drs.Where(x => x["PurchaseDate"].ToString() == thisTimeColumnNameForDate.Replace("d_", "")).FirstOrDefault();
                                    if (thisData != null)
                                    {
                                        allCount[thisColumnName] = thisData["SaleQty"];
                                        allCount[thisColumnName + "金额"] = thisData["SaleMoney"];
                                    }
                                    else
                                    {
                                        allCount[thisColumnName] = 0;
                                        allCount[thisColumnName + "金额"] = 0;
                                    }
                                }
                            }
                            //处理总计
                            //------------start
                            string thisDate = DateConvertForProductSaleDataStatistic(input.DayOrMonth, DateTime.Now.Date, IsOverYear, true);
                            // Same total, today and average rules as for the page rows.
                            var dr_1 = drs.Where(x => x["PurchaseDate"].ToString() == "总计").FirstOrDefault();
                            if (dr_1 != null)
                            {
                                if (input.DayOrMonth == "day" && DateTime.Now.Date == input.EndTime.Date)
                                {
                                    //当日
                                    decimal needReductionQty = drs.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleQty"].ToString()));//当日的数量
                                    decimal needReductionM = drs.Where(x => x["PurchaseDate"].ToString() == thisDate.Replace("d_", "")).Sum(x => decimal.Parse(x["SaleMoney"].ToString()));//当日的金额
                                    decimal thisQty = decimal.Parse(dr_1["SaleQty"].ToString());//查询结果的总数
                                    decimal thisM = decimal.Parse(dr_1["SaleMoney"].ToString());//查询结果的总金额
                                    allCount["合计"] = thisQty - needReductionQty;
                                    allCount["合计金额"] = thisM - needReductionM;
                                    allCount["平均销量"] = thisCount == 1 ? 0 : Math.Round((thisQty - needReductionQty) / (thisCount - 1), 2);
                                    allCount["平均销量金额"] = thisCount == 1 ? 0 : Math.Round((thisM - needReductionM) / (thisCount - 1), 2);
                                }
                                else
                                {
                                    allCount["合计"] = dr_1["SaleQty"];
                                    allCount["合计金额"] = dr_1["SaleMoney"];
                                    allCount["平均销量"] = Math.Round(decimal.Parse(dr_1["SaleQty"].ToString()) / thisCount, 2);
                                    allCount["平均销量金额"] = Math.Round(decimal.Parse(dr_1["SaleMoney"].ToString()) / thisCount, 2);
                                }
                            }
                            else
                            {

                                allCount["合计"] = 0;
                                allCount["合计金额"] = 0;
                                allCount["平均销量"] = 0;
                                allCount["平均销量金额"] = 0;
                            }
                            //------------end
                            SumSaleQtyByChartAsXandId.Rows.Add(allCount);
                        }
                    }
                }
            }
            //下一表结束
            PaginationResultDto resultData = new PaginationResultDto();
            // Page rows keep the SQL ranking order; only the breakdown table is sorted again in
            // memory.
            resultData.CurrentPageDataTable = SaleQtyByChartAsXandId;
            if (input.IsSum || input.SearchType == "PASIN" || input.SearchType == "ParentProductCode")
            {
                if (input.IsReport == false)
                {
                    if (SumSaleQtyByChartAsXandId != null)
                    {
                        // The breakdown is sorted by DataSort when that names one of its columns,
                        // by 合计 descending when DataSort is empty, and left in query order
                        // otherwise.
                        if (SumSaleQtyByChartAsXandId.Columns.Contains(input.DataSort.Replace("asc", "").Replace("desc", "").Trim()) || string.IsNullOrEmpty(input.DataSort))
                        {
                            SumSaleQtyByChartAsXandId.DefaultView.Sort = !string.IsNullOrEmpty(input.DataSort) ? input.DataSort : "合计 desc";//不要带单引号
                        }
                    }
                    // ToTable copies the view in its sorted order. In report mode
                    // CurrentPageDetailDataTable is not set.
                    resultData.CurrentPageDetailDataTable = SumSaleQtyByChartAsXandId.DefaultView.ToTable();
                }
            }
            // Holds at most one row, the grand total, added while loading the first page row.
            resultData.SumDataTable = sumDataTable;
            int totalCount = 0;
            // TotalCount is the highest row number in #TotalPageData. With no ranked rows, max
            // returns NULL, the parse fails and 0 is reported.
            if (totalCountTable != null && totalCountTable.Rows.Count > 0 && totalCountTable.Columns.Contains("TotalCount") && int.TryParse(totalCountTable.Rows[0]["TotalCount"].ToString(), out totalCount))
            {
                resultData.TotalCount = int.Parse(totalCountTable.Rows[0]["TotalCount"].ToString());
            }
            else
            {
                resultData.TotalCount = 0;
            }
            return resultData;
        }

        private static string AddInParameters(string values, string name, List<SugarParameter> sqlParams)
        {
            var names = new List<string>();
            if (!string.IsNullOrEmpty(values))
            {
                foreach (var value in values.Split(','))
                {
                    // Spaces and surrounding single quotes are stripped, so A,B and 'A','B' yield
                    // the same values.
                    var item = value.Trim().Trim('\'').Trim();
                    if (item.Length == 0)
                    {
                        continue;
                    }
                    // The suffix counts kept items, so names follow without gaps.
                    var paramName = name + names.Count;
                    sqlParams.Add(new SugarParameter(paramName, item));
                    names.Add(paramName);
                }
            }
            // NULL is returned as SQL text, not as a parameter, and keeps IN ( ... ) valid when
            // the list is empty.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// Returns, always with a d_ prefix, either a period key (IsGetColumn true) or a column
        /// header name (false) for a date. Keys are d_yyyy-MM-dd, d_yyyy-W or d_yyyy-MM, and
        /// callers strip d_ before comparing them with SQL PurchaseDate text. IsReport selects
        /// plainer names. Any dayOrMonth other than month or week is treated as day.
        /// </summary>
        public static string DateConvertForProductSaleDataStatistic(string dayOrMonth, DateTime time, bool IsOverYear = false, bool IsGetColumn = false, bool IsReport = false)
        {
            if (dayOrMonth == "month")
            {
                // Month: report names and keys are d_2024-03 for any date in March 2024; the other
                // header form is d_3月#2024, with the month unpadded.
                if (IsReport)
                {
                    return "d_" + time.ToString("yyyy-MM");
                }
                else
                {
                    if (IsGetColumn == false)
                    {
                        return "d_" + time.Month.ToString() + "月#" + time.Year.ToString();
                    }
                    else
                    {
                        return "d_" + time.ToString("yyyy-MM");
                    }
                }
            }
            else if (dayOrMonth == "week")
            {
                // Weeks start on Monday under the FirstDay rule, so week 1 begins on 1 January
                // whatever its weekday. Example: 2024-03-05 falls in week 10, giving key d_2024-10
                // and header d_10周#2024. The year always comes from the date itself.
                int weekOfYear = new System.Globalization.GregorianCalendar().GetWeekOfYear(time, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                if (IsReport)
                {
                    return "d_" + time.ToString("yyyy-") + weekOfYear.ToString();
                }
                else
                {
                    if (IsGetColumn == false)
                    {
                        return "d_" + weekOfYear.ToString() + "周#" + time.Year.ToString();
                    }
                    else
                    {
                        return "d_" + time.ToString("yyyy-") + weekOfYear.ToString();
                    }
                }
            }
            else
            {
                // Day: report names are d_03_05, or d_2024_03_05 when IsOverYear is true. The key
                // ignores IsOverYear and is always d_2024-03-05.
                if (IsReport)
                {
                    if (IsOverYear == false)
                    {
                        return "d_" + time.ToString("MM_dd");
                    }
                    else
                    {
                        return "d_" + time.ToString("yyyy_MM_dd");
                    }
                }
                else
                {
                    // The weekday suffix is computed only for header names.
                    var thisQQ = "";
                    if (IsGetColumn == false)
                    {
                        DayOfWeek dayOfWeek = new System.Globalization.GregorianCalendar().GetDayOfWeek(time);
                        if (dayOfWeek == DayOfWeek.Monday)
                        {
                            thisQQ = "周一";
                        }
                        else if (dayOfWeek == DayOfWeek.Tuesday)
                        {
                            thisQQ = "周二";
                        }
                        else if (dayOfWeek == DayOfWeek.Wednesday)
                        {
                            thisQQ = "周三";
                        }
                        else if (dayOfWeek == DayOfWeek.Thursday)
                        {
                            thisQQ = "周四";
                        }
                        else if (dayOfWeek == DayOfWeek.Friday)
                        {
                            thisQQ = "周五";
                        }
                        else if (dayOfWeek == DayOfWeek.Saturday)
                        {
                            thisQQ = "周六";
                        }
                        else if (dayOfWeek == DayOfWeek.Sunday)
                        {
                            thisQQ = "周日";
                        }
                    }
                    // Header form d_MM_dd#weekday, with the year added when IsOverYear; for
                    // example 2024-03-05, a Tuesday, gives d_03_05#周二.
                    if (IsGetColumn == false)
                    {
                        if (IsOverYear == false)
                        {
                            return "d_" + time.ToString("MM_dd") + "#" + thisQQ;
                        }
                        else
                        {
                            return "d_" + time.ToString("yyyy_MM_dd") + "#" + thisQQ;
                        }
                    }
                    else
                    {
                        return "d_" + time.ToString("yyyy-MM-dd");
                    }
                }
            }
        }
        /// <summary>
        /// Same period rules as DateConvertForProductSaleDataStatistic but without the d_ prefix,
        /// with &lt;br&gt; between the parts of header names and slashes in day names. Example:
        /// 2024-03-05 gives 03/05&lt;br&gt;周二 in day mode and 10周&lt;br&gt;2024 in week mode.
        /// </summary>
        public static string DateConvertForProductSaleDataStatistic1(string dayOrMonth, DateTime time, bool IsOverYear = false, bool IsGetColumn = false, bool IsReport = false)
        {
            if (dayOrMonth == "month")
            {
                if (IsReport)
                {
                    return time.ToString("yyyy-MM");
                }
                else
                {
                    if (IsGetColumn == false)
                    {
                        return time.Month.ToString() + "月<br>" + time.Year.ToString();
                    }
                    else
                    {
                        return time.ToString("yyyy-MM");
                    }
                }
            }
            else if (dayOrMonth == "week")
            {
                // Week numbering is the same as in the other converter, so both give the same week
                // for a date.
                int weekOfYear = new System.Globalization.GregorianCalendar().GetWeekOfYear(time, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                if (IsReport)
                {
                    return time.ToString("yyyy-") + weekOfYear.ToString();
                }
                else
                {
                    if (IsGetColumn == false)
                    {
                        return weekOfYear.ToString() + "周<br>" + time.Year.ToString();
                    }
                    else
                    {
                        return time.ToString("yyyy-") + weekOfYear.ToString();
                    }
                }
            }
            else
            {
                // In a custom format string the slash is the current culture's date separator, so
                // the day names here follow the culture; 2024-03-05 reads 03/05 where that
                // separator is a slash.
                if (IsReport)
                {
                    if (IsOverYear == false)
                    {
                        return time.ToString("MM/dd");
                    }
                    else
                    {
                        return time.ToString("yyyy/MM/dd");
                    }
                }
                else
                {
                    // Weekday suffix as in the other converter, joined with <br> instead of #.
                    var thisQQ = "";
                    if (IsGetColumn == false)
                    {
                        DayOfWeek dayOfWeek = new System.Globalization.GregorianCalendar().GetDayOfWeek(time);
                        if (dayOfWeek == DayOfWeek.Monday)
                        {
                            thisQQ = "周一";
                        }
                        else if (dayOfWeek == DayOfWeek.Tuesday)
                        {
                            thisQQ = "周二";
                        }
                        else if (dayOfWeek == DayOfWeek.Wednesday)
                        {
                            thisQQ = "周三";
                        }
                        else if (dayOfWeek == DayOfWeek.Thursday)
                        {
                            thisQQ = "周四";
                        }
                        else if (dayOfWeek == DayOfWeek.Friday)
                        {
                            thisQQ = "周五";
                        }
                        else if (dayOfWeek == DayOfWeek.Saturday)
                        {
                            thisQQ = "周六";
                        }
                        else if (dayOfWeek == DayOfWeek.Sunday)
                        {
                            thisQQ = "周日";
                        }
                    }
                    if (IsGetColumn == false)
                    {
                        if (IsOverYear == false)
                        {
                            return time.ToString("MM/dd") + "<br>" + thisQQ;
                        }
                        else
                        {
                            return time.ToString("yyyy/MM/dd") + "<br>" + thisQQ;
                        }
                    }
                    else
                    {
                        return time.ToString("yyyy-MM-dd");
                    }
                }
            }
        }
    }
}
