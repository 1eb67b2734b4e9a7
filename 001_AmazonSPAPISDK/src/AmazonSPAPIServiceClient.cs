/*
 * Sends requests to the REST API behind ServiceUrl and wraps each reply in a ResponseBase.
 * MakeRequest calls RequestAmazonSPApi, which takes a verb and URL template from
 * AmazonSPApiBase.GetRequestUrl or from a caller override. It fills placeholders from Path
 * parameters and appends Query parameters. It then either flattens the Body object into the query
 * string through GetPropertyValue or sends it as JSON through RestSharpHelper. The status code
 * decides whether MakeRequest deserializes the text into the success type or the error type, and
 * the client instance itself is handed to the helper as configuration on every call. The static
 * members fetch access tokens without a client, request restricted data tokens through
 * MakeRequest, and pass report and feed document transfers to RestSharpHelper.
 */
using AmazonSPAPISDK.BaseEntity;
using System;
using System.Collections.Generic;
using RestSharp;
using HttpMethod = RestSharp.Method;
using RestSharpMethod = RestSharp.Method;
using Newtonsoft.Json;
using System.Linq;
using AmazonSPAPISDK.Response;
using AmazonSPAPISDK.Util;
using System.Reflection;
using AmazonSPAPISDK.Request;

namespace AmazonSPAPISDK
{
    /// <summary>
    /// AmazonSPAPIServiceClient
    /// </summary>
    public class AmazonSPAPIServiceClient
    {
        /// <summary>
        /// 请求的UserAgent
        /// </summary>
        public string UserAgent { get; set; } = "SellingExpress/1.2.1 (Language=C#)";

        /// <summary>
        /// 构造请求配置
        /// </summary>
        /// <param name="_ServiceUrl"></param>
        /// <param name="_AccessKeyId"></param>
        /// <param name="_Region"></param>
        /// <param name="_SecretKey"></param>
        /// <param name="_AccessToken"></param>
        public AmazonSPAPIServiceClient(string _ServiceUrl, string _AccessKeyId, string _Region, string _SecretKey, string _AccessToken)
        {
            // Values are stored as given without checks; ServiceUrl becomes the prefix of every
            // URL template from GetRequestUrl, and the whole client object is passed to
            // RestSharpHelper as the request configuration on each call.
            ServiceUrl = _ServiceUrl;
            AccessKeyId = _AccessKeyId;
            Region = _Region;
            SecretKey = _SecretKey;
            AccessToken = _AccessToken;
        }

        /// <summary>
        /// AccessKeyId
        /// </summary>
        public string AccessKeyId { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// SecretKey
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// 接口基础Url
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// AccessToken
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="enumRequestType"></param>
        /// <param name="ResponseType"></param>
        /// <param name="listParameters"></param>
        /// <param name="RespErrorType"></param>
        /// <param name="requestUrlMethod"></param>
        /// <returns></returns>
        public ResponseBase MakeRequest(
            EnumRequestType enumRequestType, Type ResponseType, List<RequestParameter> listParameters = null,
            Type RespErrorType = null, RequestUrlMethodBase requestUrlMethod = null)
        {
            // The client passes itself as the configuration, so values changed through the public
            // setters apply from the next call on.
            HttpResult httpResult = RequestAmazonSPApi(enumRequestType, listParameters, this, requestUrlMethod);

            if (httpResult == null)
                throw new ExceptionExt.HttpResultException("HttpResult 返回为空,请求接口失败");

            ResponseBase responseBase = new ResponseBase
            {
                HttpCode = httpResult.HttpCode,
                HttpResult = httpResult.Result,
                HttpHeader = httpResult.Header
            };
            // Any 2xx status counts as success, the same range IsSuccessful checks; the -1 status
            // left when no request was sent falls into the failure branch.
            if (httpResult.HttpCode >= 200 && httpResult.HttpCode <= 299)
            {
                responseBase.IsSuccess = true;
                responseBase.Message = "请求成功";

                // A null or value-type ResponseType skips deserialization, leaving DataInfo unset
                // while the raw text stays in HttpResult.
                if (ResponseType != null && ResponseType.IsClass)
                {
                    // An empty 2xx body deserializes to null, so a success with no content still
                    // throws here whenever a ResponseType class is given.
                    responseBase.DataInfo = JsonConvert.DeserializeObject(httpResult.Result, ResponseType);
                    if (responseBase.DataInfo == null)
                        throw new ExceptionExt.ApiResponseErrorException("提供的请求响应类型不正确!", httpResult.Result);
                }
            }
            else
            {
                // Without a caller-supplied error type, failure bodies are read as
                // ErrorResponseBase; an empty failure body deserializes to null and throws below
                // instead of returning a ResponseBase.
                if (RespErrorType == null)
                    RespErrorType = typeof(ErrorResponseBase);

                responseBase.IsSuccess = false;
                responseBase.Message = "请求失败";

                if (RespErrorType != null && RespErrorType.IsClass)
                {
                    responseBase.ErrorInfo = JsonConvert.DeserializeObject(httpResult.Result, RespErrorType);
                    if (responseBase.ErrorInfo == null)
                        throw new ExceptionExt.ApiResponseErrorException("提供的错误响应类型不正确!", httpResult.Result);
                }
            }
            return responseBase;
        }

        /// <summary>
        /// 传递请求参数到amazonSPAPI请求
        /// </summary>
        /// <param name="requestType">接口请求类型</param>
        /// <param name="listParameters">参数列表</param>
        /// <param name="config">请求配置类</param>
        /// <param name="requestUrlMethod">获取请求方式及请求Base Url</param>
        /// <returns></returns>
        private static HttpResult RequestAmazonSPApi(
            EnumRequestType requestType, List<RequestParameter> listParameters, AmazonSPAPIServiceClient config,
            RequestUrlMethodBase requestUrlMethod)
        {
            try
            {
                #region 获取请求方式及请求Base Url

                // The enum lookup gives the default verb and template; an override with a
                // non-empty Url replaces both, its HttpMethod included. For a request type with no
                // mapping and no override, rumb is null and reading its Url throws a
                // NullReferenceException.
                RequestUrlMethodBase rumb = AmazonSPApiBase.GetRequestUrl(requestType, config.ServiceUrl);

                if (requestUrlMethod != null && !string.IsNullOrEmpty(requestUrlMethod.Url))
                {
                    rumb = requestUrlMethod;
                }

                #endregion

                #region 构建请求Url

                // The -1 status and the empty result stay as they are if the verb matches no case
                // of the send switch, and MakeRequest then treats the call as failed.
                int httpStatusCode = -1;
                Dictionary<string, object> headDic = new Dictionary<string, object>();
                string apiResult = string.Empty;
                string reqUrl = rumb.Url;

                {
                    #region RequestParameter path 参数类型Name替换

                    // Each path parameter replaces the placeholder built from its name lowercased
                    // and trimmed. For example, Name "OrderId" with Value "123-45" turns
                    // "/orders/v0/orders/{orderid}" into "/orders/v0/orders/123-45". Only string
                    // values are used, trimmed and escaped, and a placeholder with no matching
                    // parameter stays in the URL.
                    listParameters?.Where(a => a.PType == EnumParametersType.Path).ToList().ForEach(p =>
                    {
                        if (string.IsNullOrEmpty(p.Name) || p.Value == null) return;
                        if (p.Value.GetType().Name.ToLower() == "string")
                            if (!string.IsNullOrEmpty(p.Value.ToString().Trim()))
                                reqUrl = reqUrl.Replace("{" + p.Name.ToLower().Trim() + "}",
                                    Uri.EscapeDataString(p.Value.ToString().Trim()));
                    });

                    #endregion 

                    #region RequestParameter Query 参数类型加入Url

                    string urlTempParm = string.Empty;

                    // Values are URL-encoded, and a List<int> or other non-string list casts to
                    // null and is silently dropped.
                    listParameters?.Where(a => a.PType == EnumParametersType.Query).ToList().ForEach(p =>
                {
                    if (string.IsNullOrEmpty(p.Name) || p.Value == null) return;
                    List<string> list = null;
                    // The switch goes by the runtime type name, so "List`1" covers every generic
                    // List, while types such as long or DateTime reach default and add nothing.
                    switch (p.Value.GetType().Name)
                    {
                        case "List`1":
                            list = p.Value as List<string>;
                            break;
                        case "String[]":
                            list = (p.Value as string[]).ToList();
                            break;
                        case "String":
                        case "Int32":
                        case "Boolean":
                            // Scalars are trimmed and escaped, and blank strings are skipped; a
                            // bool renders as True or False through ToString.
                            if (!string.IsNullOrEmpty(p.Value.ToString().Trim()))
                                urlTempParm += p.Name + "=" + Uri.EscapeDataString(p.Value.ToString().Trim()) + "&";
                            break;
                        default: break;
                    }
                    if (list != null)
                    {
                        if (list.Count > 0)
                        {
                            // Items are escaped one by one and joined with a literal comma. Name
                            // "MarketplaceIds" with ["A","B"] adds "MarketplaceIds=A,B&", an empty
                            // list adds nothing, and a null item becomes an empty slot.
                            string tempValue = string.Join(",", list.Select(v => Uri.EscapeDataString(v ?? string.Empty)).ToArray());
                            urlTempParm += p.Name + "=" + tempValue + "&";
                        }
                    }
                });

                    // Every pair ends in '&', so the trailing one is trimmed; the query is then
                    // joined with '?', or with '&' when the template already holds a query.
                    if (!string.IsNullOrEmpty(urlTempParm))
                    {
                        urlTempParm = urlTempParm.Trim('&');
                        reqUrl = reqUrl.IndexOf('?') == -1 ? reqUrl + "?" + urlTempParm : reqUrl + "&" + urlTempParm;
                    }

                    #endregion
                }

                #region RequestParameter Body 参数类型请求数据的处理

                // Only the first Body parameter whose value is a reference type is used; its Name
                // is ignored and any later Body parameters are not sent.
                object body = listParameters == null ? null :
                    listParameters.Where(p => p.PType == EnumParametersType.Body && p.Value != null
                                                                                 && p.Value.GetType().IsClass)
                        .ToList()
                        .Select(p => p.Value).FirstOrDefault();

                string content = "";

                #endregion

                #endregion

                #region 请求方式发送请求

                // The enum value becomes RestSharp's Method through its integer, so
                // EnumRequestMethod's Get, Post, Put and Delete must share RestSharp's numbering
                // for the right verb to go out.
                switch (rumb.HttpMethod)
                {
                    case EnumRequestMethod.Get:
                    case EnumRequestMethod.Delete:
                        // GET and DELETE send no body: the body object's properties are flattened
                        // into query pairs and appended after any query parameters already on the
                        // URL.
                        if (body != null) content = GetPropertyValue(body);
                        if (!string.IsNullOrEmpty(content))
                        {
                            reqUrl = reqUrl.IndexOf('?') == -1 ? reqUrl + "?" + content : reqUrl + "&" + content;
                        }
                        apiResult = RestSharpHelper.RequestForSPAPI(config, reqUrl, null,
                            (HttpMethod)Enum.ToObject(typeof(RestSharpMethod), (int)rumb.HttpMethod), out httpStatusCode, headDic);
                        break;
                    case EnumRequestMethod.Post:
                    case EnumRequestMethod.Put:
                        // POST and PUT send the body as JSON; with no body the content stays an
                        // empty string.
                        if (body != null) content = JsonConvert.SerializeObject(body);
                        apiResult = RestSharpHelper.RequestForSPAPI(config, reqUrl, content,
                            (HttpMethod)Enum.ToObject(typeof(RestSharpMethod), (int)rumb.HttpMethod), out httpStatusCode, headDic);
                        break;
                    // Other verbs send nothing, leaving the -1 status and the empty result for
                    // MakeRequest.
                    default:
                        break;
                }

                #endregion

                // headDic, handed to the helper above, is returned as Header alongside the status
                // and the raw text.
                HttpResult httpResult = new HttpResult
                {
                    HttpCode = httpStatusCode,
                    Result = apiResult,
                    Header = headDic
                };
                return httpResult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 实体对象转URL参数
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private static string GetPropertyValue(object entity)
        {
            string tempParamter = string.Empty;

            // Null and value-type entities yield an empty string, which the caller treats as no
            // extra query.
            if (entity == null || !entity.GetType().IsClass) return tempParamter;

            Type type = entity.GetType();

            try
            {
                // Every public property is read by reflection and named exactly as declared.
                // MaxResults = 10 with MarketplaceIds = ["X","Y"] gives
                // "MaxResults=10&MarketplaceIds=X,Y", in whatever order GetProperties returns
                // them.
                type.GetProperties().ToList().ForEach(
                    p =>
                    {
                        object propValue = p.GetValue(entity, null);
                        Type propType = p.PropertyType;
                        // Null or blank values are skipped, so unset optional properties add no
                        // pair.
                        if (propValue == null || string.IsNullOrEmpty(propValue.ToString().Trim())) return;
                        List<string> list = null;
                        // The switch tests the declared property type, and "List`1" values are
                        // cast to List<string>; lists of any other item type yield null and add no
                        // pair.
                        switch (propType.Name)
                        {
                            case "List`1":
                                list = propValue as List<string>;
                                break;
                            case "String[]":
                                if (propValue != null) list = (propValue as string[]).ToList();
                                break;
                            default:
                                // Everything else, numbers, enums and dates included, goes through
                                // ToString, trimmed and escaped, so its text follows that type's
                                // default formatting.
                                tempParamter += p.Name + "=" + Uri.EscapeDataString(propValue.ToString().Trim()) + "&";
                                break;
                        }
                        if (list != null)
                        {
                            string tempValue = string.Join(",", list.Select(v => Uri.EscapeDataString(v ?? string.Empty)).ToArray());
                            tempParamter += p.Name + "=" + tempValue + "&";
                        }
                    }
                );
                if (!string.IsNullOrEmpty(tempParamter))
                    tempParamter = tempParamter.Trim('&');
            }
            catch (Exception ex)
            {
                // Any reflection or conversion failure is rethrown as ApiResponseErrorException,
                // with the original exception attached and its message appended.
                ExceptionExt.ApiResponseErrorException respEx =
                    new ExceptionExt.ApiResponseErrorException("请求体转换URL请求参数异常!" + ex.Message, ex);
                throw respEx;
            }
            return tempParamter;
        }



        /// <summary>
        /// 下载报告文件方法
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filePath"></param>
        public static void DownloadReport(ReportDocument document, string filePath)
        {
            // Fetching and writing the file are left to RestSharpHelper; filePath is passed on
            // unchanged.
            RestSharpHelper.DownloadReportByReportDocument(document, filePath);
        }

        /// <summary>
        /// 创建Feed上传的文件
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filePath"></param>
        /// <param name="curContentType">指定上传文件的编码格式</param>
        public static void CreateFeedDocument(FeedDocument document, string filePath, string curContentType = null)
        {
            // curContentType is passed through unchanged, and is null when the caller gives none.
            RestSharpHelper.CreateFeedDocument(document, filePath, curContentType);
        }


        /// <summary>
        /// 将 Feed 文档转换成可下载的报告文档
        /// </summary>
        public static void DownloadFeedResultReport(FeedDocument document, string filePath)
        {
            // Copies the feed document's download details into a report document so the same
            // download and decrypt path is reused; document.encryptionDetails may be null.
            ReportDocument reportDocument = new ReportDocument
            {
                compressionAlgorithm = document.compressionAlgorithm,
                encryptionDetails = document.encryptionDetails == null ? null : new ReportDocumentEncryptionDetails
                {
                    initializationVector = document.encryptionDetails.initializationVector,
                    key = document.encryptionDetails.key,
                    standard = document.encryptionDetails.standard
                },
                url = document.url
            };
            RestSharpHelper.DownloadReportByReportDocument(reportDocument, filePath);
        }

        /// <summary>
        /// 获取token的方法
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="ClientSecret"></param>
        /// <param name="RefreshToken"></param>
        /// <param name="Scope"></param>
        /// <param name="GrantType"></param>
        /// <returns></returns>
        public static ResponseBase GetAccessToken(string ClientId, string ClientSecret, string RefreshToken, List<string> Scope = null, string GrantType = "refresh_token")
        {
            // An empty GrantType falls back to refresh_token, the same as when it is omitted.
            if (string.IsNullOrEmpty(GrantType)) GrantType = "refresh_token";
            AuthorizationRequest request = new AuthorizationRequest
            {
                client_id = ClientId,
                client_secret = ClientSecret,
                refresh_token = RefreshToken,
                grant_type = GrantType
            };
            // A non-empty Scope list switches to the client_credentials grant whatever GrantType
            // was given, with scopes joined by spaces, so ["a","b"] gives "a b"; the refresh token
            // field is still set.
            if (Scope != null && Scope.Count > 0)
            {
                request.grant_type = "client_credentials";
                request.scope = request.scope = string.Join(" ", Scope.ToArray());
            }
            string requestJsonStr = JsonConvert.SerializeObject(request);
            int httpStatusCode = -1;
            // The token call goes through RequestForNoAuth to a fixed endpoint, so it needs
            // neither a client instance nor an access token.
            string apiResult = RestSharpHelper.RequestForNoAuth("https://api.amazon.com/auth/o2/token", requestJsonStr, RestSharpMethod.POST, out httpStatusCode);
            ResponseBase resp = new ResponseBase();
            resp.HttpCode = httpStatusCode;
            resp.HttpResult = apiResult;
            try
            {
                // Deserialization errors on either branch are wrapped in SystemException with the
                // original as inner exception; an empty body leaves DataInfo or ErrorInfo null
                // instead of throwing.
                if (IsSuccessful(httpStatusCode))
                {
                    resp.IsSuccess = true;
                    resp.Message = "请求成功";
                    resp.DataInfo = JsonConvert.DeserializeObject<AuthorizationResponse>(apiResult);
                }
                else
                {
                    resp.IsSuccess = false;
                    resp.Message = "请求失败";
                    resp.ErrorInfo = JsonConvert.DeserializeObject(apiResult, typeof(AuthorizationErrorResponse));
                }
            }
            catch (Exception ex)
            {
                throw new SystemException("Error getting LWA Access Token", ex);
            }
            return resp;
        }

        /// <summary>
        /// RDT token
        /// </summary>
        /// <param name="service"></param>
        /// <param name="restrictedResources"></param>
        /// <returns></returns>
        public static ResponseBase GetRDTToken(AmazonSPAPIServiceClient service, List<RestrictedResource> restrictedResources)
        {
            // A null or empty resource list throws ArgumentNullException before any request is
            // built.
            if (restrictedResources == null || restrictedResources.Count == 0)
                throw new ArgumentNullException("restrictedResources is Null");

            CreateRestrictedDataTokenRequest request = new CreateRestrictedDataTokenRequest
            {
                restrictedResources = restrictedResources
            };
            // The request goes as the single Body parameter; its null Name does no harm because
            // body selection ignores names, and since CreateRestrictedDataToken maps to POST it is
            // sent as JSON.
            List<RequestParameter> listParameters = new List<RequestParameter> { new RequestParameter(null, request, EnumParametersType.Body) };

            // No error type is passed, so failure bodies are read as ErrorResponseBase.
            return service.MakeRequest(
                    AmazonSPAPISDK.BaseEntity.EnumRequestType.CreateRestrictedDataToken, typeof(CreateRestrictedDataTokenResponse), listParameters);
        }
        /// <summary>
        /// Uses the same 2xx range that MakeRequest checks.
        /// </summary>
        private static bool IsSuccessful(int statusCode)
        {
            return statusCode >= 200 && statusCode <= 299;
        }
    }
}
