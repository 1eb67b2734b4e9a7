namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 新增编辑
    /// </summary>
    public class SaveCategoryMonitoringRequest
    {
        /// <summary>
        /// 唯一标识ID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        ///网址
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>
        public string CategoryName { get; set; }
    }
}
