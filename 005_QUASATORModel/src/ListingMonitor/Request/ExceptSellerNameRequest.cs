/*
 * Paged query for ExceptSellerName entries, scoped by company and Pid.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class ExceptSellerNameRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }
		public int Pid { get; set; }
	}
}
