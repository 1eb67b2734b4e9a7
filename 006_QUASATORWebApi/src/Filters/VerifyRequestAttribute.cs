/*
 * Two Web API filters guard and trace controller actions. VerifyRequestAttribute first reports
 * model-binding errors. Then, unless the action or its controller carries AllowAnonymous, it
 * requires the Token, _t and sign headers, checks that the decrypted sign equals _t and is recent,
 * resolves the token, enforces any ModulePrivilegeAuthorizeAttribute and logs the request body. A
 * Stopwatch stored in the request properties under Key links the two phases, so OnActionExecuted
 * can log calls taking 3000 ms or more. WebApiExceptionFilterAttribute turns exceptions into HTTP
 * 200 responses carrying a ReturnResponse code and logs them with the caller's token data.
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
using Newtonsoft.Json;
using QUASATOR.Model.Response;
using QUASATOR.Model.Enum;

namespace QUASATOR.WebApi.Filters
{
    /// <summary>
    /// 身份校验和授权过滤
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class VerifyRequestAttribute : ActionFilterAttribute
    {
        //记录web请求接口消耗的时间
        private const string Key = "__action_duration__";
        /// <summary>
        /// Resolves the caller's token in OnActionExecuted; the pre-action check creates its own
        /// AuthBussiness instead.
        /// </summary>
        private QUASATOR.Business.AuthBussiness authBussiness = new QUASATOR.Business.AuthBussiness();
        /// <summary>
        /// Full name of this class, read by reflection once when the type is initialised.
        /// </summary>
        private static string m_projectInfo = MethodBase.GetCurrentMethod().DeclaringType.FullName;

        /// <summary>
        /// 方法执行前执行
        /// </summary>
        /// <param name="actionContext"></param>
        /// <param name="cancellationToken"></param>
        public async override Task OnActionExecutingAsync(HttpActionContext actionContext, System.Threading.CancellationToken cancellationToken)
        {
            //记录web请求接口消耗的时间
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            // The Stopwatch is stored before any check runs, so OnActionExecuted can fetch it
            // again through Request.Properties[Key] and stop it.
            actionContext.Request.Properties[Key] = sw;
            sw.Start();

            var token = string.Empty;
            var requestTime = string.Empty;
            var sign = string.Empty;
            // Header names the client must send; a value stays empty when its header is absent,
            // which the signature check below treats as missing.
            var accessTokenField = "Token";
            var timestampField = "_t";
            var signField = "sign";
            string controllerName = actionContext.ControllerContext.ControllerDescriptor.ControllerName;
            ModuNameTypeEnum moduName = ModuNameTypeEnum.System;
            // Enum.Parse is case-sensitive here and throws for a controller name that is not a
            // ModuNameTypeEnum member, so the module used for logging falls back to System.
            try { moduName = (ModuNameTypeEnum)Enum.Parse(typeof(ModuNameTypeEnum), controllerName); }
            catch (Exception ex) { }

            //取得由API服务给的值

            if (actionContext.Request.Headers.Contains(timestampField))
            {
                // FirstOrDefault takes only the first value when a header is repeated.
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

            // Collects every model-state error message into one JSON string placed in
            // MessageContent with code 参数有误; for example, two failed fields give a Message array
            // of two strings.
            if (!actionContext.ModelState.IsValid)
            {
                //检验参数
                var parList = actionContext.ModelState;
                List<string> MessageList = new List<string>();
                foreach (var field in parList)
                {
                    foreach (var error in field.Value.Errors)
                    {
                        MessageList.Add(error.ErrorMessage);
                    }
                }
                var resultAI = new { Result = false, Message = MessageList };
                string resultContent = JsonConvert.SerializeObject(resultAI);
                actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.参数有误, MessageContent = resultContent}.GetResponse());
            }

            // Signature, token and privilege checks run only when neither the action nor its
            // controller is marked AllowAnonymous.
            if (!actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any() && !actionContext.ControllerContext.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
            {
                //签名验证开始
                int errorCode = 0;
                // Missing headers are tested in the order sign, _t, Token. A request lacking all
                // three gets 101, one with only sign gets 102, and one lacking just Token gets
                // 100.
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
                    DateTime timeNow = System.DateTime.Now;   //当地时间

                    // Converted to UTC so the age computed next does not depend on the server's
                    // time zone. The next statement subtracts a fixed tick offset, divides by
                    // 10,000,000 ticks per second and subtracts _t, giving the request age in
                    // seconds. A non-numeric _t makes long.Parse throw, which the catch below
                    // answers with 101.
                    timeNow = timeNow.ToUniversalTime(); //转换成UTC时间

                    //校验时间
                    long timelong = ((timeNow.Ticks - 621355968000000000) / 10000000 - long.Parse(requestTime));

                    // sign must be _t encrypted with the SginKey setting. The decrypted text is
                    // compared as a string, so "1000" and "01000" do not match.
                    string source = AES256Cipher.AES_decrypt(sign, QUASATOR.Common.SettingConfigHelper.GetSettingConfig("SginKey"));
                    // Example: a _t of 1000 and a current seconds value of 1250 give an age of
                    // 250, which is accepted; at 1301 the age is 301 and the request gets 102.
                    if (source != requestTime || timelong > 300)
                    {
                        actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = 102 }.GetResponse());
                        return;

                    }
                }
                catch (Exception ex)
                {
                    // Any failure in parsing _t, reading the key or decrypting sign is reported as
                    // 101.
                    actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = 101 }.GetResponse());
                    return;
                }

                //校验token
                TokenResponse tokenResponse = null;
                try
                {
                    // A TokenException from token resolution becomes 签名过期; other exceptions
                    // propagate to the exception filter.
                    tokenResponse = new AuthBussiness().GetTokenResponse(token);
                }
                catch (TokenException ex)
                {
                    actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.签名过期 }.GetResponse());
                    return;
                }
                //Token 是否授权
                Collection<Object> customAttributes = actionContext.ActionDescriptor.GetCustomAttributes<object>();
                // When the action has no ModulePrivilegeAuthorizeAttribute, this default instance
                // is kept. Attributes are matched by simple type name, and if several match, the
                // last one wins.
                ModulePrivilegeAuthorizeAttribute m = new ModulePrivilegeAuthorizeAttribute();
                foreach (object attr in customAttributes)
                {
                    if (attr.GetType().Name == "ModulePrivilegeAuthorizeAttribute")
                    {
                        m = (ModulePrivilegeAuthorizeAttribute)attr;
                    }
                }
                // ModulesID is a comma-separated list, and access is granted when any entry is
                // found in the token's authModules or authPrivilege. For example, "A,B" passes for
                // a token whose authModules contains "B".
                if (QUASATOR.Common.StringHelper.IsNotNull(m.ModulesID))
                {

                    List<string> list = m.ModulesID.Split(',').ToList();
                    bool falg = false;
                    foreach (string _Mo in list)
                    {
                        if (tokenResponse.authModules.Contains(_Mo) || tokenResponse.authPrivilege.Contains(_Mo))
                        {
                            falg = true;
                            break;
                        }
                    }
                    // No entry matched, so the request is answered with 没有权限 and the action does
                    // not run.
                    if (!falg)
                    {
                        actionContext.Response = actionContext.Request.CreateResponse(new ReturnResponse<Object>() { MessageCode = (int)ResultTypes.没有权限 }.GetResponse());
                        return;
                    }
                }

                //记录接口访问记录
                var myReq = actionContext.Request.Content.ReadAsStreamAsync().Result;
                Encoding encode = Encoding.UTF8;
                // Model binding may already have read the body, so the stream is rewound before
                // its text is copied into the access log together with the token data, module and
                // action name.
                myReq.Position =0;
                using (StreamReader rd = new StreamReader(myReq, encode))
                {
                    QUASATOR.Business.LogHelper.LogWebInfo(actionContext.Request.RequestUri.AbsoluteUri, tokenResponse, moduName, actionContext.ActionDescriptor.ActionName, rd.ReadToEnd(), 0);
                }
            }

        }

        /// <summary>
        /// 方法执行后执行
        /// </summary>
        /// <param name="filterContext"></param>
        //记录web请求接口消耗的时间
        public override void OnActionExecuted(HttpActionExecutedContext filterContext)
        {

            // Everything here is wrapped in a catch-all, so a failure while timing or logging
            // never changes the action's response.
            try
            {
                string controllerName = filterContext.ActionContext.ControllerContext.ControllerDescriptor.ControllerName;
                OperPlatformTypeEnum operPlatform = OperPlatformTypeEnum.WEB;
                TokenResponse tokenResponse = new TokenResponse();
                ModuNameTypeEnum moduName = ModuNameTypeEnum.System;
                try
                {
                    // These controllers are treated as APP callers, so their token is resolved
                    // with GetAppTokenResponse; all others use GetTokenResponse.
                    switch (controllerName.ToLower())
                    {
                        case "appadvert":
                        case "appauth":
                        case "appsystem":
                        case "salestatisticsforphone":
                        case "appsalestatistics":
                        case "appmail":
                            operPlatform = OperPlatformTypeEnum.APP;
                            break;
                    }
                    moduName = (ModuNameTypeEnum)Enum.Parse(typeof(ModuNameTypeEnum), controllerName);
                }
                catch (Exception ex) { }
                string token = string.Empty;
                if (filterContext.Request.Headers.Contains("Token"))
                {
                    token = filterContext.Request.Headers.GetValues("Token").FirstOrDefault();
                    try
                    {
                        if (operPlatform == OperPlatformTypeEnum.APP)
                        {
                            tokenResponse = authBussiness.GetAppTokenResponse(token);
                        }
                        else
                        {
                            tokenResponse = authBussiness.GetTokenResponse(token);
                        }
                    }
                    catch (TokenException ex)
                    {
                        // An invalid token still lets the slow-call log be written, with an empty
                        // TokenResponse.
                        tokenResponse = new TokenResponse();
                    }
                }
                // Without a stopwatch from OnActionExecutingAsync there is no start time, so
                // nothing is logged.
                if (!filterContext.Request.Properties.ContainsKey(Key)) { return; }

                var _stopwatch = filterContext.Request.Properties[Key] as System.Diagnostics.Stopwatch;

                if (_stopwatch != null)
                {
                    _stopwatch.Stop();

                    // Only calls that took 3000 ms or more are logged, with the action arguments
                    // serialized as JSON.
                    if (_stopwatch.ElapsedMilliseconds >= 3000)
                    {

                        QUASATOR.Business.LogHelper.LogTrack(filterContext.Request.RequestUri.LocalPath, tokenResponse, moduName, "监控耗时", JsonConvert.SerializeObject(filterContext.ActionContext.ActionArguments.Values), _stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception ex) { }
        }
    }
    /// <summary>
    /// 程序异常处理过滤组件
    /// </summary>
    public class WebApiExceptionFilterAttribute : ExceptionFilterAttribute
    {
        /// <summary>
        /// Resolves the caller's token so that exception logs can carry its data.
        /// </summary>
        public QUASATOR.Business.AuthBussiness authBussiness = new QUASATOR.Business.AuthBussiness();
        public override void OnException(HttpActionExecutedContext actionExecutedContext)
        {
            string controllerName = actionExecutedContext.ActionContext.ControllerContext.ControllerDescriptor.ControllerName;
            OperPlatformTypeEnum operPlatform = OperPlatformTypeEnum.WEB;
            TokenResponse tokenResponse = new TokenResponse();
            ModuNameTypeEnum moduName = ModuNameTypeEnum.System;
            try
            {
                // Uses the same APP controller list and module lookup as OnActionExecuted; an
                // unknown controller name leaves moduName at System.
                switch (controllerName.ToLower())
                {
                    case "appadvert":
                    case "appauth":
                    case "appsystem":
                    case "salestatisticsforphone":
                    case "appsalestatistics":
                    case "appmail":
                        operPlatform = OperPlatformTypeEnum.APP;
                        break;
                }
                moduName = (ModuNameTypeEnum)Enum.Parse(typeof(ModuNameTypeEnum), controllerName);
            }
            catch (Exception ex) { }
            string token = string.Empty;
            if (actionExecutedContext.Request.Headers.Contains("Token"))
            {
                token = actionExecutedContext.Request.Headers.GetValues("Token").FirstOrDefault();
                try
                {
                    if (operPlatform == OperPlatformTypeEnum.APP)
                    {
                        tokenResponse = authBussiness.GetAppTokenResponse(token);
                    }
                    else
                    {
                        tokenResponse = authBussiness.GetTokenResponse(token);
                    }
                }
                catch (TokenException ex)
                {
                    // A rejected token falls back to an empty TokenResponse so the exception can
                    // still be logged.
                    tokenResponse = new TokenResponse();
                }
            }

            // Every branch answers with HTTP 200 and puts the outcome in a ReturnResponse JSON
            // body, so clients read the result from MessageCode rather than from the status code.
            if (actionExecutedContext.Exception is QUASATOR.Common.Method.TokenException)
            {
                actionExecutedContext.Response = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.OK);
                actionExecutedContext.Response.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new ReturnResponse<object>()
                {
                    MessageCode = (int)ResultTypes.签名过期
                }.GetResponse()));
                LogHelper.LogWaring(actionExecutedContext.Request.RequestUri.LocalPath, tokenResponse, moduName, "token失效", Newtonsoft.Json.JsonConvert.SerializeObject(actionExecutedContext.ActionContext.ActionArguments.Values), actionExecutedContext.Exception.Message, operPlatform);

            }
            else if (actionExecutedContext.Exception is QUASATOR.Common.Method.ApiException)
            {
                actionExecutedContext.Response = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.OK);
                // Passes the exception message to the client as MessageContent with code 0,
                // serializing the ReturnResponse itself rather than its GetResponse() result.
                actionExecutedContext.Response.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new ReturnResponse<object>() { MessageCode = 0, MessageContent = actionExecutedContext.Exception.Message }));
                LogHelper.LogWaring(actionExecutedContext.Request.RequestUri.LocalPath, tokenResponse, moduName, "亚马逊接口异常", Newtonsoft.Json.JsonConvert.SerializeObject(actionExecutedContext.ActionContext.ActionArguments.Values), actionExecutedContext.Exception.Message, operPlatform);

            }
            else if (actionExecutedContext.Exception is OperationCanceledException)
            {
                // Client cancellations get a response but are not logged.
                actionExecutedContext.Response = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.OK);
                actionExecutedContext.Response.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new ReturnResponse<object>() { MessageCode = 0, MessageContent = "客户端取消了这次请求" }));
            }
            else
            {
                actionExecutedContext.Response = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.OK);
                actionExecutedContext.Response.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new ReturnResponse<object>()
                {
                    MessageCode = (int)ResultTypes.系统错误
                }.GetResponse()));
                // When the token data carries no CompanyID (0), the log gets a marker showing only
                // whether a token was sent, masked as ***.
                LogHelper.LogError(actionExecutedContext.Request.RequestUri.LocalPath, tokenResponse, moduName, tokenResponse.CompanyID == 0 ? $"token={(string.IsNullOrEmpty(token) ? string.Empty : "***")}" : "", Newtonsoft.Json.JsonConvert.SerializeObject(actionExecutedContext.ActionContext.ActionArguments.Values), actionExecutedContext.Exception, operPlatform);
            }
            // base.OnException runs after Response has already been set by one of the branches
            // above.
            base.OnException(actionExecutedContext);
        }
    }
}
