/*
 * Builds one batched T-SQL script that yields a per-day sales series for a chart, runs it, and
 * copies the columns into an EchartOutputDto. GetSaleEchartData first maps the page request into a
 * GetProductSaleDataStatisticInputDto, sending the single search box to one filter field and
 * turning list filters into quoted, comma-joined IN lists. It then appends statements in a fixed
 * order: seller currencies, a filtered listing set, orders, order items, report prices, a currency
 * patch, priced item rows, a calendar of days and a final per-day join. Later statements read temp
 * tables created by earlier ones, so the order of appends matters. EscapeSql and ToSqlInList
 * double single quotes and build quoted lists while the script text is composed.
 */
using QUASATOR.Business.IBLL;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 亚马逊sku销售统计
    /// </summary>
    public partial class AmazonSKUSalesStatisticsBussiness : BaseBussiness
    {

        /// <summary>
        /// 获取销售图表数据
        /// </summary>
        /// <returns></returns>
        public EchartOutputDto GetSaleEchartData(DetailPageInputDto inputOrigin)
        {
            // If the query returns no rows, result is returned without its lists or currency being
            // assigned here.
            var result = new EchartOutputDto();
            try
            {
                // The connection string on tokenResponse is stored encrypted and is decrypted
                // before the BLL is built. This BLL is used only for GetDataSetAll, and the rows
                // are read from the returned DataSet.
                BaseBLL<EchartOutputDto> bllOrder = new BaseBLL<EchartOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));


                //---新-----S
                string SKU = "";
                // Every filter starts as an empty string. Unselected filters then fail their
                // IsNullOrEmpty checks further down and add no condition to the script.
                string asin = "";
                string piasin = "";
                string productcode = "";
                string productTitle = "";
                string productTitleChinese = "";
                string productBrand = "";

                string searchType = inputOrigin.SearchType;
                // Quotes are doubled before the text reaches any SQL literal. A null search box
                // stays null, and the emptiness check below skips it.
                string searchContent = EscapeSql(inputOrigin.SearchContent);
                if (!string.IsNullOrEmpty(searchContent))
                {
                    // Only one field receives the search text, chosen by the search type. A type
                    // that matches none of these labels leaves every field empty, so the text is
                    // ignored.
                    if (searchType == "SKU")
                    {
                        SKU = searchContent;
                    }
                    else if (searchType == "ASIN")
                    {
                        asin = searchContent;
                    }
                    else if (searchType == "PASIN")
                    {
                        piasin = searchContent;
                    }
                    else if (searchType == "产品编号")
                    {
                        productcode = searchContent;
                    }
                    else if (searchType == "产品名称")
                    {
                        productTitle = searchContent;
                    }
                    else if (searchType == "产品中文名")
                    {
                        productTitleChinese = searchContent;
                    }
                    else if (searchType == "产品品牌")
                    {
                        productBrand = searchContent;
                    }
                }


                // The internal DTO carries every filter. From here on, the script is built only
                // from this object plus the date range.
                GetProductSaleDataStatisticInputDto input = new GetProductSaleDataStatisticInputDto();
                input.SellerId = inputOrigin.SellerID;
                input.Sku = SKU;
                input.ASIN = asin;
                input.PASIN = piasin;
                input.ProductCode = productcode;
                input.ProductCName = productTitleChinese;
                input.ProductName = productTitle;
                input.ProductBrand = productBrand;
                // A non-empty list becomes a quoted IN body. For example, ["A","B"] gives 'A','B',
                // ready for "in (...)". A null or empty list gives "", which later suppresses the
                // clause.
                input.ProductType = inputOrigin.ProductTypeList != null && inputOrigin.ProductTypeList.Count > 0 ? ("'" + string.Join("','", inputOrigin.ProductTypeList.Select(x => EscapeSql(x))) + "'") : "";
                input.FlagCode = inputOrigin.FlagCodeList != null && inputOrigin.FlagCodeList.Count > 0 ? ("'" + string.Join("','", inputOrigin.FlagCodeList.Select(x => EscapeSql(x))) + "'") : ""; ;
                input.Fulfillment = EscapeSql(inputOrigin.Fulfillment);
                input.IsSum = inputOrigin.IsSum;
                input.IncludePending = inputOrigin.IncludePending;
                input.IncludeRefunded = inputOrigin.IncludeRefunded;
                input.DayOrMonth = inputOrigin.DayOrMonth;
                // SearchType now holds the statistic grouping, not the search box type. The branch
                // below tests this value for SellerSKU, ASIN, PASIN, ProductCode or
                // ParentProductCode.
                input.SearchType = inputOrigin.StatisticType;
                input.SelectTextForDetail = EscapeSql(inputOrigin.DataClickSearchContent);

                // When a detail row of a non-summed statistic was clicked, parent-level groupings
                // drop to their child level. PASIN becomes ASIN and ParentProductCode becomes
                // ProductCode, so the clicked text is then matched at child level.
                if (inputOrigin.IsDetailRow && !inputOrigin.IsSum)
                {
                    if (input.SearchType == "PASIN")
                    {
                        input.SearchType = "ASIN";
                    }
                    if (input.SearchType == "ParentProductCode")
                    {
                        input.SearchType = "ProductCode";
                    }
                }


                 input.StartTime =  inputOrigin.StartTime;
                 input.EndTime =  inputOrigin.EndTime;

                input.Lister = inputOrigin.ListerList != null && inputOrigin.ListerList.Count > 0 ? ("'" + string.Join("','", inputOrigin.ListerList.Select(x => EscapeSql(x))) + "'") : "";
                input.DeptCode = inputOrigin.DeptCodeList != null && inputOrigin.DeptCodeList.Count > 0 ? ("'" + string.Join("','", inputOrigin.DeptCodeList.Select(x => EscapeSql(x))) + "'") : "";
                // Sort text is the field and its direction joined by a space. The row window is
                // 1-based and inclusive: PageNum 2 and PageSize 20 give rows 21 to 40.
                input.DataSort = String.IsNullOrEmpty(inputOrigin.SortField) ? "" : inputOrigin.SortField + " " + inputOrigin.SortType;
                input.Rowbegin = (inputOrigin.PageNum - 1) * inputOrigin.PageSize + 1;
                input.RowEnd = inputOrigin.PageNum * inputOrigin.PageSize;
                //---新-----E


                string skuWhere = "";
                string asinWhere = "";
                string piasinWhere = "";
                string productWhere = "";
                string selectSearchContent = "";
                // The seller id is turned into a quoted IN list that every temp-table query below
                // filters by. For example, "12, 15" becomes '12','15'.
                string sellerIdList = ToSqlInList(Convert.ToString(input.SellerId));


                string sql = "";

                // Maps each seller account to the currency of its marketplace. Later, order rows
                // whose currency is blank are filled from this table.
                sql += @$" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                              select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                ";


                // Listing-level groupings build a slim #ListingForSku with only SellerID,
                // SellerSKU and the highest price, grouped so each seller SKU appears once.
                // Product-level groupings take the else branch, which keeps relation quantity and
                // product columns.
                if (input.SearchType == "SellerSKU" || input.SearchType == "ASIN" || input.SearchType == "PASIN")
                {
                    if (!string.IsNullOrEmpty(input.SelectTextForDetail))
                    {
                        if (input.SearchType == "SellerSKU")
                        {
                            // When a chart row was clicked, its text narrows the listing set to
                            // that row's SKU or ASIN.
                            selectSearchContent = $" and  L.SellerSKU = '{input.SelectTextForDetail}'";
                        }
                        else if (input.SearchType == "ASIN")
                        {
                            selectSearchContent = $" and  L.Asin1 = '{input.SelectTextForDetail}'";
                        }
                        else if (input.SearchType == "PASIN")
                        {
                            // Matches either the parent ASIN column or the listing's own ASIN. A
                            // listing that is itself the clicked ASIN is therefore included
                            // alongside its children.
                            selectSearchContent = $" and  (L.PASIN = '{input.SelectTextForDetail}' or L.Asin1 = '{input.SelectTextForDetail}')";
                        }
                    }


                    //SKU搜索条件
                    if (!string.IsNullOrEmpty(input.Sku) && input.Sku.Trim().Length > 0)
                    {

                        // Comma-separated SKUs become OR-ed LIKE terms. For example, "AB,CD" gives
                        // "L.SellerSKU like '%AB%' or L.SellerSKU like '%CD%'". Items are trimmed
                        // only for the emptiness check, so any spaces stay in the pattern.
                        List<string> skuList = input.Sku.Trim().Split(',').ToList();
                        // The leading "and (" and trailing ")" wrap the OR terms, so they combine
                        // as one condition with the rest of the WHERE chain.
                        skuWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in skuList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                // index0 counts only non-empty items. This keeps the "or" off the
                                // first emitted term even when leading items are blank.
                                if (index0 == 0)
                                {
                                    skuWhere += $@" L.SellerSKU like '%{item}%' ";
                                }
                                else
                                {
                                    skuWhere += $@" or L.SellerSKU like '%{item}%' ";
                                }
                                index0++;
                            }
                        }

                        skuWhere += $" ) ";
                    }

                    //ASIN搜索条件
                    if (!string.IsNullOrEmpty(input.ASIN) && input.ASIN.Trim().Length > 0)
                    {

                        List<string> asinList = input.ASIN.Trim().Split(',').ToList();
                        asinWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in asinList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    // ASINs are matched exactly after trimming, unlike SKUs, which
                                    // match as substrings.
                                    asinWhere += $@" L.Asin1 = '{item.Trim()}' ";
                                }
                                else
                                {
                                    asinWhere += $@" or L.Asin1 = '{item.Trim()}' ";
                                }
                                index0++;
                            }
                        }

                        asinWhere += $" ) ";
                    }

                    //PASIN搜索条件
                    if (!string.IsNullOrEmpty(input.PASIN) && input.PASIN.Trim().Length > 0)
                    {

                        List<string> pasinList = input.PASIN.Trim().Split(',').ToList();
                        piasinWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in pasinList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    // Parent ASINs are matched exactly against the PASIN column.
                                    piasinWhere += $@" L.PASIN = '{item.Trim()}' ";
                                }
                                else
                                {
                                    piasinWhere += $@" or L.PASIN = '{item.Trim()}' ";
                                }
                                index0++;
                            }
                        }

                        piasinWhere += $" ) ";
                    }

                    //产品代码搜索条件
                    if (!string.IsNullOrEmpty(input.ProductCode) && input.ProductCode.Trim().Length > 0)
                    {

                        List<string> productcodeList = input.ProductCode.Trim().Split(',').ToList();
                        productWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in productcodeList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    // When a listing has no relation row, its own SellerSKU stands
                                    // in for the product code. Unmapped listings can therefore
                                    // still be found by product code.
                                    productWhere += $@" isnull(R.ProductCode, L.SellerSKU) like '%{item.Trim()}%' ";
                                }
                                else
                                {
                                    productWhere += $@" or isnull(R.ProductCode, L.SellerSKU) like '%{item.Trim()}%' ";
                                }
                                index0++;
                            }
                        }

                        productWhere += $" ) ";
                    }

                    string listnerWhere = "";
                    // Lister arrives as a quoted list such as 'u1','u2'. Each piece is stripped of
                    // its quotes and searched for as ",u1," inside L.Lister. A name matches only
                    // where it is bounded by commas in that column.
                    if (!string.IsNullOrEmpty(input.Lister))
                    {
                        //批量过滤 listing
                        List<string> listnerList = input.Lister.Split(',').ToList();
                        int i = 0;
                        foreach (var item in listnerList)
                        {

                            if (!string.IsNullOrEmpty(item))
                            {
                                listnerWhere += i == 0 ? $" and (  charindex(',{item.Trim('\'')},', isnull(L.Lister, '')) > 0 " : $" or charindex(',{item.Trim('\'')},', isnull(L.Lister, '')) > 0 ";
                            }
                            i++;
                        }
                        listnerWhere += " ) ";
                    }

                    // The relation join maps a seller SKU to a product under a case-insensitive
                    // collation. The inventory join compares SKUs case-sensitively. Brand, name,
                    // type, flag and department filters apply only when set; a listing without a
                    // flag is compared as -1.
                    sql += $@"
                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku
                            select L.SellerID,L.SellerSKU,max(L.Price) Price
                            into #ListingForSku
                            from Amazon_Listing L With (NoLock)
                             left join Flag F on L.Flagged = F.FlagCode  
                             left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'
                             left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode  
                             left join BizProductItem e on P.ParentRecordID = e.RecordID
                             left join CodeProductType c on c.Code = P.ProductTypeCode 
                             left join Amazon_FBA_Inventory a on a.sellerID = L.SellerID and a.asin = L.Asin1 and a.sku COLLATE Chinese_PRC_CS_AS = L.SellerSKU
                            where L.SellerID in({sellerIdList})
                            {skuWhere}
                            {asinWhere}
                            {piasinWhere}
                            {productWhere}
                            {selectSearchContent}
                            {(!string.IsNullOrEmpty(input.ProductBrand) ? $" and P.Brand like '%{input.ProductBrand}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductCName) ? $" and P.EName like '%{input.ProductCName}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductName) ? $" and P.CName like '%{input.ProductName}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductType) ? $" and p.ProductTypeCode in ({input.ProductType})" : "")}
                            {(!string.IsNullOrEmpty(input.FlagCode) ? $" and isnull(L.Flagged,-1) in ({input.FlagCode}) " : "")}
                            {(!string.IsNullOrEmpty(input.DeptCode) ? $" and P.DeptCode in ({input.DeptCode})" : "")}
                            {listnerWhere}
                            group by L.SellerID,L.SellerSKU
                ";
                }
                else
                {

                    // For product-level groupings, a clicked ProductCode matches the mapped code
                    // or the SKU fallback. A clicked ParentProductCode also matches listings whose
                    // product's parent (e) has that code.
                    if (!string.IsNullOrEmpty(input.SelectTextForDetail))
                    {
                        if (input.SearchType == "ProductCode")
                        {
                            selectSearchContent = $" and  isnull(R.ProductCode, L.SellerSKU) = '{input.SelectTextForDetail}'";
                        }
                        else if (input.SearchType == "ParentProductCode")
                        {
                            selectSearchContent = $" and  (isnull(R.ProductCode, L.SellerSKU) = '{input.SelectTextForDetail}' or e.ProductCode = '{input.SelectTextForDetail}') ";
                        }
                    }


                    //SKU搜索条件
                    if (!string.IsNullOrEmpty(input.Sku) && input.Sku.Trim().Length > 0)
                    {

                        // SKU, ASIN, PASIN and product code terms are built exactly as in the
                        // listing-level branch, but apply here to the ungrouped product-level
                        // listing set.
                        List<string> skuList = input.Sku.Trim().Split(',').ToList();
                        skuWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in skuList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    skuWhere += $@" L.SellerSKU like '%{item}%' ";
                                }
                                else
                                {
                                    skuWhere += $@" or L.SellerSKU like '%{item}%' ";
                                }
                                index0++;
                            }
                        }

                        skuWhere += $" ) ";
                    }
                    //ASIN 搜索条件
                    if (!string.IsNullOrEmpty(input.ASIN) && input.ASIN.Trim().Length > 0)
                    {

                        List<string> asinList = input.ASIN.Trim().Split(',').ToList();
                        asinWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in asinList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    asinWhere += $@" L.Asin1 = '{item.Trim()}' ";
                                }
                                else
                                {
                                    asinWhere += $@" or L.Asin1 = '{item.Trim()}' ";
                                }
                                index0++;
                            }
                        }

                        asinWhere += $" ) ";
                    }

                    //PASIN搜索条件
                    if (!string.IsNullOrEmpty(input.PASIN) && input.PASIN.Trim().Length > 0)
                    {

                        List<string> pasinList = input.PASIN.Trim().Split(',').ToList();
                        piasinWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in pasinList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    piasinWhere += $@" L.PASIN = '{item.Trim()}' ";
                                }
                                else
                                {
                                    piasinWhere += $@" or L.PASIN = '{item.Trim()}' ";
                                }
                                index0++;
                            }
                        }

                        piasinWhere += $" ) ";
                    }

                    //产品代码搜索条件
                    if (!string.IsNullOrEmpty(input.ProductCode) && input.ProductCode.Trim().Length > 0)
                    {

                        List<string> productcodeList = input.ProductCode.Trim().Split(',').ToList();
                        productWhere += $" and (";

                        int index0 = 0;
                        foreach (var item in productcodeList)
                        {
                            if (!string.IsNullOrEmpty(item.Trim()))
                            {
                                if (index0 == 0)
                                {
                                    productWhere += $@" isnull(R.ProductCode, L.SellerSKU) like '%{item.Trim()}%' ";
                                }
                                else
                                {
                                    productWhere += $@" or isnull(R.ProductCode, L.SellerSKU) like '%{item.Trim()}%' ";
                                }
                                index0++;
                            }
                        }

                        productWhere += $" ) ";
                    }

                    string listnerWhere = "";
                    if (!string.IsNullOrEmpty(input.Lister))
                    {
                        // Same comma-bounded lister match as the listing-level branch.
                        List<string> listnerList = input.Lister.Split(',').ToList();
                        int i = 0;
                        foreach (var item in listnerList)
                        {

                            if (!string.IsNullOrEmpty(item))
                            {
                                listnerWhere += i == 0 ? $" and (  charindex(',{item.Trim('\'')},', isnull(L.Lister, '')) > 0 " : $" or charindex(',{item.Trim('\'')},', isnull(L.Lister, '')) > 0 ";
                            }
                            i++;
                        }
                        listnerWhere += " ) ";
                    }

                    // Builds one row per listing and matching relation row, with no grouping. An
                    // empty PASIN falls back to the ASIN, and a missing currency falls back to the
                    // seller's highest listing currency. FBA quantities except Unsellable are
                    // multiplied by RelatedQty, so 5 fulfillable units of a listing with Qty 2
                    // show as 10.
                    sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku
                            select L.SellerID,L.Asin1 ASIN,
                            (case when L.PASIN is null or L.PASIN = '' then L.Asin1 else L.PASIN end) PASIN,
                            L.SellerSKU,isnull(L.Currency,(select max(Currency) from Amazon_Listing t where t.SellerID = L.SellerID)) Currency,
                            isnull(R.ProductCode, L.SellerSKU) ProductCode,L.SmallImageUrl,e.ProductCode ParentProductCode,
                            isnull(R.Qty,1) RelatedQty,isnull(L.Price,0) Price,
                            isnull(a.afnFulfillableQuantity,0)*isnull(R.Qty,1) Fulfillable,isnull(a.afnInboundWorkingQuantity,0)*isnull(R.Qty,1) Working,isnull(a.afnInboundShippedQuantity,0)*isnull(R.Qty,1) Inbound,
                            isnull(a.afnReservedQuantity,0)*isnull(R.Qty,1) Reserved,isnull(a.afnInboundReceivingQuantity,0)*isnull(R.Qty,1) Receiving,isnull(a.afnUnsellableQuantity,0) Unsellable,
                            c.CName ProductTypeCode,L.Lister,P.DeptCode,
                            L.Flagged Flagged,F.FlagName FlagName,F.bgColor bgColor,L.ItemName Title,
                            P.EName ProductCName,P.CName ProductName
                            into #ListingForSku
                            from Amazon_Listing L With (NoLock)
                             left join Flag F on L.Flagged = F.FlagCode  
                             left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'
                             left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode  
                             left join BizProductItem e on P.ParentRecordID = e.RecordID
                             left join CodeProductType c on c.Code = P.ProductTypeCode 
                             left join Amazon_FBA_Inventory a on a.sellerID = L.SellerID and a.asin = L.Asin1 and a.sku COLLATE Chinese_PRC_CS_AS = L.SellerSKU
                            where L.SellerID in ({sellerIdList})
                            {skuWhere}
                            {asinWhere}
                            {piasinWhere}
                            {productWhere}
                            {selectSearchContent}
                            {(!string.IsNullOrEmpty(input.ProductBrand) ? $" and P.Brand like '%{input.ProductBrand}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductCName) ? $" and P.EName like '%{input.ProductCName}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductName) ? $" and P.CName like '%{input.ProductName}%'" : "")}
                            {(!string.IsNullOrEmpty(input.ProductType) ? $" and p.ProductTypeCode in ({input.ProductType})" : "")}
                            {(!string.IsNullOrEmpty(input.FlagCode) ? $" and isnull(L.Flagged,-1) in ({input.FlagCode}) " : "")}
                            {(!string.IsNullOrEmpty(input.DeptCode) ? $" and P.DeptCode in ({input.DeptCode})" : "")}
                            {listnerWhere}
                ";

                }

                // Takes orders from the start of StartTime's day to 23:59:59 of EndTime's day.
                // Canceled orders are always excluded. Pending orders are dropped unless
                // IncludePending is set, and Pending Refund and Refunded orders unless
                // IncludeRefunded is set. The fulfillment channel filter applies only when one is
                // given.
                sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllOrders'))  drop table  #AllOrders
                              select o.SellerID,o.OrderId,o.PurchaseDate,o.OrderCurrency Currency
                               into #AllOrders
                               from Amazon_Orders o With (NoLock)
                              where 1=1
                              and o.SellerID in ({sellerIdList})
                              and o.PurchaseDate between '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and '{input.EndTime.ToString("yyyy-MM-dd 23:59:59")}'
                              and o.OrderStatus != 'Canceled'
                               {(input.IncludePending ? "" : " and o.OrderStatus != 'Pending'")}
                              {(input.IncludeRefunded ? "" : " and o.OrderStatus != 'Pending Refund'")}
                              {(input.IncludeRefunded ? "" : " and o.OrderStatus != 'Refunded'")}
                              {(!string.IsNullOrEmpty(input.Fulfillment) ? $" and o.FulfillmentChannel = '{input.Fulfillment}'" : "")}
            ";
                // Expands each kept order into its items, carrying OrderItemId so report prices
                // can be matched per item later.
                sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllOrderSaleData'))  drop table  #AllOrderSaleData
                        select o.SellerID,i.SellerSKU,
						PurchaseDate,i.OrderedQuantity SaleQty,
						i.Price,o.OrderId,o.Currency,i.OrderItemId
                        into #AllOrderSaleData
                        from #AllOrders o
                        inner join Amazon_OrderItems i With (NoLock) on o.OrderId = i.OrderID
                  ";
                // Collects item prices from the all-orders report for the same sellers and date
                // window, keyed by AmazonOrderItemCode. Where present, these prices take
                // precedence over order item prices.
                sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#OrderReport'))  drop table  #OrderReport
						select SellerID,AmazonOrderItemCode,itemprice 
						into #OrderReport
						from Amazon_AllOrdersReport With (NoLock)
						where SellerID in ({sellerIdList})
                        and purchasedate  between '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and '{input.EndTime.ToString("yyyy-MM-dd 23:59:59")}'
            ";
                // Orders with an empty-string currency take the seller's marketplace currency from
                // #CurrencyData. This must run after #AllOrderSaleData exists and before
                // #AllOrderItemData copies the currency.
                sql += $@"update o set Currency = (select max(p.Currency) from #CurrencyData p where SellerID = o.SellerID) from #AllOrderSaleData o
						   where o.Currency = ''
            ";

                //获取符合销售数量的商品
                string relatedQty = "";
                // Product-level statistics count product units rather than listing units. For
                // example, 3 sold units of a listing related with Qty 2 count as 6. Only the
                // product-level #ListingForSku has a RelatedQty column, so the suffix is added
                // only for those groupings.
                if (input.SearchType == "ProductCode" || input.SearchType == "ParentProductCode")
                {
                    relatedQty = "*RelatedQty";
                }

                //聚合的话，转换价格ID 金额
                sql += $@"declare @usRate decimal(18, 4)
            select @usRate = Rate from CodeCurrency where CName = 'USD'
            ";

                // An item's amount is the report price if one exists. Otherwise it is the order
                // item price, or, when that price is 0, the listing price times quantity. For
                // example, with price 0, listing price 12.5 and quantity 2, the amount is 25.
                string moeny = $" isnull(r.itemprice,(case when o.Price = 0 then s.Price*o.SaleQty else o.price end)) SaleMoney,o.Currency,";
                // Summed views convert every amount to USD by multiplying by the order currency's
                // Rate and dividing by the USD Rate. For example, 100 with Rate 2 and @usRate 4
                // gives 50, and the currency is labeled 'USD'.
                if (input.IsSum || input.IsTotalSum)
                {
                    moeny = $"isnull(r.itemprice,(case when o.Price = 0 then s.Price*o.SaleQty else o.price end))*c.Rate/@usRate SaleMoney,'USD' Currency,";
                }
                // The inner join keeps only items whose seller SKU is in the filtered listing set,
                // compared case-sensitively. Style 120 with varchar(10) cuts the purchase time
                // down to its yyyy-mm-dd day.
                sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllOrderItemData'))  drop table  #AllOrderItemData
						select convert(varchar(10),o.PurchaseDate,120) PurchaseDate,
						o.SaleQty{relatedQty} SaleQty,
                       {moeny}
                        o.OrderId
						into #AllOrderItemData
						from #AllOrderSaleData o
						inner join #ListingForSku s on s.SellerID = o.SellerID and s.SellerSKU collate Chinese_PRC_CS_AS= o.SellerSKU
                        left join #OrderReport r on r.AmazonOrderItemCode = o.OrderItemId and r.SellerID = o.SellerID
                        left join CodeCurrency c on c.CName = o.Currency
            ";


                // Builds a calendar with one row per day from StartTime to EndTime inclusive,
                // using spt_values rows of type 'p' as day offsets from 0. A range of three days
                // keeps offsets 0, 1 and 2.
                sql += $@"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#DateTable'))  drop table  #DateTable
                                                    select convert(varchar(10),dateadd(day,number,'{input.StartTime.ToString("yyyy-MM-dd")}'),120)  as PurchaseDate
                                                    into #DateTable
                                                    from master..spt_values 
                                                    where  datediff(day,dateadd(day,number,'{input.StartTime.ToString("yyyy-MM-dd")}'), '{input.EndTime.ToString("yyyy-MM-dd")}')>=0
                                                    and number>=0 and type='p'
            ";

                // Totals each day's quantity, amount (rounded to two decimals), distinct orders
                // and highest currency. The calendar left join then makes days without sales
                // appear with zeros and an empty currency, so the chart has no gaps.
                sql += @$"  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#DayData'))  drop table  #DayData
                select PurchaseDate,sum(SaleQty) SaleQty,convert(decimal(18,2),sum(SaleMoney)) SaleMoney,count(distinct OrderId) OrderQty,max(Currency) Currency
                into #DayData
                from #AllOrderItemData
				group by PurchaseDate
				order by PurchaseDate asc

                select d.PurchaseDate,isnull(SaleQty,0) SaleQty,isnull(SaleMoney,0) SaleMoney,isnull(OrderQty,0) OrderQty,isnull(a.Currency,'') Currency
                from #DateTable d
                left join #DayData a on a.PurchaseDate = d.PurchaseDate
                order by d.PurchaseDate asc
            ";

                // The final SELECT is the only statement in the script that returns a result set,
                // which is why Tables[0] holds the per-day rows.
                var data = bllOrder.GetDataSetAll(sql).Tables[0].ToDataList<SaleDataPerDayDto>();
                if (data != null && data.Count > 0)
                {
                    result.DayList = new List<string>();
                    result.SaleQtyList = new List<int>();
                    result.OrderQtyList = new List<int>();
                    result.SaleMoneyList = new List<decimal>();
                    // Rows are re-sorted by date so that the four lists line up index by index,
                    // one entry per calendar day.
                    data = data.OrderBy(x => x.PurchaseDate).ToList();
                    result.DayList = data.Select(x => x.PurchaseDate.ToString("yyyy-MM-dd")).ToList();
                    result.SaleQtyList = data.Select(x => x.SaleQty).ToList();
                    result.OrderQtyList = data.Select(x => x.OrderQty).ToList();
                    result.SaleMoneyList = data.Select(x => x.SaleMoney).ToList();
                    // Days without sales carry '' as their currency, which sorts below any real
                    // code, so the maximum picks the currency of days with sales. In summed mode
                    // every such day is 'USD'.
                    result.Currency = data.Max(x => x.Currency);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal; O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise each comma piece is trimmed of
        /// spaces and quotes, escaped and re-quoted. For example, " 5,'7' " becomes '5','7'.
        /// </summary>
        private static string ToSqlInList(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return string.Join(",", value.Split(',').Select(x => "'" + EscapeSql(x.Trim().Trim('\'')) + "'"));
        }

    }
}
