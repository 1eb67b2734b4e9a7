namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// One category monitor, given by RecordID, within a company.
    /// </summary>
    public class CategoryModelRequest
    {
        /// <summary>
        /// 监控编号
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }
    }
}
