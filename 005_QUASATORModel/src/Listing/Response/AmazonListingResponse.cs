namespace QUASATOR.Model.Listing.Response
{
    /// <summary>
    /// Listing row extended with display fields that are not part of Amazon_Listing itself.
    /// </summary>
    public class AmazonListingResponse : Amazon_Listing
    {
        public string Img { get; set; }
        public string DeptCode { get; set; }
        public string NewRemark { get; set; }
        public string MarketplaceName { get; set; }
        public string HtmlProductcode { get; set; }
        public string imgHtml { get; set; } 

        public string CName { get; set; }

        /// <summary>
        /// Per-row permission flag, set per caller, so the same listing can differ between users.
        /// </summary>
        public bool UserPrivilege301802 { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }
    }
}
