/*
 * Builds the paged order-item detail table, with footer totals, for one cell of the Amazon SKU
 * sales statistics report. GetDetailPageDataTable first turns the incoming DetailPageInputDto into
 * a GetProductSaleDataStatisticInputDto. That means one search field, quoted IN-lists, an optional
 * date window taken from the clicked column and a row range. It then assembles one T-SQL batch of
 * temp tables: matching listings, order items with repaired prices and USD amounts, and the join
 * of the two. It runs the batch once and maps its two result sets into the rows, total count,
 * column definitions and footer sums of an ExportDataTableDto. ToQuotedSellerIdList normalises the
 * seller id list that every query part filters on.
 */
using LumenWorks.Framework.IO.Csv;
using MarketplaceWebServiceOrders.Model;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Web;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
   public partial class AmazonSKUSalesStatisticsBussiness: BaseBussiness
    {


        /// <summary>
        /// Returns one page of order items for the clicked report cell, or every matching row when
        /// IsReport is true. TableData holds the rows, TotalCount the number of rows before paging,
        /// and OtherDataNew the date window, column layout and footer sums. Errors from building
        /// the SQL or running it reach the caller as exceptions.
        /// </summary>
        public ExportDataTableDto GetDetailPageDataTable(DetailPageInputDto inputOrigin, bool IsReport)
        {
            string SearchSku = "";
            string SearchAsin = "";
            string SearchPAsin = "";
            string SearchProductNo = "";
            string SearchProductName = "";
            string SearchPCName = "";
            string SearchProductBarnd = "";

            // Only one of the Search* fields gets the search text, chosen by SearchType. For an
            // unknown type, or empty text, all of them stay empty and no text filter is added.
            string cmdType = inputOrigin.SearchType;
            // Single quotes are doubled because the value is later placed inside quoted SQL
            // literals. A null SearchContent stays null and counts as empty below.
            string strValue = inputOrigin.SearchContent?.Replace("'", "''");

            if (!string.IsNullOrEmpty(strValue))
            {
                if (cmdType == "SKU")
                {
                    SearchSku = strValue;
                }
                else if (cmdType == "ASIN")
                {
                    SearchAsin = strValue;
                }
                else if (cmdType == "PASIN")
                {
                    SearchPAsin = strValue;
                }
                else if (cmdType == "产品编号")
                {
                    SearchProductNo = strValue;
                }
                else if (cmdType == "产品名称")
                {
                    SearchProductName = strValue;
                }
                else if (cmdType == "产品中文名")
                {
                    SearchPCName = strValue;
                }
                else if (cmdType == "产品品牌")
                {
                    SearchProductBarnd = strValue;
                }
            }


            // The rest of the method reads only this rebuilt input, not inputOrigin, except for
            // the date-column matching below.
            GetProductSaleDataStatisticInputDto input = new GetProductSaleDataStatisticInputDto();
            input.SellerId = ToQuotedSellerIdList(inputOrigin.SellerID);
            input.Sku = SearchSku;
            input.ASIN = SearchAsin;
            input.PASIN = SearchPAsin;
            input.ProductCode = SearchProductNo;
            input.ProductCName = SearchPCName;
            input.ProductName = SearchProductName;
            input.ProductBrand = SearchProductBarnd;
            // Turns the list into a quoted IN-list body, e.g. ["A","B'C"] becomes 'A','B''C'. A
            // null or empty list gives "", which drops the filter later.
            input.ProductType = inputOrigin.ProductTypeList != null && inputOrigin.ProductTypeList.Count > 0 ? "'" + string.Join("','", inputOrigin.ProductTypeList.Select(x => x?.Replace("'", "''"))) + "'" : "";
            input.FlagCode = inputOrigin.FlagCodeList != null && inputOrigin.FlagCodeList.Count > 0 ? "'" + string.Join("','", inputOrigin.FlagCodeList.Select(x => x?.Replace("'", "''"))) + "'" : "";
            input.Fulfillment = inputOrigin.Fulfillment?.Replace("'", "''");
            input.IsSum = inputOrigin.IsSum;
            input.IncludePending = inputOrigin.IncludePending;
            input.IncludeRefunded = inputOrigin.IncludeRefunded;
            input.DayOrMonth = inputOrigin.DayOrMonth;
            input.SearchType = inputOrigin.StatisticType;
            input.SelectTextForDetail = inputOrigin.DataClickSearchContent?.Replace("'", "''");

            // A detail row that is not a summed row is filtered by its own key. PASIN becomes ASIN
            // and ParentProductCode becomes ProductCode, which also decides the listing query
            // shape and the columns below.
            if (inputOrigin.IsDetailRow)
            {
                if (!inputOrigin.IsSum)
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
            }
            // These are the full report range. Unless the clicked column is the total column, they
            // are replaced below by the span of days that map to that column.
            input.StartTime = inputOrigin.StartTime;
            input.EndTime = inputOrigin.EndTime;
            if (inputOrigin.ColumnName != "合计")
            {
                // This is true when the range covers at least a full year. It is passed to the
                // date-label conversion, which can change how a day is labelled (e.g. by month).
                var months = inputOrigin.StartTime.AddYears(1).Date <= inputOrigin.EndTime.Date;
                DateTime dtS = new DateTime();
                DateTime dtE = new DateTime();
                int i = 1;
                // Walks every day in the range and keeps the first and last day whose label equals
                // ColumnName. For example, if the column is a month label, dtS and dtE become the
                // first and last day of that month inside the range.
                for (var dt = inputOrigin.StartTime.Date; dt <= inputOrigin.EndTime.Date; dt = dt.AddDays(1))
                {
                    DateConvertForProductSaleDataStatistic(inputOrigin.DayOrMonth, dt, months, false, false);
                    if (!string.IsNullOrEmpty(inputOrigin.ColumnName) && inputOrigin.ColumnName == DateConvertForProductSaleDataStatistic(inputOrigin.DayOrMonth, dt, months, false, false))
                    {
                        if (i == 1)
                        {
                            dtS = dt;
                            dtE = dt;
                        }
                        else
                        {
                            dtE = dt;
                        }
                        i++;
                    }
                }
                // If no day matched, both ends become 1970-01-01, so the order query only looks at
                // that one day. The SQL later uses EndTime plus one day as an exclusive bound, so
                // the whole end day is included.
                input.StartTime = dtS == DateTime.MinValue ? new DateTime(1970, 1, 1) : dtS;
                input.EndTime = dtE == DateTime.MinValue ? new DateTime(1970, 1, 1) : dtE;
            }

            // Same quoted IN-list format as ProductType. Lister is split back apart further down,
            // because it is matched by substring and not by IN.
            input.Lister = inputOrigin.ListerList != null && inputOrigin.ListerList.Count > 0 ? "'" + string.Join("','", inputOrigin.ListerList.Select(x => x?.Replace("'", "''"))) + "'" : "";
            input.DeptCode = inputOrigin.DeptCodeList != null && inputOrigin.DeptCodeList.Count > 0 ? "'" + string.Join("','", inputOrigin.DeptCodeList.Select(x => x?.Replace("'", "''"))) + "'" : "";
            // A sort is only used when the field is word characters and dots only and the
            // direction is letters only (or empty), e.g. "SaleQty desc". Anything else falls back
            // to the default order below.
            input.DataSort = !string.IsNullOrEmpty(inputOrigin.SortField) && Regex.IsMatch(inputOrigin.SortField, @"^[\w\.]+$") && Regex.IsMatch(inputOrigin.SortType ?? "", @"^[A-Za-z]*$") ? inputOrigin.SortField + " " + inputOrigin.SortType : "";
            // Gives 1-based inclusive row bounds for ROW_NUMBER paging. For example, PageNum 3
            // with PageSize 20 gives rows 41 to 60. Reports take rows 1 to 10000000 instead.
            input.Rowbegin = IsReport ? 1 : (inputOrigin.PageNum - 1) * inputOrigin.PageSize + 1;
            input.RowEnd = IsReport ? 10000000 : inputOrigin.PageNum * inputOrigin.PageSize;

            // Set when any listing-level filter (text, product type, flag, lister or department)
            // is present.
            if (!string.IsNullOrEmpty(strValue) || !string.IsNullOrEmpty(input.ProductType) || !string.IsNullOrEmpty(input.FlagCode) || !string.IsNullOrEmpty(input.Lister) || !string.IsNullOrEmpty(input.DeptCode))
            {
                input.IsNeedSelectListingFirst = true;
            }

            input.IsReport = IsReport;


            ExportDataTableDto exportDataTableDto = new ExportDataTableDto();

            // The connection string comes from tokenResponse.DBconnstr and is passed through
            // DefaultFunction.ToDBConneactionDESDecrype before the BLL is built. The whole batch
            // below runs through this one object.
            BaseBLL<Object> oBLL1 = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            try
            {

                // This order drives ROW_NUMBER, so it decides which rows fall on each page. Newest
                // purchases come first unless a valid sort was given.
                string DataSort = !string.IsNullOrEmpty(input.DataSort) ? input.DataSort : "PurchaseDate desc";

                string strSql = "";

                string SkuWhere1 = "";

                // Comma-separated SKUs become OR-ed substring matches. For example "AB,CD" gives "
                // and ( L.SellerSKU like '%AB%' or L.SellerSKU like '%CD%' ) ". Empty entries are
                // skipped, and p makes sure only the first term has no "or".
                if (!string.IsNullOrEmpty(input.Sku) && input.Sku.Trim().Length > 0)
                {
                    var arrSku = input.Sku.Trim().Split(',').ToList();
                    SkuWhere1 += " and (";
                    var p = 0;
                    foreach (var sku in arrSku)
                    {
                        if (!string.IsNullOrEmpty(sku.Trim()))
                        {
                            if (p == 0)
                            {
                                SkuWhere1 += " L.SellerSKU like '%" + sku + "%' ";
                            }
                            else
                            {
                                SkuWhere1 += " or L.SellerSKU like '%" + sku + "%' ";
                            }
                            p++;
                        }
                    }
                    SkuWhere1 += " ) ";
                }

                string AsinWhere = "";

                // ASINs use exact equality on Asin1, not LIKE. Each entry is trimmed.
                if (!string.IsNullOrEmpty(input.ASIN) && input.ASIN.Trim().Length > 0)
                {
                    var arrAsin = input.ASIN.Trim().Split(',').ToList();
                    AsinWhere += " and (";
                    var p = 0;
                    foreach (var asin in arrAsin)
                    {
                        if (!string.IsNullOrEmpty(asin.Trim()))
                        {
                            if (p == 0)
                            {
                                AsinWhere += " L.Asin1 = '" + asin.Trim() + "' ";
                            }
                            else
                            {
                                AsinWhere += " or L.Asin1 = '" + asin.Trim() + "' ";
                            }
                            p++;
                        }
                    }
                    AsinWhere += " ) ";
                }

                string PAsinWhere = "";

                // Exact match on the stored PASIN column. Listings with an empty PASIN never match
                // this filter, even though the query below shows their Asin1 as PASIN.
                if (!string.IsNullOrEmpty(input.PASIN) && input.PASIN.Trim().Length > 0)
                {
                    var arrAsin = input.PASIN.Trim().Split(',').ToList();
                    PAsinWhere += " and (";
                    var p = 0;
                    foreach (var asin in arrAsin)
                    {
                        if (!string.IsNullOrEmpty(asin.Trim()))
                        {
                            if (p == 0)
                            {
                                PAsinWhere += " L.PASIN = '" + asin.Trim() + "' ";
                            }
                            else
                            {
                                PAsinWhere += " or L.PASIN = '" + asin.Trim() + "' ";
                            }
                            p++;
                        }
                    }
                    PAsinWhere += " ) ";
                }

                 string ProductCodeWhere = "";
                // This matches against the mapped product code, or the SKU itself when the listing
                // has no mapping row. So unmapped listings can still be found by product code.
                if (!string.IsNullOrEmpty(input.ProductCode) && input.ProductCode.Trim().Length > 0)
                {
                    var arrProductCode = input.ProductCode.Trim().Split(',').ToList();
                    ProductCodeWhere += " and (";
                    var p = 0;
                    foreach (var productcode in arrProductCode)
                    {
                        if (!string.IsNullOrEmpty(productcode.Trim()))
                        {
                            if (p == 0)
                            {
                                ProductCodeWhere += " isnull(R.ProductCode, L.SellerSKU) like '%" + productcode.Trim() + "%' ";
                            }
                            else
                            {
                                ProductCodeWhere += " or isnull(R.ProductCode, L.SellerSKU) like '%" + productcode.Trim() + "%' ";
                            }
                            p++;
                        }
                    }
                    ProductCodeWhere += " ) ";
                }

                string ListerWhere = "";

                // input.Lister is the quoted list built earlier, e.g. 'x','y'. Splitting on commas
                // gives 'x' and 'y', and the quotes are stripped again.
                if (!string.IsNullOrEmpty(input.Lister))
                {
                    var arrLister = input.Lister.Split(',').ToList();
                    var p = 0;
                    foreach (var lister in arrLister)
                    {
                        if (!string.IsNullOrEmpty(lister))
                        {
                            // Strips the surrounding quotes that were added when the IN-list was
                            // built. The inner doubled quotes stay, because the value is put back
                            // into a SQL literal.
                            var listerValue = lister.Length >= 2 && lister.StartsWith("'") && lister.EndsWith("'") ? lister.Substring(1, lister.Length - 2) : lister;
                            // charindex(',x,', L.Lister) matches x only as a whole comma-bounded
                            // entry of the stored lister text. The listers are OR-ed together.
                            ListerWhere += p == 0 ? " and (  charindex(',"+ listerValue +",', isnull(L.Lister, '')) > 0 " : " or charindex(',"+ listerValue +",', isnull(L.Lister, '')) > 0 ";
                        }
                        p++;
                    }
                    ListerWhere += " ) ";
                }

                string SelectTextForDetailFilter = "";

                // SKU-level grouping. #ListingForSku gets one row per seller and SKU, with the max
                // of each listing, product and FBA column, and product codes joined into one comma
                // list. It has no RelatedQty column, so sale quantities are not multiplied.
                if (input.SearchType == "SellerSKU" || input.SearchType == "ASIN" || input.SearchType == "PASIN")
                {
                    if (!string.IsNullOrEmpty(input.SelectTextForDetail))
                    {
                        if(input.SearchType == "SellerSKU")
                        {
                            SelectTextForDetailFilter = " and  L.SellerSKU = '" + input.SelectTextForDetail+"'";
                        }
                        else if(input.SearchType == "ASIN")
                        {
                            SelectTextForDetailFilter = " and  L.Asin1 = '" + input.SelectTextForDetail + "'";
                        }
                        else if (input.SearchType == "PASIN")
                        {
                            // The parent ASIN shown for a listing falls back to its own Asin1 when
                            // PASIN is empty. So a click on a parent value also matches a listing
                            // whose own ASIN equals it.
                            SelectTextForDetailFilter = " and  (L.PASIN = '" + input.SelectTextForDetail + "' or L.Asin1 = '" + input.SelectTextForDetail + "')";
                        }
                    }

                    // Every temp table is dropped if present before SELECT INTO, so the batch
                    // still runs when an earlier batch left the table on the same session.
                    strSql += "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku" +
                            @"
                            select L.SellerID,L.SellerSKU,max(L.Asin1) ASIN,
                            max((case when L.PASIN is null or L.PASIN = '' then L.Asin1 else L.PASIN end)) PASIN,max(L.PASIN) PASIN1,
                            isnull(max(L.Currency),(select max(Currency) from Amazon_Listing t where t.SellerID = L.SellerID)) Currency,
                            stuff((select distinct ',' + ProductCode from ListingSkuRelational p where  p.SKU COLLATE Chinese_PRC_CI_AS = L.SellerSKU and p.SellerID = L.SellerID for xml path('')),1,1,'') ProductCode,
               				max(L.Flagged) Flagged,max(F.FlagName) FlagName,max(F.bgColor) bgColor,max(L.ItemName) Title,
							max(c.CName) ProductTypeCode,
							max(L.Lister) Lister,
							max(P.DeptCode) DeptCode,
							(select top 1 P.EName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  L.SellerSKU)  ProductCName,
							(select top 1 P.CName from  ListingSkuRelational R   With (NoLock) 
                             left join BizProductItem P  With (NoLock) on isnull(R.ProductCode, R.SKU) = P.ProductCode  
							 where R.site = 'amazon' and R.ItemIndex = '1' and R.SellerID = L.SellerID and R.SKU COLLATE Chinese_PRC_CI_AS =  L.SellerSKU) ProductName,           
							max(L.SmallImageUrl) SmallImageUrl,max(isnull(L.Price,0)) Price,
							max(isnull(a.afnFulfillableQuantity,0)) Fulfillable,max(isnull(a.afnInboundWorkingQuantity,0)) Working,max(isnull(a.afnInboundShippedQuantity,0)) Inbound,
							max(isnull(a.afnReservedQuantity,0)) Reserved,max(isnull(a.afnInboundReceivingQuantity,0)) Receiving,max(isnull(a.afnUnsellableQuantity,0)) Unsellable
                            into #ListingForSku
                            from Amazon_Listing L With (NoLock)
                             left join Flag F on L.Flagged = F.FlagCode  
                             left join ListingSkuRelational R on L.SellerID = R.SellerID and L.SellerSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon'
                             left join BizProductItem P on isnull(R.ProductCode, L.SellerSKU) = P.ProductCode  
                             left join BizProductItem e on P.ParentRecordID = e.RecordID
                             left join CodeProductType c on c.Code = P.ProductTypeCode 
                             left join Amazon_FBA_Inventory a on a.sellerID = L.SellerID and a.asin = L.Asin1 and a.sku COLLATE Chinese_PRC_CS_AS = L.SellerSKU
                            where L.SellerID in(" + input.SellerId + @")
                            " + SkuWhere1 + @"
                            " + AsinWhere + @"
                            " + PAsinWhere + @"
                            " + ProductCodeWhere + @"
                            " + SelectTextForDetailFilter + @"
                            " + (!string.IsNullOrEmpty(input.ProductBrand) ? " and P.Brand like '%" + input.ProductBrand + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductCName) ? " and P.EName like '%" + input.ProductCName + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductName) ? " and P.CName like '%" + input.ProductName + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductType) ? " and p.ProductTypeCode  in (" + input.ProductType + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.FlagCode) ? " and isnull(L.Flagged,-1) in (" + input.FlagCode + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.DeptCode) ? " and P.DeptCode in (" + input.DeptCode + ")" : "") + @"
                            " + ListerWhere + @"
                            group by L.SellerID,L.SellerSKU
                ";
                }
                else
                {
                    // Product-level grouping. #ListingForSku keeps one row per listing and product
                    // mapping, not grouped. A SKU mapped to several products gives several rows.
                    if (!string.IsNullOrEmpty(input.SelectTextForDetail))
                    {
                        if (input.SearchType == "ProductCode")
                        {
                            SelectTextForDetailFilter = " and  isnull(R.ProductCode, L.SellerSKU) = '" + input.SelectTextForDetail + "'";
                        }
                        else if (input.SearchType == "ParentProductCode")
                        {
                            // The parent view matches a listing either by its own product code or
                            // by the code of its parent product record (e).
                            SelectTextForDetailFilter = " and  (isnull(R.ProductCode, L.SellerSKU) = '" + input.SelectTextForDetail + "' or e.ProductCode = '"+input.SelectTextForDetail+"') ";
                        }
                    }

                    // The FBA inventory columns, except Unsellable, are multiplied by the mapping
                    // quantity RelatedQty (1 when unmapped). This converts listing units into
                    // product units, and the later "*RelatedQty" does the same for sold quantity.
                    strSql += "if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingForSku'))  drop table  #ListingForSku" +
                            @"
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
                            where L.SellerID in (" + input.SellerId + @")
                            " + SkuWhere1 + @"
                            " + AsinWhere + @"
                            " + PAsinWhere + @"
                            " + ProductCodeWhere + @"
                            " + SelectTextForDetailFilter + @"
                            " + (!string.IsNullOrEmpty(input.ProductBrand) ? " and P.Brand like '%" + input.ProductBrand + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductCName) ? " and P.EName like '%" + input.ProductCName + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductName) ? " and P.CName like '%" + input.ProductName + "%'" : "") + @"
                            " + (!string.IsNullOrEmpty(input.ProductType) ? " and p.ProductTypeCode  in (" + input.ProductType + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.FlagCode) ? " and isnull(L.Flagged,-1) in (" + input.FlagCode + ") " : "") + @"
                            " + (!string.IsNullOrEmpty(input.DeptCode) ? " and P.DeptCode in (" + input.DeptCode + ")" : "") + @"
                            " + ListerWhere + @"
                ";
                }

                // Collects order items in [StartTime, EndTime+1 day), leaving out canceled and
                // optionally pending or refunded orders. Items with no report row start with
                // SaleMoney 0. Their whole quantity is then priced from a same-day report price
                // for that seller and SKU, or else the listing price. For example, 3 units with a
                // same-day price of 12.50 give SaleMoney 37.50 and RepairPrice 12.50. Empty
                // currencies take the account marketplace currency. USD values are amount × Rate /
                // USD Rate, and rows whose currency has no CodeCurrency rate keep 0.
                strSql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                             select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                            where SellerID in (" + input.SellerId + @")

                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay
                            select ao.SellerID,ao.BuyerEmail,ao.OrderId,ao.PurchaseDate,ao.OrderAmount,
							convert(decimal(18,2),0) USDOrderAmount,
							ao.OrderStatus,ao.OrderCurrency Currency,ao.IsBusinessOrder,
							i.ASIN,i.SellerSKU,i.OrderedQuantity SaleQty,convert(decimal(18,2),isnull(r.itemprice/r.quantity*i.OrderedQuantity, 0)) SaleMoney,i.IsTest,
                            convert(decimal(18,2),r.itemprice/r.quantity) TodayPrice,i.OrderItemId,
                            convert(decimal(18,2),0) USDSaleMoney,(case when r.quantity is null then i.OrderedQuantity else 0 end) WithoutReportSaleQty,
							0 IsRepairPrice,null RepairPrice
							into #SkuSaleQtyPerDay
			                from Amazon_Orders ao 
                            inner  join Amazon_OrderItems i on i.OrderID = ao.OrderId
                            left  join Amazon_AllOrdersReport r on i.OrderItemId = r.AmazonOrderItemCode and r.quantity>0
                            where ao.SellerID in (" + input.SellerId + @")
                             and ao.purchasedate  >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + @"' and  ao.purchasedate  < '" + input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                            and ao.OrderStatus != 'Canceled'
                               " + (!input.IncludePending ? " and ao.OrderStatus != 'Pending'" : "") + @"
                              " + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Pending Refund'" : "") + @"
                              " + (!input.IncludeRefunded ? " and ao.OrderStatus != 'Refunded'" : "") + @"
                              " + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = '" + input.Fulfillment + "'" : "") + @"

                            update ao set ao.SaleMoney = ao.SaleMoney + convert(decimal(18,2),isnull(ao.TodayPrice,isnull((select max(ar.TodayPrice) from #SkuSaleQtyPerDay ar 
								where ar.SellerID = ao.SellerID and ar.SellerSKU  COLLATE Chinese_PRC_CS_AS  = ao.SellerSKU and convert(varchar(20),ar.PurchaseDate,23) = convert(varchar(20),ao.PurchaseDate,23)),isnull(L.Price,0))))*ao.WithoutReportSaleQty,
								IsRepairPrice = 1,RepairPrice=isnull(ao.TodayPrice,isnull((select max(ar.TodayPrice) from #SkuSaleQtyPerDay ar 
								where ar.SellerID = ao.SellerID and ar.SellerSKU  COLLATE Chinese_PRC_CS_AS  = ao.SellerSKU and convert(varchar(20),ar.PurchaseDate,23) = convert(varchar(20),ao.PurchaseDate,23)),isnull(L.Price,0)))
								from #SkuSaleQtyPerDay ao
								left join Amazon_Listing L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS  = ao.SellerSKU
								where ao.WithoutReportSaleQty>0

                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao
                        inner join #CurrencyData c on c.SellerID = ao.SellerID
                        where ao.Currency is null or ao.Currency = ''

						declare @usRate decimal(18, 4)
						select @usRate = Rate from CodeCurrency where CName = 'USD'

						update ao set ao.USDSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@usRate),
										ao.USDOrderAmount = convert(decimal(18,2),isnull(ao.OrderAmount,0)*c.Rate/@usRate)
						from  #SkuSaleQtyPerDay ao
                        inner join CodeCurrency c on c.CName = ao.Currency
            ";


                // p1 is the leading key columns of the final select and p2 is an optional
                // multiplier for SaleQty. lstColumn lists the same keys for the front-end column
                // layout. For any SearchType outside these branches, all three stay empty, so only
                // the fixed columns are selected.
                var p1 = "";
                var p2 = "";
                List<string> lstColumn = new List<string>();

                // These key columns must match the names the select produces, because the column
                // definitions below point at them by dataIndex.
                if (input.SearchType == "SellerSKU" || input.SearchType == "ASIN" || input.SearchType == "PASIN")
                {
                    p1 = "o.SellerID,o.SellerSKU,s.SmallImageUrl,o.ASIN,s.PASIN PASIN,s.ProductCode ProductCode,";
                    lstColumn = new List<string>() { "SellerID", "SellerSKU", "SmallImageUrl", "ASIN", "PASIN", "ProductCode" };
                }
                else if (input.SearchType == "ProductCode")
                {
                    p1 = "o.SellerID,s.ProductCode,s.ParentProductCode,s.SellerSKU,s.SmallImageUrl,s.ASIN,s.PASIN,";
                    // Product views count sold units in product units, e.g. 2 orders of a 3-pack
                    // SKU count as 6.
                    p2 = "*RelatedQty";
                    lstColumn = new List<string>() { "SellerID", "ProductCode", "ParentProductCode", "SellerSKU", "SmallImageUrl", "ASIN", "PASIN" };
                }
                else if (input.SearchType == "ParentProductCode")
                {
                    p1 = "o.SellerID,s.ParentProductCode,s.ProductCode,s.SellerSKU,s.SmallImageUrl,s.ASIN,s.PASIN,";
                    p2 = "*RelatedQty";
                    lstColumn = new List<string>() { "SellerID", "ParentProductCode", "ProductCode", "SellerSKU", "SmallImageUrl", "ASIN", "PASIN" };
                }

                // Carries the date window actually queried, which may be narrowed to the clicked
                // column, together with the column and footer definitions.
                OtherDataNewDto otherDataNew = new OtherDataNewDto();
                otherDataNew.StartTime = input.StartTime;
                otherDataNew.EndTime = input.EndTime;
                otherDataNew.DynamicColumns = new List<DynamicColumnDto>();
                var enumDiaplyValue = new Dictionary<string, string>();
                enumDiaplyValue.Add("SmallImageUrl", "图片");
                enumDiaplyValue.Add("SellerSKU", "SKU");
                enumDiaplyValue.Add("SellerID", "店铺");
                enumDiaplyValue.Add("ASIN", "ASIN");
                enumDiaplyValue.Add("PASIN", "父ASIN");
                enumDiaplyValue.Add("ProductCode", "产品编号");
                enumDiaplyValue.Add("ParentProductCode", "父产品编号");

                // i counts columns from 1, so the first four key columns are pinned to the left.
                // The image column cannot be sorted and is narrower than the others.
                var i = 1;
                foreach (var columns in lstColumn)
                {
                    DynamicColumnDto dynamicColumn = new DynamicColumnDto();
                    dynamicColumn.dataIndex = columns;
                    dynamicColumn.slotName = columns;
                    dynamicColumn.sorter = columns == "SmallImageUrl" ? 0 : 1;
                    if (i < 5) dynamicColumn.@fixed = "left";
                    // Uses the display title from the dictionary when there is one, otherwise the
                    // raw column name.
                    dynamicColumn.title = enumDiaplyValue.Keys.Contains(columns) ? enumDiaplyValue[columns] : columns;
                    dynamicColumn.width = columns == "SmallImageUrl" ? 60 : 110;
                    otherDataNew.DynamicColumns.Add(dynamicColumn);
                    i++;
                }

                // The inner join keeps only order items whose seller and SKU are in the filtered
                // #ListingForSku, so the listing filters limit the orders here. Product views can
                // repeat an item once per mapped product.
                strSql += @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllOrderItemData'))  drop table  #AllOrderItemData
            select " + p1 + @"s.Title,
            o.SaleQty" + p2 + @" SaleQty,o.SaleMoney,
                              o.USDSaleMoney,
                              o.OrderAmount,
            o.USDOrderAmount,o.OrderId,o.OrderItemId,o.PurchaseDate,o.BuyerEmail,
                              s.FlagName,s.bgColor,
                              s.ProductCName,
                              s.Price CurrentPrice,
            o.Currency,o.OrderStatus,o.IsBusinessOrder,o.IsTest
            into #AllOrderItemData
            from #SkuSaleQtyPerDay o
            inner join #ListingForSku s on s.SellerID = o.SellerID and s.SellerSKU collate Chinese_PRC_CS_AS= o.SellerSKU
                  ";


                // Numbers every row in sort order, counts them all, then returns only the rows in
                // the page range. The inner join with Amazon_Account can drop page rows whose
                // seller has no account row, while @totalCount still includes them.
                strSql += @" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ToatlSaleDataWithRow'))  drop table  #ToatlSaleDataWithRow
                        select ROW_NUMBER() over(order by " + DataSort + @") as rows,*
            into #ToatlSaleDataWithRow
            from  #AllOrderItemData

           declare @totalCount int 
           select @totalCount = count(*) from #ToatlSaleDataWithRow

            select s.*,ac.MarketplaceName MarketPlaceName from #ToatlSaleDataWithRow s
            inner join Amazon_Account ac on s.SellerID = ac.SellerID
			where s.rows BETWEEN " + input.Rowbegin.ToString() + " and " + input.RowEnd.ToString() + @"
            ";
                // The second result set is a single row of totals over every matching item, not
                // just the page. With no items it is still one row, with TotalCount 0 and null
                // sums.
                strSql += @"select @totalCount TotalCount,sum(SaleQty) SaleQty,sum(SaleMoney) SaleMoney,sum(USDSaleMoney) USDSaleMoney,sum(OrderAmount) OrderAmount,sum(USDOrderAmount) USDOrderAmount
                from #AllOrderItemData
            ";

                // The batch must return the page rows first and the totals row second, because the
                // two tables are read by position.
                DataSet data = oBLL1.GetDataSetAll(strSql);
                exportDataTableDto.TableData = data.Tables[0];
                DataTable dt = data.Tables[1];

                // TotalCount is taken from the totals row, and falls back to 0 if that table has
                // no rows.
                if (dt != null && dt.Rows.Count > 0)
                {
                    exportDataTableDto.TotalCount = int.Parse(dt.Rows[0]["TotalCount"].ToString());
                }
                else
                {
                    exportDataTableDto.TotalCount = 0;
                }


                // Every column of the totals row except TotalCount becomes one footer cell.
                otherDataNew.FooterColumns = new List<FooterSumColumnDto>();

                foreach (DataColumn dc in dt.Columns)
                {
                    if (dt.Rows != null && dt.Rows.Count > 0 && dc.ColumnName != "TotalCount")
                    {
                        FooterSumColumnDto footerSumColumn = new FooterSumColumnDto();
                        footerSumColumn.ColumnName = dc.ColumnName;
                        // USD columns get a "$" prefix. A null sum turns into an empty string,
                        // because DBNull prints as "".
                        footerSumColumn.SumValue = dc.ColumnName.Contains("USD") ? "$" + dt.Rows[0][dc.ColumnName]?.ToString() : dt.Rows[0][dc.ColumnName]?.ToString();
                        otherDataNew.FooterColumns.Add(footerSumColumn);
                    }

                }
                exportDataTableDto.OtherDataNew = otherDataNew;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return exportDataTableDto;
        }

        /// <summary>
        /// Returns a quoted, comma-separated id list for the IN clauses. For example, " A1, 'B2'
        /// ,," becomes 'A1','B2'. Null or whitespace input is returned unchanged.
        /// </summary>
        private static string ToQuotedSellerIdList(string sellerIds)
        {
            if (string.IsNullOrWhiteSpace(sellerIds))
            {
                return sellerIds;
            }
            // Each id has spaces and surrounding quotes removed, empty entries are dropped, and
            // inner quotes are doubled before the id is wrapped in quotes again.
            return string.Join(",", sellerIds.Split(',')
                .Select(x => x.Trim().Trim('\'').Trim())
                .Where(x => x.Length > 0)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }
    }
}
