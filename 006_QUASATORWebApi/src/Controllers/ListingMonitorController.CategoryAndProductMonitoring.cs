/*
 * Serves the listing-monitor endpoints for category-monitoring records and product-monitoring
 * listings: chart data, searches, saves, deletes and an Excel export. Every action first resolves
 * the caller with authBussiness.GetTokenResponse(Token()) and throws TokenException when that
 * yields null. The company and user IDs used for business calls come from that token response, not
 * from the client. Most actions wrap their outcome in ReturnResponse, with MessageCode and
 * MessageContent carrying validation and exception results. The export returns an
 * HttpResponseMessage and GetListAmazon_ASIN returns a bare list. The chart actions build
 * Hashtable trees with "name" and "series" keys, plus "xAxis" in one of them.
 */
using QUASATOR.DAL;
using QUASATOR.WebApi.Filters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Script.Serialization;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingMonitorController : BaseController
    {
        /// <summary>
        /// Builds a single-series chart of either ranking or ratings history for one ASIN inside a
        /// category-monitoring record, over a date window. It goes through the same category
        /// business class twice: first to check that the record belongs to the caller, then to read
        /// the points.
        /// </summary>
        [Route("GetRatingsAndRankingStarChart")]
        [HttpPost]
        public IHttpActionResult GetRatingsAndRankingStarChart(Model.ListingMonitor.Request.RatingsAndRankingStarChartRequest request)
        {
            WebApi.Models.ReturnResponse<Hashtable> response = new WebApi.Models.ReturnResponse<Hashtable>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                // A null token response aborts the action here, before any request field is read
                // or any business call is made.
                throw new Common.Method.TokenException("");
            }
            // These defaults, one month back to now, are used only when the matching request
            // string is null or empty.
            DateTime startdate = DateTime.Now.AddMonths(-1);
            DateTime enddate = DateTime.Now;

            if (!string.IsNullOrEmpty(request.StartDateStr))
            {
                // On failure TryParse still overwrites the out variable with DateTime.MinValue. So
                // a non-empty string that cannot be parsed gives MinValue, not the one-month-back
                // default.
                DateTime.TryParse(request.StartDateStr, out startdate);
            }
            if (!string.IsNullOrEmpty(request.EndDateStr))
            {
                DateTime.TryParse(request.EndDateStr, out enddate);
            }
            // Ownership gate: if the record ID is not found for the caller's company, the action
            // returns 4002 with no data and no message text.
            if (new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().getCategoryModel(tokenRes.CompanyID, request.RecordID) == null)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            // The point query is keyed only by record ID and ASIN. Company scoping rests on the
            // check just above, so that check must stay before this call.
            var result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().getHightChart(request.RecordID, request.ASIN, startdate, enddate);

            Hashtable HightChart = new Hashtable();
            // Only an exact, case-sensitive "Ranking" picks the ranking label. Any other DataType,
            // including null, falls through to the ratings label, and the same choice is made
            // again for the series below.
            HightChart.Add("name", string.Format("{0} 的{1}走势", request.ASIN, (request.DataType == "Ranking" ? "排名" : "Ratings")));
            // When the business call returns no points, the chart holds only "name", with no
            // "xAxis" or "series" keys. Clients must handle both shapes.
            if (result.List != null && result.List.Count > 0)
            {
                List<string> xAxis = new List<string>();
                List<int> Ranking = new List<int>();
                List<int> Ratings = new List<int>();
                foreach (var item in result.List)
                {
                    // Each point gives one x label cut to the hour, for example an InputDateTime
                    // of "2021-3-5 14:37:10" becomes "2021-03-05 14". DateTime.Parse and int.Parse
                    // throw on malformed values, and there is no try/catch in this action, so such
                    // an exception leaves the action.
                    xAxis.Add(DateTime.Parse(item.InputDateTime).ToString("yyyy-MM-dd HH"));
                    Ranking.Add(int.Parse(item.Ranking));
                    Ratings.Add(int.Parse(item.Ratings));
                }
                HightChart.Add("xAxis", xAxis);
                List<Hashtable> series = new List<Hashtable>();
                // Both value lists are filled for every point, but only the one matching DataType
                // is put into the series. The series data therefore stays index-aligned with
                // xAxis.
                if (request.DataType == "Ranking")
                {
                    Hashtable r = new Hashtable();
                    r.Add("name", "排名");
                    r.Add("data", Ranking);
                    series.Add(r);
                }
                else
                {
                    Hashtable r = new Hashtable();
                    r.Add("name", "Ratings数量");
                    r.Add("data", Ratings);
                    series.Add(r);
                }
                HightChart.Add("series", series);
            }

            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = js.Serialize(HightChart);
            response.Data = HightChart;
            return response.GetResponse();

        }

        /// <summary>
        /// Removes one ASIN from a category-monitoring record. Both the record ID and the ASIN must
        /// be non-empty, and both checks return early with the same message and code 4002 before
        /// the business call.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810702")]
        [Route("RemoveRatingsAndRanking")]
        [HttpPost]
        public IHttpActionResult RemoveRatingsAndRanking(Model.ListingMonitor.Request.RemoveRatingsAndRankingRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.BaseResponse> response = new WebApi.Models.ReturnResponse<Model.Response.BaseResponse>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }

            try
            {
                if (string.IsNullOrEmpty(Common.StringHelper.NullToString(request.RecordID)))
                {
                    response.MessageContent = "请选择要排除的ASIN！";
                    response.MessageCode = 4002;
                    return response.GetResponse();
                }
                if (string.IsNullOrEmpty(Common.StringHelper.NullToString(request.asin)))
                {
                    response.MessageContent = "请选择要排除的ASIN！";
                    response.MessageCode = 4002;
                    return response.GetResponse();
                }
                // The company ID, the user name and the client IP from UserHostAddress go to
                // remove_asin along with the two IDs. Code 2000 is set whenever the call returns,
                // and the actual outcome text comes from result.Msg.
                Model.AjaxResult result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().remove_asin(request.RecordID, request.asin, tokenRes.CompanyID, tokenRes.UserName, HttpContext.Current.Request.UserHostAddress);
                response.MessageContent = result.Msg;
                response.MessageCode = 2000;
            }
            catch (Exception e)
            {
                // A thrown exception returns its message with 4002. It is also logged with the
                // request URL, a module label and the JSON-serialized record ID and ASIN pair.
                response.MessageContent = e.Message;
                response.MessageCode = 4002;
                Business.LogHelper.LogError(Request.RequestUri.AbsoluteUri + "/remove_asin", tokenRes, "Amazon 畅销排行", "排除", "参数:" + Newtonsoft.Json.JsonConvert.SerializeObject(new object[] { request.RecordID, request.asin }), e.ToString());
            }
            return response.GetResponse();
        }

        /// <summary>
        /// Paged search over the caller's category-monitoring records. There is no try/catch and no
        /// MessageCode is set here; the business call's List and Total are copied into a fresh
        /// DataListResponse.
        /// </summary>
        [Route("SearchCategoryMonitoring")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<Model.Response.DataListResponse<Model.ListingMonitor.Response.SearchCategoryMonitoringResponse>>))]
        public IHttpActionResult SearchCategoryMonitoring(Model.ListingMonitor.Request.SearchCategoryMonitoringRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.SearchCategoryMonitoringResponse>> response = new WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.SearchCategoryMonitoringResponse>>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            // Any CompanyID the client sent is overwritten with the token's, so the search cannot
            // cross companies.
            request.CompanyID = tokenRes.CompanyID;

            Model.Response.DataListResponse<Model.ListingMonitor.Response.SearchCategoryMonitoringResponse> result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().SearchCategoryMonitoring(request);
            response.Data = new Model.Response.DataListResponse<Model.ListingMonitor.Response.SearchCategoryMonitoringResponse>();
            response.Data.List = result.List;
            response.Data.Total = result.Total;

            return response.GetResponse();
        }

        /// <summary>
        /// Creates or saves a category-monitoring record after a chain of checks. The first failing
        /// check wins and sets 4002, and the business call is reached only when all of them pass.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810702")]
        [Route("SaveCategoryMonitoring")]
        [HttpPost]
        public IHttpActionResult SaveCategoryMonitoring(Model.ListingMonitor.Request.SaveCategoryMonitoringRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.BaseResponse> response = new WebApi.Models.ReturnResponse<Model.Response.BaseResponse>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            if (string.IsNullOrEmpty(request.MarketPlaceName))
            {
                response.MessageContent = "请选择站点！";
                response.MessageCode = 4002;
            }
            else if (string.IsNullOrEmpty(request.CategoryName))
            {
                response.MessageContent = "请输入产品类别名！";
                response.MessageCode = 4002;
            }
            else if (string.IsNullOrEmpty(request.URL))
            {
                response.MessageContent = "请输入链接地址！";
                response.MessageCode = 4002;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(request.URL, @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$") || (request.URL.ToLower().Contains(request.MarketPlaceName.ToLower()) == false))
            {
                response.MessageContent = "请输入正确的链接地址！";
                response.MessageCode = 4002;
            }
            else
            {
                try
                {
                    // RecordID is passed through from the request unchanged. Status starts at 0
                    // and IsValid at 1, both timestamps are now, and both the input and update
                    // user are the caller.
                    Model.ListingMonitor.Amazon_CategoryMonitoring model = new Model.ListingMonitor.Amazon_CategoryMonitoring();
                    model.InputUserID = tokenRes.UserID;
                    model.InputDateTime = DateTime.Now;
                    model.IsValid = 1;
                    model.MarketPlaceName = request.MarketPlaceName;
                    model.RecordID = request.RecordID;
                    model.Status = 0;
                    model.UpdateTime = DateTime.Now;
                    model.UpdateUserID = tokenRes.UserID;
                    model.URL = request.URL;
                    model.CategoryName = request.CategoryName;
                    model.CompanyID = tokenRes.CompanyID;
                    Model.AjaxResult result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().SaveCategoryMonitoring(model);
                    response.MessageContent = result.Msg;
                    // 2000 is set whenever SaveCategoryMonitoring returns; its Msg carries the
                    // result text.
                    response.MessageCode = 2000;

                }
                catch (Exception e)
                {
                    response.MessageContent = e.ToString();
                    response.MessageCode = 4002;
                }
            }

            return response.GetResponse();
        }
        /// <summary>
        /// Deletes category-monitoring records one business call per ID, passing the caller's
        /// company, user and IP. A null or empty ID list makes no calls and still returns 2000 with
        /// an empty message.
        /// </summary>
        [Route("DelCategoryMonitoring")]
        [HttpPost]
        public IHttpActionResult DelCategoryMonitoring(Model.ListingMonitor.Request.DelCategoryMonitoringRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.BaseResponse> response = new WebApi.Models.ReturnResponse<Model.Response.BaseResponse>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            try
            {
                if (request.RecordID != null && request.RecordID.Count > 0)
                {
                    foreach (var recordID in request.RecordID)
                    {
                        Model.AjaxResult result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().DelCategoryMonitoring(tokenRes.CompanyID, tokenRes.UserID, recordID, HttpContext.Current.Request.UserHostAddress);
                        // MessageContent is overwritten on each pass, so only the last record's
                        // Msg reaches the client. If a call throws partway, the earlier deletions
                        // have already run, later IDs are skipped, and the catch sets 4002.
                        response.MessageContent = result.Msg;
                    }
                }
                response.MessageCode = 2000;
            }
            catch (Exception e)
            {
                response.MessageContent = e.Message;
                response.MessageCode = 4002;
                Business.LogHelper.LogError(Request.RequestUri.AbsoluteUri + "/getExceptSellerName", tokenRes, "Amazon 畅销排行榜/产品类别管理", "删除", "参数:" + Newtonsoft.Json.JsonConvert.SerializeObject(new object[] { request.RecordID }), e.ToString());
            }

            return response.GetResponse();
        }

        /// <summary>
        /// Loads one category-monitoring record for editing, scoped to the caller's company. An
        /// empty record ID gives a 4002 prompt without any lookup. A record that is not found for
        /// this company gives a different 4002 message.
        /// </summary>
        [Route("getCategoryModel")]
        [HttpPost]
        public IHttpActionResult getCategoryModel(Model.ListingMonitor.Request.CategoryModelRequest request)
        {
            WebApi.Models.ReturnResponse<Model.ListingMonitor.Amazon_CategoryMonitoring> response = new WebApi.Models.ReturnResponse<Model.ListingMonitor.Amazon_CategoryMonitoring>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            if (string.IsNullOrEmpty(Common.StringHelper.NullToString(request.RecordID)))
            {
                response.MessageContent = "请选择要编辑的记录";
                response.MessageCode = 4002;
            }
            else
            {
                try
                {
                    Model.ListingMonitor.Amazon_CategoryMonitoring categoryModel = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().getCategoryModel(tokenRes.CompanyID, request.RecordID);
                    if (categoryModel != null)
                    {
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        string json = js.Serialize(categoryModel);
                        // The whole record model is returned as Data, with 2000.
                        response.Data = categoryModel;
                        response.MessageCode = 2000;
                    }
                    else
                    {
                        response.MessageContent = "未获得编辑的数据";
                        response.MessageCode = 4002;
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged with the local path and the record ID, then returned as
                    // a fixed prefix plus the exception message.
                    Business.LogHelper.LogError(HttpContext.Current.Request.Url.LocalPath + "/getCategoryModel", tokenRes, "Amazon 畅销排行榜/产品类别管理", "Amazon 畅销排行产品类别编辑", "参数:RecordID:" + request.RecordID, e.ToString());
                    response.MessageContent = "获得编辑数据失败!" + e.Message;
                    response.MessageCode = 4002;
                }
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 产品监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810601")]
        [Route("GetProductListing")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>>))]
        public IHttpActionResult GetProductListing(Model.ListingMonitor.Request.ProductListingRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>> response = new WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            // CompanyID is a string on this request type, so the token's numeric ID is converted
            // with ToString; the client's own value is discarded.
            request.CompanyID = tokenRes.CompanyID.ToString();

            Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse> result = new Business.ListingMonitor.ListingMonitorBussiness().GetProductListing(request);
            if (result.List != null && result.List.Count > 0)
            {
                foreach (var item in result.List)
                {
                    // Each rate gets "%" appended unless it is null, empty or exactly "0.00", and
                    // those three cases become "". Traced: "12.50" gives "12.50%", "0.00" gives
                    // "", "-3.10" gives "-3.10%", and "0" gives "0%" because only the literal
                    // "0.00" counts as zero.
                    if (!string.IsNullOrEmpty(item.priceRate) && item.priceRate != "0.00")
                    {
                        item.priceRate = item.priceRate + "%";
                    }
                    else
                    {
                        item.priceRate = "";
                    }

                    // Same rule as priceRate, applied to RankRate.
                    if (!string.IsNullOrEmpty(item.RankRate) && item.RankRate != "0.00")
                    {
                        item.RankRate = item.RankRate + "%";
                    }
                    else
                    {
                        item.RankRate = "";
                    }

                    // Same rule again, applied to OfferRate.
                    if (!string.IsNullOrEmpty(item.OfferRate) && item.OfferRate != "0.00")
                    {
                        item.OfferRate = item.OfferRate + "%";
                    }
                    else
                    {
                        item.OfferRate = "";
                    }
                }
            }

            response.Data = new Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>();
            response.Data.List = result.List;
            response.Data.Total = result.Total;

            return response.GetResponse();
        }

        /// <summary>
        /// Exports the same product-listing query as an .xls attachment and returns the raw HTTP
        /// message. Unlike the other actions, it does not return a ReturnResponse.
        /// </summary>
        [Route("ExportProductListing")]
        [HttpPost]
        public HttpResponseMessage ExportProductListing(Model.ListingMonitor.Request.ProductListingRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>> response = new WebApi.Models.ReturnResponse<Model.Response.DataListResponse<Model.ListingMonitor.Response.ProductListingResponse>>();

            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            request.CompanyID = tokenRes.CompanyID.ToString();

            Stream stream = null;
            DateTime t = DateTime.Now;
            // The name is "ProductListing_", then the user ID, a yyyyMMddHHmmss stamp and the
            // current second again. For user 15 with a stamp ending in 090507, the name ends
            // "0905077.xls".
            string FileName = "ProductListing_" + tokenRes.UserID + t.ToString("yyyyMMddHHmmss") + DateTime.Now.Second.ToString() + ".xls";
            try
            {
                DataTable DT = new Business.ListingMonitor.ListingMonitorBussiness().ExportProductListing(request);
                // The image URL column is dropped so it does not appear in the sheet. The Contains
                // check is needed because DataColumnCollection.Remove throws when the column is
                // absent.
                if (DT.Columns.Contains("ImageUrl"))
                {
                    DT.Columns.Remove("ImageUrl");
                }
                stream = Common.Excel.NPOIHelper.ExcelStream(DT, "Sheet1", true);
            }
            catch (Exception ex)
            {
                // Query or workbook failures become an HTTP 500 carrying the exception message,
                // not a ReturnResponse code.
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StreamContent(stream),

            };

            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            // Browsers hide Content-Disposition from cross-origin script unless it is listed in
            // Access-Control-Expose-Headers. Without this header, a front end on another origin
            // could not read the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = FileName;
            return result;
        }
        /// <summary>
        /// 添加产品监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810602")]
        [Route("AddProductMonitoring")]
        [HttpPost]
        public IHttpActionResult AddProductMonitoring(Model.ListingMonitor.Request.AddProductMonitoringRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.BaseResponse> response = new WebApi.Models.ReturnResponse<Model.Response.BaseResponse>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }

            try
            {
                if (string.IsNullOrEmpty(Common.StringHelper.NullToString(request.MarketPlaceName)))
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "市场不能为空！";
                    return response.GetResponse();
                }

                if (request.ASIN == null || request.ASIN.Count == 0)
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "ASIN不能为空！";
                    return response.GetResponse();
                }


                // Holds the trimmed ASINs seen so far for the duplicate check. Later it is also
                // the list sent to the lookup and the count used in the success message.
                List<string> ASINList = new List<string>();//循环判断ASIN是否重复
                DataTable dt = new DataTable();
                dt.Columns.Add("MarketPlaceName");
                dt.Columns.Add("ASIN");
                dt.Columns.Add("Title");
                dt.Columns.Add("ImageUrl");
                dt.Columns.Add("IsParent");
                dt.Columns.Add("PASIN");
                foreach (var asin in request.ASIN)
                {
                    // Length is tested after Trim, but the message echoes the raw value. "
                    // ABCDE12345 " passes, while "ABCDE1234" fails with its original text.
                    if (asin.Trim().Length != 10)
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "Asin:" + asin + "  长度必须为10！";
                        return response.GetResponse();
                    }
                    else if (ASINList.Contains(asin.Trim()))
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "Asin:" + asin + "  已重复！";
                        return response.GetResponse();
                    }
                    DataRow dr = dt.NewRow();
                    dr["MarketPlaceName"] = request.MarketPlaceName;
                    dr["ASIN"] = asin.Trim();
                    // -1 and empty strings are placeholders for ASINs the lookup below does not
                    // return; rows it does find are overwritten.
                    dr["IsParent"] = -1;
                    dr["Title"] = "";
                    dr["ImageUrl"] = "";
                    dr["PASIN"] = "";
                    dt.Rows.Add(dr);
                    ASINList.Add(asin.Trim());
                }

                // The limit is checked only after the loop, so length and duplicate errors are
                // reported first. For example, 101 distinct valid ASINs get the limit message,
                // while 101 entries with one duplicate get the duplicate message.
                if (dt.Rows.Count > 100)
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "一次最多添加100条";
                    return response.GetResponse();
                }

                //检索ASIN在产品表里是否存在,是否父体,如存在返回Title,ImageUrl
                List<Model.ListingMonitor.Amazon_ASIN> GetApiAmazon_ASIN_List = new Business.ListingMonitor.ListingMonitorBussiness().GetApiAmazon_ASIN_List(request.MarketPlaceName, ASINList, Token());
                // The lookup is given the raw token string as well as the marketplace and the
                // trimmed ASIN list. A null or empty result simply leaves every row with its
                // placeholders.
                if (GetApiAmazon_ASIN_List != null && GetApiAmazon_ASIN_List.Count > 0)
                {
                    foreach (var item in GetApiAmazon_ASIN_List)
                    {
                        // Matching is by exact string equality on the trimmed ASIN. Because
                        // ASINList is unique, a match can hit at most one row, which makes the
                        // break safe, and the work is lookup items times at most 100 rows.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (item.ASIN == dr["ASIN"].ToString())
                            {
                                // A found ASIN with an empty PASIN is marked 1 and one with a
                                // parent ASIN is marked 0.
                                dr["IsParent"] = string.IsNullOrEmpty(item.PASIN) ? 1 : 0;
                                dr["Title"] = item.Title;
                                dr["ImageUrl"] = item.ImageUrl;
                                dr["PASIN"] = item.PASIN;
                                break;
                            }
                        }
                    }
                }

                // A positive return sets 2000 and reports ASINList.Count, the number submitted,
                // not the number returned. A zero return is reported as the already-exists message
                // with 2001.
                if ((new Business.ListingMonitor.ListingMonitorBussiness().AddProductMonitoring(request.MarketPlaceName, tokenRes.CompanyID, tokenRes.UserID, dt)) > 0)
                {
                    response.MessageCode = 2000;
                    response.MessageContent = "添加成功：" + ASINList.Count.ToString() + "条";
                }
                else
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "产品监控已存在!";
                }

            }
            catch (Exception e)
            {
                // Exceptions return their message with 2001 and, unlike the delete actions, are
                // not logged.
                response.MessageCode = 2001;
                response.MessageContent = e.Message;

            }
            return response.GetResponse();
        }
        /// <summary>
        /// 删除产品监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810602")]
        [Route("DeleteProductListing")]
        [HttpPost]
        public IHttpActionResult DeleteProductListing(Model.ListingMonitor.Request.DeleteProductListingRequest request)
        {
            WebApi.Models.ReturnResponse<Model.Response.BaseResponse> response = new WebApi.Models.ReturnResponse<Model.Response.BaseResponse>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            try
            {
                if (request.listID != null && request.listID.Count > 0)
                {
                    // string.Join throws ArgumentNullException on a null collection, so a missing
                    // listMainID lands in the catch with 4002. A zero return leaves the message
                    // empty but still sets 2000 below.
                    if ((new Business.ListingMonitor.ListingMonitorBussiness().DeleteProductListing(string.Join(",", request.listID), string.Join(",", request.listMainID), tokenRes.CompanyID)) > 0)
                    {
                        // The count shown is the number of IDs sent, not the value the business
                        // call returned.
                        response.MessageContent = "批量删除成功：" + request.listID.Count.ToString() + " 条";
                    }
                }
                // A null or empty listID skips the business call entirely and still returns 2000.
                response.MessageCode = 2000;
            }
            catch (Exception e)
            {
                response.MessageContent = e.Message;
                response.MessageCode = 4002;
                Business.LogHelper.LogError(Request.RequestUri.AbsoluteUri + "/DeleteProductListing", tokenRes, "Amazon 产品监控", "删除", "参数:" + Newtonsoft.Json.JsonConvert.SerializeObject(new object[] { request.listID, request.listMainID }), e.ToString());
            }

            return response.GetResponse();
        }

        [Route("GetProductListingGraphs")]
        [HttpPost]
        public IHttpActionResult GetProductListingGraphs(Model.ListingMonitor.Request.ProductListingChartsRequest request)
        {
            WebApi.Models.ReturnResponse<Hashtable> response = new WebApi.Models.ReturnResponse<Hashtable>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            System.Text.StringBuilder messageContent = new System.Text.StringBuilder();
            DateTime enddate;
            switch (request.ListingType)
            {

                case "Rank":
                    // A non-empty strDate is taken as a whole day, so a value like "2021-03-05"
                    // ends at 23:59:59 that day. Convert.ToDateTime throws on a malformed string,
                    // and nothing here catches it.
                    enddate = string.IsNullOrEmpty(request.strDate) ? DateTime.Now : Convert.ToDateTime(request.strDate + " 23:59:59");
                    DataSet Tables = new Business.ListingMonitor.ListingMonitorBussiness().GetProductListingRank(request.MarketPlaceName, request.Asin, enddate);
                    // Tables[1] holds the rank points with RankCategory, InputDate and Rank.
                    // Tables[0] maps CategoryID to CategoryEName for the series names.
                    DataTable dtDate = Tables.Tables[1];
                    DataTable DT = Tables.Tables[0];
                    Hashtable HightChart = new Hashtable();
                    HightChart.Add("name", "Rank");
                    List<Hashtable> series = new List<Hashtable>();
                    // ToTable(true, ...) gives the distinct category values, and each one becomes
                    // one series in the order they appear.
                    DataTable RankCategory = dtDate.DefaultView.ToTable(true, "RankCategory");
                    for (int i = 0; i < RankCategory.Rows.Count; ++i)
                    {
                        string RankID = RankCategory.Rows[i]["RankCategory"].ToString().Trim();
                        string RankName = RankID;

                        DataRow[] drRankName = DT.Select("CategoryID='" + RankID + "'");
                        if (drRankName != null && drRankName.Length > 0)
                        {
                            // If the category ID has no match in the name table, the series keeps
                            // the raw ID as its name.
                            RankName = drRankName[0]["CategoryEName"].ToString().Trim();
                        }
                        Hashtable r = new Hashtable();
                        r.Add("name", RankName);

                        // The filter uses the trimmed ID. A series is added only when at least one
                        // rank row matches, so a category without rows produces no empty series.
                        DataRow[] dr1 = dtDate.Select(" RankCategory='" + RankID + "' ");
                        if (dr1 != null && dr1.Length > 0)
                        {
                            List<ArrayList> list = new List<ArrayList>();
                            for (int j = 0; j < dr1.Length; ++j)
                            {
                                DateTime InputDate = DateTime.Parse(dr1[j]["InputDate"].ToString());
                                string Rank = dr1[j]["Rank"].ToString();
                                ArrayList tt = new ArrayList();
                                // Each point is a two-item [date, value] pair with the date cut to
                                // the day and the value kept as a string. Several readings on the
                                // same day therefore give several points with the same date.
                                tt.Add(InputDate.ToString("yyyy-MM-dd"));
                                tt.Add(Rank);
                                list.Add(tt);
                            }
                            r.Add("data", list);
                            series.Add(r);

                        }
                    }
                    HightChart.Add("series", series);
                    response.Data = HightChart;
                    break;
                case "OfferCount":
                    enddate = string.IsNullOrEmpty(request.strDate) ? DateTime.Now : Convert.ToDateTime(request.strDate + " 23:59:59");
                    // Offer count and buy box price come from the same price/offer query and
                    // differ only in which column of Tables[0] they read.
                    DataSet Tables1 = new Business.ListingMonitor.ListingMonitorBussiness().GetProductListingPriceOffer(request.MarketPlaceName, request.Asin, enddate);
                    DataTable DT1 = Tables1.Tables[0];
                    Hashtable HightCharta = new Hashtable();
                    HightCharta.Add("name", "OfferCount");
                    List<Hashtable> series1 = new List<Hashtable>();
                    List<ArrayList> listOffer = new List<ArrayList>();
                    for (int j = 0; j < DT1.Rows.Count; ++j)
                    {
                        DateTime InputDate = DateTime.Parse(DT1.Rows[j]["InputDate"].ToString());
                        // The variable named Rank here holds the offer count.
                        string Rank = DT1.Rows[j]["OfferCount"].ToString();
                        ArrayList tt = new ArrayList();
                        tt.Add(InputDate.ToString("yyyy-MM-dd"));
                        tt.Add(Rank);
                        listOffer.Add(tt);
                    }
                    // There is only ever one series for offer count, and it is added even when the
                    // table has no rows.
                    Hashtable rOffer = new Hashtable();
                    rOffer.Add("name", "OfferCount");
                    rOffer.Add("data", listOffer);
                    series1.Add(rOffer);
                    HightCharta.Add("series", series1);
                    response.Data = HightCharta;
                    break;
                case "BuyBoxPrice":
                    enddate = string.IsNullOrEmpty(request.strDate) ? DateTime.Now : Convert.ToDateTime(request.strDate + " 23:59:59");
                    DataSet Tables2 = new Business.ListingMonitor.ListingMonitorBussiness().GetProductListingPriceOffer(request.MarketPlaceName, request.Asin, enddate);
                    DataTable dtRes = Tables2.Tables[0];
                    Hashtable HightChart1 = new Hashtable();
                    HightChart1.Add("name", "BuyBoxPrice");
                    List<Hashtable> series2 = new List<Hashtable>();
                    List<ArrayList> list1 = new List<ArrayList>();

                    for (int j = 0; j < dtRes.Rows.Count; ++j)
                    {
                        DateTime InputDate = DateTime.Parse(dtRes.Rows[j]["InputDate"].ToString());
                        // Here Rank holds the buy box price string.
                        string Rank = dtRes.Rows[j]["BuyBoxPrice"].ToString();
                        ArrayList tt = new ArrayList();
                        tt.Add(InputDate.ToString("yyyy-MM-dd"));
                        tt.Add(Rank);
                        list1.Add(tt);
                    }
                    Hashtable r1 = new Hashtable();
                    r1.Add("data", list1);
                    r1.Add("name", "价格");
                    series2.Add(r1);
                    HightChart1.Add("series", series2);
                    response.Data = HightChart1;
                    break;
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 获取Amazon_ASIN表数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetListAmazon_ASIN")]
        public List<Model.ListingMonitor.Amazon_ASIN> GetListAmazon_ASIN(List<Model.ListingMonitor.Request.GetListAmazonASINRequest> request)
        {            
            List<Model.ListingMonitor.Amazon_ASIN> result = new List<Model.ListingMonitor.Amazon_ASIN>();
            var tokenRes = authBussiness.GetTokenResponse(Token());
            if (tokenRes == null)
            {
                throw new Common.Method.TokenException("");
            }
            List<Model.ListingMonitor.Amazon_ASIN> apiResult = new Business.ListingMonitor.ListingMonitorBussiness().GetListAmazon_ASIN(request, tokenRes);
            return apiResult;
        }
    }
}
