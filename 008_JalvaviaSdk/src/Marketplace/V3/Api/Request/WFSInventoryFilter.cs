/*
 * Turns optional inventory query fields into request parameters, then copies the inherited access
 * token and adds any next-page cursor pairs.
 */
using RestSharp;
using Jalvavia.Sdk.Extensions;
using Jalvavia.Sdk.Http;

namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    public class WFSInventoryFilter : BaseFilter
    {
        public string Sku;

        public string FromModifiedDate;

        public string ToModifiedDate;

        public string Limit;

        public string Offset;

        public void FullfilRequest(IRequest request)
        {
            // Each field is passed through as its raw string and added only when non-empty, so an
            // unset date or limit is left out entirely.
            if (!string.IsNullOrEmpty(Sku))
                request.AddParameter("sku", Sku);

            if (!string.IsNullOrEmpty(FromModifiedDate))
                request.AddParameter("fromModifiedDate", FromModifiedDate);

            if (!string.IsNullOrEmpty(ToModifiedDate))
                request.AddParameter("toModifiedDate", ToModifiedDate);

            if (!string.IsNullOrEmpty(Limit))
                request.AddParameter("limit", Limit);

            if (!string.IsNullOrEmpty(Offset))
                request.AddParameter("offset", Offset);

            request.AccessToken = this.AccessToken;
            // Cursor pairs are added after the fields above, so a key present in both is added
            // twice.
            request.AddNextPageParameter(this.NextCursor);
        }
    }

}
