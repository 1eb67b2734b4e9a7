using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Request
{
    /// <summary>
    /// Filter for the Amazon manual profit summary. The dates are kept as strings, and SellerID
    /// holds a list of accounts.
    /// </summary>
    public class QueryAmazonManualProfitSummaryRequest
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string OrderDateFrom { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string OrderDateTo { get; set; }
        /// <summary>
        /// 账号List
        /// </summary>
        public List<string> SellerID { get; set; }
    }
}
