/*
 * Handles sign-in and session removal through three POST actions that call the inherited
 * authBussiness and report each outcome as a numeric MessageCode in a ReturnResponse. Login checks
 * its input before calling the business layer, LogOut acts on the Token header of the current
 * request, and ClearToken acts on a user ID sent in the body.
 */
using QUASATOR.Business;
using QUASATOR.Business.Request;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.Redis;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class AuthController : BaseController
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        [HttpPost]
        public IHttpActionResult Login(LoginRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            // When StringHelper.IsNull flags the user ID or the password, code 4002 is returned
            // and authBussiness.Login is never called.
            if (StringHelper.IsNull(request.UserID) || StringHelper.IsNull(request.PassWord))
            {
                returnResponse.MessageCode = 4002;
                return returnResponse.GetResponse();
            }
            LoginReq reqData = new LoginReq();
            reqData.PassWord = request.PassWord;
            reqData.UserID = request.UserID;
            BaseResponse response = authBussiness.Login(reqData);
            // A null result from Login is reported as 2001; any non-null BaseResponse is returned
            // as Data with code 2000.
            if (response != null)
            {
                returnResponse.MessageCode = 2000;
                returnResponse.Data = response;
            }
            else
            {
                returnResponse.MessageCode = 2001;
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult LogOut(BaseRequest request)
        {
            ReturnResponse<string> returnResponse = new ReturnResponse<string>();
            bool result = authBussiness.LogOut(Token());

            // Code 2000 is set whatever bool LogOut returns.
            returnResponse.MessageCode = 2000;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 清除token(测试)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ClearToken(LoginRequest request)
        {
            ReturnResponse<string> returnResponse = new ReturnResponse<string>();
            // Code 2001 covers a null body, an empty user ID and a ClearUserToken call that
            // returns false. On success, MessageCode keeps whatever value ReturnResponse starts
            // with.
            if (request != null && StringHelper.IsNotNull(request.UserID))
            {
                if (!authBussiness.ClearUserToken(request.UserID))
                {
                    returnResponse.MessageCode = 2001;
                }
            }
            else
            {
                returnResponse.MessageCode = 2001;
            }
            return returnResponse.GetResponse();
        }
    }
}
