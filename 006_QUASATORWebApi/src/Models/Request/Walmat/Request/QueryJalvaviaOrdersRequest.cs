using QUASATOR.WebApi.Models.Jalvavia.Request;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.Walmat.Request
{
    /// <summary>
    /// Order filters; order dates arrive as strings, so their format is interpreted downstream
    /// rather than by model binding.
    /// </summary>
    public class QueryJalvaviaOrdersRequest : PageBaseRequest
    {
        /// <summary>
        /// 配送方式
        /// </summary>
        public string Delivery { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// SKU 
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// ItemID
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 下单开始时间
        /// </summary>
        public string OrderDateFrom { get; set; }

        /// <summary>
        /// 下单结束时间
        /// </summary>
        public string OrderDateEnd { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

    }
}
