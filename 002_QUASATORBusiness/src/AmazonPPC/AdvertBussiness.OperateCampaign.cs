/*
 * Applies one batch operation to Amazon advertising campaigns, chosen by the request's
 * OperateType: creating a sponsored-products campaign, partially updating one campaign, or moving
 * several campaigns into portfolios. Each branch builds a JSON body, sends it through
 * AdvertAPIBussiness with the account found from the profile ID, and mirrors successful changes
 * into the local database and the system log. The user ID and connection string come from the
 * class's tokenResponse member. Failures set IsSuccess to false and return readable messages in
 * MessageData.
 */
using System;
using System.Collections.Generic;
using QUASATOR.Common;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using static QUASATOR.Business.AmazonPPC.AdvertBussiness;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model;
using SqlSugar;
using System.Web;
using QUASATOR.Model.Enum;


namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        #region 批量操作广告活动
        /// <summary>
        /// 批量操作广告活动
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AdvertBaseBussinessResponse OperateCampaign(OperateCampaignReq req)
        {
            // The response starts out successful, and each branch sets IsSuccess to false on a
            // failure, so an operation that changes nothing still reports success.
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
            string json = string.Empty;
            List<string> message = new List<string>();
            //获取对应广告账号的url和token
            Amazon_AdAccount accountinfo = GetAccountAndServiceUrlByProfileId(req.ProfileId);
            response.IsSuccess = true;

            // One CreateCampaign object is shared by both the create and update branches, and it
            // is always sent as a single-element list.
            CampaignResponse campaignResponse = null;
            CreateCampaign createCampaignSP = new CreateCampaign();
            List<CreateCampaign> campaigndata = new List<CreateCampaign>();

            switch (req.OperateType)
            {
                //创建
                case OperateTypeEnum.Add:
                   
                    // Only sp builds a create request. For sb or sd neither branch runs, so the
                    // method returns success with no API call and no Id set; any other type gets
                    // an error message.
                    if (req.campaignType == CampaignTypeEnum.sp)
                    {
                        // The portfolio is set only when supplied; it is converted to text and
                        // then to a long.
                        if (StringHelper.IsNotNull(req.campaignInfo.PortfolioId))
                        {
                            createCampaignSP.portfolioId = req.campaignInfo.PortfolioId.ToString().ToLong();
                        }
                        createCampaignSP.campaignType = req.campaignType.GetDescription();
                        createCampaignSP.name = req.campaignInfo.CampaginName;
                        if (req.campaignInfo.DailyBudget.HasValue)
                        {
                            createCampaignSP.dailyBudget = req.campaignInfo.DailyBudget.Value;
                        }
                        // The API takes dates as eight digits, year then month then day, so
                        // StartDate must be a string DateTime.Parse accepts or this throws.
                        createCampaignSP.startDate = DateTime.Parse(req.campaignInfo.StartDate).ToString("yyyyMMdd");
                        // A missing end date is sent as an empty string rather than omitted,
                        // because this branch serializes without ignoring nulls.
                        createCampaignSP.endDate = StringHelper.IsNotNull(req.campaignInfo.EndDate) ? DateTime.Parse(req.campaignInfo.EndDate).ToString("yyyyMMdd") : "";
                        createCampaignSP.state = req.campaignInfo.State.ToString();
                        createCampaignSP.targetingType = req.campaignInfo.TargetingType.ToString();
                        createCampaignSP.bidding = new CampaignBidStrategy();
                        createCampaignSP.bidding.strategy = req.campaignInfo.Strategy.ToString();
                        List<BidAdjustments> bidAdjustments = new List<BidAdjustments>();
                        // Both placement adjustments are always sent, top of search from
                        // Percentagehome and product page from Percentage, even when the caller
                        // left them unset.
                        BidAdjustments top = new BidAdjustments();
                        top.predicate = "placementTop";
                        top.percentage = req.campaignInfo.Percentagehome;
                        bidAdjustments.Add(top);
                        BidAdjustments detailPage = new BidAdjustments();
                        detailPage.predicate = "placementProductPage";
                        detailPage.percentage = req.campaignInfo.Percentage;
                        bidAdjustments.Add(detailPage);
                        createCampaignSP.bidding.adjustments = bidAdjustments;
                        campaigndata.Add(createCampaignSP);
                        json = Newtonsoft.Json.JsonConvert.SerializeObject(campaigndata);
                        campaignResponse = AdvertAPIBussiness.AddCampaign(accountinfo, json, req.campaignType);
                        // The result code is compared in upper case, so "success" in any casing
                        // passes. On failure the message uses description, with details given to
                        // NullToString as the fallback, and the method returns at once.
                        if (campaignResponse.code.ToUpper() != "SUCCESS")
                        {
                            response.IsSuccess = false;
                            message.Add("创建广告活动：" + req.campaignInfo?.CampaginName + ",错误：" + campaignResponse.description.NullToString(campaignResponse.details.NullToString()));
                            response.MessageData = message.ToSerializeObject();
                            return response;
                        }
                        // The ID returned by the API is copied onto the payload before
                        // AddCampaign, so the local row is keyed by the remote campaign ID.
                        createCampaignSP.campaignId = campaignResponse.campaignId;
                        response.Id = campaignResponse.campaignId;
                        AddCampaign(createCampaignSP, req.SellerID, req.ProfileId, tokenResponse.UserID);
                        AdvertSystemLog(tokenResponse.UserID, "", "", "创建", req.ProfileId, campaignResponse.campaignId.ToString(), AdvertApiTypeEnum.campaigns, req.platformType); //日志实体   

                    }
                    else if (req.campaignType != CampaignTypeEnum.sb && req.campaignType != CampaignTypeEnum.sd)
                    {
                        response.IsSuccess = false;
                        response.MessageData = "没有该活动类型可操作";
                    }
                    break;
                //修改
                case OperateTypeEnum.Update:
                    // Update fills only the fields the caller supplied, and zero counts as unset
                    // for State and Strategy. Serializing with NullValueHandling.Ignore later
                    // drops the rest, so the request is a partial update.
                    createCampaignSP.campaignId = req.campaignInfo.CampaignId.ToLong();
                    if (req.campaignInfo.CampaginName != null)
                    {
                        createCampaignSP.name = req.campaignInfo.CampaginName;
                    }
                    if (req.campaignInfo.State != 0)
                    {
                        createCampaignSP.state = req.campaignInfo.State.ToString();
                    }
                    if (!string.IsNullOrEmpty(req.campaignInfo.StartDate))
                    {
                        createCampaignSP.startDate = DateTime.Parse(req.campaignInfo.StartDate).ToString("yyyyMMdd");
                    }
                    if (req.campaignInfo.EndDate != null)
                    {
                        // When EndDate is the text "null", that text is sent unchanged rather than
                        // parsed as a date. Any other non-null value must parse as a date.
                        createCampaignSP.endDate = req.campaignInfo.EndDate.NullToString("null") == "null" ? "null" : DateTime.Parse(req.campaignInfo.EndDate).ToString("yyyyMMdd");
                    }
                    if (req.campaignInfo.Strategy != 0)
                    {
                        createCampaignSP.bidding = new CampaignBidStrategy();
                        createCampaignSP.bidding.strategy = req.campaignInfo.Strategy.ToString();
                    }
                    // The locally stored campaign decides which campaign type the update targets,
                    // so a row for CampaignId must exist. CampaignId must also parse as a long.
                    Amazon_AdCampaign campaign = new BaseBLL<Amazon_AdCampaign>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)).GetObject(u => u.CampaignId == long.Parse(req.campaignInfo.CampaignId));
                    // Sponsored-brands campaigns take the amount in budget, while the other types
                    // take it in dailyBudget.
                    if (campaign.CampaignType.ToLower() == CampaignTypeEnum.sb.GetDescription().ToLower())
                    {
                        if (req.campaignInfo.DailyBudget.HasValue)
                        {
                            createCampaignSP.budget = req.campaignInfo.DailyBudget.Value;
                        }
                    }
                    else
                    {
                        if (req.campaignInfo.DailyBudget.HasValue)
                        {
                            createCampaignSP.dailyBudget = req.campaignInfo.DailyBudget.Value;
                        }
                    }
                    campaigndata.Add(createCampaignSP);
                    json = Newtonsoft.Json.JsonConvert.SerializeObject(campaigndata, Newtonsoft.Json.Formatting.None,
                        new Newtonsoft.Json.JsonSerializerSettings
                        {
                            NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore //忽略空值
                        });

                    // The stored type text is matched without regard to case: sp and sd map to
                    // their enum values, and anything else is treated as sb.
                    campaignResponse = AdvertAPIBussiness.UpdatePartAdvert<CampaignResponse>(accountinfo, json, AdvertApiTypeEnum.campaigns, campaign.CampaignType.ToLower() == CampaignTypeEnum.sp.GetDescription().ToLower()
                      ? CampaignTypeEnum.sp : campaign.CampaignType.ToLower() == CampaignTypeEnum.sd.GetDescription().ToLower() ? CampaignTypeEnum.sd : CampaignTypeEnum.sb);
                    if (campaignResponse.code.ToUpper() != "SUCCESS")
                    {
                        response.IsSuccess = false;
                        message.Add("修改广告活动：" + campaign?.Name + ",错误：" + campaignResponse.description.NullToString(campaignResponse.details.NullToString()));
                        response.MessageData = message.ToSerializeObject();
                        return response;
                    }
                    // Local updates and logs run only after the API reports success. Each changed
                    // field is written separately, together with its previous stored value.
                    response.Id = campaignResponse.campaignId;
                    //添加系统操作日志
                    if (StringHelper.IsNotNull(req.campaignInfo.CampaginName))
                    {
                        UpdateAmazon_AdCampaign("name", req.campaignInfo.CampaginName, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.Name, req.platformType);
                    }
                    if (req.campaignInfo.State != 0)
                    {
                        UpdateAmazon_AdCampaign("state", req.campaignInfo.State, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.State, req.platformType);
                    }
                    if (StringHelper.IsNotNull(req.campaignInfo.StartDate))
                    {
                        UpdateAmazon_AdCampaign("startdate", req.campaignInfo.StartDate, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.StartDate.ToString(), req.platformType);
                    }
                    if (req.campaignInfo.EndDate != null)
                    {
                        UpdateAmazon_AdCampaign("enddate", req.campaignInfo.EndDate, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.EndDate.ToString(), req.platformType);
                    }
                    if (req.campaignInfo.DailyBudget.HasValue)
                    {
                        // The stored daily budget is logged as the old value even for
                        // sponsored-brands campaigns, whose amount went into budget.
                        UpdateAmazon_AdCampaign("dailybudget", req.campaignInfo.DailyBudget.Value, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.DailyBudget.ToString(), req.platformType);
                    }
                    if (req.campaignInfo.Strategy != 0)
                    {
                        UpdateAmazon_AdCampaign("strategy", req.campaignInfo.Strategy, req.ProfileId, req.campaignInfo.CampaignId, tokenResponse.UserID, campaign?.Strategy, req.platformType);
                    }
                   


                    break;
                // Each campaign in the list is sent as its own request, so one failure does not
                // stop the others. Errors collect in message and clear IsSuccess.
                case OperateTypeEnum.BindPortfolioIn:
                    //调整所属组合
                    foreach (var item in req.campaignIdList)
                    {
                        // The body is formatted by hand as a one-element JSON array, with both IDs
                        // inserted unquoted as numbers.
                        json = "[" + string.Format("{{\"campaignId\":{0},\"portfolioId\":{1}}}", item.CampaignId, item.PortfolioId) + "]";
                        APIResponseBase s = AdvertAPIBussiness.UpdatePartAdvert<APIResponseBase>(accountinfo, json, AdvertApiTypeEnum.campaigns, req.campaignType);
                        if (s.code.ToUpper() != "SUCCESS")
                        {
                            response.IsSuccess = false;
                            message.Add("活动名称：" + item.CampaignName + ",错误：" + s.description.NullToString(s.details.NullToString()));
                        }
                        else
                        {
                            // The local portfolio is changed only after the API succeeds. The log
                            // entry is written even when the database save then fails.
                            var dt = UpdateAmazon_AdAdCampaignPortfolioId(item.CampaignId, item.PortfolioId);
                            AdvertSystemLog(tokenResponse.UserID, item.OldPortfolioId, item.PortfolioId, "广告活动ID:" + item.CampaignId + ",组合ID：" + item.OldPortfolioId + "调整为：" + item.PortfolioId, req.ProfileId, item.CampaignId, AdvertApiTypeEnum.campaigns, req.platformType); //日志实体
                            if (!dt)
                            {
                                response.IsSuccess = false;
                                message.Add("活动名称：" + item.CampaignName + " ,保存数据库失败。");
                            }

                        }


                    }
                    // After the loop, the whole request and every collected message are logged as
                    // a warning, whether or not anything failed.
                    LogHelper.LogWaring("OperateCampaign", tokenResponse, ModuNameTypeEnum.Advert, "调整广告活动到组合",
                       req.ToJson(), message.ToJson());
                    // Here MessageData holds the message list itself, while the other branches
                    // store a serialized string or plain text.
                    response.MessageData = message;
                    break;
                default:
                    // Any operation type other than add, update or portfolio binding is rejected
                    // without calling the API.
                    response.IsSuccess = false;
                    response.MessageData = "操作活动类型参数不符合";
                    break;
            }
            return response;
        }
        #endregion


    }
}
