namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ID picks the category row to save.
    /// </summary>
    public class SaveCategoryRequest
    {
        /// <summary>
        /// 分类ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
    }
}
