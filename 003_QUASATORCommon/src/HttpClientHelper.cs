/*
 * Sends a string body by POST through WebClient and reads the JSON answer into the requested type;
 * the three-argument overload sends no extra headers.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace QUASATOR.Common
{
    /// <summary>
    /// HTTP请求帮助类
    /// </summary>
    public static class HttpClientHelper
    {
        public static T PostResponse<T>(string url, string body, string contentType)
        {
            return PostResponse<T>(url, body, null, contentType);
        }

        /// <summary>
        /// Posts the body with the headers and reads the JSON answer into T. An error status
        /// throws WebException.
        /// </summary>
        public static T PostResponse<T>(string url, string body, Dictionary<string, string> headers, string contentType)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        client.Headers[header.Key] = header.Value;
                    }
                }
                // Set after the header loop, so this Content-Type wins over one passed in headers.
                client.Headers[HttpRequestHeader.ContentType] = contentType;
                // The body goes out and the answer is read as UTF-8, per the Encoding set above.
                return JsonConvert.DeserializeObject<T>(client.UploadString(url, "POST", body));
            }
        }
    }
}
