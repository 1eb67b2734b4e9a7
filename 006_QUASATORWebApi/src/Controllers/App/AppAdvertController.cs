/*
 * Serves the mobile app's pay-per-click advertising endpoints under api/app/ppc. These cover a
 * dashboard of sales, cost and ACoS figures, lists of portfolios, campaigns, ad groups,
 * placements, targets and search terms, and write operations on campaigns, groups, placements,
 * targets and keywords. Every action first resolves the caller's token through authBussiness and
 * throws TokenException when that yields null, then hands the work to a business object built from
 * the resolved token response. Most list actions also load the ad account for the request's
 * ProfileId, then prefix money fields with its currency symbol and append a percent sign to rate
 * fields, changing the returned rows in place. Write actions tag the mapped request with the APP
 * platform type and turn a failed business result into an error code carrying the serialized
 * message data.
 */
using QUASATOR.Business;
using QUASATOR.Business.AmazonPPC;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Response;
using QUASATOR.Model.Response.AmazonPPC;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using QUASATOR.WebApi.Models.Request.App;
using QUASATOR.WebApi.Models.Response.App;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.App
{
    /// <summary>
    /// Every action is POST-only and carries ModulePrivilegeAuthorize with ModulesID "31", so all
    /// routes share one module privilege.
    /// </summary>
    [RoutePrefix("api/app/ppc")]
    public class AppAdvertController : AppBaseController
    {
        #region 数据统计

        /// <summary>
        /// 查询广告统计
        /// </summary>
        /// <returns></returns>
        [Route("querystatisticsnew"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryAdvertStatisticsNew(AppQueryAdvertStatisticsRequest request)
        {
            // Data starts with empty parallel lists so each charted day can append one entry to
            // every list at the same index; Currency stays "$" unless exactly one seller's account
            // resolves below.
            ReturnResponse<AppQueryAdvertStatisticsResponse> returnjson = new ReturnResponse<AppQueryAdvertStatisticsResponse>();
            returnjson.Data = new AppQueryAdvertStatisticsResponse()
            {
                ReportDateList = new List<string>(),
                SalesAmountList = new List<string>(),
                SalesQtyList = new List<string>(),
                CostList = new List<string>(),
                ACoSList = new List<string>(),
                Currency = "$",
            };
            // LastDate is always yesterday, because every time window below ends at yesterday
            // rather than today.
            returnjson.Data.LastDate = DateTime.Now.AddDays(-1).ToString("MM月dd日");
            #region 权限检查
            // The token is resolved before any seller or statistics lookup, so an invalid token
            // throws before any data is read.
            TokenResponse UserInfo = this.authBussiness.GetAppTokenResponse(this.Token());

            if (UserInfo == null) { throw new TokenException(""); }
            #endregion

            // A single SellerID takes priority and replaces any SellerIDList the client also sent.
            if (StringHelper.IsNotNull(request.SellerID))
            {
                request.SellerIDList = new List<string>();
                request.SellerIDList.Add(request.SellerID);
            }
            else if (StringHelper.IsNull(request.SellerID))
            {
                // With neither a SellerID nor a non-empty list, the statistics cover every seller
                // that GetAllSellerID returns for this user.
                if (request.SellerIDList == null || request.SellerIDList.Count == 0)
                {
                    List<SellerIDResponse> sellerlist = new SystemBussiness(UserInfo).GetAllSellerID(UserInfo.IsRegister, UserInfo.UserID);
                    request.SellerIDList = new List<string>();
                    request.SellerIDList = sellerlist.Select(u => u.SellerID).ToList();
                }
            }
            // A currency is resolved only when exactly one seller is in scope; several sellers are
            // summed in USD so their amounts share one unit.
            if (request.SellerIDList != null && request.SellerIDList.Count == 1)
            {
                List<CodeCurrency> codeCurrencylst = new SystemBussiness(UserInfo).GetCodeCurrencyList();
                Amazon_Account account = new SystemBussiness(UserInfo).GetAccountInfoBySellerID(request.SellerIDList[0]);
                if (account != null)
                {
                    // The account's marketplace name is turned into a currency code, and the
                    // matching CodeCurrency row is found by EName; First throws if no row has that
                    // EName.
                    string currency = CurrencyHelper.GetCurencyByMarketPalceName(account.MarketplaceName);
                    var dzsr = codeCurrencylst.Where(w => w.EName == currency).First();
                    // The display symbol is looked up from the matched row's CName, while
                    // request.Currency keeps the code that the statistics queries use.
                    returnjson.Data.Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(dzsr.CName);
                    request.Currency = currency;
                }
                else
                {
                    // With no account for the seller, the queries run in USD and the symbol keeps
                    // its "$" default.
                    request.Currency = "USD";
                }
            }
            else
            {
                request.Currency = "USD";
            }

            // Two datasets feed the response: the first holds per-day rows plus a total row, and
            // the second holds site-day rows plus a total row; both receive the same seller list
            // and currency.
            DataSet dt = new AdvertStatisticsBussiness(UserInfo).GetAdsStatistics(UserInfo.UserID, request.SellerIDList, request.Currency, request.IsRefresh);
            DataSet sitedaydt = null;
            sitedaydt = new AdvertStatisticsBussiness(UserInfo).GetAdsStatisticsSiteDay(request.SellerIDList, request.Currency);
            // Data becomes null only when both datasets are missing or have no tables; if either
            // has tables, the sections below fill in what they can.
            if ((dt != null && dt.Tables.Count > 0) || (sitedaydt != null && sitedaydt.Tables.Count > 0))
            {
                #region AUTO
                // This section needs at least two tables: table 0 holds one row per report date
                // and table 1 holds a single total row.
                if (dt != null && dt.Tables.Count > 1)
                {
                    DataTable dtFind = dt.Tables[0];
                    DataTable dtTotal = dt.Tables[1];
                    // These accumulators collect the rows that fall outside the chosen window, so
                    // they can be subtracted from the overall total afterwards.
                    decimal Cost = new decimal();
                    decimal SalesAmount = new decimal();
                    int SalesQty = 0;
                    if (dtFind != null)
                    {
                        // Total counts every row in table 0, including rows outside the window
                        // that are not charted.
                        returnjson.Data.Total = dtFind.Rows.Count;
                        for (int i = 0; i < dtFind.Rows.Count; i++)
                        {
                            // If StatisticsTimeType matches none of the three cases, no row is
                            // charted or subtracted, so the totals below keep the full table
                            // values.
                            switch (request.StatisticsTimeType)
                            {
                                //近7天
                                case StatisticsTimeTypeEnum.Last7Days:
                                    // The window keeps dates after today minus 8 and up to today
                                    // minus 1, which is exactly the seven days ending yesterday;
                                    // for example, on day 10 of a month it keeps days 3 through 9.
                                    // Times are cut by formatting to yyyy-MM-dd and parsing again.
                                    if (DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) <= DateTime.Parse(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"))
                                        && DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) > DateTime.Parse(DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd")))
                                    {
                                        string acos = "0";
                                        // ACoS stays "0" when either value is empty or sales are
                                        // not positive, which avoids dividing by zero.
                                        if (!string.IsNullOrEmpty(dtFind.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtFind.Rows[i]["Cost"].ToString()) && decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) > 0)
                                        {
                                            // ACoS is cost as a percentage of sales; for example,
                                            // cost 25 and sales 200 give 25 / 200 * 100 = 12.5,
                                            // shown as "12.5", with trailing zeros dropped by
                                            // "0.##".
                                            acos = (decimal.Parse(dtFind.Rows[i]["Cost"].ToString()) / decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                                        }
                                        returnjson.Data.ReportDateList.Add(DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()).ToString("MM/dd"));
                                        // In this branch an empty SalesAmount or Cost is read as
                                        // "0" through NullToString before parsing.
                                        returnjson.Data.SalesAmountList.Add(decimal.Parse(StringHelper.NullToString(dtFind.Rows[i]["SalesAmount"].ToString(), "0")).ToString("0.##"));
                                        returnjson.Data.SalesQtyList.Add(Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString()).ToString());
                                        returnjson.Data.CostList.Add(decimal.Parse(StringHelper.NullToString(dtFind.Rows[i]["Cost"].ToString(), "0")).ToString("0.##"));
                                        returnjson.Data.ACoSList.Add(acos.ToString());
                                    }
                                    else
                                    {
                                        // Rows outside the seven-day window are summed here
                                        // instead of charted, so the headline totals can be cut
                                        // down to the window later.
                                        Cost += decimal.Parse(StringHelper.NullToString(dtFind.Rows[i]["Cost"].ToString(), "0"));
                                        SalesQty += Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString());
                                        SalesAmount += decimal.Parse(StringHelper.NullToString(dtFind.Rows[i]["SalesAmount"].ToString(), "0"));
                                    }
                                    break;
                                //30天
                                case StatisticsTimeTypeEnum.Last30Days:
                                    // This is the same pattern with a 30-day window: dates after
                                    // today minus 31 and up to yesterday.
                                    if (DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) <= DateTime.Parse(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"))
                                        && DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) > DateTime.Parse(DateTime.Now.AddDays(-31).ToString("yyyy-MM-dd")))
                                    {
                                        string acos = "0";
                                        if (!string.IsNullOrEmpty(dtFind.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtFind.Rows[i]["Cost"].ToString()) && decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) > 0)
                                        {
                                            acos = (decimal.Parse(dtFind.Rows[i]["Cost"].ToString()) / decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                                        }
                                        returnjson.Data.ReportDateList.Add(DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()).ToString("MM/dd"));
                                        // This branch parses SalesAmount and Cost directly,
                                        // without the NullToString fallback used in the seven-day
                                        // branch.
                                        returnjson.Data.SalesAmountList.Add(decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()).ToString("0.##"));
                                        returnjson.Data.SalesQtyList.Add(Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString()).ToString());
                                        returnjson.Data.CostList.Add(decimal.Parse(dtFind.Rows[i]["Cost"].ToString()).ToString("0.##"));
                                        returnjson.Data.ACoSList.Add(acos.ToString());
                                    }
                                    else
                                    {
                                        Cost += decimal.Parse(dtFind.Rows[i]["Cost"].ToString());
                                        SalesQty += Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString());
                                        SalesAmount += decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString());
                                    }
                                    break;
                                //本月
                                case StatisticsTimeTypeEnum.ThisMonth:
                                    // BaseDate is the first day of the current month; for example,
                                    // on day 15 it is today plus (1 - 15) = 14 days earlier.
                                    DateTime BaseDate = DateTime.Now.AddDays(1 - DateTime.Now.Day);
                                    // The month window runs from the first day through yesterday,
                                    // inclusive at both ends; on the first day of a month it is
                                    // empty, so every row goes to the excluded sums.
                                    if (DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) <= DateTime.Parse(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")) && DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()) >= DateTime.Parse(BaseDate.ToString("yyyy-MM-dd")))
                                    {
                                        string acos1 = "0";
                                        if (!string.IsNullOrEmpty(dtFind.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtFind.Rows[i]["Cost"].ToString()) && decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) > 0)
                                        {
                                            acos1 = (decimal.Parse(dtFind.Rows[i]["Cost"].ToString()) / decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                                        }
                                        returnjson.Data.ReportDateList.Add(DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()).ToString("MM/dd"));
                                        returnjson.Data.SalesAmountList.Add(decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()).ToString("0.##"));
                                        returnjson.Data.SalesQtyList.Add(Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString()).ToString());
                                        returnjson.Data.CostList.Add(decimal.Parse(dtFind.Rows[i]["Cost"].ToString()).ToString("0.##"));
                                        returnjson.Data.ACoSList.Add(acos1.ToString());
                                    }
                                    else
                                    {
                                        Cost += decimal.Parse(dtFind.Rows[i]["Cost"].ToString());
                                        SalesQty += Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString());
                                        SalesAmount += decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString());
                                    }
                                    break;
                            }
                        }
                    }
                    // Only the first row of the total table is read.
                    if (dtTotal != null && dtTotal.Rows.Count > 0)
                    {
                        // acostotal is taken from the full total row before the out-of-window sums
                        // are subtracted.
                        string acostotal = "0";
                        if (!string.IsNullOrEmpty(dtTotal.Rows[0]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtTotal.Rows[0]["Cost"].ToString()) && decimal.Parse(dtTotal.Rows[0]["SalesAmount"].ToString()) > 0)
                        {
                            acostotal = (decimal.Parse(dtTotal.Rows[0]["Cost"].ToString()) / decimal.Parse(dtTotal.Rows[0]["SalesAmount"].ToString()) * 100).ToString("0.##");
                        }
                        // Headline figures are the grand total minus the rows outside the window;
                        // for example, total sales 1000 with 300 in excluded rows gives "700".
                        returnjson.Data.SalesAmount = ((decimal.Parse(StringHelper.NullToString(dtTotal.Rows[0]["SalesAmount"].ToString(), "0")) - SalesAmount)).ToString("0.##");
                        returnjson.Data.Cost = ((decimal.Parse(StringHelper.NullToString(dtTotal.Rows[0]["Cost"].ToString(), "0"))) - Cost).ToString("0.##");
                        returnjson.Data.SalesQty = (Convert.ToInt32(StringHelper.NullToString(dtTotal.Rows[0]["SalesQty"].ToString(), "0"))) - SalesQty;
                        returnjson.Data.ACoS = acostotal;
                    }
                }
                #endregion
                #region SITE DAY

                // The site-day section runs after the per-day section, so its rows are appended
                // after any rows charted above, and its Total, SalesAmount, Cost, SalesQty and
                // ACoS replace the ones set above.
                if (sitedaydt != null)
                {
                    // Both table 0 and table 1 of the site-day dataset are read here.
                    DataTable dtFind = sitedaydt.Tables[0];
                    DataTable dtTotal = sitedaydt.Tables[1];
                    if (dtFind != null)
                    {
                        // Total here is the site-day row count and replaces the count set by the
                        // per-day section.
                        returnjson.Data.Total = dtFind.Rows.Count;
                        for (int i = 0; i < dtFind.Rows.Count; i++)
                        {
                            // Site-day rows are charted without any time-window filter or
                            // exclusion sums.
                            string acos = "0";
                            if (!string.IsNullOrEmpty(dtFind.Rows[i]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtFind.Rows[i]["Cost"].ToString()) && decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) > 0)
                            {
                                acos = (decimal.Parse(dtFind.Rows[i]["Cost"].ToString()) / decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()) * 100).ToString("0.##");
                            }
                            returnjson.Data.ReportDateList.Add(DateTime.Parse(dtFind.Rows[i]["ReportDate"].ToString()).ToString("MM/dd"));
                            returnjson.Data.SalesAmountList.Add(decimal.Parse(dtFind.Rows[i]["SalesAmount"].ToString()).ToString("0.##"));
                            returnjson.Data.SalesQtyList.Add(Convert.ToInt32(dtFind.Rows[i]["SalesQty"].ToString()).ToString());
                            returnjson.Data.CostList.Add(decimal.Parse(dtFind.Rows[i]["Cost"].ToString()).ToString("0.##"));
                            returnjson.Data.ACoSList.Add(acos.ToString());
                        }
                    }
                    if (dtTotal != null && dtTotal.Rows.Count > 0)
                    {
                        string acostotal = "0";
                        if (!string.IsNullOrEmpty(dtTotal.Rows[0]["SalesAmount"].ToString()) && !string.IsNullOrEmpty(dtTotal.Rows[0]["Cost"].ToString()) && decimal.Parse(dtTotal.Rows[0]["SalesAmount"].ToString()) > 0)
                        {
                            acostotal = (decimal.Parse(dtTotal.Rows[0]["Cost"].ToString()) / decimal.Parse(dtTotal.Rows[0]["SalesAmount"].ToString()) * 100).ToString("0.##");
                        }
                        // Site-day totals are used as they are, with nothing subtracted.
                        returnjson.Data.SalesAmount = (decimal.Parse(StringHelper.NullToString(dtTotal.Rows[0]["SalesAmount"].ToString(), "0"))).ToString("0.##");
                        returnjson.Data.Cost = (decimal.Parse(StringHelper.NullToString(dtTotal.Rows[0]["Cost"].ToString(), "0"))).ToString("0.##");
                        returnjson.Data.SalesQty = Convert.ToInt32(StringHelper.NullToString(dtTotal.Rows[0]["SalesQty"].ToString(), "0"));
                        // ACoS is computed again from the rounded two-decimal strings just stored;
                        // for example, "12.34" cost over "100" sales gives "12.34".
                        if (!string.IsNullOrEmpty(returnjson.Data.SalesAmount) && !string.IsNullOrEmpty(returnjson.Data.Cost) && decimal.Parse(returnjson.Data.SalesAmount) > 0)
                        {
                            acostotal = (decimal.Parse(returnjson.Data.Cost) / decimal.Parse(returnjson.Data.SalesAmount) * 100).ToString("0.##");
                        }
                        returnjson.Data.ACoS = acostotal;
                    }
                }
                #endregion
            }
            else
            {
                // A null Data tells the client that neither dataset returned anything.
                returnjson.Data = null;
            }
            // GetResponse turns the envelope, with its Data and any message fields, into the HTTP
            // result.
            return returnjson.GetResponse();
        }

        /// <summary>
        /// 查询Portfolio
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("queryportfolio"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryPortfolio(AppSearchPortfolioRequest request)
        {
            // This returns the portfolios for a profile, each tagged with the seller it belongs
            // to.
            ReturnResponse<DataListResponse<PortfolioInfoResponse>> response = new ReturnResponse<DataListResponse<PortfolioInfoResponse>>();

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            // A null PortfolioId is passed on as a string through NullToString, so the business
            // layer always receives a string.
            List<PortfolioInfoResponse> portfoliolist = new AdvertBussiness(tokenResponse).QueryPortfolioList(request.ProfileId, StringHelper.NullToString(request.PortfolioId));
            // The advertising seller list supplies the ProfileId-to-SellerID mapping used in the
            // join below.
            List<AdvertSellerIDResponse> profileinfolist = new AdvertBussiness(tokenResponse).QueryAdvertSellerID();
            // Each portfolio gets the SellerID of the first seller entry whose ProfileId matches
            // its own.
            portfoliolist.ForEach(u =>
            {
                u.SellerID = profileinfolist.Find(d => d.ProfileId == u.ProfileId).SellerID;
            });

            response.Data = new DataListResponse<PortfolioInfoResponse>();
            // Total equals the number of portfolios returned, since this call does no paging.
            response.Data.Total = portfoliolist.Count;
            response.Data.List = portfoliolist;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询Campaign
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("querycampaign"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryCampaign(AppQueryCampaignRequest request)
        {
            // This lists campaigns through the business layer and formats their metrics for
            // display.
            ReturnResponse<DataListResponse<QueryCampaignResponse>> response = new ReturnResponse<DataListResponse<QueryCampaignResponse>>();

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            // EntityMapper copies the app request's fields onto the business request type that
            // QueryCampaign expects.
            QueryCampaignReq req = request.EntityMapper<QueryCampaignReq, AppQueryCampaignRequest>();
            var QueryCampaign = new AdvertBussiness(tokenResponse).QueryCampaign(req);
            // The ad account for the profile supplies CurrencyCode, which is converted to the
            // symbol shown with amounts.
            Amazon_AdAccount account = new AdvertBussiness(tokenResponse).GetModelByProfileId(req.ProfileId);
            string Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(account.CurrencyCode);//货币符号
            response.Data = new DataListResponse<QueryCampaignResponse>();
            // Currency is also returned on its own so the client can show it beside the list.
            response.Data.Currency = Currency;
            response.Data.Total = QueryCampaign.Total;
            // Formatting edits the rows that QueryCampaign returned in place; empty amounts and
            // rates stay "" instead of showing a lone symbol or "%".
            QueryCampaign.List.ForEach(f =>
            {
                f.Cost = string.IsNullOrEmpty(f.Cost) ? "" : Currency + f.Cost;
                f.Sales = string.IsNullOrEmpty(f.Sales) ? "" : Currency + f.Sales;
                f.ACoS = string.IsNullOrEmpty(f.ACoS) ? "" : f.ACoS + "%";
                f.CPC = string.IsNullOrEmpty(f.CPC) ? "" : Currency + f.CPC;
                // Click rate is clicks over impressions as a percentage with two decimals; for
                // example, 5 clicks and 200 impressions give "2.50%". Empty clicks or an
                // impressions value of "0" give "0.00%", and null impressions count as 1.
                f.ClickRate = string.IsNullOrEmpty(f.Clicks) || StringHelper.NullToString(f.Impressions,"1")=="0" ? "0.00%" : (double.Parse(StringHelper.NullToString(f.Clicks,"0")) / double.Parse(StringHelper.NullToString(f.Impressions,"1")) * 100).ToString("f2") + "%";
                f.CvRate = string.IsNullOrEmpty(f.CvRate) ? "" : f.CvRate + "%";
            });
            response.Data.List = QueryCampaign.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询Group
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("querygroup"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryGroup(AppQueryGroupRequest request)
        {
            // This lists ad groups in the same way as campaigns, but it requires a ProfileId.
            ReturnResponse<DataListResponse<QueryGroupResponse>> response = new ReturnResponse<DataListResponse<QueryGroupResponse>>();

            // The ProfileId check runs before the token check, so a missing ProfileId returns code
            // 4002 even without a valid token.
            if (StringHelper.IsNull(request.ProfileId))
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            // The mapped request carries the ProfileId that the currency lookup below also uses.
            QueryGroupReq req = request.EntityMapper<QueryGroupReq, AppQueryGroupRequest>();
            var QueryGroup = new AdvertBussiness(tokenResponse).QueryGroup(req);
            Amazon_AdAccount account = new AdvertBussiness(tokenResponse).GetModelByProfileId(req.ProfileId);
            // The currency symbol is prefixed to Cost, Sales and CPC in the loop below.
            string Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(account.CurrencyCode);//货币符号
            response.Data = new DataListResponse<QueryGroupResponse>();
            response.Data.Total = QueryGroup.Total;
            response.Data.Currency = Currency;
            // Each row is formatted in place exactly as in QueryCampaign, including the click-rate
            // rule that gives "0.00%" for zero impressions.
            QueryGroup.List.ForEach(f =>
            {
                f.Cost = string.IsNullOrEmpty(f.Cost) ? "" : Currency + f.Cost;
                f.Sales = string.IsNullOrEmpty(f.Sales) ? "" : Currency + f.Sales;
                f.ACoS = string.IsNullOrEmpty(f.ACoS) ? "" : f.ACoS + "%";
                f.CPC = string.IsNullOrEmpty(f.CPC) ? "" : Currency + f.CPC;
                f.ClickRate = string.IsNullOrEmpty(f.Clicks) || StringHelper.NullToString(f.Impressions,"1")=="0" ? "0.00%" : (double.Parse(StringHelper.NullToString(f.Clicks,"0")) / double.Parse(StringHelper.NullToString(f.Impressions,"1")) * 100).ToString("f2") + "%";
                f.CvRate = string.IsNullOrEmpty(f.CvRate) ? "" : f.CvRate + "%";
            });
            // List is the same list object that QueryGroup returned, now holding the formatted
            // strings.
            response.Data.List = QueryGroup.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询Placements
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("queryplacements"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryPlacements(AppQueryPlacementsRequest request)
        {
            // Placements come back with a total row (TotalData) as well as the per-placement list.
            ReturnResponse<DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>> response = new ReturnResponse<DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>>();
            // Without a ProfileId there is no account to take a currency from, so the request is
            // rejected with code 4002.
            if (StringHelper.IsNull(request.ProfileId))
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            QueryPlacementsReq req = request.EntityMapper<QueryPlacementsReq, AppQueryPlacementsRequest>();
            var QueryPlacements = new AdvertBussiness(tokenResponse).QueryPlacements(req);
            // The account lookup happens after the query and is used only for the currency symbol.
            Amazon_AdAccount account = new AdvertBussiness(tokenResponse).GetModelByProfileId(req.ProfileId);
            string Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(account.CurrencyCode);//货币符号
            response.Data = new DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>();
            response.Data.Total = QueryPlacements.Total;
            // TotalData is assigned before it is formatted, and the formatting below still shows
            // in the response because the same object is referenced.
            response.Data.TotalData = QueryPlacements.TotalData;
            // When the business layer returns no total row, TotalData stays null and formatting is
            // skipped.
            if(QueryPlacements.TotalData!=null)
            {
                QueryPlacements.TotalData.TotalCost = string.IsNullOrEmpty(QueryPlacements.TotalData.TotalCost) ? "" : Currency + QueryPlacements.TotalData.TotalCost;
                QueryPlacements.TotalData.TotalSales = string.IsNullOrEmpty(QueryPlacements.TotalData.TotalSales) ? "" : Currency + QueryPlacements.TotalData.TotalSales;
                QueryPlacements.TotalData.TotalACoS = string.IsNullOrEmpty(QueryPlacements.TotalData.TotalACoS) ? "" : QueryPlacements.TotalData.TotalACoS + "%";
                QueryPlacements.TotalData.TotalCPC = string.IsNullOrEmpty(QueryPlacements.TotalData.TotalCPC) ? "" : Currency + QueryPlacements.TotalData.TotalCPC;
                QueryPlacements.TotalData.TotalCvRate = string.IsNullOrEmpty(QueryPlacements.TotalData.TotalCvRate) ? "" : QueryPlacements.TotalData.TotalCvRate + "%";
            }
            // Each placement row gets the same money, percent and click-rate formatting as the
            // other lists.
            QueryPlacements.List.ForEach(f =>
             {
                 // The predicate is lower-cased first so the match below ignores the case it
                 // arrives in.
                 string type = f.predicate.ToLower();
                 f.Cost = string.IsNullOrEmpty(f.Cost) ? "" : Currency + f.Cost;
                 f.Sales = string.IsNullOrEmpty(f.Sales) ? "" : Currency + f.Sales;
                 f.ACoS = string.IsNullOrEmpty(f.ACoS) ? "" : f.ACoS + "%";
                 f.CPC = string.IsNullOrEmpty(f.CPC) ? "" : Currency + f.CPC;
                 f.ClickRate = string.IsNullOrEmpty(f.Clicks) ||StringHelper.NullToString( f.Impressions,"1")=="0" ? "0.00%" : (double.Parse(StringHelper.NullToString(f.Clicks,"0")) / double.Parse(StringHelper.NullToString(f.Impressions,"1")) * 100).ToString("f2") + "%";
                 f.CvRate = string.IsNullOrEmpty(f.CvRate) ? "" : f.CvRate + "%";
                 // The three known placement predicates are returned in camel case, for example
                 // "PLACEMENTTOP" becomes "placementTop"; any other value is returned lower-cased.
                 f.predicate = type == "placementtop" ? "placementTop" : type == "placementproductpage" ? "placementProductPage" : type == "placementother" ? "placementOther" : type;
             });
            response.Data.List = QueryPlacements.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询Targets
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("querytargets"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryTargets(AppQueryTargetsRequest request)
        {
            // This lists targets or keywords for a profile, with an optional keyword text filter.
            ReturnResponse<DataListResponse<QueryTargetsResponse>> response = new ReturnResponse<DataListResponse<QueryTargetsResponse>>();

            if (StringHelper.IsNull(request.ProfileId))
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            // A keyword filter, when given, must have at least two characters; a one-character
            // filter is rejected with code 4002 and a message, while an empty filter is allowed.
            if (StringHelper.IsNotNull(request.KeywordText) && request.KeywordText.Length < 2)
            {
                response.MessageCode = 4002;
                response.MessageContent = "关键词长度必须为2位以上";
                return response.GetResponse();
            }

            #region 权限检查
            // Both input checks run before the token is resolved.
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            QueryTargetsReq req = request.EntityMapper<QueryTargetsReq, AppQueryTargetsRequest>();
            // The business query receives the mapped filter, and its Total is passed through
            // unchanged.
            var QueryTargets = new AdvertBussiness(tokenResponse).QueryTargets(req);
            Amazon_AdAccount account = new AdvertBussiness(tokenResponse).GetModelByProfileId(req.ProfileId);
            string Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(account.CurrencyCode);//货币符号
            response.Data = new DataListResponse<QueryTargetsResponse>();
            response.Data.Currency = Currency;
            response.Data.Total = QueryTargets.Total;
            // Rows are formatted in place with the currency symbol, percent signs and the
            // clicks-over-impressions rate.
            QueryTargets.List.ForEach(f =>
            {
                f.Cost = string.IsNullOrEmpty(f.Cost) ? "" : Currency + f.Cost;
                f.Sales = string.IsNullOrEmpty(f.Sales) ? "" : Currency + f.Sales;
                f.ACoS = string.IsNullOrEmpty(f.ACoS) ? "" : f.ACoS + "%";
                f.CPC = string.IsNullOrEmpty(f.CPC) ? "" : Currency + f.CPC;
                f.ClickRate = string.IsNullOrEmpty(f.Clicks) || StringHelper.NullToString(f.Impressions,"1")=="0" ? "0.00%" : (double.Parse(StringHelper.NullToString(f.Clicks,"0")) / double.Parse(StringHelper.NullToString(f.Impressions,"1")) * 100).ToString("f2") + "%";
                f.CvRate = string.IsNullOrEmpty(f.CvRate) ? "" : f.CvRate + "%";
            });
            response.Data.List = QueryTargets.List;
            return response.GetResponse();
        }
        #endregion
        #region 搜索词统计
        /// <summary>
        /// 查询搜索词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("querysearchterm"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QuerySearchTerm(AppQuerySearchTermRequest request)
        {
            // This lists customer search terms for a profile.
            ReturnResponse<DataListResponse<QuerySearchTermResponse>> response = new ReturnResponse<DataListResponse<QuerySearchTermResponse>>();

            if (StringHelper.IsNull(request.ProfileId))
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            // The default range of the last 30 days up to today applies only when both dates are
            // missing; if only one is given, both are passed on unchanged.
            if (StringHelper.IsNull(request.DateFrom) && StringHelper.IsNull(request.DateTo))
            {
                request.DateFrom = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
                request.DateTo = DateTime.Now.ToString("yyyy-MM-dd");
            }
            // Mapping happens after the default dates are filled in, so the business request
            // carries them.
            QuerySearchTermReq req = request.EntityMapper<QuerySearchTermReq, AppQuerySearchTermRequest>();
            var QuerySearchTerm = new AdvertBussiness(tokenResponse).QuerySearchTerm(req);
            Amazon_AdAccount account = new AdvertBussiness(tokenResponse).GetModelByProfileId(req.ProfileId);
            string Currency = CurrencyHelper.GetCurrencySymboByCurrencyID(account.CurrencyCode);//货币符号
            response.Data = new DataListResponse<QuerySearchTermResponse>();
            response.Data.Currency = Currency;
            response.Data.Total = QuerySearchTerm.Total;
            // Formatting follows the same rules as the other metric lists.
            QuerySearchTerm.List.ForEach(f =>
            {
                f.Cost = string.IsNullOrEmpty(f.Cost) ? "" : Currency + f.Cost;
                f.Sales = string.IsNullOrEmpty(f.Sales) ? "" : Currency + f.Sales;
                f.ACoS = string.IsNullOrEmpty(f.ACoS) ? "" : f.ACoS + "%";
                f.CPC = string.IsNullOrEmpty(f.CPC) ? "" : Currency + f.CPC;
                f.ClickRate = string.IsNullOrEmpty(f.Clicks) || StringHelper.NullToString(f.Impressions,"1")=="0" ? "0.00%" : (double.Parse(StringHelper.NullToString(f.Clicks,"0")) / double.Parse(StringHelper.NullToString(f.Impressions,"1")) * 100).ToString("f2") + "%";
                f.CvRate = string.IsNullOrEmpty(f.CvRate) ? "" : f.CvRate + "%";
            });
            response.Data.List = QuerySearchTerm.List;
            return response.GetResponse();
        }
        #endregion
        #region 广告配置
        /// <summary>
        /// 操作Campaign
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("operatecampaign"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult OperateCampaign(AppOperateCampaignRequest request)
        {
            // Data holds the Id returned by the business layer when the campaign operation
            // succeeds.
            ReturnResponse<long> response = new ReturnResponse<long>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            // platformType is set after mapping, so the APP value is always sent whatever the
            // client posted.
            OperateCampaignReq req = request.EntityMapper<OperateCampaignReq, AppOperateCampaignRequest>();
            req.platformType = OperPlatformTypeEnum.APP;
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).OperateCampaign(req);
            // On failure, code 103 is returned with the business layer's MessageData serialized to
            // JSON as the message text.
            if (!result.IsSuccess)
            {
                response.MessageCode = 103;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            else
            {
                // On success, only the Id from the business result is returned.
                response.Data = result.Id;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 操作Group
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("operategroup"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult OperateGroup(AppOperateGroupRequest request)
        {
            // This works like OperateCampaign and returns the resulting group Id on success.
            ReturnResponse<long> response = new ReturnResponse<long>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            // The request needs either group details or a CampaignId; it is rejected with code
            // 4002 only when both are missing.
            if (request.adGroupInfo == null && StringHelper.IsNull(request.CampaignId))
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            OperateGroupReq req = request.EntityMapper<OperateGroupReq, AppOperateGroupRequest>();
            // The platform type is set to APP after mapping, as in every write action here.
            req.platformType = OperPlatformTypeEnum.APP;
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).OperateGroup(req);
            if (!result.IsSuccess)
            {
                // On failure the code is 103, the same as for campaign operations.
                response.MessageCode = 103;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            else
            {
                response.Data = result.Id;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 操作Placements
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("operateplacements"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult OperatePlacements(AppOperatePlacementsRequest request)
        {
            // On success Data stays at its default, because this operation returns only a success
            // or failure code.
            ReturnResponse<string> response = new ReturnResponse<string>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            OperatePlacementsReq req = request.EntityMapper<OperatePlacementsReq, AppOperatePlacementsRequest>();
            // The APP platform type is stamped on the mapped request before it is handed to
            // OperatePlacements.
            req.platformType = OperPlatformTypeEnum.APP;
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).OperatePlacements(req);
            if (!result.IsSuccess)
            {
                // On failure the serialized business messages are returned with code 103.
                response.MessageCode = 103;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 操作Targets
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("operatetargets"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult OperateTargets(AppOperateTargetsRequest request)
        {
            // Like OperatePlacements, this returns no data on success.
            ReturnResponse<string> response = new ReturnResponse<string>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            OperateTargetsReq req = request.EntityMapper<OperateTargetsReq, AppOperateTargetsRequest>();
            // The request is marked as coming from the APP platform.
            req.platformType = OperPlatformTypeEnum.APP;
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).OperateTargets(req);
            if (!result.IsSuccess)
            {
                // On failure, code 103 is returned with the JSON-serialized MessageData.
                response.MessageCode = 103;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 批量增加关键词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("batchcreatekeywords"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult BatchAddKeywords(AppBatchAddKeywordsRequest request)
        {
            // Every keyword must pass the match-type check before anything is sent to the business
            // layer.
            ReturnResponse<string> response = new ReturnResponse<string>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            // Validation stops at the first invalid keyword and returns at once, so no keywords
            // are added from a request that has an invalid entry.
            foreach (var item in request.KeyWords)
            {
                // Each keyword must list between one and three match types; an empty, null or
                // longer list is rejected with code 4002.
                if (item.MatchtypeList == null || item.MatchtypeList.Count == 0 || item.MatchtypeList.Count > 3)
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "匹配类型不合法";
                    return response.GetResponse();
                }
            }
            BatchAddKeywordsReq req = request.EntityMapper<BatchAddKeywordsReq, AppBatchAddKeywordsRequest>();
            req.platformType = OperPlatformTypeEnum.APP;
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).BatchAddKeywords(req);
            if (!result.IsSuccess)
            {
                // Batch keyword operations report failure with code 2001 rather than the 103 used
                // for single-object operations.
                response.MessageCode = 2001;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 批量增加否定关键词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("batchcreatenegativekeywords"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult BatchAddNegativeKeywords(AppBatchAddNegativeKeywordsRequest request)
        {
            // Negative keywords carry a single match type per item instead of a list.
            ReturnResponse<string> response = new ReturnResponse<string>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            foreach (var item in request.KeyWords)
            {
                // Any item with an empty match type rejects the whole batch with code 4002 before
                // the business call.
                if (StringHelper.IsNull(item.Matchtype))
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "匹配类型不合法";
                    return response.GetResponse();
                }
            }
            BatchAddNegativeKeywordsReq req = request.EntityMapper<BatchAddNegativeKeywordsReq, AppBatchAddNegativeKeywordsRequest>();
            req.platformType = OperPlatformTypeEnum.APP;
            // Only a batch where every item has a match type reaches this call.
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).BatchAddNegativeKeywords(req);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 批量增加否定产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("batchcreatenegativeproduct"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult BatchAddNegativeProduct(AppBatchAddNegativeProductRequest request)
        {
            // Negative products are given as a list of search strings.
            ReturnResponse<string> response = new ReturnResponse<string>();
            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion
            // An empty entry anywhere in QueryList rejects the whole batch with code 4002.
            foreach (var item in request.QueryList)
            {
                if (StringHelper.IsNull(item))
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "搜索词不能为空";
                    return response.GetResponse();
                }
            }
            BatchAddNegativeProductReq req = request.EntityMapper<BatchAddNegativeProductReq, AppBatchAddNegativeProductRequest>();
            req.platformType = OperPlatformTypeEnum.APP;
            // The whole validated list is added in a single business call, and failure is reported
            // with code 2001.
            AdvertBaseBussinessResponse result = new AdvertBussiness(tokenResponse).BatchAddNegativeProduct(req);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = JsonHelper.ToSerializeObject(result.MessageData);
            }
            return response.GetResponse();
        }
        /// <summary>
        /// 获取授权账号（由权限）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("queryseller"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "31")]
        public IHttpActionResult QueryAdvertSellerID(BaseRequest request)
        {
            // This returns the advertising seller accounts available to the caller, each with a
            // country name.
            ReturnResponse<DataListResponse<AdvertSellerIDResponse>> response = new ReturnResponse<DataListResponse<AdvertSellerIDResponse>>();

            #region 权限检查
            var tokenResponse = this.authBussiness.GetAppTokenResponse(this.Token());
            if (tokenResponse == null) { throw new TokenException(""); }
            #endregion

            // This is the same seller lookup that QueryPortfolio uses for its
            // ProfileId-to-SellerID mapping.
            List<AdvertSellerIDResponse> query = new AdvertBussiness(tokenResponse).QueryAdvertSellerID();
            response.Data = new DataListResponse<AdvertSellerIDResponse>();
            // Total is the number of sellers, since the list is not paged.
            response.Data.Total = query.Count;
            query.ForEach(f =>
            {
                // The country name is derived from each seller's MarketplaceId and written onto
                // the returned entry.
                f.CountryName = CurrencyHelper.GetCountryByMarketplaceId(f.MarketplaceId);
            });
            response.Data.List = query;
            return response.GetResponse();
        }
        #endregion
    }
}
