using System.Collections.Specialized;
using System.Web;

namespace QUASATOR.Common
{
    /// <summary>
    /// 请求帮助类
    /// </summary>
    public static class HttpHelper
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
    }
}
