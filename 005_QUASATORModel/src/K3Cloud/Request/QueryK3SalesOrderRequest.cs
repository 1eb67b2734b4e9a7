using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.K3Cloud.Request
{
    /// <summary>
    /// Paged filter for sales orders; all filters are strings and are parsed by the caller.
    /// </summary>
    public class QueryK3SalesOrderRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 订单日期 开始时间
        /// </summary>
        public string InputDateFrom { get; set; }

        /// <summary>
        /// 订单日期 结束时间
        /// </summary>
        public string InputDateTo { get; set; }

        /// <summary>
        /// 0正常单，2：退货单
        /// </summary>
        public string stype { get; set; }
        

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 销售SKU
        /// </summary>
        public string ProductSKU { get; set; }

        /// <summary>
        /// 是否生产标记
        /// </summary>
        public string IsGenOutBill { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string AmazonOrderId { get; set; }
        /// <summary>
        /// 发货渠道
        /// </summary>
        public string FulfillmentChannel { get; set; }
    }
}
