/*
 * Extension methods that add the API's mandatory headers to a request, decide whether a response
 * succeeded, and turn a next-page cursor query string into request parameters. BasePolicy calls
 * AddJalvaviaHeaders before every send, and the filter classes call AddNextPageParameter.
 */
using RestSharp;
using System;
using System.Net;
using System.Linq;
using Jalvavia.Sdk.Primitive.Config;

namespace Jalvavia.Sdk.Extensions
{
    public static class RestRequetExtension
    {
        /// <summary>
        /// Add the Mandatory Headers required by the Jalvavia API 
        /// </summary>
        public static void AddJalvaviaHeaders(this IRestRequest restRequest, IRequestConfig requestConfig, string accessToken)
        {
            restRequest.AddHeader("Authorization", requestConfig.GetAuthorization());
            // The access-token header is added only when a token is present; a null or empty token
            // leaves it off.
            if (!string.IsNullOrEmpty(accessToken))
                restRequest.AddHeader("WM_SEC.ACCESS_TOKEN", accessToken);

            // A new GUID is made on every call, so each send carries its own correlation ID.
            restRequest.AddHeader("WM_QOS.CORRELATION_ID", Guid.NewGuid().ToString());  // Correlation ID, generated per-request
            restRequest.AddHeader("WM_SVC.NAME", requestConfig.ServiceName);            // Application Name
            restRequest.AddHeader("Accept", requestConfig.Accept);
        }

        public static bool IsSuccessStatusCode(this HttpStatusCode responseCode)
        {
            var code = (int)responseCode;

            // Any code from 200 to 399 inclusive counts, so a 302 gives true and a 404 gives
            // false.
            return code >= 200 && code <= 399;
        }

        public static bool IsSuccessful(this IRestResponse response)
        {
            // Both checks must pass; a send that failed before a reply leaves ResponseStatus other
            // than Completed.
            return response.StatusCode.IsSuccessStatusCode() && response.ResponseStatus == ResponseStatus.Completed;
        }

        public static void AddNextPageParameter(this IRestRequest restRequest, string nextCursor)
        {
            if (String.IsNullOrEmpty(nextCursor))
                return;

            // Every '?' is removed, so "?limit=20&nextCursor=abc" becomes
            // "limit=20&nextCursor=abc" and splits into two pairs.
            nextCursor = nextCursor.Replace("?", "");
            var vars = nextCursor.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (vars.Count > 0)
            {
                vars.ForEach(var =>
                {
                    var splitString = var.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Only a piece that splits into exactly two non-empty parts is added, so
                    // "flag" or "key=" is skipped.
                    if (splitString.Count == 2)
                        restRequest.AddParameter(splitString[0], splitString[1]);
                });                
            }
        }
    }
}
