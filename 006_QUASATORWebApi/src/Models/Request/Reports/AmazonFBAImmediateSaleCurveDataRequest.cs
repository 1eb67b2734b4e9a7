using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// AmazonFBAImmediateSaleCurveData
    /// </summary>
    public class AmazonFBAImmediateSaleCurveDataRequest
    {
        /// <summary>
        ///     账户列表(全选数据)
        /// </summary>
        public List<string> allSellerId { get; set; }

        /// <summary>
        ///     账户列表
        /// </summary>
        public List<string> sellerId { get; set; }

        /// <summary>
        ///     SKU
        /// </summary>
        public string sku { get; set; }

        /// <summary>
        /// Lister IDs used to filter.
        /// </summary>
        public List<string> Lister { get; set; }

        /// <summary>
        /// Flag codes used to filter.
        /// </summary>
        public List<string> FlagCode { get; set; }

        /// <summary>
        ///     产品类型
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        ///     发货属性
        /// </summary>
        public string Fulfillment { get; set; }

        /// <summary>
        ///     搜索类型
        /// </summary>
        public string searchType { get; set; }

        /// <summary>
        ///     超级搜索关键词
        /// </summary>
        public string searchContent { get; set; }

        /// <summary>
        ///     店铺汇总
        /// </summary>
        public bool IsTotalSum { get; set; }

        /// <summary>
        ///     店铺汇总
        /// </summary>
        public bool isSum { get; set; }

        /// <summary>
        /// Range bounds arrive as strings and are not parsed here.
        /// </summary>
        public string dtDateFrom { get; set; }

        public string dtDateTo { get; set; }
    }
}
