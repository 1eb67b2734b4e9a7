/*
 * Serves lookup lists for client drop-downs through POST routes under api/commonData. Each action
 * first resolves the request token through the authBussiness inherited from BaseController, and
 * throws TokenException when no session comes back. It then builds a CommonDataBussiness bound to
 * that token to fetch data. The developer list and the disable flag share one rule: a registered
 * account, or one holding privilege 601408, gets every developer in its company, while anyone else
 * gets only their own entry and a true flag.
 */
using QUASATOR.Business.CommonData;
using QUASATOR.Common.Method;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System.Collections.Generic;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.CommonData
{
    [RoutePrefix("api/commonData")]
    public class CommonDataController : BaseController
    {
        /// <summary>
        /// 旗帜列表
        /// </summary>
        /// <returns></returns>
        [Route("GetFlagList")]
        [HttpPost()]
        public IHttpActionResult GetFlagList()
        {
            var response = new ReturnResponse<BaseDataListResponse<DataValueDto>>();
            // A null lookup ends the action with TokenException instead of a response code;
            // nothing below runs.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            response.Data = new BaseDataListResponse<DataValueDto>();
            response.Data.List = new List<DataValueDto>();
            // This replaces the empty list set on the line above, but Data is still created first,
            // so the response always carries a Data wrapper.
            response.Data.List = new CommonDataBussiness(tokenResponse).GetFlagList();

            return response.GetResponse();
        }

        /// <summary>
        /// 产品分类
        /// </summary>
        /// <returns></returns>
        [Route("GetProductTypeList")]
        [HttpPost()]
        public IHttpActionResult GetProductTypeList()
        {
            var response = new ReturnResponse<BaseDataListResponse<SelectTreeDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            response.Data = new BaseDataListResponse<SelectTreeDto>();
            response.Data.List = new List<SelectTreeDto>();
            response.Data.List = new CommonDataBussiness(tokenResponse).GetProductTypeList();

            return response.GetResponse();
        }

        /// <summary>
        /// 开发员列表
        /// </summary>
        /// <returns></returns>
        [Route("GetDevpList")]
        [HttpPost()]
        public IHttpActionResult GetDevpList()
        {
            var response = new ReturnResponse<BaseDataListResponse<DataValueDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            response.Data = new BaseDataListResponse<DataValueDto>();
            response.Data.List = new List<DataValueDto>();
            // This condition must stay identical to the one in IsNeedDisableDevpList, or the list
            // and the disable flag will disagree. The query is limited by the token's CompanyID,
            // so no caller sees users of another company.
            if (tokenResponse.IsRegister || tokenResponse.authPrivilege.Contains("601408"))
            {
                //老板或者有管理权限的，才可以查询其他开发员的
                //开发员的部门是101002
                response.Data.List = new CommonDataBussiness(tokenResponse).GetUserList(tokenResponse.CompanyID.ToString(), "101002");
            }
            else
            {
                //非老板也没有管理权限，只能查询自己的
                List<DataValueDto> tempList = new List<DataValueDto>();
                DataValueDto tempOut = new DataValueDto();
                // Name carries the user ID and Value the user name, so a client reading this
                // single entry takes the ID from Name.
                tempOut.Name = tokenResponse.UserID;
                tempOut.Value = tokenResponse.UserName;
                tempList.Add(tempOut);
                response.Data.List = tempList;
            }

            return response.GetResponse();
        }

        /// <summary>
        /// 开发员列表，是否禁用
        /// </summary>
        /// <returns></returns>
        [Route("IsNeedDisableDevpDropList")]
        [HttpPost()]
        public IHttpActionResult IsNeedDisableDevpList()
        {
            // Data is true only when the caller is neither registered nor holds 601408. For
            // example, a plain staff member gets true and receives just the one-entry list from
            // GetDevpList.
            var response = new ReturnResponse<bool>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            // This is false for the register flag or privilege 601408, matching the branch in the
            // developer list.
            response.Data = tokenResponse.IsRegister || tokenResponse.authPrivilege.Contains("601408") ? false : true;

            return response.GetResponse();
        }
    }
}
