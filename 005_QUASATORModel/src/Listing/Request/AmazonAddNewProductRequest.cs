namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// Search mode, keywords and status are strings; an empty string and null both need handling by
    /// whoever reads them.
    /// </summary>
    public class AmazonAddNewProductRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchMode { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWords { get; set; }
        /// <summary>
        /// 处理状态
        /// </summary>
        public string Status { get; set; }

    }
}
