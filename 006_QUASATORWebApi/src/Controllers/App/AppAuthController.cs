/*
 * Handles app sign-in and sign-out: password login, password-free login through an external
 * verification service, and logout. Both login routes share one Redis list per client host address
 * that counts failed attempts. Once that list holds more than 100 entries, the address is refused
 * before any credentials are checked. Each failure pushes an entry and renews a 30-minute expiry.
 * Successful logins hand the token-bearing BaseResponse back to the app and write an info log with
 * the password masked.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Request;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Response;
using System;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.App
{
    /// <summary>
    /// 鉴权
    /// </summary>
    [RoutePrefix("api/app/auth")]
    public class AppAuthController : AppBaseController
    {
        /// <summary>
        /// 登录用户小赛邮箱账户登录（正式）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("login")]
        [AllowAnonymous]
        public IHttpActionResult Login(LoginRequest request)
        {
            ReturnResponse<BaseResponse> ret = new ReturnResponse<BaseResponse>();

            // Missing user ID or password returns 4002 at once, so a malformed request never
            // reaches Redis or the failure counter.
            if (StringHelper.IsNull(request.UserID) || StringHelper.IsNull(request.PassWord))
            {
                ret.MessageCode = 4002;
                return ret.GetResponse();
            }
            // This is checked before the credentials, so while an address is blocked even a
            // correct password gets 2102. The list only empties when its 30-minute expiry lapses;
            // a successful login does not clear it.
            if (redisHelper.ListLength("App:LoginError:" + HttpHelper.GetHostAddress()) > 100)
            {
                ret.MessageCode = 2102;
                return ret.GetResponse();
            }

            // LoginReq is the business-layer request; NullToString stops a missing DeviceInfoJson
            // from reaching AppLogin as null.
            LoginReq req = new LoginReq();
            req.PassWord = request.PassWord;
            req.UserID = request.UserID;
            req.DeviceID = request.DeviceID;
            req.PushID = request.PushID;
            req.Platform = request.Platform;
            req.DeviceInfoJson = StringHelper.NullToString(request.DeviceInfoJson);

            // AppLogin signals failure by returning null; any non-null result is treated as a
            // successful login carrying the new token.
            BaseResponse result = authBussiness.AppLogin(req);//登录
            if (result != null)//登录成功
            {
                // The token is resolved again only so that the log entry records who logged in.
                TokenResponse token = authBussiness.GetAppTokenResponse(result.Token);

                // The password is masked only after AppLogin has used it, and before req is
                // serialized into the log.
                req.PassWord = "******";
                LogHelper.LogAppInfo(base.Request.RequestUri.AbsoluteUri, token, ModuNameTypeEnum.AppAuth, "login", JsonConvert.SerializeObject(req), 0);

                ret.MessageCode = 2000;
                ret.Data = result;
            }
            else//登录失败
            {
                // Each failure adds the attempted user ID. Because the expiry is reset to 30
                // minutes on every failure, the counter lives until 30 minutes after the latest
                // failure. For example, 101 failures spread over hours, each within 30 minutes of
                // the last, block the address.
                redisHelper.ListLeftPush("App:LoginError:" + HttpHelper.GetHostAddress(), req.UserID);
                redisHelper.KeyExpire("App:LoginError:" + HttpHelper.GetHostAddress(), new TimeSpan(0, 30, 0));

                req.PassWord = "******";
                LogHelper.LogAppInfo(base.Request.RequestUri.AbsoluteUri, new TokenResponse { UserID = req.UserID }, ModuNameTypeEnum.AppAuth, "用户名或密码错误", JsonConvert.SerializeObject(req), 0);
                ret.MessageCode = 2101;
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 免密登录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("nosecretlogin")]
        [AllowAnonymous]
        public IHttpActionResult NoSecretLogin(LoginRequest request)
        {
            ReturnResponse<BaseResponse> ret = new ReturnResponse<BaseResponse>();

            // Password-free login needs both the third-party access token and its user ID; either
            // one missing returns 4002.
            if (StringHelper.IsNull(request.NoSecretAccessToken) || StringHelper.IsNull(request.NoSecretUserID))
            {
                ret.MessageCode = 4002;
                return ret.GetResponse();
            }
            // The key is the same one Login uses, so failures on either route count toward the
            // same 100-entry limit.
            if (redisHelper.ListLength("App:LoginError:" + HttpHelper.GetHostAddress()) > 100)
            {
                ret.MessageCode = 2102;
                return ret.GetResponse();
            }

            // Serialized by Json.NET as {"accessToken":…,"uid":…}, the body the verification
            // service receives.
            var tempreq = new
            {
                accessToken = request.NoSecretAccessToken,
                uid = request.NoSecretUserID
            };

            LoginReq req = new LoginReq();

            try
            {
                // The service address comes from the AppNoSecretUrl setting, and the JSON reply is
                // read as AppNoSecretResponse.
                var noSecretModel = HttpClientHelper.PostResponse<AppNoSecretResponse>(SettingConfigHelper.GetSettingConfig("AppNoSecretUrl"), JsonConvert.SerializeObject(tempreq), "application/json");

                // Only a reply whose Data.code is 0 is accepted. The phone number it returns
                // becomes the user ID, and IsNoSecret tells AppLogin that no password is supplied.
                if (noSecretModel != null && noSecretModel.Data != null && noSecretModel.Data.code == 0)
                {
                    req.IsNoSecret = true;
                    req.UserID = noSecretModel.Data.phoneNumber;
                    req.DeviceID = request.DeviceID;
                    req.PushID = request.PushID;
                    req.Platform = request.Platform;
                    req.DeviceInfoJson = StringHelper.NullToString(request.DeviceInfoJson);

                    BaseResponse result = authBussiness.AppLogin(req);//登录
                    if (result != null)//登录成功
                    {
                        TokenResponse token = authBussiness.GetAppTokenResponse(result.Token);

                        req.PassWord = "******";
                        LogHelper.LogAppInfo(base.Request.RequestUri.AbsoluteUri, token, ModuNameTypeEnum.AppAuth, "NoSecretLogin", JsonConvert.SerializeObject(req), 0);

                        ret.MessageCode = 2000;
                        ret.Data = result;
                    }
                    else//登录失败
                    {
                        // An unknown account counts as a failed attempt in the shared counter and
                        // returns 2104. A rejected token instead returns 2103 and adds nothing to
                        // the counter.
                        redisHelper.ListLeftPush("App:LoginError:" + HttpHelper.GetHostAddress(), req.UserID);
                        redisHelper.KeyExpire("App:LoginError:" + HttpHelper.GetHostAddress(), new TimeSpan(0, 30, 0));

                        LogHelper.LogAppInfo(base.Request.RequestUri.AbsoluteUri, new TokenResponse { UserID = req.UserID }, ModuNameTypeEnum.AppAuth, "账户不存在", JsonConvert.SerializeObject(req), 0);
                        ret.MessageCode = 2104;
                    }
                }
                else
                {
                    ret.MessageCode = 2103;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the HTTP call, deserialization or AppLogin, is
                // reported through MessageContent. MessageCode keeps whatever ReturnResponse set
                // when it was created.
                ret.MessageContent = ex.Message;
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("logout")]
        public IHttpActionResult LogOut(BaseRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            // The token comes from the current request. AppLogOut's result is not checked, so the
            // reply is 2000 either way.
            bool result = authBussiness.AppLogOut(Token());
            ret.MessageCode = 2000;
            return ret.GetResponse();
        }
    }

}
