/*
 * Authenticates and authorizes Web API calls before the action runs, using the Token, _t and sign
 * request headers. Actions or controllers marked AllowAnonymous pass with no checks. All other
 * calls go through four checks in turn: the sign must decrypt with the configured key to exactly
 * the _t value, _t must be no more than 300 seconds behind current UTC time, the token must
 * resolve through AuthBussiness, and any ModulePrivilegeAuthorizeAttribute on the action must be
 * satisfied. Calls that pass then have their body logged. Each failure sets actionContext.Response
 * to a ReturnResponse code and returns, which keeps the action from running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Security.Cryptography;
using System.Text;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Enum.App;
using System.Reflection;
using System.IO;
using System.Collections.ObjectModel;
using QUASATOR.Business;
using QUASATOR.WebApi.Models;
using QUASATOR.Model.Response;
using QUASATOR.Model.Enum;

namespace QUASATOR.WebApi.Filters
{
    /// <summary>
    /// 身份校验和授权过滤
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class AppVerifyRequestAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Full name of this attribute's type, read once through reflection when the class
        /// initializes.
        /// </summary>
        private static string m_projectInfo = MethodBase.GetCurrentMethod().DeclaringType.FullName;

        /// <summary>
        /// 方法执行前执行
        /// </summary>
        /// <param name="actionContext"></param>
        /// <param name="cancellationToken"></param>
        public async override Task OnActionExecutingAsync(HttpActionContext actionContext, System.Threading.CancellationToken cancellationToken)
        {
            var token = string.Empty;
            var requestTime = string.Empty;
            var sign = string.Empty;
            // Header names read from the request; only the first value of each header is used, and
            // an absent header leaves its value empty.
            var accessTokenField = "Token";
            var timestampField = "_t";
            var signField = "sign";
            TokenResponse tokenResponse = null;
            string controllerName = actionContext.ControllerContext.ControllerDescriptor.ControllerName;
            // The controller name is mapped to ModuNameTypeEnum for the access log; a name that
            // Enum.Parse rejects leaves System.
            ModuNameTypeEnum moduName = ModuNameTypeEnum.System;
            try { moduName = (ModuNameTypeEnum)Enum.Parse(typeof(ModuNameTypeEnum), controllerName); }
            catch (Exception ex) { }
            //取得由API服务给的值

            if (actionContext.Request.Headers.Contains(timestampField))
            {
                requestTime = actionContext.Request.Headers.GetValues(timestampField).FirstOrDefault();
            }
            if (actionContext.Request.Headers.Contains(signField))
            {
                sign = actionContext.Request.Headers.GetValues(signField).FirstOrDefault();
            }
            if (actionContext.Request.Headers.Contains(accessTokenField))
            {
                token = actionContext.Request.Headers.GetValues(accessTokenField).FirstOrDefault();
            }

            // On failed model binding, the first error's message and its exception message are
            // passed to NullToString to build the 参数有误 response content.
            if (!actionContext.ModelState.IsValid)
            {
                string resultContent = QUASATOR.Common.StringHelper.NullToString(actionContext.ModelState.Values.First(p => p.Errors.Count > 0).Errors[0].ErrorMessage, actionContext.ModelState.Values.First(p => p.Errors.Count > 0).Errors[0].Exception?.Message);
                actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.参数有误, MessageContent = resultContent }.GetResponse());
            }

            // AllowAnonymous on the action or on its controller skips the signature, token and
            // privilege checks as well as the access log.
            if (actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any() || actionContext.ControllerContext.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
            {
                tokenResponse = new TokenResponse();
            }
            else
            {
                //签名验证开始
                int errorCode = 0;
                // Headers are checked in the order sign, _t, Token, so the first missing one
                // decides the code: a request with no sign and no token gets 101.
                if (string.IsNullOrEmpty(sign))
                {
                    errorCode = 101;
                }
                else if (string.IsNullOrEmpty(requestTime))
                {
                    errorCode = 102;
                }
                else if (string.IsNullOrEmpty(token))
                {
                    errorCode = 100;
                }
                if (errorCode > 0)
                {
                    actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = errorCode }.GetResponse());
                    return;
                }
                try
                {
                    // Ticks count 100 ns units, so subtracting the fixed offset from UTC ticks and
                    // dividing by 10,000,000 yields whole seconds; timelong is that count minus
                    // _t, e.g. 1,000,300 now against _t 1,000,000 gives 300 and is accepted, while
                    // 301 is rejected.
                    DateTime timeNow = System.DateTime.Now;   //当地时间

                    timeNow = timeNow.ToUniversalTime(); //转换成UTC时间

                    //校验时间
                    long timelong = ((timeNow.Ticks - 621355968000000000) / 10000000 - long.Parse(requestTime));

                    // The sign must decrypt with the SginKey setting to exactly the _t string,
                    // which ties the signature to that timestamp.
                    string source = AES256Cipher.AES_decrypt(sign, QUASATOR.Common.SettingConfigHelper.GetSettingConfig("SginKey"));
                    if (source != requestTime || timelong > 300)
                    {
                        actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = 102 }.GetResponse());
                        return;

                    }
                }
                catch (Exception ex)
                {
                    // Any exception from parsing _t or decrypting sign answers 101, e.g. a
                    // non-numeric _t.
                    actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = 101 }.GetResponse());
                    return;
                }

                //校验token
                try
                {
                    // Only TokenException is mapped to 签名过期; other exceptions from the token
                    // lookup propagate out of the filter.
                    tokenResponse = new AuthBussiness().GetAppTokenResponse(token);
                }
                catch (TokenException ex)
                {
                    actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.签名过期 }.GetResponse());
                    return;
                }
                //Token 是否授权
                Collection<Object> customAttributes = actionContext.ActionDescriptor.GetCustomAttributes<object>();
                ModulePrivilegeAuthorizeAttribute m = new ModulePrivilegeAuthorizeAttribute();
                // Attributes are matched by type name; if several match, the last one wins, and
                // with none, m stays a fresh instance.
                foreach (object attr in customAttributes)
                {
                    if (attr.GetType().Name == "ModulePrivilegeAuthorizeAttribute")
                    {
                        m = (ModulePrivilegeAuthorizeAttribute)attr;
                    }
                }
                // One granted ID is enough: the check passes as soon as any comma-separated ID
                // appears in the token's authModules or authPrivilege, so 'A,B' passes when either
                // A or B is granted.
                if (QUASATOR.Common.StringHelper.IsNotNull(m.ModulesID))
                {
                    bool falg = false;
                    List<string> list = m.ModulesID.Split(',').ToList();
                    foreach (string _Mo in list)
                    {
                        if (tokenResponse.authModules.Contains(_Mo) || tokenResponse.authPrivilege.Contains(_Mo))
                        {
                            falg = true;
                            break;
                        }
                    }
                    if (!falg)
                    {
                        actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.没有权限 }.GetResponse());
                        return;
                    }
                }

                //记录接口访问记录
                var myReq = actionContext.Request.Content.ReadAsStreamAsync().Result;
                Encoding encode = Encoding.UTF8;
                // Position is reset to 0 so the whole body is read even if earlier reading left
                // the stream at its end.
                myReq.Position = 0;
                using (StreamReader rd = new StreamReader(myReq, encode))
                {
                    // The log entry carries the absolute URI, token data, module, action name and
                    // raw body text.
                    QUASATOR.Business.LogHelper.LogAppInfo(actionContext.Request.RequestUri.AbsoluteUri, tokenResponse, moduName, actionContext.ActionDescriptor.ActionName, rd.ReadToEnd(), 0);
                }

            }


        }

    }

}
