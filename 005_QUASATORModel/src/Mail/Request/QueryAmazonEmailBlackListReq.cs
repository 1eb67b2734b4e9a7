namespace QUASATOR.Model.Mail.Request
{
    public class QueryAmazonEmailBlackListReq : PageBaseModelRequest
    {
        public string Email { get; set; }
        public string SourceType { get; set; }
        /// <summary>
        /// DateFrom and DateTo (yyyy-MM-dd) filter AddTime only when both are given.
        /// </summary>
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        /// <summary>
        /// When true, the whole filtered list is returned for export instead of one page.
        /// </summary>
        public bool IsExport { get; set; }
    }
}
