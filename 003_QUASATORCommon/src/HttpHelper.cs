using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web;

namespace QUASATOR.Common
{
    /// <summary>
    /// 请求帮助类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// The address of the client of the current request, or "" outside a request.
        /// </summary>
        public static string GetHostAddress()
        {
            HttpContext context = HttpContext.Current;
            return context == null ? "" : context.Request.UserHostAddress;
        }

        /// <summary>
        /// The parameters of a query string such as "?me=A1&amp;seller=B2".
        /// </summary>
        public static NameValueCollection GetQueryString(string query)
        {
            return HttpUtility.ParseQueryString(query);
        }

        /// <summary>
        /// The body of a GET of the address, read as UTF-8.
        /// </summary>
        public string GetHtml(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
