/*
 * Toggles PPC sync for the record named by RecordID within a company, with ischecked holding the
 * state to apply.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 批量修改同步PPC状态
    /// </summary>
    public class UpdateSyncPPCStatusRequest
    {
        public string RecordID { get; set; }

        public bool ischecked { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }
    }
}
