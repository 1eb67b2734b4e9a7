/*
 * Serves the FBA immediate sales report through POST actions under api/web/Reports: a paged list,
 * an Excel export of the same query, a daily sales curve, a latest-time label, and a field-info
 * lookup. The list and export actions share one pipeline. They turn the marketplace and seller
 * filters into quoted SQL value lists escaped by EscapeSqlValue, and take the report day from each
 * marketplace's local date. They then fill an FBAImmediateSalesReportInputDto and pass it to
 * AmazonFBAImmediateSalesReportBussiness. Sort input must pass IsSafeSortField and IsSafeSortType
 * before it reaches the DTO.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.Reports;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Reports
{
    /// <summary>
    /// Every action first resolves the caller from the request token through
    /// authBussiness.GetTokenResponse(Token()). It throws TokenException when no user comes back,
    /// so no business object is built and no query runs for an unresolved token.
    /// </summary>
    [RoutePrefix("api/web/Reports")]
    public class AmazonFBAImmediateSalesReportController : BaseController
    {
        /// <summary>
        /// 获取字段信息
        /// </summary>
        /// <returns></returns>

        [Route("GetAllTypeInfoConnectOnce")]
        [HttpPost]
        public IHttpActionResult GetAllTypeInfoConnectOnce(BaseRequest request)
        {
            // Returns the whole table from ProductManageBussiness as the list, converted row by
            // row with ToDataList. Total is fixed at 0 rather than set to the row count, so Total
            // carries no size information for this route.
            var retResult = new ReturnResponse<DataListResponse<AllTypeInfoConnectOnceResponse>>();
            var loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
            {
                throw new TokenException("");
            }
            DataTable dataTable = new Business.BaseData.ProductManageBussiness(loginUser).GetAllTypeInfoConnectOnce();
            retResult.Data = new DataListResponse<AllTypeInfoConnectOnceResponse>();
            retResult.Data.List = dataTable.ToDataList<AllTypeInfoConnectOnceResponse>();
            retResult.Data.Total = 0;
            return retResult.GetResponse();
        }


        /// <summary>
        /// 获取亚马逊FBA即时销售数据--FBA销售报告--GetAmazonFBAImmediateSalesReportData
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "602801")]
        [Route("GetAmazonFBAImmediateSalesReportData")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<AmazonFBAImmediateSalesReportResponse>>))]
        public IHttpActionResult GetAmazonFBAImmediateSalesReportData(AmazonFBAImmediateSalesReportRequest request)
        {
            // Builds one page of the report. Filters become quoted SQL lists, and the report day
            // is the latest local date across the selected marketplaces. Rows come from one of two
            // business queries. Each row's lister IDs and currency are then rewritten for display,
            // and the summary rows are appended at the end of the list.
            var retResult = new ReturnResponse<DataListResponse<AmazonFBAImmediateSalesReportResponse>>();
            var loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
            {
                throw new TokenException("");
            }
            FBAImmediateSalesReportInputDto fbaImmediateSalesReportInputDto = new FBAImmediateSalesReportInputDto();
            string marketplaceIDs = "";
            var listMarketplaceID = new List<string>();
            // Blank names are skipped, and each kept name is escaped and wrapped in single quotes,
            // so [US, it's, ""] becomes 'US','it''s'. A null or empty list leaves marketplaceIDs
            // empty, which skips the seller narrowing further down.
            if (request.MarketPlaceNameList != null && request.MarketPlaceNameList.Count > 0)
            {

                foreach (var item in request.MarketPlaceNameList)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        listMarketplaceID.Add("'" + EscapeSqlValue(item) + "'");
                    }
                }
            }
            marketplaceIDs = string.Join(",", listMarketplaceID.ToArray());
            // Starting value for the report day: yesterday's date on the server clock. The
            // marketplace loop below can only raise it, never lower it.
            DateTime todayDate = DateTime.Now.AddDays(-1).Date;

            string sellerIDs = "";
            List<string> sellerIDList = new List<string>();

            // A request list such as [A1, B2] becomes 'A1','B2'. Without one, every seller ID that
            // SystemBussiness returns for this user is used. An empty result on either path leaves
            // the text '' (two quotes), which the guard before the query treats as having no
            // sellers.
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                sellerIDs = "'" + string.Join("','", request.SellerIDList.Select(s => EscapeSqlValue(s)).ToArray()) + "'";

            }
            else
            {
                var sellerIDArr = new SystemBussiness(loginUser).GetAllSellerID(loginUser.IsRegister, loginUser.UserID).Select(p => p.SellerID);
                sellerIDs = "'" + string.Join("','", sellerIDArr) + "'";
            }
            // One lookup serves two steps. When marketplaces were chosen, its SellerID column
            // replaces sellerIDs. Its MarketplaceName column always drives the report-day
            // calculation.
            DataTable sellerIDAndMarketPlaceName = new SystemBussiness(loginUser).GetAllSellerIDAndMarketPlaceName(loginUser, marketplaceIDs, sellerIDs);
            if (!string.IsNullOrEmpty(marketplaceIDs))
            {
                var sellerIDArr = sellerIDAndMarketPlaceName.AsEnumerable().Select<DataRow, string>(d => d.Field<string>("SellerID")).ToArray();
                sellerIDs = "'" + string.Join("','", sellerIDArr) + "'";
            }
          
            List<string> marketplaceNameList = new List<string>();
            marketplaceNameList = sellerIDAndMarketPlaceName.AsEnumerable().Select<DataRow, string>(d => d.Field<string>("MarketplaceName")).ToList<string>();
            // Each distinct marketplace name is converted from the current time to that site's
            // time, and todayDate keeps the largest date seen. For example, if the server's
            // yesterday is day 9 and one site's date is already day 10, the report day becomes day
            // 10. With no rows, it stays at day 9.
            foreach (var item in marketplaceNameList.Distinct().ToList())
            {
                // The conversion is given DateTime.Now together with TimeZoneInfo.Local; only the
                // date part of the result is compared.
                var todayDateItem = new SystemBussiness(loginUser).ConvertUTCTimeToSiteTimeByMarketPalceName(item, DateTime.Now, TimeZoneInfo.Local);
                DateTime todayDateItemDate = todayDateItem.Date;
                if (todayDate < todayDateItemDate)
                {
                    todayDate = todayDateItemDate;
                }
            }
            string flagCode = "";
            // Flag codes and listers are escaped but joined without quotes, so [F1, F2] becomes
            // F1,F2. This differs from the quoted seller list, and the DTO receives both forms as
            // built here.
            if (request.FlagCodes != null && request.FlagCodes.Count > 0)
            {
                flagCode = string.Join(",", request.FlagCodes.Select(s => EscapeSqlValue(s)).ToArray());

            }
            string lister = "";
            if (request.Listers != null && request.Listers.Count > 0)
            {
                lister = string.Join(",", request.Listers.Select(s => EscapeSqlValue(s)).ToArray());
            }

            // Page numbers start at 1: page 3 with size 20 gives iStart 40 and iEnd 60, which go
            // into Rowbegin and RowEnd.
            var pageIndex = request.PageNum;   //获取第几页数据
            var pageSize = request.PageSize;  //获取每页最大显示数

            int iStart = (pageIndex - 1) * pageSize; //开始数
            int iEnd = pageIndex * pageSize;     //结束数

            List<AmazonFBAImmediateSalesReportResponse> retList = new List<AmazonFBAImmediateSalesReportResponse>();
            // With no sellers, the action returns an empty list with Total 0 and never calls the
            // report query.
            if (string.IsNullOrEmpty(sellerIDs) || sellerIDs == "''")
            {
                retResult.Data = new DataListResponse<AmazonFBAImmediateSalesReportResponse>();
                retResult.Data.List = retList;
                retResult.Data.Total = 0;
            }
            else
            {
                fbaImmediateSalesReportInputDto.TodayDate = todayDate;
                fbaImmediateSalesReportInputDto.TodayDate = todayDate;
                fbaImmediateSalesReportInputDto.SellerId = sellerIDs;
                fbaImmediateSalesReportInputDto.Sku = request.Sku.NullToString();
                fbaImmediateSalesReportInputDto.ASIN = request.ASIN.NullToString();
                fbaImmediateSalesReportInputDto.PASIN = request.PASIN.NullToString();
                fbaImmediateSalesReportInputDto.ProductCode = request.ProductCode.NullToString();
                fbaImmediateSalesReportInputDto.ProductCName = request.ProductCName.NullToString();
                fbaImmediateSalesReportInputDto.ProductName = request.ProductName.NullToString();
                fbaImmediateSalesReportInputDto.ProductType = request.ProductType;
                fbaImmediateSalesReportInputDto.FlagCode = flagCode;
                fbaImmediateSalesReportInputDto.Fulfillment = request.Fulfillment;
                // The listing always asks for detail rows rather than totals (IsSum false), and
                // requests both the purchase-in-transit and local-stock quantities.
                fbaImmediateSalesReportInputDto.IsSum = false;
                fbaImmediateSalesReportInputDto.Lister = lister;
                fbaImmediateSalesReportInputDto.SearchType = request.SearchType.NullToString();
                fbaImmediateSalesReportInputDto.isShowPurOnroad = true;
                fbaImmediateSalesReportInputDto.isShowStoreQty = true;
                fbaImmediateSalesReportInputDto.Rowbegin = iStart;
                fbaImmediateSalesReportInputDto.RowEnd = iEnd;
                string dataSort = "";
                string sortField = request.SortField;
                string sortType = request.SortType;

                // DataSort holds a field name and a direction in one string. Only fields made of
                // letters, digits, underscores and dots are accepted. A valid field without a
                // valid direction falls back to descending, so field TodaySaleQty with type "up"
                // gives "TodaySaleQty  desc". A rejected or empty field leaves DataSort empty.
                if (!string.IsNullOrEmpty(sortField) && IsSafeSortField(sortField))
                {
                    dataSort = sortField;
                    if (!string.IsNullOrEmpty(sortType) && IsSafeSortType(sortType))
                    {
                        dataSort = dataSort + " " + sortType.Trim();
                    }
                    else
                    {
                        dataSort = dataSort + "  desc";
                    }
                }
                fbaImmediateSalesReportInputDto.DataSort = dataSort;
                PaginationResultDto paginationResultViewDto = new PaginationResultDto();

                // IsUseMiddleData decides which of two business queries fills the
                // PaginationResultDto. Both take the same DTO, and the rest of the method reads
                // the same three tables from either result.
                if (new AmazonFBAImmediateSalesReportBussiness(loginUser).IsUseMiddleData())
                {
                    paginationResultViewDto = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetAmazonFBAImmediateSalesReportDataUseMiddleData(fbaImmediateSalesReportInputDto);

                }
                else
                {
                    paginationResultViewDto = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetAmazonFBAImmediateSalesReportData(fbaImmediateSalesReportInputDto);
                }

                // The page rows, the summary rows and the detail rows are read out separately.
                // Detail rows are only attached to grouped rows below, matched by ASIN.
                DataTable currentPageDataTable = paginationResultViewDto.CurrentPageDataTable;
                DataTable sumDataTable = paginationResultViewDto.SumDataTable;
                DataTable currentPageDetailDataTable = paginationResultViewDto.CurrentPageDetailDataTable;
                // CaseSensitive governs string comparisons made by the DataTable itself, such as
                // Select and filters. It is set only when the business layer returned a detail
                // table.
                if (currentPageDetailDataTable != null)
                {
                    currentPageDetailDataTable.CaseSensitive = true;
                }
                
                // Account and user lists are loaded once per request and searched in memory for
                // every row. They map SellerID to a marketplace name and lister user IDs to user
                // names.
                List<Amazon_Account> accountInfoList = new SystemBussiness(loginUser).GetAccountInfoList();
                List<SalesManResponse> salesManList = new SystemBussiness().GetAllUserByCompanyID(loginUser.CompanyID);
                // The formatting below runs only when this list is non-null and has rows. An empty
                // page therefore also skips appending the summary rows.
                retList = currentPageDataTable.ToDataList<AmazonFBAImmediateSalesReportResponse>();
                if (retList != null && retList.Count > 0)
                {
                    foreach (var item in retList)
                    {
                        // && binds tighter than ||, so every row of a PASIN search gets detail
                        // rows. In an ASIN search, only rows whose SellerSKU holds several
                        // comma-separated SKUs get them; all other rows keep no detail list.
                        if (fbaImmediateSalesReportInputDto.SearchType == "ASIN" && item.SellerSKU.ToString().Contains(",") || fbaImmediateSalesReportInputDto.SearchType == "PASIN")
                        {
                            // The detail table is converted to a list again for each qualifying
                            // row, then filtered by exact ASIN equality against the parent row.
                            item.CurrentPageDetailDataTable = currentPageDetailDataTable.ToDataList<CurrentPageDetailDataTable>().FindAll(s => s.ASIN == item.ASIN);
                            if (item.CurrentPageDetailDataTable != null && item.CurrentPageDetailDataTable.Count > 0)
                            {
                                foreach (var itemDetail in item.CurrentPageDetailDataTable)
                                {
                                    if (!string.IsNullOrEmpty(itemDetail.Currency))
                                    {
                                        itemDetail.CurrencyCode = AmazonFBAImmediateSalesReportController.getSymbolOfCurrency(item.Currency);
                                    }
                                    if (!string.IsNullOrEmpty(itemDetail.Lister))
                                    {

                                        // Lister holds comma-separated user IDs. Each trimmed ID
                                        // is looked up in salesManList and the found names are
                                        // joined again with commas, dropping IDs that match no
                                        // user. For example, "u1, u9" with only u1 known as N1
                                        // becomes "N1". If nothing matches, or salesManList is
                                        // empty, the result is an empty string.
                                        string strListerName = itemDetail.Lister;
                                        if (!string.IsNullOrEmpty(strListerName))
                                        {
                                            List<string> listListerID = strListerName.Split(',').ToList();
                                            string finalListerNameStr = "";
                                            if (listListerID.Count > 0)
                                            {
                                                foreach (string itemListerName in listListerID)
                                                {
                                                    if (salesManList!=null && salesManList.Count>0)
                                                    {
                                                        var tempListerName = salesManList.Find(u => u.UserID == itemListerName.Trim()) != null ? salesManList.Find(u => u.UserID == itemListerName.Trim()).UserName : "";
                                                        if (!string.IsNullOrEmpty(tempListerName))
                                                        {
                                                            finalListerNameStr += string.IsNullOrEmpty(finalListerNameStr) ? tempListerName : "," + tempListerName;
                                                        }                                                      
                                                    }                                            
                                                }
                                            }
                                            strListerName = finalListerNameStr;
                                        }
                                        itemDetail.Lister = strListerName;
                                    }
                                }
                            }
                        }
                    }
                    // Summary rows are appended after the page rows. They pass through the same
                    // currency, marketplace and lister formatting below and appear last in the
                    // list.
                    retList.AddRange(sumDataTable.ToDataList<AmazonFBAImmediateSalesReportResponse>());

                    foreach (var item in retList)
                    {
                        if (!string.IsNullOrEmpty(item.Currency))
                        {
                            item.CurrencyCode = AmazonFBAImmediateSalesReportController.getSymbolOfCurrency(item.Currency);
                        }
                        // MarketplaceName comes from the first account whose SellerID matches, or
                        // is empty when none does. Rows whose Currency is empty keep their
                        // CurrencyCode unchanged.
                        item.MarketplaceName = accountInfoList.Find(u => u.SellerID == item.SellerID) != null ? accountInfoList.Find(u => u.SellerID == item.SellerID).MarketplaceName : "";
                        if (!string.IsNullOrEmpty(item.Lister))
                        {
                            string strListerName = item.Lister;
                            if (!string.IsNullOrEmpty(strListerName))
                            {
                                // This is the same ID-to-name mapping as for detail rows: unknown
                                // IDs are dropped, and an empty salesManList yields an empty
                                // Lister.
                                List<string> listListerID = strListerName.Split(',').ToList();
                                string finalListerNameStr = "";
                                if (listListerID.Count > 0)
                                {
                                    foreach (string itemListerName in listListerID)
                                    {
                                        if (salesManList != null && salesManList.Count > 0)
                                        {
                                            var tempListerName = salesManList.Find(u => u.UserID == itemListerName.Trim()) != null ? salesManList.Find(u => u.UserID == itemListerName.Trim()).UserName : "";
                                            if (!string.IsNullOrEmpty(tempListerName))
                                            {
                                                finalListerNameStr += string.IsNullOrEmpty(finalListerNameStr) ? tempListerName : "," + tempListerName;
                                            }
                                        }
                                    }
                                }
                                strListerName = finalListerNameStr;
                            }
                            item.Lister = strListerName;
                        }


                    }
                }
                retResult.Data = new DataListResponse<AmazonFBAImmediateSalesReportResponse>();
                retResult.Data.List = retList;
                // Total is the count reported by the business layer, not the length of List, which
                // also contains the appended summary rows.
                retResult.Data.Total = paginationResultViewDto.TotalCount;
            }
            return retResult.GetResponse();
        }
        /// <summary>
        /// 获取货币符号
        /// </summary>
        /// <param name="Currency">币种</param>
        /// <returns></returns>
        public static string getSymbolOfCurrency(string Currency)
        {
            // Maps a currency code to a display symbol by exact, case-sensitive key match. An
            // unknown code such as usd or CHF returns null, because FirstOrDefault yields a
            // default pair whose Value is null. Null or empty input returns an empty string. The
            // dictionary is built anew on each call.
            if (!string.IsNullOrEmpty(Currency))
            {
                System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
                dict.Add("USD", "$");
                dict.Add("CAD", "C$");
                dict.Add("MXN", "M$");
                dict.Add("AUD", "A$");
                dict.Add("GBP", "￡");
                dict.Add("EUR", "€");
                dict.Add("JPY", "￥");
                dict.Add("INR", "INR");
                dict.Add("AED", "AED");

                return dict.FirstOrDefault(d => d.Key == Currency).Value;
            }
            else
            {
                return "";
            }
            
        }
        /// <summary>
        /// 获取MaxPurchaseDate localtime
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetMaxPurchaseDate")]
        [HttpPost]
        public IHttpActionResult GetMaxPurchaseDate(MaxPurchaseDateRequest request)
        {
            // Produces a freshness label. It first uses the time in row 0 of
            // GetMaxOrderUpdateTimeTable. When that time is missing or unparseable, or falls on
            // 1990-01-01, it uses the PurchaseDate in row 0 of GetMaxOrderTimeTable instead. When
            // neither yields a time, it returns the no-orders text.
            var retResult = new ReturnResponse<string>();
            var loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
            {
                throw new TokenException("");
            }

            // No sellers in the request means all sellers of the user. A marketplace filter then
            // replaces the list entirely with the sellers GetAllSellerIDAndMarketPlaceId returns,
            // even when the client named its own sellers.
            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                var sellerIDArr = new SystemBussiness(loginUser).GetAllSellerID(loginUser.IsRegister, loginUser.UserID).Select(s => s.SellerID);
                request.SellerIDList = sellerIDArr.ToList();
            }
            if (request.MarketPlaceNameList != null && request.MarketPlaceNameList.Count > 0)
            {
                // Each marketplace name is escaped and quoted, so [US, it's] gives 'US','it''s'.
                // The result is passed on as one string.
                string marketplaceIDs = "'" + string.Join("','", request.MarketPlaceNameList.Select(s => EscapeSqlValue(s)).ToArray()) + "'";
                DataTable sellerIDAndMarketPlaceId = new SystemBussiness(loginUser).GetAllSellerIDAndMarketPlaceId(marketplaceIDs);
                List<string> sellerIDList = new List<string>();
                foreach (DataRow d in sellerIDAndMarketPlaceId.Rows)
                {
                    sellerIDList.Add(d["SellerID"].ToString());
                }
                request.SellerIDList = sellerIDList;
            }
            // Only row 0 of the returned table is read; its SellerID is kept for the label.
            DataTable dt = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetMaxOrderUpdateTimeTable(request.SellerIDList);

            // Both variables start as default(DateTime), which equals DateTime.MinValue, the value
            // the branches below test.
            DateTime dtMaxPurchaseDateWithOutOrders = new DateTime();
            DateTime dtMaxCurFBAOrderLocalUpdateTime = new DateTime();
            string logWithSellerID = "";
            // A DBNull cell is not null, but its text is empty, so TryParse fails and the value
            // stays MinValue. A failed Parse inside the try also resets it to MinValue.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["CurFBAOrderLocalUpdateTime"] != null && DateTime.TryParse(dt.Rows[0]["CurFBAOrderLocalUpdateTime"].ToString(), out dtMaxCurFBAOrderLocalUpdateTime))
            {
                try
                {
                    dtMaxCurFBAOrderLocalUpdateTime = DateTime.Parse(dt.Rows[0]["CurFBAOrderLocalUpdateTime"].ToString());
                    logWithSellerID = dt.Rows[0]["SellerID"].ToString();
                }
                catch (Exception)
                {
                    dtMaxCurFBAOrderLocalUpdateTime = DateTime.MinValue;
                }
            }
            // MinValue and any time on 1990-01-01 both fall through to the purchase-date branch. A
            // usable sync time is returned as a label that marks it as Beijing time.
            if (dtMaxCurFBAOrderLocalUpdateTime != DateTime.MinValue && dtMaxCurFBAOrderLocalUpdateTime.ToString("yyyy-MM-dd") != "1990-01-01")
            {
                retResult.Data = "最新同步时间:" + dtMaxCurFBAOrderLocalUpdateTime.ToString("yyyy-MM-dd HH:mm:ss") + "(北京时间)";
            }
            else
            {
                // Fallback path: row 0 of GetMaxOrderTimeTable supplies PurchaseDate and SellerID.
                // A parse failure leaves MinValue and leads to the no-orders text.
                DataTable dt2 = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetMaxOrderTimeTable(request.SellerIDList);

                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    try
                    {
                        dtMaxPurchaseDateWithOutOrders = DateTime.Parse(dt2.Rows[0]["PurchaseDate"].ToString());
                        logWithSellerID = dt2.Rows[0]["SellerID"].ToString();
                    }
                    catch (Exception)
                    {
                        dtMaxPurchaseDateWithOutOrders = DateTime.MinValue;
                    }
                }
                if (dtMaxPurchaseDateWithOutOrders != DateTime.MinValue)
                {
                    // The label ends with the row's SellerID, an underscore and "site time", so
                    // seller A1 gives "(A1_站点时间)". The prefix is left out only when the seller
                    // list is empty.
                    retResult.Data = "最新订单时间:" + dtMaxPurchaseDateWithOutOrders.ToString("yyyy-MM-dd HH:mm:ss") + "(" + (request.SellerIDList.Count > 0 ? logWithSellerID + "_" : "") + "站点时间)";
                }
                else
                {
                    retResult.Data = "暂无订单";
                }

            }
            return retResult.GetResponse();
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "602801")]
        [Route("ExportAmazonFBAImmediateSalesReportData")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonFBAImmediateSalesReportData(AmazonFBAImmediateSalesReportRequest request)
        {
            // Runs the same filter and report-day pipeline as the paged list, but asks for rows 0
            // to 10000000 in one call. It then appends a total row, renames columns and returns
            // the table as an attachment. No sellers, or a null or empty result table, gives 204
            // No Content.
            var loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null) { throw new TokenException(""); }
            Stream stream = null;
            FBAImmediateSalesReportInputDto fbaImmediateSalesReportInputDto = new FBAImmediateSalesReportInputDto();

            string marketplaceIDs = "";
            var listMarketplaceID = new List<string>();
            if (request.MarketPlaceNameList != null && request.MarketPlaceNameList.Count > 0)
            {
                foreach (var item in request.MarketPlaceNameList)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        listMarketplaceID.Add("'" + EscapeSqlValue(item) + "'");
                    }
                }
            }
            marketplaceIDs = string.Join(",", listMarketplaceID.ToArray());

            DateTime todayDate = DateTime.Now.AddDays(-1).Date;

            string sellerIDs = "";
            List<string> sellerIDList = new List<string>();

            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                sellerIDs = "'" + string.Join("','", request.SellerIDList.Select(s => EscapeSqlValue(s)).ToArray()) + "'";

            }
            else
            {
                var sellerIDArr = new SystemBussiness(loginUser).GetAllSellerID(loginUser.IsRegister, loginUser.UserID).Select(p => p.SellerID);
                sellerIDs = "'" + string.Join("','", sellerIDArr) + "'";
            }
            DataTable sellerIDAndMarketPlaceName = new SystemBussiness(loginUser).GetAllSellerIDAndMarketPlaceName(loginUser, marketplaceIDs, sellerIDs);
            if (!string.IsNullOrEmpty(marketplaceIDs))
            {
                var sellerIDArr = sellerIDAndMarketPlaceName.AsEnumerable().Select<DataRow, string>(d => d.Field<string>("SellerID")).ToArray();
                sellerIDs = "'" + string.Join("','", sellerIDArr) + "'";
            }
            List<string> marketplaceNameList = new List<string>();
            marketplaceNameList = sellerIDAndMarketPlaceName.AsEnumerable().Select<DataRow, string>(d => d.Field<string>("MarketplaceName")).ToList<string>();
            foreach (var item in marketplaceNameList.Distinct().ToList())
            {
                var todayDateItem = new SystemBussiness(loginUser).ConvertUTCTimeToSiteTimeByMarketPalceName(item, DateTime.Now, TimeZoneInfo.Local);
                DateTime todayDateItemDate = todayDateItem.Date;
                if (todayDate < todayDateItemDate)
                {
                    todayDate = todayDateItemDate;
                }
            }
            // A fixed row window stands in for paging, so the export takes rows 0 to 10000000 from
            // the first row on.
            var iStart = 0;
            var iEnd = 10000000;

            string flagCode = "";
            if (request.FlagCodes != null && request.FlagCodes.Count > 0)
            {
                flagCode = string.Join(",", request.FlagCodes.Select(s => EscapeSqlValue(s)).ToArray());

            }
            string lister = "";
            if (request.Listers != null && request.Listers.Count > 0)
            {
                lister = string.Join(",", request.Listers.Select(s => EscapeSqlValue(s)).ToArray());
            }

            if (string.IsNullOrEmpty(sellerIDs) || sellerIDs == "''")
            {
                // 204 with no body tells the client there is nothing to download. The same status
                // comes back below when the query returns no rows.
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }
            else
            {
                fbaImmediateSalesReportInputDto.TodayDate = todayDate;
                fbaImmediateSalesReportInputDto.SellerId = sellerIDs;
                fbaImmediateSalesReportInputDto.Sku = request.Sku.NullToString();
                fbaImmediateSalesReportInputDto.ASIN = request.ASIN.NullToString();
                fbaImmediateSalesReportInputDto.PASIN = request.PASIN.NullToString();
                fbaImmediateSalesReportInputDto.ProductCode = request.ProductCode.NullToString();
                fbaImmediateSalesReportInputDto.ProductCName = request.ProductCName.NullToString();
                fbaImmediateSalesReportInputDto.ProductName = request.ProductName.NullToString();
                fbaImmediateSalesReportInputDto.ProductType = request.ProductType;
                fbaImmediateSalesReportInputDto.FlagCode = flagCode;
                fbaImmediateSalesReportInputDto.Fulfillment = request.Fulfillment;
                fbaImmediateSalesReportInputDto.IsSum = false;
                fbaImmediateSalesReportInputDto.Lister = lister;
                fbaImmediateSalesReportInputDto.SearchType = request.SearchType.NullToString();
                fbaImmediateSalesReportInputDto.isShowPurOnroad = true;
                fbaImmediateSalesReportInputDto.isShowStoreQty = true;
                fbaImmediateSalesReportInputDto.Rowbegin = iStart;
                fbaImmediateSalesReportInputDto.RowEnd = iEnd;
                string dataSort = "";

                string sortField = request.SortField;
                string sortType = request.SortType;

                if (!string.IsNullOrEmpty(sortField) && IsSafeSortField(sortField))
                {
                    dataSort = sortField;
                    if (!string.IsNullOrEmpty(sortType) && IsSafeSortType(sortType))
                    {
                        dataSort = dataSort + " " + sortType.Trim();
                    }
                    else
                    {
                        dataSort = dataSort + "  desc";
                    }
                }
                fbaImmediateSalesReportInputDto.DataSort = dataSort;
                PaginationResultDto paginationResultViewDto = new PaginationResultDto();

                if (new AmazonFBAImmediateSalesReportBussiness(loginUser).IsUseMiddleData())
                {
                    paginationResultViewDto = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetAmazonFBAImmediateSalesReportDataUseMiddleData(fbaImmediateSalesReportInputDto);

                }
                else
                {
                    paginationResultViewDto = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetAmazonFBAImmediateSalesReportData(fbaImmediateSalesReportInputDto);
                }
                DataTable currentPageDataTable = paginationResultViewDto.CurrentPageDataTable;
                DataTable sumDataTable = paginationResultViewDto.SumDataTable;

                // The total row reuses the page table's schema: ASIN carries the 总计： label, and
                // the sum columns are copied from row 0 of the summary table. StoreQty and
                // PurOnroad are copied only when the summary table has them; the other columns are
                // copied without a check.
                if (currentPageDataTable != null && currentPageDataTable.Rows.Count > 0)
                {
                    DataRow dr = currentPageDataTable.NewRow();
                    dr["ASIN"] = "总计：";
                    dr["Currency"] = sumDataTable.Rows[0]["Currency"];
                    dr["TodaySaleQty"] = sumDataTable.Rows[0]["TodaySaleQty"];
                    dr["TodayOrderQty"] = sumDataTable.Rows[0]["TodayOrderQty"];
                    dr["TodaySaleMoney"] = sumDataTable.Rows[0]["TodaySaleMoney"];
                    dr["YestodaySaleQty"] = sumDataTable.Rows[0]["YestodaySaleQty"];
                    dr["YestodayOrderQty"] = sumDataTable.Rows[0]["YestodayOrderQty"];
                    dr["YestodaySaleMoney"] = sumDataTable.Rows[0]["YestodaySaleMoney"];
                    dr["LastWeekSameDaySaleQty"] = sumDataTable.Rows[0]["LastWeekSameDaySaleQty"];
                    dr["LastWeekSameDayOrderQty"] = sumDataTable.Rows[0]["LastWeekSameDayOrderQty"];
                    dr["LastWeekSameDaySaleMoney"] = sumDataTable.Rows[0]["LastWeekSameDaySaleMoney"];
                    dr["Working"] = sumDataTable.Rows[0]["Working"];
                    dr["Inbound"] = sumDataTable.Rows[0]["Inbound"];
                    dr["Fulfillable"] = sumDataTable.Rows[0]["Fulfillable"];
                    dr["Unsellable"] = sumDataTable.Rows[0]["Unsellable"];
                    dr["Reserved"] = sumDataTable.Rows[0]["Reserved"];
                    dr["Receiving"] = sumDataTable.Rows[0]["Receiving"];
                    if (sumDataTable.Columns.Contains("StoreQty"))
                    {
                        dr["StoreQty"] = sumDataTable.Rows[0]["StoreQty"];
                    }
                    if (sumDataTable.Columns.Contains("PurOnroad"))
                    {
                        dr["PurOnroad"] = sumDataTable.Rows[0]["PurOnroad"];
                    }
                    currentPageDataTable.Rows.Add(dr);
                    // TableConvert must run after the total row is added and before ExcelStream.
                    // It removes the layout columns and renames the rest, so the exported table
                    // carries the renamed headers.
                    TableConvert(currentPageDataTable);
                    string labelText = "即时销售报告_今日_";
                    // The extension switches to xlsx above 60000 rows, counting the total row, so
                    // 60000 data rows plus the total give 60001 rows and an .xlsx name. The name
                    // also carries the report day as yyyy-MM-dd.
                    string fileName = labelText + fbaImmediateSalesReportInputDto.TodayDate.ToString("yyyy-MM-dd") + "." + (currentPageDataTable.Rows.Count > 60000 ? "xlsx" : "xls");
                    // ExcelStream writes the table into a sheet named Sheet1. The resulting stream
                    // is handed to StreamContent, which disposes it together with the response
                    // content.
                    stream = currentPageDataTable.ExcelStream("Sheet1", true);
                    var file = new HttpResponseMessage(HttpStatusCode.OK);
                    file.Content = new StreamContent(stream);
                    // The content type stays application/vnd.ms-excel whether the name ends in xls
                    // or xlsx.
                    file.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                    file.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                    // Exposing Content-Disposition lets browser script on another origin read the
                    // URL-encoded file name set on the next line.
                    file.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                    file.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(fileName);
                    return file;
                }
                else
                {
                    return new HttpResponseMessage(HttpStatusCode.NoContent);
                }
            }
        }

        /// <summary>
        /// 格式化表格列名
        /// </summary>
        /// <param name="table"></param>
        /// <param name="showMoney"></param>
        private void TableConvert(DataTable table, bool showMoney = false)
        {
            // Works in place on the given table. It removes display-only columns when present,
            // then renames known columns to Chinese headers; any column not listed keeps its name.
            // Every step checks for the English name first, so a second call on the same table
            // finds nothing to rename.
            if (table.Columns.Contains("RowNum"))
            {
                table.Columns.Remove("RowNum");
            }
            if (table.Columns.Contains("bgColor"))
            {
                table.Columns.Remove("bgcolor");
            }
            if (table.Columns.Contains("CurrentPrice"))
            {
                table.Columns.Remove("CurrentPrice");
            }
            if (table.Columns.Contains("FlagName"))
            {
                table.Columns.Remove("FlagName");
            }
            if (table.Columns.Contains("Flagged"))
            {
                table.Columns.Remove("Flagged");
            }
            if (table.Columns.Contains("SmallImageUrl"))
            {
                table.Columns.Remove("SmallImageUrl");
            }
            // From here on, each known column is renamed only if present. ASIN keeps its own name.
            if (table.Columns.Contains("PASIN"))
            {
                table.Columns["PASIN"].ColumnName = "父ASIN";
            }
            if (table.Columns.Contains("SellerID"))
            {
                table.Columns["SellerID"].ColumnName = "店铺";
            }
            if (table.Columns.Contains("ASIN"))
            {
                table.Columns["ASIN"].ColumnName = "ASIN";
            }
            if (table.Columns.Contains("SellerSKU"))
            {
                table.Columns["SellerSKU"].ColumnName = "SKU";
            }
            if (table.Columns.Contains("ProductCName"))
            {
                table.Columns["ProductCName"].ColumnName = "产品中文名";
            }
            if (table.Columns.Contains("ProductCode"))
            {
                table.Columns["ProductCode"].ColumnName = "产品编号";
            }
            if (table.Columns.Contains("ProductName"))
            {
                table.Columns["ProductName"].ColumnName = "产品名称";
            }
            if (table.Columns.Contains("Title"))
            {
                table.Columns["Title"].ColumnName = "标题";
            }
            if (table.Columns.Contains("Lister"))
            {
                table.Columns["Lister"].ColumnName = "业务员";
            }
            if (table.Columns.Contains("ProductTypeCode"))
            {
                table.Columns["ProductTypeCode"].ColumnName = "产品分类";
            }
            if (table.Columns.Contains("ProductTypeName"))
            {
                table.Columns["ProductTypeName"].ColumnName = "产品分类";
            }
            if (table.Columns.Contains("StoreQty"))
            {
                table.Columns["StoreQty"].ColumnName = "本地库存";
            }
            if (table.Columns.Contains("PurOnroad"))
            {
                table.Columns["PurOnroad"].ColumnName = "采购在途";
            }
            if (table.Columns.Contains("Currency"))
            {
                table.Columns["Currency"].ColumnName = "币种";
            }
            if (table.Columns.Contains("TodaySaleQty"))
            {
                table.Columns["TodaySaleQty"].ColumnName = "今日销量";
            }
            if (table.Columns.Contains("TodayOrderQty"))
            {
                table.Columns["TodayOrderQty"].ColumnName = "今日订单量";
            }
            if (table.Columns.Contains("TodaySaleMoney"))
            {
                table.Columns["TodaySaleMoney"].ColumnName = "今日净销售额";
            }
            if (table.Columns.Contains("TodayPrice"))
            {
                table.Columns["TodayPrice"].ColumnName = "今日单价";
            }
            if (table.Columns.Contains("YestodaySaleQty"))
            {
                table.Columns["YestodaySaleQty"].ColumnName = "昨日销量";
            }
            if (table.Columns.Contains("YestodayOrderQty"))
            {
                table.Columns["YestodayOrderQty"].ColumnName = "昨日订单量";
            }
            if (table.Columns.Contains("YestodaySaleMoney"))
            {
                table.Columns["YestodaySaleMoney"].ColumnName = "昨日净销售额";
            }
            if (table.Columns.Contains("YestodayPrice"))
            {
                table.Columns["YestodayPrice"].ColumnName = "昨日单价";
            }
            if (table.Columns.Contains("LastWeekSameDaySaleQty"))
            {
                table.Columns["LastWeekSameDaySaleQty"].ColumnName = "上周同日销量";
            }
            if (table.Columns.Contains("LastWeekSameDayOrderQty"))
            {
                table.Columns["LastWeekSameDayOrderQty"].ColumnName = "上周同日订单量";
            }
            if (table.Columns.Contains("LastWeekSameDaySaleMoney"))
            {
                table.Columns["LastWeekSameDaySaleMoney"].ColumnName = "上周同日净销售额";
            }
            if (table.Columns.Contains("LastWeekSameDayPrice"))
            {
                table.Columns["LastWeekSameDayPrice"].ColumnName = "上周同日单价";
            }
        }
        /// <summary>
        /// 亚马逊FBA即时销售数据--FBA销售报告--曲线图
        /// </summary>
        /// <returns></returns>
        [Route("GetAmazonFBAImmediateSaleCurveData")]
        [ModulePrivilegeAuthorize(ModulesID = "602801")]
        [HttpPost]
        public IHttpActionResult GetAmazonFBAImmediateSaleCurveData(AmazonFBAImmediateSaleCurveDataRequest request)
        {
            // Builds chart data for a date range. Missing bounds default to the 30 days ending
            // today, and both bounds are cut to whole days. The search type picks which text
            // filter is filled. The business layer's daily rows become a date axis plus three
            // series: quantity, orders and sales money.
            var retResult = new ReturnResponse<Hashtable>();
            var loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
            {
                throw new TokenException("");
            }

            DateTime dtDateFrom = DateTime.Now.Date;
            DateTime dtDateTo = DateTime.Now.Date;
            if (string.IsNullOrEmpty(request.dtDateFrom.NullToString()))
            {
                // Formatting to yyyy-MM-dd and parsing back drops the time, so day 5 at 14:30
                // becomes day 5 at 00:00. With -29 days, the default range covers 30 calendar days
                // including today.
                dtDateFrom = DateTime.Parse(DateTime.Now.AddDays(-29).ToString("yyyy-MM-dd"));
            }
            else
            {
                // Text that DateTime.Parse rejects throws FormatException out of the action; valid
                // input is cut to midnight in the same way.
                dtDateFrom = DateTime.Parse(DateTime.Parse(request.dtDateFrom.NullToString()).ToString("yyyy-MM-dd"));
            }
            if (string.IsNullOrEmpty(request.dtDateTo.NullToString()))
            {
                dtDateTo = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            }
            else
            {
                dtDateTo = DateTime.Parse(DateTime.Parse(request.dtDateTo.NullToString()).ToString("yyyy-MM-dd"));
            }
            string sku = "";
            string asin = "";
            string pasin = "";
            string productCode = "";
            string productCName = "";
            string productName = "";

            string selectType = request.searchType;
            string selectText = request.searchContent;

            // searchType must equal SKU, ASIN, PASIN, or one of the Chinese labels for product
            // code, product name or Chinese product name. Any other value, or empty searchContent,
            // leaves all six filters empty.
            if (!string.IsNullOrEmpty(selectText))
            {
                if (selectType == "SKU")
                {
                    sku = selectText;
                }
                else if (selectType == "ASIN")
                {
                    asin = selectText;
                }
                else if (selectType == "PASIN")
                {
                    pasin = selectText;
                }
                else if (selectType == "产品编号")
                {
                    productCode = selectText;
                }
                else if (selectType == "产品名称")
                {
                    productName = selectText;
                }
                else if (selectType == "产品中文名")
                {
                    productCName = selectText;
                }
            }

            string selectTextForDetail = "";
            DateTime todayDate = DateTime.Now;



            FBAImmediateSalesReportInputDto fbaImmediateSalesReportInputDto = new FBAImmediateSalesReportInputDto();

            // IsTotalSum chooses allSellerId over sellerId. Either becomes a quoted, escaped list,
            // or an empty string when it has no items. These lists, Lister and FlagCode must not
            // be null, because Count is read on them directly.
            if (request.IsTotalSum)
            {
                fbaImmediateSalesReportInputDto.SellerId = request.allSellerId.Count > 0 ? "'" + string.Join("','", request.allSellerId.Select(s => EscapeSqlValue(s)).ToArray()) + "'" : "";
            }
            else
            {
                fbaImmediateSalesReportInputDto.SellerId = request.sellerId.Count > 0 ? "'" + string.Join("','", request.sellerId.Select(s => EscapeSqlValue(s)).ToArray()) + "'" : "";
            }

            fbaImmediateSalesReportInputDto.Sku = sku;
            fbaImmediateSalesReportInputDto.ASIN = asin;
            fbaImmediateSalesReportInputDto.PASIN = pasin;
            fbaImmediateSalesReportInputDto.ProductCode = productCode;
            fbaImmediateSalesReportInputDto.ProductCName = productCName;
            fbaImmediateSalesReportInputDto.ProductName = productName;

            fbaImmediateSalesReportInputDto.IsSum = request.isSum;


            // request.sku is trimmed as a whole and split on commas, and blank pieces are skipped.
            // Pieces are tested after trimming but added untrimmed, so "A1,,B2" gives 'A1','B2'
            // while "A1, B2" gives 'A1',' B2'. skuIndex places a comma only between items.
            if (!string.IsNullOrEmpty(request.sku))
            {
                string[] skuItems = request.sku.Trim().Split(',');
                string str = "";
                int skuIndex = 0;
                foreach (string itemsku in skuItems)
                {
                    if (!string.IsNullOrEmpty(itemsku.Trim()))
                    {
                        str += (skuIndex == 0 ? ("'" + EscapeSqlValue(itemsku) + "'") : (",'" + EscapeSqlValue(itemsku) + "'"));
                        skuIndex++;
                    }
                }
                fbaImmediateSalesReportInputDto.SelectTextForDetail = str;
            }
            // Here Lister and FlagCode become quoted lists such as 'L1','L2', unlike the unquoted
            // lists built by the report actions.
            fbaImmediateSalesReportInputDto.Lister = request.Lister.Count > 0 ? "'" + string.Join("','", request.Lister.Select(s => EscapeSqlValue(s)).ToArray()) + "'" : "";

            fbaImmediateSalesReportInputDto.FlagCode = request.FlagCode.Count > 0 ? "'" + string.Join("','", request.FlagCode.Select(s => EscapeSqlValue(s)).ToArray()) + "'" : "";
            fbaImmediateSalesReportInputDto.ProductType = request.ProductType;
            fbaImmediateSalesReportInputDto.Fulfillment = request.Fulfillment;
            // The curve query takes the DTO plus the whole-day bounds. Only CurrentPageDataTable
            // is read from its result.
            PaginationResultDto paginationResultViewDto = new AmazonFBAImmediateSalesReportBussiness(loginUser).GetAmazonFBAImmediateSaleCurveData(fbaImmediateSalesReportInputDto, dtDateFrom, dtDateTo);

            DataTable currentPageDataTable = paginationResultViewDto.CurrentPageDataTable;

            List<string> listxAxis = new List<string>();
            List<int> listData1 = new List<int>();
            List<int> listData2 = new List<int>();
            List<decimal> listData3 = new List<decimal>();
            string Currency = "";
            // Each row adds one point to every series: PurchaseDate text to the axis, SaleQty and
            // OrderQty parsed as int, and SaleMoney parsed as decimal. A non-numeric cell throws.
            // Currency ends as the last non-empty value seen.
            if (currentPageDataTable != null && currentPageDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < currentPageDataTable.Rows.Count; i++)
                {
                    listxAxis.Add(currentPageDataTable.Rows[i]["PurchaseDate"].ToString());
                    listData1.Add(int.Parse(currentPageDataTable.Rows[i]["SaleQty"].ToString()));
                    listData2.Add(int.Parse(currentPageDataTable.Rows[i]["OrderQty"].ToString()));
                    listData3.Add(decimal.Parse(currentPageDataTable.Rows[i]["SaleMoney"].ToString()));
                    if (currentPageDataTable.Rows[i]["Currency"].ToString() != "")
                    {
                        Currency = currentPageDataTable.Rows[i]["Currency"].ToString();
                    }
                }
            }

            // The response has the keys Currency, xAxis and series. Each series entry holds a name
            // (销量 quantity, 订单量 orders, 销售额 sales) and its data list.
            Hashtable ht = new Hashtable();
            ht.Add("Currency", Currency);
            ht.Add("xAxis", listxAxis);
            List<Hashtable> listHtAxis = new List<Hashtable>();
            // All three data lists grow together, so listData1.Count decides each series. With no
            // rows, the result has an empty Currency, an empty xAxis and an empty series list.
            if (listData1.Count > 0)
            {
                Hashtable htAxisse1 = new Hashtable();
                htAxisse1.Add("name", "销量");
                htAxisse1.Add("data", listData1);
                listHtAxis.Add(htAxisse1);
            }
            if (listData1.Count > 0)
            {
                Hashtable htAxisse2 = new Hashtable();
                htAxisse2.Add("name", "订单量");
                htAxisse2.Add("data", listData2);
                listHtAxis.Add(htAxisse2);
            }
            if (listData1.Count > 0)
            {
                Hashtable htAxisse3 = new Hashtable();
                htAxisse3.Add("name", "销售额");
                htAxisse3.Add("data", listData3);
                listHtAxis.Add(htAxisse3);
            }
            ht.Add("series", listHtAxis);

            retResult.Data = ht;
            return retResult.GetResponse();
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, turning
            // it's into it''s. A null value becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 校验排序字段
        /// </summary>
        /// <param name="sortField"></param>
        /// <returns></returns>
        private static bool IsSafeSortField(string sortField)
        {
            // Accepts one or more ASCII letters, digits, underscores or dots, and nothing else.
            // Spaces, commas, quotes and brackets fail, so t.TodaySaleQty passes while
            // "TodaySaleQty desc" does not.
            return Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$");
        }

        /// <summary>
        /// 校验排序方式
        /// </summary>
        /// <param name="sortType"></param>
        /// <returns></returns>
        private static bool IsSafeSortType(string sortType)
        {
            // The direction is trimmed and matched without regard to case, so " ASC " passes. The
            // caller then appends the trimmed text in its original case.
            return Regex.IsMatch(sortType.Trim(), "^(asc|desc)$", RegexOptions.IgnoreCase);
        }

    }
}
