namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Same paging and sort fields as AdvertPageBaseReq, but scoped by SellerID instead of profile;
    /// SortType and SortField are raw ORDER BY text, and PageNum and PageSize default to 0.
    /// </summary>
    public class PageBaseReq
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 排序类型 主要用于前端排序功能
        /// 传输指行排序，ORDER BY 
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        /// 排序字段 主要用于前端排序功能
        /// 传输指行排序，ORDER BY 
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// sellerID
        /// </summary>
        public string SellerID { get; set; }

    }
}
