/*
 * Exposes POST endpoints for time-step ad adjustment rules: list queries, a detail list, the
 * distinct users who entered valid rules, and switching the IsValid attribute of rules or rule
 * details. Each action first resolves the caller's token through the inherited authBussiness and
 * throws TokenException when none comes back. It then checks the required ID list, maps the web
 * request onto a business-layer request with EntityMapper, and passes it to an
 * AdvertAdjustmentRulesBussiness built for that call from the token. The business result or
 * outcome code goes into a ReturnResponse, and GetResponse turns it into the HTTP result.
 */
using QUASATOR.Business;
using QUASATOR.Business.AmazonPPC;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using QUASATOR.WebApi.Models.Request.AmazonPPC.TimeRules;
using QUASATOR.WebApi.Models.Response;
using System.Collections.Generic;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Every action under this prefix is a POST guarded by ModulePrivilegeAuthorize with the same
    /// module ID, so changing the ID on one action does not change the others.
    /// </summary>
    [RoutePrefix("api/web/ppc")]
    public class AdvertAdjustmentRulesController : BaseController
    {
        /// <summary>
        /// 查询时间阶梯规则列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("time/queryruleslist")]
        [ModulePrivilegeAuthorize(ModulesID = "310501")]
        [HttpPost]
        public IHttpActionResult QueryTimeAdjustmentRulesList(QueryTimeAdjustmentRulesListRequest request)
        {
            ReturnResponse<BaseDataListResponse<QueryTimeAdjustmentRulesResponse>> response = new ReturnResponse<BaseDataListResponse<QueryTimeAdjustmentRulesResponse>>();
            // The token lookup comes before any request field is read, so a caller without a valid
            // token gets TokenException even when the body is malformed.
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // A missing or empty ProfileIdList ends the call with message code 4004 and no Data,
            // so the business layer never runs this query without profiles.
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                response.MessageCode = 4004;
                return response.GetResponse();
            }
            // EntityMapper converts the web request model into the business-layer request type
            // that AdvertAdjustmentRulesBussiness accepts.
            QueryTimeAdjustmentRulesListReq queryReq = request.EntityMapper<QueryTimeAdjustmentRulesListReq, QueryTimeAdjustmentRulesListRequest>();
            // The business object is created per request with the resolved token rather than
            // shared between calls.
            AdvertAdjustmentRulesBussiness bussiness = new AdvertAdjustmentRulesBussiness(token);
            BaseDataListResponse<QueryTimeAdjustmentRulesResponse> resp = bussiness.QueryTimeAdjustmentRulesList(queryReq);
            response.Data = resp;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询时间阶梯规则列表(详情)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("time/queryrulesdetaillist")]
        [ModulePrivilegeAuthorize(ModulesID = "310501")]
        [HttpPost]
        public IHttpActionResult QueryTimeAdAdjustmentRulesDetailList(QueryTimeAdAdjustmentRulesDetailListRequest request)
        {
            ReturnResponse<BaseDataListResponse<QueryTimeAdAdjustmentRulesDetailListResponse>> response = new ReturnResponse<BaseDataListResponse<QueryTimeAdAdjustmentRulesDetailListResponse>>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Same profile guard as the list query: no profiles gives 4004 before any mapping or
            // business call.
            if (request.ProfileIdList == null || request.ProfileIdList.Count == 0)
            {
                response.MessageCode = 4004;
                return response.GetResponse();
            }
            QueryTimeAdAdjustmentRulesDetailListReq queryReq = request.EntityMapper<QueryTimeAdAdjustmentRulesDetailListReq, QueryTimeAdAdjustmentRulesDetailListRequest>();
            AdvertAdjustmentRulesBussiness bussiness = new AdvertAdjustmentRulesBussiness(token);
            BaseDataListResponse<QueryTimeAdAdjustmentRulesDetailListResponse> resp = bussiness.QueryTimeAdAdjustmentRulesDetailList(queryReq);
            response.Data = resp;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询时间阶梯规则录入人列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("time/queryrulesinputuseridlist")]
        [ModulePrivilegeAuthorize(ModulesID = "310501")]
        [HttpPost]
        public IHttpActionResult QueryTimeAdjustmentRulesInputUserIDList(BaseRequest request)
        {
            ReturnResponse<BaseDataListResponse<InputUserIDResponse>> response = new ReturnResponse<BaseDataListResponse<InputUserIDResponse>>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Unlike the other actions, this one queries the rules table directly: BaseBLL is
            // opened on the token's connection string after ToDBConneactionDESDecrype, so the
            // query runs against the database tied to the caller's token.
            BaseBLL<Amazon_AdTimeAdjustmentRules> baseBLL = new BaseBLL<Amazon_AdTimeAdjustmentRules>(token.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Data is assigned before the query so that List can be set on it on the next step.
            response.Data = new BaseDataListResponse<InputUserIDResponse>();
            List<SqlSugar.IConditionalModel> conModels = new List<SqlSugar.IConditionalModel>();
            // Only rows whose IsValid field equals "1" are included in the grouping.
            conModels.Add(new SqlSugar.ConditionalModel() { ConditionalType = SqlSugar.ConditionalType.Equal, FieldName = "IsValid", FieldValue = "1" });
            // Grouping on InputUserID yields one row per InputUserID value among the valid rules;
            // ToDataList turns those rows into InputUserIDResponse items.
            response.Data.List = baseBLL.GetObjectListGroupBy(conModels, s => s.InputUserID, "InputUserID").ToDataList<InputUserIDResponse>();
            return response.GetResponse();
        }

        /// <summary>
        /// 操作时间阶梯规则属性(IsValid)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("time/operaterulesattribute")]
        [ModulePrivilegeAuthorize(ModulesID = "310501")]
        [HttpPost]
        public IHttpActionResult OperateTimeAdjustmentRulesAttribute(OperateTimeAdjustmentRulesAttributeRequest request)
        {
            ReturnResponse<bool> response = new ReturnResponse<bool>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // A missing or empty RuleIDList returns code 4002 with a message before any mapping or
            // business call.
            if (request.RuleIDList == null || request.RuleIDList.Count == 0)
            {
                response.MessageCode = 4002;
                response.MessageContent = "操作数据不能为空";
                return response.GetResponse();
            }
            OperateTimeAdjustmentRulesAttributeReq operateReq = request.EntityMapper<OperateTimeAdjustmentRulesAttributeReq, OperateTimeAdjustmentRulesAttributeRequest>();
            AdvertAdjustmentRulesBussiness bussiness = new AdvertAdjustmentRulesBussiness(token);
            bool result = bussiness.OperateTimeAdjustmentRulesAttribute(operateReq);
            // The business layer's boolean is the only outcome signal: true becomes message code
            // 2000 and false becomes 2001, while Data keeps its default.
            if (result)
            {
                response.MessageCode = 2000;
            }
            else
            {
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 操作时间阶梯规则详细属性(IsValid)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("time/operaterulesdetailattribute")]
        [ModulePrivilegeAuthorize(ModulesID = "310501")]
        [HttpPost]
        public IHttpActionResult OperateAdAdjustmentRulesDetailAttribute(OperateAdAdjustmentRulesDetailAttributeRequest request)
        {
            ReturnResponse<bool> response = new ReturnResponse<bool>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            if (request.RuleDetailIDList == null || request.RuleDetailIDList.Count == 0)
            {
                response.MessageCode = 4002;
                response.MessageContent = "操作数据不能为空";
                return response.GetResponse();
            }
            // result starts false, so any path that skips the business call reports 2001.
            bool result = false;
            OperateAdAdjustmentRulesDetailAttributeReq operateReq = request.EntityMapper<OperateAdAdjustmentRulesDetailAttributeReq, OperateAdAdjustmentRulesDetailAttributeRequest>();
            // Only the Del operate type reaches the business layer; for any other OperateType no
            // change is attempted and the response carries 2001.
            if (request.OperateType == BaseOperateTypeEnum.Del)
            {
                AdvertAdjustmentRulesBussiness bussiness = new AdvertAdjustmentRulesBussiness(token);
                result = bussiness.OperateAdAdjustmentRulesDetailAttribute(operateReq);
            }
            if (result)
            {
                response.MessageCode = 2000;
            }
            else
            {
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }
    }
}
