using System.Collections.Generic;
using QUASATOR.Model;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    ///     查询基类
    /// </summary>
    public class PageBaseRequest : BaseRequest
    {
        /// <summary>
        ///     当前页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        ///     当前页面大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        ///     排序方式
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        ///     排序字段
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        ///     账户ID，需要逗号隔开
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        ///     账户ID
        /// </summary>
        public List<string> SellerIDList { get; set; }
    }

    /// <summary>
    ///     查询基类
    /// </summary>
    public class AppPageBaseRequest : AppBaseRequest
    {
        /// <summary>
        ///     当前页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        ///     当前页面大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        ///     排序方式
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        ///     排序字段
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        ///     账户ID，需要逗号隔开
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        ///     账户ID
        /// </summary>
        public List<string> SellerIDList { get; set; }
    }
}
