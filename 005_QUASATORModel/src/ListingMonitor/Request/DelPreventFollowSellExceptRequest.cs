/*
 * Delete request carrying Pid, Id and company number for one entry.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class DelPreventFollowSellExceptRequest
    {
        public int Pid { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        public int Id { get; set; }
    }
}
