/*
 * Serves the advertising module's HTTP endpoints: account lookup, home-page statistics,
 * portfolios, campaigns, operation logs, an Excel log export and an account token-time update.
 * Each action except UpdateAdAccount resolves the caller's token through authBussiness, throws
 * TokenException when none is found, maps the web request onto a business request and wraps the
 * result in a ReturnResponse. The two home-page actions share redisDB1 and one cache key scheme,
 * so the same request body sent to either endpoint reads the same cached table for five minutes.
 * UpdateAdAccount instead checks a signed timestamp header pair and builds its own token from the
 * company record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUASATOR.Business;
using QUASATOR.Business.AmazonPPC;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.BussinessReq.AmazonPPC;
using QUASATOR.Model.Response;
using QUASATOR.Redis;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using QUASATOR.WebApi.Models.Response;
using System.Web.Http;
using System.Web.Http.Description;
using System.Data;
using System.Net.Http.Headers;
using System.Net.Http;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Every route below is relative to this prefix and is POST-only; all actions except
    /// UpdateAdAccount also require the privilege for module 3101.
    /// </summary>
    [System.Web.Http.RoutePrefix("api/web/ppc")]
    public class AdvertController : BaseController
    {
        /// <summary>
        /// Created per controller instance; both home-page actions use it to cache the per-site
        /// daily table under a key of a fixed prefix plus the MD5 of the serialized request.
        /// </summary>
        public RedisHelper redisDB1 = new RedisHelper(1);
        /// <summary>
        /// 查询sellerid
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("queryseller")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        [ResponseType(typeof(IEnumerable<ReturnResponse<DataListResponse<AdvertSellerIDResponse>>>))]
        public IHttpActionResult QueryAdvertSellerID([FromBody] BaseRequest request)
        {
            ReturnResponse<DataListResponse<AdvertSellerIDResponse>> returnResponse = new ReturnResponse<DataListResponse<AdvertSellerIDResponse>>();
            // Resolves the caller's token; a null result means the caller is not authenticated, so
            // the action aborts with TokenException instead of returning a response.
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            var data = new AdvertBussiness(token).QueryAdvertSellerID();
            returnResponse.Data = new DataListResponse<AdvertSellerIDResponse>();
            // No paging is applied, so Total is simply the size of the full list returned by the
            // business layer.
            returnResponse.Data.Total = data.Count;
            returnResponse.Data.List = data;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 查询广告主页信息（细分周期）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("queryadvertstatistics")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryAdvertStatistics([FromBody] QueryAdvertStatisticsRequest request)
        {
            // All five lists are created before any early return, so even the 4004 path returns
            // empty lists rather than nulls; index k of every list describes the same day.
            ReturnResponse<QUASATOR.WebApi.Models.Response.QueryAdvertStatisticsResponse> returnResponse = new ReturnResponse<QUASATOR.WebApi.Models.Response.QueryAdvertStatisticsResponse>();
            returnResponse.Data = new QUASATOR.WebApi.Models.Response.QueryAdvertStatisticsResponse();
            returnResponse.Data.ReportDateList = new List<string>();
            returnResponse.Data.SalesAmountList = new List<string>();
            returnResponse.Data.SalesQtyList = new List<string>();
            returnResponse.Data.CostList = new List<string>();
            returnResponse.Data.ACoSList = new List<string>();


            // The currency symbol is set before the token and profile checks, so it is present on
            // the 4004 early return as well.
            returnResponse.Data.Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(request.Currency);


            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Without at least one profile id there is nothing to aggregate, so the action returns
            // code 4004 with the empty lists.
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                returnResponse.MessageCode = 4004;
                return returnResponse.GetResponse();
            }

            // The key hashes the web request, not req, so setting UserID below does not change it;
            // QueryImmediateAdvert builds the same key from the same request type.
            string cachkey = DefaultFunction.Md5(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            var req = request.EntityMapper<QUASATOR.Model.AmazonPPC.Request.QueryAdvertStatisticsReq>();
            req.UserID = token.UserID;

            List<string> hasrecord = new List<string>();
            // When the range ends today or yesterday, the most recent days come from the per-site
            // daily table instead of the stored statistics, and the loop at 131 then skips the end
            // date.
            if (request.EndReportDate == DateTime.Now.ToString("yyyy-MM-dd") || request.EndReportDate == DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"))
            {
                // Cache miss fills the entry from GetAdsWebHomeStatisticsSiteDay and keeps it for
                // five minutes; a hit within that time returns the stored table without
                // recomputing.
                var immediatedata = redisDB1.StringGet<DataTable>("AdvertModul:ERPWEB:Home:immediate" + cachkey);
                if (immediatedata == null)
                {
                    immediatedata = new AdvertStatisticsBussiness(token).GetAdsWebHomeStatisticsSiteDay(req).Tables[0];
                    redisDB1.StringSet("AdvertModul:ERPWEB:Home:immediate" + cachkey, immediatedata, new TimeSpan(0, 5, 0));
                }
                for (int i = 0; i < immediatedata.Rows.Count; i++)
                {
                    // A row is used only if its date is no older than five days before now
                    // (compared with time of day) and it equals the request's start or end date;
                    // hasrecord remembers its raw ReportDate text so the stored data is not added
                    // twice for that day.
                    if (DateTime.Parse(immediatedata.Rows[i]["ReportDate"].ToString()) >= DateTime.Now.AddDays(-5) && (request.StartReportDate == DateTime.Parse(immediatedata.Rows[i]["ReportDate"].ToString()).ToString("yyyy-MM-dd") || request.EndReportDate == DateTime.Parse(immediatedata.Rows[i]["ReportDate"].ToString()).ToString("yyyy-MM-dd")))
                    {
                        hasrecord.Add(immediatedata.Rows[i]["ReportDate"].ToString());
                        string acos = "0";
                        // ACoS stays "0" when sales or cost is empty or sales is zero, avoiding
                        // division by zero; otherwise it is cost divided by sales times 100, e.g.
                        // cost 25 and sales 200 give "12.5".
                        if (!string.IsNullOrEmpty(immediatedata.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(immediatedata.Rows[i]["Cost"].ToString()) && decimal.Parse(immediatedata.Rows[i]["SalesAmount"].ToString()) > 0)
                        {
                            acos = (Decimal.Parse(immediatedata.Rows[i]["Cost"].ToString()) / Decimal.Parse(immediatedata.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                        }
                        returnResponse.Data.ACoSList.Add(acos);
                        // These rows are appended with Add, so they end up after the days inserted
                        // at position 0 further down.
                        returnResponse.Data.ReportDateList.Add(DateTime.Parse(immediatedata.Rows[i]["ReportDate"].ToString()).ToString("MM/dd"));
                        returnResponse.Data.SalesAmountList.Add(decimal.Parse(immediatedata.Rows[i]["SalesAmount"].ToString()).ToString("0.##"));
                        returnResponse.Data.SalesQtyList.Add(Convert.ToInt32(immediatedata.Rows[i]["SalesQty"].ToString()).ToString());
                        returnResponse.Data.CostList.Add(decimal.Parse(immediatedata.Rows[i]["Cost"].ToString()).ToString("0.##"));
                    }
                }
            }

            DateTime startdate = DateTime.Parse(request.StartReportDate);
            // Round-tripping through ToShortDateString drops any time of day, so the subtraction
            // below counts whole calendar days.
            DateTime st = Convert.ToDateTime(startdate.ToShortDateString());
            DateTime enddate = DateTime.Parse(request.EndReportDate);
            DateTime et = Convert.ToDateTime(enddate.ToShortDateString());
            //两个日期相差天数
            TimeSpan sp = et.Subtract(st);
            int days = sp.Days;
            List<string> searchs = new List<string>();
            // Builds the dates to look up from the end date backwards to the start date. With days
            // = 3 the list holds end, end-1, end-2, end-3; if the end is today or yesterday, i
            // starts at 1 and the end date is left to the daily table above.
            for (int i = (request.EndReportDate == DateTime.Now.ToString("yyyy-MM-dd") || request.EndReportDate == DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) ? 1 : 0; i <= days; i++)
            {
                searchs.Add(DateTime.Parse(request.EndReportDate).AddDays(-i).ToString("yyyy-MM-dd"));
            }
            // Stored statistics for the whole request; if this is null or empty, the loop is
            // skipped and the lists hold only what the daily table supplied.
            var res = new AdvertStatisticsBussiness(token).GetAdsWebHomeStatistics(req);
            if (res != null && res.Count > 0)
            {
                foreach (var reportdate in searchs)
                {

                    // Matching is by text, so the search date is rendered as "yyyy/M/d H:mm:ss" to
                    // equal the stored ReportDate; a different format on either side means no
                    // match and a zero day.
                    var data = res.Find(f => f.ReportDate == (DateTime.Parse(reportdate).ToString("yyyy/M/d H:mm:ss")));
                    if (data != null)
                    {
                        // Skips a day already filled from the daily table, identified by its
                        // ReportDate text.
                        if (!hasrecord.Contains(data.ReportDate))
                        {
                            string acos = "0";
                            if (data.SalesAmount > 0)
                            {
                                acos = (data.Cost / data.SalesAmount * 100).ToString("0.##");
                            }
                            // Dates are visited from newest to oldest and each one is inserted at
                            // the front, so the final lists run in ascending date order.
                            returnResponse.Data.ACoSList.Insert(0, acos);
                            returnResponse.Data.ReportDateList.Insert(0, DateTime.Parse(data.ReportDate).ToString("MM/dd"));
                            returnResponse.Data.SalesAmountList.Insert(0, data.SalesAmount.ToString("0.##"));
                            returnResponse.Data.SalesQtyList.Insert(0, data.SalesQty.ToString());
                            returnResponse.Data.CostList.Insert(0, data.Cost.ToString("0.##"));
                        }
                    }
                    else
                    {
                        // A day with no stored row still gets a slot filled with zeros, keeping
                        // the chart continuous and all five lists the same length.
                        returnResponse.Data.ACoSList.Insert(0, "0");
                        returnResponse.Data.ReportDateList.Insert(0, DateTime.Parse(reportdate).ToString("MM/dd"));
                        returnResponse.Data.SalesAmountList.Insert(0, "0");
                        returnResponse.Data.SalesQtyList.Insert(0, "0");
                        returnResponse.Data.CostList.Insert(0, "0");
                    }
                }
            }
            // Totals are recomputed from the formatted list strings, so they reflect the values
            // already rounded to two decimals.
            returnResponse.Data.Cost = returnResponse.Data.CostList.Sum(f => f.ToDecimal()).ToString();
            returnResponse.Data.SalesAmount = returnResponse.Data.SalesAmountList.Sum(f => f.ToDecimal()).ToString();
            returnResponse.Data.SalesQty = returnResponse.Data.SalesQtyList.Sum(f => f.ToInt32()).ToString();
            // Overall ACoS is total cost over total sales times 100; when total sales is zero the
            // ACoS field is left unassigned.
            if (decimal.Parse(returnResponse.Data.SalesAmount) > 0)
            {
                returnResponse.Data.ACoS = (decimal.Parse(returnResponse.Data.Cost) / decimal.Parse(returnResponse.Data.SalesAmount) * 100).ToString("0.##");
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 查询广告主页信息（实时.）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("queryimmediateadvert")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryImmediateAdvert([FromBody] QueryAdvertStatisticsRequest request)
        {
            ReturnResponse<Object> returnResponse = new ReturnResponse<Object>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                returnResponse.MessageCode = 4004;
                return returnResponse.GetResponse();
            }
            // Same key as in QueryAdvertStatistics, so the two endpoints share one cached table
            // for identical request bodies.
            string cachkey = DefaultFunction.Md5(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            // Each figure defaults to "0" and each date to an empty string, which is what the
            // response carries for a day with no matching row.
            string acos = "0";
            string date = "";
            string SalesQtytoday = "0", SalesAmounttoday = "0", Costtoday = "0";
            string acoslastdate = "0";
            string lastdate = "";
            string SalesQtylastdate = "0", SalesAmountlastdate = "0", Costlastdate = "0";
            string lasweekdate = "";
            string SalesQtylastweek = "0", SalesAmountlastweek = "0", Costlastweek = "0";

            string aosweek = "0";


            var req = request.EntityMapper<QUASATOR.Model.AmazonPPC.Request.QueryAdvertStatisticsReq>();

            // On a cache miss the table is fetched from GetAdsWebHomeStatisticsSiteDay and stored
            // for five minutes.
            var immediatedata = redisDB1.StringGet<DataTable>("AdvertModul:ERPWEB:Home:immediate" + cachkey);
            if (immediatedata == null)
            {
                immediatedata = new AdvertStatisticsBussiness(token).GetAdsWebHomeStatisticsSiteDay(req).Tables[0];
                redisDB1.StringSet("AdvertModul:ERPWEB:Home:immediate" + cachkey, immediatedata, new TimeSpan(0, 5, 0));
            }
            // Every row is sorted into one of three buckets: the end date, the day before it, or
            // seven days before it; rows for any other day are ignored, and if two rows hit the
            // same bucket the later one wins.
            for (int i = 0; i < immediatedata.Rows.Count; i++)
            {
                string acos1 = "0";
                // Per-row ACoS: "0" when sales or cost is empty or sales is zero, otherwise cost
                // over sales times 100 with up to two decimals.
                if (!string.IsNullOrEmpty(immediatedata.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(immediatedata.Rows[i]["Cost"].ToString()) && decimal.Parse(immediatedata.Rows[i]["SalesAmount"].ToString()) > 0)
                {
                    acos1 = (Decimal.Parse(immediatedata.Rows[i]["Cost"].ToString()) / Decimal.Parse(immediatedata.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                }
                // Matching compares the default string form of the parsed date with the row's
                // ReportDate text, so both sides must render in the same culture format to match.
                if (DateTime.Parse(req.EndReportDate).Date.ToString() == immediatedata.Rows[i]["ReportDate"].ToString())
                {
                    acos = acos1;
                    date = immediatedata.Rows[i]["ReportDate"].ToString();
                    SalesQtytoday = immediatedata.Rows[i]["SalesQty"].ToString();
                    SalesAmounttoday = immediatedata.Rows[i]["SalesAmount"].ToString();
                    Costtoday = immediatedata.Rows[i]["Cost"].ToString();
                }
                else if (DateTime.Parse(req.EndReportDate).AddDays(-1).Date.ToString() == immediatedata.Rows[i]["ReportDate"].ToString())
                {
                    acoslastdate = acos1;
                    lastdate = immediatedata.Rows[i]["ReportDate"].ToString();
                    SalesQtylastdate = immediatedata.Rows[i]["SalesQty"].ToString();
                    SalesAmountlastdate = immediatedata.Rows[i]["SalesAmount"].ToString();
                    Costlastdate = immediatedata.Rows[i]["Cost"].ToString();
                }
                else if (DateTime.Parse(req.EndReportDate).AddDays(-7).Date.ToString() == immediatedata.Rows[i]["ReportDate"].ToString())
                {
                    // The seven-days-earlier bucket gives the week-over-week comparison values.
                    aosweek = acos1;
                    lasweekdate = immediatedata.Rows[i]["ReportDate"].ToString();
                    SalesQtylastweek = immediatedata.Rows[i]["SalesQty"].ToString();
                    SalesAmountlastweek = immediatedata.Rows[i]["SalesAmount"].ToString();
                    Costlastweek = immediatedata.Rows[i]["Cost"].ToString();

                }
            }
            // The anonymous object carries the end day, the previous day and the same weekday a
            // week earlier; TodayLastCost holds the end day's cost.
            returnResponse.Data = new
            {
                Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(request.Currency),
                TodayDate = date,
                LastDate = lastdate,
                LastACoS = acoslastdate,
                ACoS = acos,
                TodaySalesQty = SalesQtytoday,
                LastSalesQty = SalesQtylastdate,
                TodaySalesAmount = SalesAmounttoday,
                LastSalesAmount = SalesAmountlastdate,
                TodayLastCost = Costtoday,
                LastCost = Costlastdate,
                LastWeekDate = lasweekdate,
                LastWeekACoS = aosweek,
                LastWeekSalesQty = SalesQtylastweek,
                LastWeekSalesAmount = SalesAmountlastweek,
                LastWeekCost = Costlastweek,

            };
            return returnResponse.GetResponse();
        }



        /// <summary>
        /// 查询投放组合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("queryportfolio")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryPortfolio([FromBody] SearchPortfolioRequest request)
        {
            var returnResponse = new ReturnResponse<DataListResponse<QUASATOR.Model.Response.AmazonPPC.PortfolioInfoResponse>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Profile ids are sent as one comma-separated string; an empty PortfolioId is turned
            // into a string by NullToString before being passed on.
            var data = new AdvertBussiness(token).QueryPortfolioList(string.Join(",", request.ProfileIdList), request.PortfolioId.NullToString());
            var profileinfolist= new AdvertBussiness(token).QueryAdvertSellerID();
            // Each portfolio gets the SellerID of the account whose ProfileId matches its own,
            // taken from the same list QueryAdvertSellerID returns.
            data.ForEach(u => { u.SellerID = profileinfolist.Find(d => d.ProfileId == u.ProfileId).SellerID; });

            returnResponse.Data = new DataListResponse<QUASATOR.Model.Response.AmazonPPC.PortfolioInfoResponse>();
            returnResponse.Data.Total = data.Count;
            returnResponse.Data.List = data;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 删除 && 修改投放组合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("operateportfolio")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult OperatePortfolio([FromBody] AddPortfolioRequest request)
        {
            var returnResponse = new ReturnResponse<long>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // The web request is mapped directly onto the business request; whether this deletes
            // or updates is decided inside OperatePortfolioInfo.
            var data = request.EntityMapper<AddPortfolioInfoReq>();

            var res = new AdvertBussiness(token).OperatePortfolioInfo(data);
            // Failure is reported only as code 2001 with no detail; on success Data carries the Id
            // from the result.
            if (!res.IsSuccess)
            {
                returnResponse.MessageCode = 2001;
            }
            else
            {
                returnResponse.Data = res.Id;
            }
            return returnResponse.GetResponse();
        }



        /// <summary>
        /// 查询推广活动
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("querycampaign")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryCampaign([FromBody] QueryCampaignRequest request)
        {
            var returnResponse = new ReturnResponse<QUASATOR.Model.Response.DataListResponse<QueryCampaignResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                returnResponse.MessageCode = 4004;
                return returnResponse.GetResponse();
            }
            var req = request.EntityMapper<QueryCampaignReq>();
            // The business request receives the profile ids joined with commas, replacing whatever
            // ProfileId the mapping copied.
            req.ProfileId = string.Join(",", request.ProfileIdList);
            var result = new AdvertBussiness(token).QueryCampaign(req);

            returnResponse.Data = new QUASATOR.Model.Response.DataListResponse<QueryCampaignResponse>();
            // Total comes from the business result, so it can be larger than List when the query
            // is paged.
            returnResponse.Data.Total = result.Total;
            returnResponse.Data.List = result.List;
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 新增推广活动
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("operatecampaign")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult OperateCampaign([FromBody] OperateCampaignRequest request)
        {
            var returnResponse = new ReturnResponse<long>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            var req = request.EntityMapper<OperateCampaignReq>();

            var res = new AdvertBussiness(token).OperateCampaign(req);
            if (!res.IsSuccess)
            {
                // On failure the business layer's MessageData is serialized to JSON and returned
                // in MessageContent under code 103; on success only the Id is returned.
                returnResponse.MessageCode = 103;
                returnResponse.MessageContent = JsonHelper.ToSerializeObject(res.MessageData);
            }
            else
            {
                returnResponse.Data = res.Id;
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 查询广告日志
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("querylog")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryAdvertLog([FromBody] QueryAdvertLogRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.DataListResponse<QueryAdvertLogResponse>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                response.MessageCode = 4004;
                return response.GetResponse();
            }

            var req = request.EntityMapper<QueryAdvertLogReq>();

            var res = new AdvertBussiness(token).QueryAmazonAdLog(req);

            response.Data = new QUASATOR.Model.Response.DataListResponse<QueryAdvertLogResponse>();
            // Maps user ids to display names for the caller's company and is used to resolve each
            // log entry's user below.
            var dicuser = systemBussiness.GetUserListByCompanyID(token.CompanyID);
            response.Data.Total = res.Total;
            res.List.ForEach(u =>
            {
                // When no OperateUser is recorded, the inputting user id stands in for it.
                u.OperateUser = u.OperateUser.IsNotNull() ? u.OperateUser : u.InputUserID;
                // For entries entered as "system" the name is looked up by OperateUser, otherwise
                // by InputUserID; an unknown id yields an empty name.
                u.UserName = dicuser.ContainsKey((u.InputUserID == "system" ? u.OperateUser : u.InputUserID)) ? dicuser[(u.InputUserID == "system" ? u.OperateUser : u.InputUserID)] : "";
            });
            response.Data.List = res.List;
            return response.GetResponse();
        }


        /// <summary>
        /// Returns a raw HttpResponseMessage rather than a ReturnResponse, because the body is a
        /// file stream.
        /// </summary>
        [System.Web.Http.Route("exportdata")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public HttpResponseMessage ExportData([FromBody] ExportDataRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            System.IO.Stream destinationStream = null;
            string excelName = string.Empty;
            // The file name is the export type name, a slash and a timestamp down to milliseconds;
            // ".xls" is added when the response is built.
            excelName = request.BussinessExportType.ToString() + "/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            DataTable dtexcel = null;
            // Only the operation-log export type is handled; any other type leaves the stream null
            // and produces 204 No Content.
            if (request.BussinessExportType == QUASATOR.Model.Enum.BussinessExportTypeEnum.AdvertOperateLog)
            {
                // The embedded request is serialized back to JSON text and parsed as a log query,
                // then mapped to the business request.
                var req = Newtonsoft.Json.JsonConvert.DeserializeObject<QUASATOR.WebApi.Models.Request.AmazonPPC.QueryAdvertLogRequest>(request.BussinessExportReq.ToString()).EntityMapper<QUASATOR.Model.AmazonPPC.Request.QueryAdvertLogReq>();



                dtexcel = new AdvertBussiness(token).ExcelQueryAmazonAdLog(req);

                // Column reshaping only runs when rows exist; an empty table is streamed with its
                // columns as returned.
                if (dtexcel != null && dtexcel.Rows.Count > 0)
                {
                    var dicuser = systemBussiness.GetUserListByCompanyID(token.CompanyID);
                    // Columns not shown in the export are removed first so they do not occupy
                    // positions in the ordering below.
                    dtexcel.Columns.Remove("RulesName");
                    dtexcel.Columns.Remove("ID");
                    dtexcel.Columns.Remove("RuleId");
                    dtexcel.Columns.Remove("ProfileId");
                    dtexcel.Columns.Remove("SourceType");
                    dtexcel.Columns.Remove("SourceID");


                    // UserName does not come from the query and is filled per row from the company
                    // user dictionary.
                    dtexcel.Columns.Add("UserName");

                    // Thirteen columns in the order they appear in the sheet; each must exist,
                    // since indexing a missing name returns null and SetOrdinal then fails.
                    List<string> typelengths = new List<string>(){"InputUserID",
                "UserName",
                "InputDate","OperationType","PortfolioName","CampaginName","PredicateName","GroupName","SKU","keywordText","OldValue","NewValue","Decription"};
                    // Moving column i to position i in list order leaves these thirteen first, in
                    // this order, with any remaining columns after them.
                    for (int i = 0; i < typelengths.Count; i++)
                    {
                        dtexcel.Columns[typelengths[i]].SetOrdinal(i);
                    }

                    foreach (DataRow d in dtexcel.Rows)
                    {
                        // "1" becomes the localized Manual label and every other value the
                        // Automation label.
                        d["OperationType"] = d["OperationType"].ToString() == "1" ? ResourceConfigHelper.GetResourceConfig("Manual") : ResourceConfigHelper.GetResourceConfig("Automation");
                        // As in QueryAdvertLog, "system" entries are resolved by OperateUser,
                        // others by InputUserID; no match leaves UserName empty.
                        if (dicuser.ContainsKey((d["InputUserID"].ToString() == "system" ? d["OperateUser"].ToString() : d["InputUserID"].ToString())))
                        {
                            d["UserName"] = dicuser[(d["InputUserID"].ToString() == "system" ? d["OperateUser"].ToString() : d["InputUserID"].ToString())];
                        }
                        // The operator column is rewritten to the effective user id after the name
                        // lookup, which needs the original value to detect "system".
                        d["InputUserID"] = (d["InputUserID"].ToString() == "system" ? d["OperateUser"].ToString() : d["InputUserID"].ToString());
                        // Old value, new value and description are each passed through ReplaceKey
                        // before export.
                        d["OldValue"] = ReplaceKey(d["OldValue"].ToString());
                        d["NewValue"] = ReplaceKey(d["NewValue"].ToString());
                        d["Decription"] = ReplaceKey(d["Decription"].ToString());
                    }

                    // OperateUser can only be removed after the row loop, which reads it to
                    // resolve "system" entries.
                    dtexcel.Columns.Remove("OperateUser");
                    dtexcel.Columns.Remove("PlatformType");
                    // Headers are renamed to localized captions last, because all earlier steps
                    // address the columns by their original names.
                    dtexcel.Columns["InputDate"].ColumnName = ResourceConfigHelper.GetResourceConfig("OperationTime");
                    dtexcel.Columns["PortfolioName"].ColumnName = ResourceConfigHelper.GetResourceConfig("ADCombination");
                    dtexcel.Columns["CampaginName"].ColumnName = ResourceConfigHelper.GetResourceConfig("AvCampaign");
                    dtexcel.Columns["GroupName"].ColumnName = ResourceConfigHelper.GetResourceConfig("AvGroup");
                    dtexcel.Columns["keywordText"].ColumnName = ResourceConfigHelper.GetResourceConfig("KeyWord");
                    dtexcel.Columns["InputUserID"].ColumnName = ResourceConfigHelper.GetResourceConfig("Operator");
                    dtexcel.Columns["OperationType"].ColumnName = ResourceConfigHelper.GetResourceConfig("OperationType");
                    dtexcel.Columns["OldValue"].ColumnName = ResourceConfigHelper.GetResourceConfig("OldValue");
                    dtexcel.Columns["NewValue"].ColumnName = ResourceConfigHelper.GetResourceConfig("NewValue");
                    dtexcel.Columns["Decription"].ColumnName = ResourceConfigHelper.GetResourceConfig("lblDescription");
                    dtexcel.Columns["UserName"].ColumnName = ResourceConfigHelper.GetResourceConfig("UserName");
                    dtexcel.Columns["PredicateName"].ColumnName = ResourceConfigHelper.GetResourceConfig("PredicateName");

                }
                // Writes the table to an Excel stream with one sheet named Sheet1.
                destinationStream = dtexcel.ExcelStream("Sheet1");
            }
            // A null stream only happens for export types other than the operation log, answered
            // with 204 and no body.
            if (destinationStream == null)
            {
                return new HttpResponseMessage(System.Net.HttpStatusCode.NoContent);
            }
            else
            {
                HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
                result.Content = new StreamContent(destinationStream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser scripts on another origin read the
                // file name under CORS.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The slash from the name built at 457 is kept in the attachment file name.
                result.Content.Headers.ContentDisposition.FileName = excelName + ".xls";
                return result;
            }
        }



        /// <summary>
        /// 查询广告日志
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [System.Web.Http.Route("queryhistorylog")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "3101")]
        public IHttpActionResult QueryAdvertHistoryLog([FromBody] QueryAdvertHistoryLogRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.DataListResponse<QueryAdvertHistoryLogResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Unlike QueryAdvertLog, no profile-id check is made before querying.
            var req = request.EntityMapper<QueryAdvertHistoryLogReq>();

            var res = new AdvertBussiness(token).QueryAdvertHistoryLog(req);

            // Each history entry gets the SellerID of the account with the same ProfileId, as in
            // QueryPortfolio.
            var profileinfolist = new AdvertBussiness(token).QueryAdvertSellerID();
            res.List.ForEach(u => { u.SellerID = profileinfolist.Find(d => d.ProfileId == u.ProfileId).SellerID; });
            response.Data = new DataListResponse<QueryAdvertHistoryLogResponse>() { Total = res.Total, List = res.List };
            return response.GetResponse();
        }


        /// <summary>
        /// Open to anonymous callers with no module privilege; authentication relies solely on the
        /// _t and sign headers checked below.
        /// </summary>
        [System.Web.Http.AllowAnonymous]
        [System.Web.Http.Route("updateaccount")]
        [HttpPost]
        public IHttpActionResult UpdateAdAccount([FromBody] UpdateAdAccountRequest request)
        {
            ReturnResponse<bool> returnResponse = new ReturnResponse<bool>();
            // Both headers must be present; otherwise the response carries only a parameter error
            // message.
            if (Request.Headers.Contains("_t") && Request.Headers.Contains("sign"))
            {
                string t = Request.Headers.GetValues("_t").FirstOrDefault();
                string sign = Request.Headers.GetValues("sign").FirstOrDefault();

                // Converts the current UTC ticks to whole seconds (10,000,000 ticks per second
                // after a fixed offset) and subtracts the header value; a non-numeric _t throws
                // here, outside the try block.
                var diff = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000 - long.Parse(t);
                // The sign header is AES-decrypted with the configured key and must reproduce the
                // _t text exactly.
                string decrstr = AES256Cipher.AES_decrypt(sign, SettingConfigHelper.GetSettingConfig("SginKey"));
                // The request is accepted only when the signature matches and the timestamp is
                // less than 120 seconds behind the server's count.
                if (decrstr == t && diff < 120)
                {
                    try
                    {
                        // The company is looked up in the main database by the CompanyID from the
                        // request body.
                        BaseBLL<QUASATOR.Model.CompanyInfo> baseBLL = new BaseBLL<QUASATOR.Model.CompanyInfo>(SettingConfigHelper.GetSettingConfig("MainDBConn"), false);
                        var companyinfo1 = baseBLL.GetObject(u => u.CompanyID == request.CompanyID);
                        if (companyinfo1 != null)
                        {
                            // A minimal token is assembled from the company's connection strings,
                            // DES-encrypted with the configured key before being handed to the
                            // business layer.
                            var token = new Model.Response.TokenResponse()
                            {
                                CompanyID = request.CompanyID,
                                DBconnstr = DefaultFunction.DESEncrypt(companyinfo1.DBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey")),
                                NetWorkDBconnstr = DefaultFunction.DESEncrypt(companyinfo1.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey")),
                            };
                            // Stores the new access token and its update time on the ad account
                            // identified by merchant and marketplace.
                            new AdvertBussiness(token).UpdateAccessTokenTime(new Model.AmazonPPC.Amazon_AdAccount()
                            {
                                MerchantId = request.MerchantId,
                                MarketplaceId = request.MarketplaceId,
                                AccessToken = request.AccessToken,
                                LastUpdateAccessTokenTime = request.LastUpdateAccessTokenTime
                            });
                        }
                        else
                        {
                            returnResponse.MessageContent = "接口企业不存在";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup or update is caught and its full exception
                        // text returned in MessageContent.
                        returnResponse.MessageContent = "接口异常" + ex.ToString();
                    }
                }
                else
                {
                    returnResponse.MessageContent = "接口时间戳过期";
                }
            }
            else
            {
                returnResponse.MessageContent = "接口签名参数有误";
            }
            // Data is never assigned in this action, so the outcome is conveyed only by
            // MessageContent, which stays empty on success.
            return returnResponse.GetResponse();
        }




    }
}
