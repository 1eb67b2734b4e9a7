/*
 * Sends keyword and product-targeting changes to the Amazon Ads API for one profile's account,
 * then mirrors the changes Amazon accepted into the local database. OperateTargets handles a
 * single update. It loads the stored campaign and keyword rows, works out the ad type from the
 * campaign, posts a one-element array of just the fields being changed, and on success records the
 * state and bid changes through UpdateAdKeywords. The two batch methods build one array from the
 * request and post it in a single call. They then walk the returned list by position, queue an
 * insert and write a log entry for each accepted item, and gather rejected items into the response
 * message. Every method first resolves the account with GetAccountAndServiceUrlByProfileId and
 * takes the user id and encrypted connection string from tokenResponse.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.Collections.Generic;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// Updates the state and/or bid of one existing keyword or target. Only the Update case
        /// does any work. Add falls straight through and still returns success, and any other
        /// operation type fails. CampaignId and keywordId must be numeric strings, because they are
        /// read with long.Parse, which throws a FormatException on anything else.
        /// </summary>
        public AdvertBaseBussinessResponse OperateTargets(OperateTargetsReq req)
        {
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
         
            // Both data objects open the same database, whose connection string is decrypted from
            // tokenResponse.DBconnstr each time.
            QUASATOR.Business.BaseBLL<QUASATOR.Model.AmazonPPC.Amazon_AdCampaign> AdCampaignBLL = new BaseBLL<Amazon_AdCampaign>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));

            BaseBLL<Amazon_AdKeywords> adkeywordsBLL = new BaseBLL<Amazon_AdKeywords>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));

            // Starts as success, and each failure branch below turns it off. A request that
            // reaches no failure branch, including the Add case, comes back as success.
            response.IsSuccess = true;
            // The account and service address resolved here are passed to every API call below,
            // whichever branch runs.
            Amazon_AdAccount model = GetAccountAndServiceUrlByProfileId(req.ProfileId);
          
            switch (req.OperateType)
            {
                case OperateTypeEnum.Add:
                    break;

                case OperateTypeEnum.Update:
                    {
                        string postData = string.Empty;
                        CreateTargets target = new CreateTargets();
                        List<CreateTargets> listTarget = new List<CreateTargets>();//亚马逊要求contentType为“application/vnd.spKeyword.v3+json” 时，postdata的序列化为数组，跟以前的jsonnull不一样
                        CreateKeywords keywords = new CreateKeywords();

                        List<CreateKeywords> listkeywords = new List<CreateKeywords>();//亚马逊要求contentType为“application/vnd.spKeyword.v3+json” 时，postdata的序列化为数组，跟以前的jsonnull不一样
                        // The campaign is looked up by id alone, but the keyword row must match
                        // profile, campaign and keyword id together. Both rows must exist,
                        // otherwise nothing is sent and the not-found message is returned.
                        Amazon_AdCampaign campaignDTO = AdCampaignBLL.GetObject(c => c.CampaignId == long.Parse(req.CampaignId));
                        Amazon_AdKeywords KeywordsDTO = adkeywordsBLL.GetObject(c => c.ProfileId == req.ProfileId && c.CampaignId == long.Parse(req.CampaignId)
                        && c.KeywordId == long.Parse(req.keywordId));
                        if (campaignDTO != null && KeywordsDTO != null)
                        {
                            // The comparison ignores case: a type of "sponsoredProducts" maps to
                            // sp and "sponsoreddisplay" maps to sd. Every other value, such as a
                            // brands campaign, falls through to sb.
                            CampaignTypeEnum campaignType = campaignDTO.CampaignType.ToLower() == "sponsoredProducts".ToLower() ? CampaignTypeEnum.sp :
                                campaignDTO.CampaignType.ToLower() == "sponsoreddisplay".ToLower() ? CampaignTypeEnum.sd : CampaignTypeEnum.sb;
                            // A stored KeyType of "targets", in any case, sends the change to the
                            // targets endpoint. Any other value takes the keyword branch below.
                            if (StringHelper.NullToString(KeywordsDTO.KeyType).ToLower() == "targets")
                            {
                                target.targetId = long.Parse(req.keywordId);
                                // The state is sent only when the caller actually chose one. The
                                // None value means "leave the state unchanged".
                                if (req.Targets != null && req.Targets.State != StatusEnum.None)
                                {
                                    target.state = req.Targets.State.ToString();
                                    // The ids sent along with a state change depend on the ad
                                    // type. sb sends both adGroupId and campaignId, sd sends only
                                    // adGroupId, and sp sends just targetId and state. These ids
                                    // are filled only when the state changes, so a bid-only update
                                    // carries neither of them.
                                    if (campaignType == CampaignTypeEnum.sb)
                                    {
                                        target.adGroupId = long.Parse(req.adGroupId);
                                        target.campaignId = long.Parse(req.CampaignId);
                                    }
                                    else if (campaignType == CampaignTypeEnum.sd)
                                    {
                                        target.adGroupId = long.Parse(req.adGroupId);
                                    }
                                }
                                // A blank Bid leaves the bid unset. Otherwise the text is parsed
                                // with decimal.Parse under the current culture, so "0.75" becomes
                                // 0.75m on a culture that uses a dot as the decimal separator.
                                if (req.Targets != null && StringHelper.IsNotNull(req.Targets.Bid))
                                {
                                    target.bid = decimal.Parse(req.Targets.Bid);
                                }
                                listTarget.Add(target);
                                // Null fields are dropped from the JSON, so the posted array holds
                                // only the id plus whatever the caller chose to change.
                                postData = JsonConvert.SerializeObject(listTarget
                                    , Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                                // The two API paths report success differently. The sb reply
                                // counts as success only when updateTargetSuccessResults is
                                // non-empty, while sp and sd replies are judged by their code
                                // field below.
                                if (campaignType == CampaignTypeEnum.sb)
                                {
                                    SBUpdateTargetingClauseRespone Itemresponse = AdvertAPIBussiness.UpdatePartAdvert<SBUpdateTargetingClauseRespone>(model, postData, AdvertApiTypeEnum.targets, campaignType);

                                    if (Itemresponse != null && Itemresponse.updateTargetSuccessResults != null && Itemresponse.updateTargetSuccessResults.Count > 0)
                                    {
                                        // Local rows change only after Amazon has accepted the
                                        // update. The state is written first and then the bid,
                                        // each passing the current stored value from KeywordsDTO
                                        // and the "targets" type name to UpdateAdKeywords.
                                        if (req.Targets.State != StatusEnum.None)
                                        {
                                            UpdateAdKeywords("state", req.ProfileId, req.CampaignId, req.keywordId
                                                , this.tokenResponse.UserID, req.Targets.State.ToString(), KeywordsDTO.State, AdvertApiTypeEnum.targets.ToString()
                                                , req.platformType);


                                        }
                                        if (StringHelper.IsNotNull(req.Targets.Bid))
                                        {
                                            UpdateAdKeywords("bid", req.ProfileId, req.CampaignId, req.keywordId
                                                , this.tokenResponse.UserID, req.Targets.Bid, KeywordsDTO.Bid.ToString()
                                                , AdvertApiTypeEnum.targets.ToString(), req.platformType);
                                        }
                                    }
                                    else
                                    {
                                        response.IsSuccess = false;
                                        // On rejection the whole API reply is serialized into the
                                        // message so the caller can see what Amazon returned. No
                                        // local update runs on this path.
                                        response.MessageData = "亚马逊接口失败:" + JsonConvert.SerializeObject(Itemresponse);
                                    }
                                }
                                else
                                {
                                    // sp and sd target updates share the generic keyword response
                                    // type and are checked by its code field, compared without
                                    // regard to case.
                                    APIKeywordsResponse Itemresponse = AdvertAPIBussiness.UpdatePartAdvert<APIKeywordsResponse>(model
                                    , postData, AdvertApiTypeEnum.targets, campaignType);
                                    if (Itemresponse != null && Itemresponse.code != null && Itemresponse.code.ToLower() == "success")
                                    {
                                        if (req.Targets.State != StatusEnum.None)
                                        {
                                            UpdateAdKeywords("state", req.ProfileId, req.CampaignId, req.keywordId
                                                , this.tokenResponse.UserID, req.Targets.State.ToString(), KeywordsDTO.State, AdvertApiTypeEnum.targets.ToString()
                                                , req.platformType);


                                        }
                                        if (StringHelper.IsNotNull(req.Targets.Bid))
                                        {
                                            UpdateAdKeywords("bid", req.ProfileId, req.CampaignId, req.keywordId
                                                , this.tokenResponse.UserID, req.Targets.Bid, KeywordsDTO.Bid.ToString()
                                                , AdvertApiTypeEnum.targets.ToString(), req.platformType);
                                        }
                                    }
                                    else
                                    {
                                        response.IsSuccess = false;
                                        response.MessageData = "亚马逊接口失败:" + JsonConvert.SerializeObject(Itemresponse);
                                    }
                                }
                            }
                            else
                            {
                                // The keyword path mirrors the target path field for field: the
                                // same per-type id rules, the same optional bid and the same
                                // null-dropping serialization. It differs in building a
                                // CreateKeywords item and posting to the keywords endpoint.
                                keywords.keywordId = long.Parse(req.keywordId);
                                if (req.Targets != null && req.Targets.State != StatusEnum.None)
                                {
                                    keywords.state = req.Targets.State.ToString();
                                    if (campaignType == CampaignTypeEnum.sb)
                                    {
                                        keywords.adGroupId = long.Parse(req.adGroupId);
                                        keywords.campaignId = long.Parse(req.CampaignId);
                                    }
                                    else if (campaignType == CampaignTypeEnum.sd)
                                    {
                                        keywords.adGroupId = long.Parse(req.adGroupId);
                                    }
                                }
                                if (req.Targets != null && StringHelper.IsNotNull(req.Targets.Bid))
                                {
                                    keywords.bid = decimal.Parse(req.Targets.Bid);
                                }
                                listkeywords.Add(keywords);
                                postData = JsonConvert.SerializeObject(listkeywords
                                    , Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                                APIKeywordsResponse Itemresponse = AdvertAPIBussiness.UpdatePartAdvert<APIKeywordsResponse>
                                (model, postData, AdvertApiTypeEnum.keywords, campaignType);
                                // On this path success is judged by the code field, compared
                                // without regard to case.
                                if (Itemresponse != null && Itemresponse.code != null && Itemresponse.code.ToLower() == "success")
                                {
                                    // Accepted keyword changes are recorded under the "keywords"
                                    // type name, so they stay separate from target rows handled
                                    // above.
                                    if (req.Targets.State != StatusEnum.None)
                                    {
                                        UpdateAdKeywords("state", req.ProfileId, req.CampaignId, req.keywordId
                                            , this.tokenResponse.UserID, req.Targets.State.ToString(), KeywordsDTO.State, AdvertApiTypeEnum.keywords.ToString()
                                            , req.platformType);


                                    }
                                    if (StringHelper.IsNotNull(req.Targets.Bid))
                                    {
                                        UpdateAdKeywords("bid", req.ProfileId, req.CampaignId, req.keywordId
                                            , this.tokenResponse.UserID, req.Targets.Bid, KeywordsDTO.Bid.ToString()
                                            , AdvertApiTypeEnum.keywords.ToString(), req.platformType);
                                    }
                                }
                                else
                                {
                                    response.IsSuccess = false;
                                    response.MessageData = "亚马逊接口失败:" + JsonConvert.SerializeObject(Itemresponse);
                                }
                            }
                        }
                        else
                        {
                            // Reached when either the campaign or the keyword row is missing. The
                            // API is never called in that case.
                            response.IsSuccess = false;
                            response.MessageData = "没有找到此操作对象";
                        }
                        break;
                    }

                // Any operation type other than Add or Update is rejected without touching the API
                // or the database.
                default:
                    response.IsSuccess = false;
                    response.MessageData = "操作广告组类型参数不符合";

                    break;
            }
            return response;
        }

        /// <summary>
        /// Creates keywords in one ad group, one for every query and match type pair. For example,
        /// two queries that each list exact and broad yield up to four keywords. A pair that
        /// CheckKeywordsHadExists reports as already present is skipped. The batch is always posted
        /// as sponsored products, and adGroupId and CampaignId must be numeric.
        /// </summary>
        public AdvertBaseBussinessResponse BatchAddKeywords(BatchAddKeywordsReq req)
        {
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
            response.IsSuccess = true;
            List<CreateKeywords> listKeyWords = new List<CreateKeywords>();
            Amazon_AdAccount adclient = GetAccountAndServiceUrlByProfileId(req.ProfileId);

            foreach (var item in req.KeyWords)
            {
                foreach (string matchtype in item.MatchtypeList)
                {
                    // Only pairs not already stored are sent. If every pair exists, the list stays
                    // empty and the method ends with the already-exists message further down.
                    if (CheckKeywordsHadExists(long.Parse(req.adGroupId), item.Query, matchtype) == false)
                    {
                        CreateKeywords itemKeyWords = new CreateKeywords();
                        itemKeyWords.adGroupId = long.Parse(req.adGroupId);
                        itemKeyWords.campaignId = long.Parse(req.CampaignId);
                        itemKeyWords.keywordText = item.Query;
                        // New keywords are always created enabled; the request cannot choose their
                        // starting state.
                        itemKeyWords.state = StatusEnum.enabled.ToString();
                        itemKeyWords.matchType = matchtype.ToString();
                        // The bid is optional per query and is shared by all of that query's match
                        // types. When it is blank, the bid stays unset, so Amazon receives no bid
                        // for it.
                        if (StringHelper.IsNotNull(item.Bid))
                        {
                            itemKeyWords.bid = decimal.Parse(item.Bid);
                        }

                        listKeyWords.Add(itemKeyWords);
                    }
                }
            }

            // The request is sent only when at least one new pair remains after the existence
            // checks.
            if (listKeyWords.Count > 0)
            {
                string postData = JsonConvert.SerializeObject(listKeyWords
                                       , Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // All keywords go out in a single call, and one reply entry is expected per
                // keyword. The loop below pairs reply i with listKeyWords[i] purely by position,
                // so the replies are taken to be in request order.
                List<APIKeywordsResponse> listItemresponse = AdvertAPIBussiness.UpdatePartAdvertList<APIKeywordsResponse>(adclient, postData, AdvertApiTypeEnum.keywords, CampaignTypeEnum.sp);
                List<ExcuteData> listExcute = new List<ExcuteData>();
                List<object> itemKeyWord = new List<object>();
                for (int i = 0; i < listItemresponse.Count; i++)
                {
                    CreateKeywords item = listKeyWords[i];
                    // Success is detected by upper-casing and trimming the reply code. The id
                    // Amazon assigned is then parsed to long and stored on the item before
                    // AddKeywords builds the insert for it.
                    if (listItemresponse[i].code.ToUpper().Trim() == "SUCCESS")
                    {
                        item.keywordId = long.Parse(listItemresponse[i].keywordId);
                        //广告组本身是不带匹配词功能的添加
                        listExcute.Add(AddKeywords(item, req.ProfileId, this.tokenResponse.UserID));
                        //用于记录日志提示
                        string matchtypeStr = item.matchType;

                        // Builds the log label: exact, phrase and broad are replaced with their
                        // resource text, matched case-insensitively after trimming. Any other
                        // match type is logged as sent.
                        if (listKeyWords[i].matchType.ToLower().Trim() == "exact")
                        {
                            matchtypeStr = QUASATOR.Common.ResourceConfigHelper.GetResourceConfig("Exact");
                        }
                        if (listKeyWords[i].matchType.ToLower().Trim() == "phrase")
                        {
                            matchtypeStr = QUASATOR.Common.ResourceConfigHelper.GetResourceConfig("Phrase");
                        }
                        if (listKeyWords[i].matchType.ToLower().Trim() == "broad")
                        {
                            matchtypeStr = QUASATOR.Common.ResourceConfigHelper.GetResourceConfig("Broad");
                        }

                        //记录日志
                        AdvertSystemLog(tokenResponse.UserID, "",
                                     "",
                                   "添加" + matchtypeStr,
                                  req.ProfileId, item.keywordId.ToString(), QUASATOR.Model.Enum.AmazonPPC.AdvertApiTypeEnum.keywords);


                    }
                    else
                    {
                        // For each rejected keyword the caller gets its text and a reason. The
                        // reason is taken from description, falling back to details when
                        // description is empty.
                        itemKeyWord.Add(new { keywordText = item.keywordText, msg = StringHelper.NullToString(listItemresponse[i].description, StringHelper.NullToString(listItemresponse[i].details)) });
                    }
                }

                // A partial failure sets IsSuccess to false and returns a JSON array of the
                // rejected keywords. The accepted ones are still saved by the next step.
                if (itemKeyWord.Count > 0)
                {
                    response.IsSuccess = false;
                    response.MessageData = JsonConvert.SerializeObject(itemKeyWord);
                }
                // All queued inserts run together in one call after the loop, so no row is written
                // until every reply has been examined.
                QUASATOR.DAL.ExcuteData.ExecuteSqls(listExcute, QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "该数据已经存在";
            }

            return response;
        }

        /// <summary>
        /// 批量添加否定词
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AdvertBaseBussinessResponse BatchAddNegativeKeywords(BatchAddNegativeKeywordsReq req)
        {
            // Creates negative keywords, one per request entry, each with its own match type.
            // Unlike BatchAddKeywords, this method does no existence check. The endpoint comes
            // from req.advertApiTypeEnum. adGroupId is attached only when that type is
            // negativeKeywords and an ad group id is given; otherwise items carry just the
            // campaign id.
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse() { IsSuccess = true };
            List<CreateKeywords> listKeyWords = new List<CreateKeywords>();
            Amazon_AdAccount adclient = GetAccountAndServiceUrlByProfileId(req.ProfileId);

            foreach (var item in req.KeyWords)
            {
                CreateKeywords itemKeyWords = new CreateKeywords();
                itemKeyWords.campaignId = long.Parse(req.CampaignId);
                itemKeyWords.keywordText = item.Query;
                itemKeyWords.state = StatusEnum.enabled.ToString();
                itemKeyWords.matchType = item.Matchtype;
                if (req.advertApiTypeEnum == AdvertApiTypeEnum.negativeKeywords && StringHelper.IsNotNull(req.adGroupId))
                {
                    itemKeyWords.adGroupId = long.Parse(req.adGroupId);
                }
                listKeyWords.Add(itemKeyWords);
            }

            // Because no entries are filtered out, this list is empty only when req.KeyWords is
            // empty, which returns the already-exists message.
            if (listKeyWords.Count > 0)
            {
                string postData = JsonConvert.SerializeObject(listKeyWords
                                       , Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // The endpoint follows the request's API type, but the campaign type is always
                // sent as sponsored products.
                List<APIKeywordsResponse> listItemresponse = AdvertAPIBussiness.UpdatePartAdvertList<APIKeywordsResponse>(adclient, postData, req.advertApiTypeEnum, CampaignTypeEnum.sp);
                List<ExcuteData> listExcute = new List<ExcuteData>();
                List<object> itemKeyWord = new List<object>();
                // Replies are matched to keywords by index, the same way as in BatchAddKeywords,
                // and accepted items get the Amazon id before their insert is queued.
                for (int i = 0; i < listItemresponse.Count; i++)
                {
                    CreateKeywords item = listKeyWords[i];
                    if (listItemresponse[i].code.ToUpper().Trim() == "SUCCESS")
                    {
                        item.keywordId = long.Parse(listItemresponse[i].keywordId);
                        //广告组本身是不带匹配词功能的添加
                        listExcute.Add(AddKeywords(item, req.ProfileId, this.tokenResponse.UserID));

                        //用于记录日志提示
                        string matchtypeStr = ResourceConfigHelper.GetResourceConfig("Negative");

                        if (listKeyWords[i].matchType.ToLower().Trim() == "negativeexact")
                        {
                            matchtypeStr = QUASATOR.Common.ResourceConfigHelper.GetResourceConfig("NegativeExact");
                        }
                        if (listKeyWords[i].matchType.ToLower().Trim() == "negativephrase")
                        {
                            matchtypeStr = QUASATOR.Common.ResourceConfigHelper.GetResourceConfig("NegativePhrase");
                        }

                        //记录日志
                        AdvertSystemLog(tokenResponse.UserID, "",
                                     "",
                                   "添加" + matchtypeStr,
                                  req.ProfileId, item.keywordId.ToString(), req.advertApiTypeEnum);


                    }
                    else
                    {
                        // Rejected negatives are reported with their text and Amazon's
                        // description, or its details when the description is empty.
                        itemKeyWord.Add(new { keywordText = item.keywordText, msg = StringHelper.NullToString(listItemresponse[i].description, StringHelper.NullToString(listItemresponse[i].details)) });
                    }
                }

                // As with positive keywords, any rejection marks the whole response as failed, but
                // accepted negatives are still inserted.
                if (itemKeyWord.Count > 0)
                {
                    response.IsSuccess = false;
                    response.MessageData = JsonConvert.SerializeObject(itemKeyWord);
                }
                // The queued inserts for the accepted negatives run in one batch against the
                // decrypted connection string.
                QUASATOR.DAL.ExcuteData.ExecuteSqls(listExcute, QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));
            }
            else
            {
                response.IsSuccess = false;
                response.MessageData = "该数据已经存在";
            }

            return response;
        }
    }
}
