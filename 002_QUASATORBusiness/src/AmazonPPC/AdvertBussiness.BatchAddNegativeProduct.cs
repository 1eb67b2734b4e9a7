/*
 * Turns a list of product ASINs into negative product targets for one ad group and submits them to
 * the advertising API in one call. It then reads back the group's negative targets and writes to
 * the database those whose ids appear in the submission results. Sponsored Products (sp) clauses
 * carry both campaign and ad group ids, while Sponsored Display (sd) clauses carry only the ad
 * group id. Exceptions raised while reading back a group, along with error descriptions from
 * failed results, are collected into one list. That list is returned serialized in MessageData and
 * marks the response as failed.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.AmazonPPC
{
    /// <summary>
    /// 广告管理-
    /// </summary>
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// 批量否定商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AdvertBaseBussinessResponse BatchAddNegativeProduct(BatchAddNegativeProductReq req)
        {
            // Starts as success; only an empty clause list or collected errors turn it false.
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
            response.IsSuccess = true;
            BaseBLL<Amazon_AdKeywords> noTranBLL = new BaseBLL<Amazon_AdKeywords>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            List<TargetingClause> targetList = new List<TargetingClause>();
            // The account found for the profile id is passed to each API call below.
            Amazon_AdAccount account = GetAccountAndServiceUrlByProfileId(req.ProfileId);
            // Each QueryList entry becomes one clause with a single asinSameAs expression;
            // campaign types other than sp and sd add nothing, which leads to the else branch at
            // the end.
            foreach (var item in req.QueryList)
            {
                if (req.CampaignType == CampaignTypeEnum.sp)
                {
                    // long.Parse throws on a non-numeric adGroupId or CampaignId, and nothing here
                    // catches it, so a malformed id aborts the batch before any API call.
                    targetList.Add(new TargetingClause()
                    {
                        adGroupId = long.Parse(req.adGroupId),
                        campaignId = long.Parse(req.CampaignId),
                        expressionType = "manual",
                        state = StatusEnum.enabled.ToString(),
                        expression = new List<Model.AmazonPPC.APIEntity.Request.TargetsExpression>() { new Model.AmazonPPC.APIEntity.Request.TargetsExpression() { type = "asinSameAs", value = item } }
                    });
                }
                else if (req.CampaignType == CampaignTypeEnum.sd)
                {
                    // SD clauses leave campaignId unset.
                    targetList.Add(new TargetingClause()
                    {
                        adGroupId = long.Parse(req.adGroupId),
                        expressionType = "manual",
                        state = StatusEnum.enabled.ToString(),
                        expression = new List<Model.AmazonPPC.APIEntity.Request.TargetsExpression>() { new Model.AmazonPPC.APIEntity.Request.TargetsExpression() { type = "asinSameAs", value = item } }
                    });
                }
            }
            if (targetList.Count > 0)
            {
                // Null properties are dropped from the payload rather than sent as null.
                var tagetjson = JsonConvert.SerializeObject(targetList, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // One call submits every clause; each returned entry carries the code and targetId
                // that the loops below use.
                List<APITargetsResponse> updateTargetResult = AdvertAPIBussiness.UpdatePartAdvertList<APITargetsResponse>(account, tagetjson, req.advertApiTypeEnum, req.CampaignType);
                List<ExcuteData> dataList = new List<ExcuteData>();
                List<object> errrolist = new List<object>();
                if (req.CampaignType == CampaignTypeEnum.sp)
                {
                    // All clauses take their ids from the request, so grouping yields a single
                    // campaign and ad group pair and one read-back.
                    foreach (var r in targetList.GroupBy(g => new { g.campaignId, g.adGroupId }).Distinct().Select(s => new TargetingClause { campaignId = s.Key.campaignId, adGroupId = s.Key.adGroupId }).ToList())
                    {
                        try
                        {
                            // Cleared per group so each ExecuteSqls call writes only that group's
                            // matches.
                            dataList.Clear();
                            var result = AdvertAPIBussiness.GetAdNegativeTargetsForGroup(account, req.ProfileId, r.campaignId, r.adGroupId.Value);
                            foreach (var item in updateTargetResult)
                            {
                                foreach (var Target in result)
                                {
                                    // For sp, a read-back target is stored whenever its id appears
                                    // in the submission results, whatever that result's code is.
                                    if (item.targetId == Target.targetId)
                                    {
                                        dataList.Add(AddTargets(Target, req.ProfileId, "negativetargets"));
                                    }
                                }
                            }
                            if (dataList.Count > 0) { ExcuteData.ExecuteSqls(dataList, tokenResponse.DBconnstr.ToDBConneactionDESDecrype()); }
                        }
                        catch (ApiException ex)
                        {

                            // An ApiException for one group is logged and recorded, but it does
                            // not stop the other groups or the result loop below.
                            LogHelper.LogWaring("BatchAddNegativeProduct", tokenResponse, ModuNameTypeEnum.Advert, "批量否定商品", "req=" + JsonConvert.SerializeObject(req) + ",spitem=" + JsonConvert.SerializeObject(r), ex, req.platformType);
                            errrolist.Add(ex.Message);
                        }
                    }
                    // Successful results are written to the system log with their target id;
                    // failed ones add their description to the error list.
                    foreach (var r in updateTargetResult) { if (r.code.ToLower() == "success") { AdvertSystemLog(tokenResponse.UserID, "", "", "添加sp否定商品ASIN:", req.ProfileId, r.targetId.ToString(), req.advertApiTypeEnum); } else { errrolist.Add(r.description.NullToString()); } }
                }
                if (req.CampaignType == CampaignTypeEnum.sd)
                {
                    // SD groups by ad group only, so the read-back receives no campaign id.
                    foreach (var r in targetList.GroupBy(g => new { g.adGroupId }).Distinct().Select(s => new TargetingClause { adGroupId = s.Key.adGroupId }).ToList())
                    {
                        try
                        {
                            dataList.Clear();
                            var result = AdvertAPIBussiness.GetAdNegativeTargetsForGroup(account, req.ProfileId, r.campaignId, r.adGroupId.Value);
                            foreach (var item in updateTargetResult)
                            {
                                foreach (var Target in result)
                                {
                                    // Unlike the sp branch, only results whose code is success are
                                    // matched and stored.
                                    if (item.code.ToLower() == "success")
                                    {
                                        if (item.targetId == Target.targetId)
                                        {
                                            dataList.Add(AddTargets(Target, req.ProfileId, "negativetargets"));
                                        }
                                    }
                                }
                            }
                            if (dataList.Count > 0) { ExcuteData.ExecuteSqls(dataList, tokenResponse.DBconnstr.ToDBConneactionDESDecrype()); }
                        }
                        catch (ApiException ex)
                        {

                            LogHelper.LogWaring("BatchAddNegativeProduct", tokenResponse, ModuNameTypeEnum.Advert, "批量否定商品", "req=" + JsonConvert.SerializeObject(req) + ",spitem=" + JsonConvert.SerializeObject(r), ex, req.platformType);
                            errrolist.Add(ex.Message);
                        }
                    }
                    foreach (var r in updateTargetResult) { if (r.code.ToLower() == "success") { AdvertSystemLog(tokenResponse.UserID, "", "", "添加sd否定商品ASIN:", req.ProfileId, r.targetId.ToString(), req.advertApiTypeEnum); } else { errrolist.Add(r.description.NullToString()); } }
                }
                // Any caught exception or failed result marks the whole response failed, even if
                // other targets were stored.
                if (errrolist.Count > 0)
                {
                    response.IsSuccess = false;
                    response.MessageData = JsonConvert.SerializeObject(errrolist);
                }
                ExcuteData.ExecuteSqls(dataList, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            }
            else
            {
                // Reached when QueryList is empty or the campaign type is neither sp nor sd; the
                // message is returned as is.
                response.IsSuccess = false;
                response.MessageData = "该数据已经存在";
            }
            return response;
        }
    }
}
