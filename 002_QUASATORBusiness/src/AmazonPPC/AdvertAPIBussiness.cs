/*
 * Wraps calls to an advertising HTTP API for one ad account. Each method builds an endpoint from
 * account.ServiceUrl by rewriting its "v1" segment, then sends a JSON body or query string through
 * HttpHelperAds along with the account's AccessToken and ProfileId. The returned text is turned
 * into response models, and the code checks whether that text is a JSON array or a single object.
 * Portfolio calls always use v2 paths, while the campaign, advert and bid methods pick a path from
 * the campaign type. Refresh_Token writes a new AccessToken onto the same account object, so every
 * later call made with that object sends the new token.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Response.AmazonPPC;
using System;
using System.Collections.Generic;
using System.Linq;
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Business.AmazonPPC
{
    /// <summary>
    /// 亚马逊广告API调用  业务处理
    /// </summary>
    public static class AdvertAPIBussiness
    {
        #region 广告组合相关


        /// <summary>
        /// 创建组合广告
        /// </summary>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <returns></returns>
        public static PortfoliosResponse AddPortfolio(Amazon_AdAccount account, string postItem)
        {
            // The base URL has "v1/" swapped for "v2/", so "base/v1/" becomes
            // "base/v2/portfolios". Only a response that starts with "[" is parsed; any other body
            // goes straight to the generic failure at the end.
            string item = HttpHelperAds.PostDownLoadDataInfo(account.ServiceUrl.Replace("v1/", "v2/") + "portfolios", postItem, account.AccessToken, account.ProfileId);
            if (item.StartsWith("["))
            {
                List<PortfoliosResponse> list = JsonConvert.DeserializeObject<List<PortfoliosResponse>>(item);
                if ((list != null) && (list.Count > 0))
                {
                    // Success means any element's code, upper-cased and trimmed, equals "SUCCESS".
                    // The first element is returned, so with a batch of several items a success on
                    // a later item still returns item one.
                    if (list.Select((PortfoliosResponse u) => u.code.ToUpper().Trim()).Contains("SUCCESS"))
                    {
                        return list.FirstOrDefault();
                    }
                }

                // Reached only when no element reported success. The description must match this
                // exact text, including the leading space and double spaces, to be reported as a
                // duplicate name; any other description produces the generic creation failure.
                if (list.Select((PortfoliosResponse u) => StringHelper.NullToString(u.description)).Contains(" Duplicate portfolio.  An entity with that name already exists."))
                {
                    throw new ApiException("广告组合已存在:" + item);
                }
                else
                {
                    throw new ApiException("创建广告组合失败:" + item);
                }
            }

            // Non-array bodies, such as a single error object, land here with the raw text in the
            // message so the caller can see the service's reason.
            throw new ApiException("创建广告组合失败:" + item);
        }

        /// <summary>
        /// 修改组合广告  设置 Portfolio_Enum：enabled 启用，paused 禁用, archived  表示已删除
        /// </summary>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <returns></returns>
        public static PortfoliosResponse UpdatePartPortfolio(Amazon_AdAccount account, string postItem)
        {
            // Same URL rule and success test as AddPortfolio, but sent as a PUT. There is no
            // duplicate-name check, so every failure gives the same message.
            string item = HttpHelperAds.PutDownLoadDataInfo(account.ServiceUrl.Replace("v1/", "v2/") + "portfolios", postItem, account.AccessToken, account.ProfileId);
            if (item.StartsWith("["))
            {
                List<PortfoliosResponse> list = JsonConvert.DeserializeObject<List<PortfoliosResponse>>(item);
                if ((list != null) && (list.Count > 0))
                {
                    if (list.Select((PortfoliosResponse u) => u.code.ToUpper().Trim()).Contains("SUCCESS"))
                    {
                        return list.FirstOrDefault();
                    }
                }
                throw new ApiException("修改广告组合失败:" + item);
            }
            throw new ApiException("修改广告组合失败:" + item);
        }

        /// <summary>
        /// 查询广告组合详情
        /// </summary>
        /// <param name="account"></param>
        /// <param name="portfolioId"></param>
        /// <returns></returns>
        public static GetPortfolioInfoDetailResponse GetPortfolioInfoDetail(Amazon_AdAccount account, long portfolioId)
        {
            try
            {
                // The portfolio id goes in the path, for example id 42 gives
                // "base/v2/portfolios/42".
                string CampaignInfoList = HttpHelperAds.GetDownLoadDataInfo(account.ServiceUrl.Replace("v1/", "v2/") + "portfolios/" + portfolioId, account.AccessToken, account.ProfileId);
                // The body is first read as APIResponseBase. A non-null code marks it as an error
                // object, and the method then returns null instead of throwing, so callers must
                // handle null as "not found or error".
                APIResponseBase response = JsonConvert.DeserializeObject<APIResponseBase>(CampaignInfoList);
                if (response != null && response.code != null)
                {                   
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<GetPortfolioInfoDetailResponse>(CampaignInfoList);
                }
            }
            catch (ApiException ex)
            {
                // Only ApiException is wrapped with this message; exceptions of other types from
                // HttpHelperAds or JsonConvert pass through unchanged.
                throw new ApiException("获取广告组合详情失败：" + ex.Message);
            }
        }

        #endregion 广告组合相关

        #region 广告活动相关

        /// <summary>
        /// 更新活动  设置状态  enabled:启用 paused：暂停    archived：存档:删除广告活动
        /// </summary>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <param name="advertApiType"></param>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        public static CampaignResponse UpdatePartCampaign(Amazon_AdAccount account, string postItem, AdvertApiTypeEnum advertApiType, CampaignTypeEnum campaignType)
        {
            try
            {

                // Path rule shared with UpdatePartAdvert and UpdatePartAdvertList. For sb and sd,
                // "v1/" is removed, so "base/v1/" with campaigns gives "base/sb/campaigns". Any
                // other type replaces every "v1" with "v2", for example "base/v2/sp/campaigns".
                string serviceUrl = string.Empty;
                if (campaignType == CampaignTypeEnum.sb)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else if (campaignType == CampaignTypeEnum.sd)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else
                {
                    serviceUrl = account.ServiceUrl.Replace("v1", "v2") + campaignType.ToString() + "/" + advertApiType.ToString();
                }

                string item = HttpHelperAds.PutDownLoadDataInfo(serviceUrl, postItem, account.AccessToken, account.ProfileId);
                // The service may answer with an array or a single object. For an array the first
                // element is returned, or null if the array is empty.
                if (item.StartsWith("["))
                    return JsonConvert.DeserializeObject<List<CampaignResponse>>(item).FirstOrDefault();
                else
                    return JsonConvert.DeserializeObject<CampaignResponse>(item);
            }
            catch (ApiException ex)
            {
                // Rethrows the ApiException from the request unchanged; other exception types are
                // not caught here.
                throw ex;
            }
        }
        /// <summary>
        ///  更新 定点广告、移动广告  ，不包括广告活动
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <param name="advertApiType"></param>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        public static T UpdatePartAdvert<T>(Amazon_AdAccount account, string postItem, AdvertApiTypeEnum advertApiType, CampaignTypeEnum campaignType)
        {
            // Same flow as UpdatePartCampaign, with T as the model the caller expects for the
            // entity named by advertApiType, such as ad groups or keywords.
            try
            {

                string serviceUrl = string.Empty;
                // advertApiType.ToString() supplies the final path segment, so the enum member
                // names must match the service's path names exactly.
                if (campaignType == CampaignTypeEnum.sb)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else if (campaignType == CampaignTypeEnum.sd)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else
                {
                    serviceUrl = account.ServiceUrl.Replace("v1", "v2") + campaignType.ToString() + "/" + advertApiType.ToString();
                }

                string item = HttpHelperAds.PutDownLoadDataInfo(serviceUrl, postItem, account.AccessToken, account.ProfileId);
                // As with campaigns, an array response yields its first element, and an empty
                // array yields default(T).
                if (item.StartsWith("["))
                    return JsonConvert.DeserializeObject<List<T>>(item).FirstOrDefault();
                else
                    return JsonConvert.DeserializeObject<T>(item);
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  更新 定点广告、移动广告  ，不包括广告活动
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <param name="advertApiType"></param>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        public static List<T> UpdatePartAdvertList<T>(Amazon_AdAccount account, string postItem, AdvertApiTypeEnum advertApiType, CampaignTypeEnum campaignType)
        {
            // Unlike UpdatePartAdvert, keeps every element of the response so a batch update can
            // be matched item by item.
            try
            {

                string serviceUrl = string.Empty;
                if (campaignType == CampaignTypeEnum.sb)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else if (campaignType == CampaignTypeEnum.sd)
                {
                    serviceUrl = account.ServiceUrl.Replace("v1/", "") + campaignType.ToString() + "/" + advertApiType.ToString();
                }
                else
                {
                    serviceUrl = account.ServiceUrl.Replace("v1", "v2") + campaignType.ToString() + "/" + advertApiType.ToString();
                }

                string item = HttpHelperAds.PutDownLoadDataInfo(serviceUrl, postItem, account.AccessToken, account.ProfileId);
                // A single-object body, often an error, is wrapped in a one-element list, so the
                // result is never an empty list unless the service returns "[]".
                if (item.StartsWith("["))
                    return JsonConvert.DeserializeObject<List<T>>(item);
                else
                    return new List<T> { JsonConvert.DeserializeObject<T>(item) };
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }


        #endregion


        #region 搜索词相关



        /// <summary>
        /// 获取广告组的否定关键词和商品定位
        /// </summary>
        /// <param name="account"></param>
        /// <param name="ProfileId"></param>
        /// <param name="campaignId"></param>
        /// <param name="adGroupId"></param>
        /// <returns></returns>
        public static List<TargetsExResponse> GetAdNegativeTargetsForGroup(Amazon_AdAccount account, string ProfileId, long campaignId, long adGroupId)
        {
            try
            {
                int startIndex = 0;
                // Builds the query string. For campaignId 123 and adGroupId 0 it gives
                // "?startIndex=0&campaignIdFilter=123". With adGroupId 45 it appends
                // "&adGroupIdFilter=45", so 0 means "whole campaign". Only the page starting at
                // index 0 is requested.
                string PostData = string.Format("?startIndex={0}&campaignIdFilter={1}", startIndex, campaignId) + (adGroupId == 0 ? "" : string.Format("&adGroupIdFilter={0}", adGroupId));
                // Every "v1" in the base becomes "v2", giving "base/v2/sp/negativeTargets?...";
                // the path is fixed to sp regardless of the ad group's type.
                string serviceUrl = account.ServiceUrl.Replace("v1", "v2") + "sp/negativeTargets" + PostData;
                string responseContent = HttpHelperAds.GetDownLoadDataInfo(serviceUrl, account.AccessToken, account.ProfileId);
                // Expects a JSON array. A body of "null" yields null, and an object body makes
                // JsonConvert throw, which the catch below rethrows.
                List<TargetsExResponse> responses = JsonConvert.DeserializeObject<List<TargetsExResponse>>(responseContent);
                return responses;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region 关键词相关

        /// <summary>
        /// 获取关键词推荐竞价
        /// </summary>
        /// <param name="account"></param>
        /// <param name="campaignType"></param>
        /// <param name="campaignId"></param>
        /// <param name="adGroupId"></param>
        /// <param name="keywordId"></param>
        /// <param name="keywordText"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public static BidRecommendationsResponse GetKeywordsRecommendationsBid(Amazon_AdAccount account, CampaignTypeEnum campaignType, long campaignId, long adGroupId, string keywordId, string keywordText, string matchType)
        {
            try
            {
                // Builds either an sb POST request or an sp GET URL, then maps both answers to the
                // same BidRecommendationsResponse shape.
                List<SBBidRecommendationKeyword> bidRecommendationKeywords = new List<SBBidRecommendationKeyword>();
                BidRecommendationsRequest bidrecommendationsRequest = new BidRecommendationsRequest();
                BidRecommendationsResponse response = new BidRecommendationsResponse();
                string serviceUrl = string.Empty;
                bool isSB = false;
                string PostData = string.Empty;
                if (campaignType == CampaignTypeEnum.sb)
                {
                    // For sb, "base/v1/" becomes "base/sb/recommendations/bids". The body carries
                    // the campaign id and a single keyword with its text and match type.
                    serviceUrl = account.ServiceUrl.Replace("v1/", "sb/recommendations/bids");
                    SBBidRecommendationKeyword r1 = new SBBidRecommendationKeyword
                    {
                        keywordText = keywordText,
                        matchType = matchType,
                    };
                    bidRecommendationKeywords.Add(r1);
                    bidrecommendationsRequest.campaignId = campaignId;
                    bidrecommendationsRequest.keywords = bidRecommendationKeywords;
                    isSB = true;
                }
                else if (campaignType == CampaignTypeEnum.sp)
                {
                    // For sp, the keyword id goes in the path, for example
                    // "base/v2/sp/keywords/77/bidRecommendations", and the request is a GET with
                    // no body.
                    serviceUrl = account.ServiceUrl.Replace("v1/", "v2/sp/keywords/" + keywordId + "/bidRecommendations");
                }
                if (!isSB)
                {
                    string CampaignInfoList = HttpHelperAds.GetDownLoadDataInfo(serviceUrl, account.AccessToken, account.ProfileId);
                    response = JsonConvert.DeserializeObject<BidRecommendationsResponse>(CampaignInfoList);
                }
                else
                {
                    PostData = JsonConvert.SerializeObject(bidrecommendationsRequest);
                    SBBidrecommendationsResponse respons = new SBBidrecommendationsResponse();
                    respons = JsonConvert.DeserializeObject<SBBidrecommendationsResponse>(HttpHelperAds.PostDownLoadDataInfo(serviceUrl, PostData, account.AccessToken, account.ProfileId));
                    // Only the first success result is copied. When there is none, the freshly
                    // created response with default values is returned rather than null.
                    if (respons != null && respons.keywordsBidsRecommendationSuccessResults != null && respons.keywordsBidsRecommendationSuccessResults.Count > 0)
                    {
                        response.adGroupId = adGroupId;
                        // keywordId must be a numeric string here; otherwise long.Parse throws
                        // FormatException, which is not an ApiException and so escapes the catch
                        // below unchanged.
                        response.keywordId = long.Parse(keywordId);
                        SuggestedBidInfo suggestedBid = new SuggestedBidInfo();
                        suggestedBid.suggested = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.recommended;
                        suggestedBid.rangeEnd = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.rangeEnd;
                        suggestedBid.rangeStart = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.rangeStart;
                        response.suggestedBid = suggestedBid;
                    }
                }
                return response;
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取目标推荐竞价
        /// </summary>
        /// <param name="account"></param>
        /// <param name="campaignType"></param>
        /// <param name="campaignId"></param>
        /// <param name="adGroupId"></param>
        /// <param name="keywordId"></param>
        /// <param name="sbexpressionList"></param>
        /// <returns></returns>
        public static BidRecommendationsResponse GetTargetsRecommendationsBid(Amazon_AdAccount account, CampaignTypeEnum campaignType, long campaignId, long adGroupId, string keywordId, List<BidExpressions> sbexpressionList)
        {
            try
            {
                // sb, sp and sd all set isSB to true, so each of them sends a POST; they differ
                // only in URL and request shape.
                BidRecommendationsResponse response = new BidRecommendationsResponse();
                string serviceUrl = string.Empty;
                bool isSB = false;
                string PostData = string.Empty;
                string responses = string.Empty;
                if (campaignType == CampaignTypeEnum.sb)
                {
                    BidRecommendationsRequest bidrecommendationsRequest = new BidRecommendationsRequest();

                    // sb: "base/v1/" becomes "base/sb/recommendations/bids", with the campaign id
                    // and the expressions sent as targets.
                    serviceUrl = account.ServiceUrl.Replace("v1/", "sb/recommendations/bids");
                    bidrecommendationsRequest.campaignId = campaignId;
                    bidrecommendationsRequest.targets = sbexpressionList;
                    PostData = JsonConvert.SerializeObject(bidrecommendationsRequest);
                    isSB = true;
                }
                else if (campaignType == CampaignTypeEnum.sp)
                {
                    SDBidRecommendationsRequest recommendationsRequest = new SDBidRecommendationsRequest();
                    recommendationsRequest.adGroupId = adGroupId;
                    recommendationsRequest.expressions = sbexpressionList;
                    // sp reuses the SD request shape, sending the ad group id and expressions to
                    // "base/v2/sp/targets/bidRecommendations".
                    serviceUrl = account.ServiceUrl.Replace("v1/", "v2/sp/targets/bidRecommendations");
                    PostData = JsonConvert.SerializeObject(recommendationsRequest);
                    isSB = true;
                }
                else if (campaignType == CampaignTypeEnum.sd)
                {
                    SDBidRecommendationsRequest recommendationsRequest = new SDBidRecommendationsRequest();
                    recommendationsRequest.adGroupId = adGroupId;
                    recommendationsRequest.expressions = sbexpressionList;
                    // sd: "base/v1/" becomes "base/sd/targets/bid/recommendations", with the same
                    // body as sp.
                    serviceUrl = account.ServiceUrl.Replace("v1/", "sd/targets/bid/recommendations");
                    PostData = JsonConvert.SerializeObject(recommendationsRequest);
                    isSB = true;

                }
                if (!isSB)
                {
                    responses = HttpHelperAds.GetDownLoadDataInfo(serviceUrl, account.AccessToken, account.ProfileId);
                    response = JsonConvert.DeserializeObject<BidRecommendationsResponse>(responses);
                }
                else
                {
                    responses = HttpHelperAds.PostDownLoadDataInfo(serviceUrl, PostData, account.AccessToken, account.ProfileId);

                    //SP类型返回空的对象
                    if (campaignType == CampaignTypeEnum.sp)
                    {
                        var responsess = JsonConvert.DeserializeObject<bidTargetsRecommendationsResponse>(responses);
                        return response;
                    }
                    else
                    {
                        SBBidrecommendationsResponse respons = new SBBidrecommendationsResponse();
                        respons = JsonConvert.DeserializeObject<SBBidrecommendationsResponse>(responses);
                        // sb and sd answers are read through the keyword-result list of
                        // SBBidrecommendationsResponse. Only entry 0 is copied, and keywordId must
                        // parse as a long, just as in GetKeywordsRecommendationsBid.
                        if (respons != null && respons.keywordsBidsRecommendationSuccessResults != null && respons.keywordsBidsRecommendationSuccessResults.Count > 0)
                        {
                            response.adGroupId = adGroupId;
                            response.keywordId = long.Parse(keywordId);
                            SuggestedBidInfo suggestedBid = new SuggestedBidInfo();
                            suggestedBid.suggested = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.recommended;
                            suggestedBid.rangeEnd = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.rangeEnd;
                            suggestedBid.rangeStart = respons.keywordsBidsRecommendationSuccessResults[0].recommendedBid.rangeStart;
                            response.suggestedBid = suggestedBid;
                        }
                    }


                }
                return response;
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取ADGroup竞价
        /// </summary>
        /// <param name="account"></param>
        /// <param name="adGroupId"></param>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        public static BidRecommendationsResponse GetAdGroupRecommendationsBid(Amazon_AdAccount account, string adGroupId, CampaignTypeEnum campaignType)
        {
            try
            {
                string serviceUrl = string.Empty;
                string response = string.Empty;
                // Only sp is requested. sb and sd return null without any HTTP call, so callers
                // must handle null.
                if (campaignType == CampaignTypeEnum.sb)
                {
                    return null;
                }
                else if (campaignType == CampaignTypeEnum.sd)
                {
                    return null;
                }
                else
                {
                    // For example, ad group "88" gives
                    // "base/v2/sp/adGroups/88/bidRecommendations".
                    serviceUrl = account.ServiceUrl.Replace("v1/", "v2/sp/adGroups/" + adGroupId + "/bidRecommendations");
                }
                response = HttpHelperAds.GetDownLoadDataInfo(serviceUrl, account.AccessToken, account.ProfileId);
                // Success is detected by the literal "suggestedBid" key in the raw text. Any other
                // body, such as an error object, becomes the ApiException message verbatim.
                if (response.Contains("\"suggestedBid\""))
                {
                    return JsonConvert.DeserializeObject<BidRecommendationsResponse>(response);
                }
                else
                {
                    throw new ApiException(response);
                }
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        #endregion





        /// <summary>
        /// 创建广告活动
        /// </summary>
        /// <param name="account"></param>
        /// <param name="postItem"></param>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        public static CampaignResponse AddCampaign(Amazon_AdAccount account, string postItem, CampaignTypeEnum campaignType)
        {
            try
            {

                // Defaults to keeping the v1 path, "base/v1/campaigns", which covers every type
                // except sd.
                var serviceUrl = account.ServiceUrl + AdvertApiTypeEnum.campaigns.ToString();
                if (campaignType.ToString().ToLower() == "sd")
                {
                    // For sd, "v1" is replaced with "sd", so "base/v1/" becomes
                    // "base/sd/campaigns". The comparison lower-cases the enum name before
                    // matching.
                    serviceUrl = account.ServiceUrl.Replace("v1", campaignType.ToString()) + AdvertApiTypeEnum.campaigns.ToString();
                }
                string item = HttpHelperAds.PostDownLoadDataInfo(serviceUrl, postItem, account.AccessToken, account.ProfileId);
                // Same array-or-object handling as the update methods: an array returns its first
                // element, or null when empty.
                if (item.StartsWith("["))
                    return JsonConvert.DeserializeObject<List<CampaignResponse>>(item).FirstOrDefault();
                else
                    return JsonConvert.DeserializeObject<CampaignResponse>(item);
            }
            catch (Exception ex)
            {

                // Catches every exception type, not only ApiException, and rethrows it.
                throw ex;
            }
        }
        #region 其他、API Token
        /// <summary>
        /// 刷新AccessToken
        /// </summary>
        /// <param name="account"></param>
        public static void Refresh_Token(Amazon_AdAccount account)
        {
            try
            {
                // Builds a form-encoded OAuth refresh_token grant. The account's RefreshToken is
                // concatenated into the body as is.
                string postData = "grant_type=refresh_token&client_id=YOUR_CLIENT_ID&refresh_token=" + account.RefreshToken + "&client_secret=YOUR_CLIENT_SECRET";
                string responseContent = HttpHelperAds.PostAuth("https://api.amazon.com/auth/o2/token", postData);
                var response = JsonConvert.DeserializeObject<AuthorizationResponse>(responseContent);

                // A body without access_token counts as failure, and the full response text goes
                // into the message for diagnosis.
                if (response == null || response.access_token == null)
                {
                    throw new ApiException("刷新Token失败！" + responseContent);
                }

                // Only the in-memory account object is updated, and nothing is saved here.
                // RefreshToken is left as it was, and the time is recorded in local time via
                // DateTime.Now.
                account.AccessToken = response.access_token;
                account.LastUpdateAccessTokenTime = DateTime.Now;
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
