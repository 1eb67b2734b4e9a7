/*
 * Sends HTTP requests to the advertising API and returns the response body as text. Each public
 * wrapper fixes a content type and a method and passes its arguments to GetHtml. GetHtml adds the
 * authorization, scope and client ID headers, writes any body, reads the reply (decompressing gzip
 * when needed) and logs the request and reply with the Authorization header and form bodies left
 * out. A reply with an HTTP error status is returned like a success, while other transport
 * failures become ApiException. Each call also replaces the process-wide certificate validation
 * callback.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Text;
using Newtonsoft.Json.Linq;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.Business.AmazonPPC
{
    public class HttpHelperAds
    {
        /// <summary>
        /// The same UTF-8 encoding turns request bodies into bytes and decodes every reply.
        /// </summary>
        private static readonly Encoding encoding = Encoding.UTF8;
        /// <summary>
        /// Sent as the Amazon-Advertising-API-ClientId header on every request, including the
        /// authorization call.
        /// </summary>
        public const string client_id = "YOUR_ADS_API_CLIENT_ID";

        /// <summary>
        /// 授权路径使用
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string PostAuth(string url, string postData)
        {
            try
            {
                // With no token or profile, only the client ID header is added. The form content
                // type also makes GetPostDataLogText hide the body in the log.
                return GetHtml(url, postData, "application/x-www-form-urlencoded", "POST", null, null);
            }
            catch (ApiException ex)
            {

                throw ex;
            }        
        }

        /// <summary>
        /// 进行下载数据请求
        /// </summary>
        /// <param name="url"></param>
        /// <param optional  name="AccessToken"></param>
        /// <param optional  name="ProfileID"></param>
        /// <returns></returns>
        public static string GetDownLoadDataInfo(string url, string AccessToken, string ProfileID)
        {
            try
            {
                // A GET with a JSON content type and no body; an empty or null postData also means
                // nothing is written to the request stream.
                return HttpHelperAds.GetHtml(url, null, "application/json", "GET", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 进行下载数据请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param optional  name="AccessToken"></param>
        /// <param optional  name="ProfileID"></param>
        /// <returns></returns>
        public static string PostDownLoadDataInfo(string url, string postData, string AccessToken, string ProfileID)
        {
            try
            {
                // The JSON body is written only when postData is non-empty.
                return HttpHelperAds.GetHtml(url, postData, "application/json", "POST", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 进行下载数据请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param optional  name="AccessToken"></param>
        /// <param optional  name="ProfileID"></param>
        /// <returns></returns>
        public static string PutDownLoadDataInfo(string url, string postData, string AccessToken, string ProfileID)
        {
            try
            {
                // Works like PostDownLoadDataInfo but uses the PUT method.
                return HttpHelperAds.GetHtml(url, postData, "application/json", "PUT", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 进行下载数据请求
        /// </summary>
        /// <param name="url"></param>
        /// <param optional  name="AccessToken"></param>
        /// <param optional  name="ProfileID"></param>
        /// <returns></returns>
        public static string DeleteDataInfo(string url, string AccessToken, string ProfileID)
        {
            try
            {
                // A DELETE with no body, authorized by the token and profile when they are given.
                return HttpHelperAds.GetHtml(url, null, "application/json", "DELETE", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取流数据
        /// </summary>
        /// <param name="url"></param>
        /// <param optional name="AccessToken"></param>
        /// <param optional name="ProfileID"></param>
        /// <returns></returns>
        public static string GetFileDownLoadDataInfo(string url, string AccessToken, string ProfileID)
        {
            try
            {
                // A null content type sets no Content-Type header and makes GetHtml decompress the
                // reply as gzip whatever its Content-Encoding says.
                return HttpHelperAds.GetHtml(url, null, null, "GET", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 老的那些POST接口，都不能用，得需要vnd开头的Accept,例如获取product/targeting/generateSuggestedKeyword接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param optional name="AccessToken"></param>
        /// <param optional name="ProfileID"></param>
        /// <returns></returns>
        public static string PostDownLoadDataInfoV3(string url, string postData, string AccessToken, string ProfileID)
        {
            try
            {
                // The vendor media type is sent as the request's Content-Type header; everything
                // else matches PostDownLoadDataInfo.
                return HttpHelperAds.GetHtml(url, postData, "application/vnd.sdtargetingrecommendations.v3.1+json", "POST", AccessToken, ProfileID);
            }
            catch (ApiException ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// 请求接口，传入token和其他的header信息都放进去
        /// </summary>
        /// <param name="url"></param>
        /// <param optional name="AccessToken"></param>
        /// <param optional name="ProfileID"></param>
        /// <returns></returns>
        public static string GetHtml(string url, string postData, string contentType, string method, string AccessToken, string ProfileID)
        {
            // This assignment affects every HTTPS connection in the process, not just this
            // request, and it is repeated on each call.
            ServicePointManager.ServerCertificateValidationCallback =
            new RemoteCertificateValidationCallback(CheckValidationResult);

            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            string logHeaderMsg = string.Empty;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                //设置contentType
                if (!string.IsNullOrEmpty(contentType))
                {
                    httpWebRequest.ContentType = contentType;
                }

                httpWebRequest.Method = method;
                // 15000 ms covers getting the request stream and the response; when it runs out a
                // WebException that is not a protocol error is raised and rethrown as
                // ApiException.
                httpWebRequest.Timeout = 15000;

                //添加token信息
                if (AccessToken != null)
                {
                    // The token is added exactly as passed, with no scheme prefix put in front of
                    // it here.
                    httpWebRequest.Headers.Add("Authorization", AccessToken);
                }
                //添加platValue
                if (ProfileID != null)
                {
                    httpWebRequest.Headers.Add("Amazon-Advertising-API-Scope", ProfileID);  
                }

                httpWebRequest.Headers.Add("Amazon-Advertising-API-ClientId", client_id);
                // The header text is built before the body is written so the failure logs still
                // have it if writing fails.
                logHeaderMsg = "httpWebRequest:" + GetHeaderLogText(httpWebRequest.Headers) + ",";

                string html;

                // ContentLength is set from the UTF-8 byte count, not the character count: "é" is
                // one character but two bytes.
                if (!string.IsNullOrEmpty(postData))
                {
                    //将POST的数据转化为byte类型
                    byte[] bs = encoding.GetBytes(postData);
                    httpWebRequest.ContentLength = bs.Length;
                    
                    Stream requestStream = httpWebRequest.GetRequestStream();
                    requestStream.Write(bs, 0, bs.Length);
                    requestStream.Close();// 关闭请求流 
                }
                // The header text is rebuilt after the body is written, replacing the earlier
                // text.
                logHeaderMsg = "httpWebRequest:" + GetHeaderLogText(httpWebRequest.Headers) + ",";
                //正常请求，发送请求
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                stream = httpWebResponse.GetResponseStream();
                logHeaderMsg += "httpWebResponse:" + httpWebResponse.Headers.ToString();
                //接收服务器返回服务器信息
                html = string.Empty;
                // A reply marked gzip, or any request sent without a content type, is read through
                // GZipStream; any other reply is read as plain UTF-8.
                if (httpWebResponse.ContentEncoding == "gzip" || string.IsNullOrEmpty(contentType)) // 使用gzip压缩格式
                    using (StreamReader reader = new StreamReader(new GZipStream(stream, CompressionMode.Decompress), encoding))
                        html = reader.ReadToEnd();
                else
                    using (StreamReader reader = new StreamReader(stream, encoding))
                        html = reader.ReadToEnd();

                // The stream, request and response are closed here on success, and the finally
                // block repeats the calls on every exit path.
                stream.Close();
                httpWebRequest.Abort();
                httpWebResponse.Close();

                logHeaderMsg += "ResponseJson:" + html;

                
                //接口请求正常保存记录
                LogHelper.LogWaring(url, new TokenResponse(), QUASATOR.Model.Enum.ModuNameTypeEnum.Auth, "亚马逊接口正常记录", "postdata=" + GetPostDataLogText(contentType, postData) + ",headerstring=" + logHeaderMsg, "", OperPlatformTypeEnum.WEB);
                return html;
            }
            catch (WebException ex)
            {
                //请求出现状态异常
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // Get HttpWebResponse so that you can check the HTTP status code.
                    using (httpWebResponse = (HttpWebResponse)ex.Response)
                    {
                        // A ProtocolError means the server answered with an error status; its
                        // headers and body are logged, and the body is returned as if the call had
                        // succeeded, so callers must inspect the text to tell an error from data.
                        logHeaderMsg += "httpWebResponse:" + httpWebResponse.Headers.ToString();
                        //接收服务器返回服务器信息
                        stream = httpWebResponse.GetResponseStream();
                        StreamReader response = new StreamReader(stream, encoding);
                        string body = response.ReadToEnd();
                        stream.Close();
                        response.Close();
                        ex.Response.Close();
                        logHeaderMsg += "ResponseJson:" + body;
                        LogHelper.LogWaring(url, new TokenResponse(), QUASATOR.Model.Enum.ModuNameTypeEnum.Auth, "亚马逊接口异常记录", "postdata=" + GetPostDataLogText(contentType, postData) + ",headerstring=" + logHeaderMsg, body, OperPlatformTypeEnum.WEB);
                        return body;
                    }
                }
                else
                {
                    //返回请求异常
                    throw new ApiException(ex.Message);
                }
            }
            catch (ApiException apiEx)
            {
                // Handles ApiException raised inside the try block. The one created in the
                // WebException handler above is thrown from a catch clause, so it bypasses this
                // handler and this log entry.
                LogHelper.LogWaring(url, new TokenResponse(), QUASATOR.Model.Enum.ModuNameTypeEnum.Auth, "亚马逊接口异常记录", "postdata=" + GetPostDataLogText(contentType, postData) + ",headerstring=" + logHeaderMsg, apiEx.Message, OperPlatformTypeEnum.WEB);
                throw apiEx;
            }
            finally              
            {
                // Runs after the returns too, releasing whatever is still open when an exception
                // cut the normal path short.
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// 记录日志用的请求头（不含Authorization）
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        private static string GetHeaderLogText(WebHeaderCollection headers)
        {
            // Writes each header except Authorization, compared without regard to case, as "Key:
            // value" followed by CRLF; for example, a scope header of 123 gives
            // "Amazon-Advertising-API-Scope: 123\r\n".
            StringBuilder headerText = new StringBuilder();
            foreach (string key in headers.AllKeys)
            {
                if (!string.Equals(key, "Authorization", StringComparison.OrdinalIgnoreCase))
                {
                    headerText.Append(key).Append(": ").Append(headers[key]).Append("\r\n");
                }
            }
            return headerText.ToString();
        }

        /// <summary>
        /// 记录日志用的提交数据（授权表单含密钥，不记录）
        /// </summary>
        /// <param name="contentType"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        private static string GetPostDataLogText(string contentType, string postData)
        {
            // Only a non-empty form-encoded body, which is what PostAuth sends, is replaced with
            // "[hidden]"; JSON bodies are logged as they are, and a null or empty body is returned
            // unchanged.
            if (contentType == "application/x-www-form-urlencoded" && !string.IsNullOrEmpty(postData))
            {
                return "[hidden]";
            }
            return postData;
        }

        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Returns true only when there is no policy error, so a name mismatch, a chain error
            // or a missing certificate rejects the connection.
            return errors == SslPolicyErrors.None;
        }
    }
}
