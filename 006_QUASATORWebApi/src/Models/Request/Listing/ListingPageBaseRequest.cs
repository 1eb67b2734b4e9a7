using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.Listing
{
    /// <summary>
    /// 分页基类请求基类
    /// </summary>
    public class ListingPageBaseRequest : BaseRequest
    { 
        /// <summary>
        /// 当前第几页
        /// </summary>
        public int PageNum { get; set; }
        /// <summary>
        /// 每页载入多少行
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 排序方向
        /// </summary>
        public string SortType { get; set; }
        /// <summary>
        /// 排序的字段
        /// </summary>
        public string SortField { get; set; } 
    }
}
