namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ID is a string here, while most other delete requests use int lists.
    /// </summary>
    public class DeleteProductByIDRequest
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UserID { get; set; }
    }
}
