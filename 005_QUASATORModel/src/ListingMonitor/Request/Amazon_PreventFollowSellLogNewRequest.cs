/*
 * Paged request for log entries, filtered only by company number.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class Amazon_PreventFollowSellLogNewRequest: PageBaseModelRequest
    {
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }
    }
}
