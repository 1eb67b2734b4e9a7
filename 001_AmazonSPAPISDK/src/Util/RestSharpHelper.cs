/*
 * Moves data between the caller and remote HTTP endpoints. RequestForSPAPI turns a full URL into a
 * RestSharp request and adds the access token, user agent, query parameters and JSON body. It then
 * signs the request with AWS Signature Version 4 from the client config and runs it against the
 * URL's host, returning the body text and status code and, if asked, the response headers.
 * RequestForNoAuth sends the same kind of request unsigned. DownloadReportByReportDocument streams
 * a report URL to a file, gunzipping or decrypting it through CryptoHelper. CreateFeedDocument
 * encrypts a local file through CryptoHelper and sends it with a PUT to the feed document URL.
 */
using AmazonSPAPISDK.Common;
using AmazonSPAPISDK.Response;
using Amazon.SellingPartnerAPIAA;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace AmazonSPAPISDK.Util
{
    public class RestSharpHelper
    {
        /// <summary>
        /// 签名认证
        /// </summary>
        /// <param name="config"></param>
        /// <param name="url"></param>
        /// <param name="postJsonData"></param>
        /// <param name="method"></param>
        /// <param name="statusCode"></param>
        /// <param name="headersResult">响应头</param>
        /// <returns></returns>
        public static string RequestForSPAPI(AmazonSPAPIServiceClient config, string url, string postJsonData, Method method, 
            out int statusCode, Dictionary<string, object> headersResult = null)
        {
            // The Uri constructor throws on a relative or malformed URL. The host and path are
            // then split, so the client gets the authority and the request gets only the path.
            Uri myUri = new Uri(url);

            // For example, a URL ending in "/fba/inbound/v0/shipments?a=1" gives the resource
            // "/fba/inbound/v0/shipments"; its query is added parameter by parameter below.
            IRestRequest request = new RestRequest(HttpUtility.UrlDecode(myUri.AbsolutePath), method);
            // Headers, query parameters and body must all be on the request before Sign runs
            // below, because a SigV4 signature covers the canonical query string and a hash of the
            // payload.
            request.AddHeader("x-amz-access-token", config.AccessToken);
            request.AddHeader("user-agent", config.UserAgent);

            //URL参数
            if (!string.IsNullOrEmpty(myUri.Query))
            {
                // Query values are URL-decoded here, since RestSharp and the signer encode them
                // again. A repeated key makes ToDictionary throw, so each query key may appear only once.
                Dictionary<string, string> queryDic = myUri.Query.Split(new[] { '&' })
                       .Select(p => p.Split(new[] { '=' }))
                       .ToDictionary(nameval => nameval[0], nameval => nameval.Length > 1 ? nameval[1] : "");

                
                // Uri.Query keeps its leading '?', so only the first key carries it. For
                // "?a=1&b=2" the keys are "?a" and "b", and only the first is trimmed to "a".
                var i = 0;
                foreach (var item in queryDic)
                {
                    var key = item.Key.Trim();
                    if (i == 0)
                        key = key.Trim(new char[] { '?' });/*有个参数带问号*/
                    i++;
                    // Uri.UnescapeDataString restores %XX escapes (for example, "a%20b" becomes "a
                    // b") but leaves '+' as a literal plus sign.
                    request.AddParameter(key, Uri.UnescapeDataString(item.Value.Trim()), ParameterType.QueryString);
                }
            }
            //POST数据
            if (!string.IsNullOrEmpty(postJsonData))
            {
                // For a RequestBody parameter, RestSharp uses the parameter name as the
                // Content-Type and the value as the raw body.
                request.AddParameter("application/json; charset=utf-8", postJsonData, ParameterType.RequestBody);
            }


            // The key pair and region from the client config are what the signer uses to derive
            // the signing key; the region must match the endpoint host.
            AWSAuthenticationCredentials awsAuthenticationCredentials = new AWSAuthenticationCredentials
            {
                AccessKeyId = config.AccessKeyId,
                SecretKey = config.SecretKey,
                Region = config.Region
            };

            // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
            // connection in the process, not just this call.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            var awsSigV4Signer = new AWSSigV4Signer(awsAuthenticationCredentials);
            // The host is passed separately because the request holds only the path. Signing just
            // before execution keeps the signed timestamp close to the send time.
            awsSigV4Signer.Sign(request, myUri.Host);


            // GetLeftPart(Authority) yields the scheme, host and any non-default port, with no
            // path or query, so the resource set above supplies the rest.
            var client = new RestClient(myUri.GetLeftPart(System.UriPartial.Authority));
            client.UserAgent = config.UserAgent;
        
            try
            {
                // RestSharp's Execute reports transport failures through ResponseStatus rather
                // than throwing. An HTTP error such as 400 or 429 still counts as Completed and is
                // returned normally.
                IRestResponse response = client.Execute(request);
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    // Timeouts, aborts and connection errors become an exception whose message is
                    // the response content and whose inner exception is RestSharp's captured
                    // error.
                    throw new Exception(response.Content, response.ErrorException);
                }

                // statusCode is set only on this success path, so callers must check it against
                // 2xx themselves.
                statusCode = (int)response.StatusCode;

                //响应头
                if (headersResult != null)
                {
                    var headers = response.Headers;
                    if (headers != null && headers.Count > 0)
                    {
                        foreach (var header in headers)
                        {
                            // Only real HTTP headers are copied. For repeated header names, or
                            // keys the caller already placed in the dictionary, the first value
                            // kept wins.
                            if (header.Type == ParameterType.HttpHeader && !headersResult.ContainsKey(header.Name))
                            {
                                headersResult.Add(header.Name, header.Value);
                            }
                        }
                    }
                }

                // The raw body is returned whatever the status, so error JSON from the service
                // comes back here as ordinary content.
                return response.Content;
            }
            catch (System.Net.WebException ex)
            {
                //非200响应
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // For a protocol error, the server's error body is read as UTF-8 and rethrown
                    // as the exception message, so the caller sees the service's own error text.
                    using (var response = ex.Response as HttpWebResponse)
                    {
                        var stream = response.GetResponseStream();
                        StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                        string postResult = sr.ReadToEnd();

                        throw new Exception(postResult);
                    }
                }
                // Any WebException other than a protocol error is rethrown unchanged.
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.Message == null)
                {
                    //内部异常
                    Exception tmpEx = ex;
                    // The loop walks at most five levels down the inner exception chain. With a
                    // chain of three, it stops at the innermost one and throws it if its message
                    // is not empty.
                    var i = 1;
                    while (tmpEx.InnerException != null && i <= 5)
                    {
                        tmpEx = tmpEx.InnerException;
                        i++;
                    }
                    if (!string.IsNullOrEmpty(tmpEx.Message))
                        throw tmpEx;
                }

                // The bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }


        /// <summary>
        /// 无需认证
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postJsonData"></param>
        /// <param name="method"></param>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        public static string RequestForNoAuth(string url, string postJsonData, Method method, out int statusCode)
        {
            // The whole URL, query included, goes to the client, and the request has no resource,
            // so the URL is used exactly as given.
            Uri myUri = new Uri(url);

            var client = new RestClient(myUri);
            // Nothing is signed and no token or user-agent header is set; only an optional JSON
            // body is sent.
            IRestRequest request = new RestRequest(method);
            //POST数据
            if (!string.IsNullOrEmpty(postJsonData))
            {
                request.AddParameter("application/json; charset=utf-8", postJsonData, ParameterType.RequestBody);
            }

            try
            {
                IRestResponse response = client.Execute(request);
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    throw new Exception(response.Content, response.ErrorException);
                }

                // As in RequestForSPAPI, a completed reply with an HTTP error status still returns
                // its body, and statusCode carries the status.
                statusCode = (int)response.StatusCode;

                return response.Content;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取加密后的报告内容并下载文件
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filePath"></param>
        public static void DownloadReportByReportDocument(ReportDocument document, string filePath)
        {
            HttpWebRequest httpReq = null;
            HttpWebResponse httpResp = null;
            try
            {
                // The target folder is created first, so writing to a path under a new directory
                // works.
                string dirPath = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                httpReq = (HttpWebRequest)WebRequest.Create(document.url);
                // GetResponse issues a plain GET to the document URL; a non-success status
                // surfaces as a WebException.
                HttpWebResponse response = httpReq.GetResponse() as HttpWebResponse;
                using (Stream reader = response.GetResponseStream())
                {
                    // FileMode.Create overwrites an existing file at filePath.
                    using (FileStream writer = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        // Only a compression value equal to "gzip", ignoring case and surrounding
                        // spaces, counts. For example, " GZIP " turns decompression on, while null
                        // or any other value leaves the bytes as they are.
                        bool isCompress = document.compressionAlgorithm != null && document.compressionAlgorithm.ToLower().Trim() == "gzip" ? true : false;
                        // A document without encryption details is plain.
                        if (document.encryptionDetails == null)
                        {
                            // Unencrypted content is either gunzipped while it streams or copied
                            // byte for byte to the file.
                            if (isCompress)
                                using (GZipStream gzip = new GZipStream(reader, CompressionMode.Decompress)) gzip.CopyTo(writer);
                            else
                                reader.CopyTo(writer);
                            // Returning inside the using blocks still disposes the file and
                            // response streams.
                            return;
                        }
                        // Key and IV are Base64 in the reply.
                        byte[] Key = Convert.FromBase64String(document.encryptionDetails.key);
                        byte[] IV = Convert.FromBase64String(document.encryptionDetails.initializationVector);
                        // A null standard is passed to CryptoHelper as an empty string.
                        string cipherModeStr = string.Empty;
                        if (document.encryptionDetails != null && document.encryptionDetails.standard != null)
                        {
                            cipherModeStr = document.encryptionDetails.standard;
                        }
                        // For encrypted content, CryptoHelper does the decryption and, when
                        // isCompress is set, the decompression, reading from the response and
                        // writing to the file.
                        CryptoHelper.DecryptStringFromBytes_Aes(cipherModeStr, isCompress, reader, writer, Key, IV);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (httpReq != null)
                {
                    // Aborting the request in finally releases its connection whether the download
                    // finished or threw.
                    httpReq.Abort();
                }
                if (httpResp != null)
                {
                    httpResp.Close();
                }
            }
        }

        /// <summary>
        /// 加密文件上传
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>    
        public static string CreateFeedDocument(FeedDocument document, string filePath, 
            string curContentType = null)
        {
            HttpWebRequest httpReq = null;
            HttpWebResponse httpResp = null;
            try
            {
                // The content type is chosen in three steps. It starts as text/plain, becomes
                // text/xml for a ".xml" extension in any case, and any non-empty curContentType
                // overrides both. For example, "feed.XML" with no override is sent as text/xml.
                string curXmlContentTpye = "text/plain";
                string fileExtension = Path.GetExtension(filePath);
                if (!string.IsNullOrEmpty(fileExtension) && fileExtension.ToLower().Trim() == ".xml")
                {
                    curXmlContentTpye = "text/xml";
                }

                if (!string.IsNullOrEmpty(curContentType)) curXmlContentTpye = curContentType;

                httpReq = (HttpWebRequest)WebRequest.Create(document.url);
                httpReq.Method = "PUT";
                httpReq.ContentType = curXmlContentTpye;

                // The same process-wide TLS 1.2 setting as in RequestForSPAPI is applied before
                // the upload stream opens.
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // Closing the request stream at the end of this block completes the upload body
                // before GetResponse sends the request.
                using (Stream writer = httpReq.GetRequestStream())
                {
                    using (FileStream reader = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // The key and IV are decoded from Base64, and CryptoHelper uses them to
                        // encrypt the file's bytes directly into the request stream.
                        byte[] Key = Convert.FromBase64String(document.encryptionDetails.key);
                        byte[] IV = Convert.FromBase64String(document.encryptionDetails.initializationVector);
                        string cipherModeStr = string.Empty;
                        if (document.encryptionDetails != null && document.encryptionDetails.standard != null)
                        {
                            cipherModeStr = document.encryptionDetails.standard;
                        }
                        CryptoHelper.EncryptStreamToAes(cipherModeStr, writer, reader, Key, IV);
                    }
                }

                // GetResponse completes the PUT; a non-success status surfaces as a WebException,
                // which the catch below rethrows.
                HttpWebResponse response = httpReq.GetResponse() as HttpWebResponse;
                using (Stream reader = response.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(reader);
                    string content = sr.ReadToEnd();
                    // The server's response body is returned as text to the caller.
                    return content;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (httpReq != null)
                {
                    // Aborting in finally releases the connection whether the upload succeeded or
                    // threw.
                    httpReq.Abort();
                }
                if (httpResp != null)
                {
                    httpResp.Close();
                }
            }
        }
    }
}
