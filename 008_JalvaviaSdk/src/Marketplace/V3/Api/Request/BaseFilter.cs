namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    /// <summary>
    /// The token and paging cursor that every filter copies onto its request in FullfilRequest.
    /// </summary>
    public class BaseFilter
    {
        public string AccessToken { get; set; }

        public string NextCursor { get; set; }
    }
}
