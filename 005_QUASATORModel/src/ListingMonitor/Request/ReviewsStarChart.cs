namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// A request type with the same name as the response chart type; the two are told apart only by
    /// namespace.
    /// </summary>
    public class ReviewsStarChart
    {
        /// <summary>
        /// 唯一标识ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public int ShowDataType { get; set; }
    }

}
