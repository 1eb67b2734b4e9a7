namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 亚马逊新品监控列表
    /// </summary>
    public class AmazonNewMonitorDetailTotleRequest
    {
        /// <summary>
        /// PRecordID
        /// </summary>
        public string PRecordID { get; set; }
    }
}
