using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.K3Cloud.Request
{
    /// <summary>
    /// Identifies the child rows of a combo product within one order line.
    /// </summary>
    public class QuarySubDetailInfoRequest
    {
        /// <summary>
        /// 头表RecordID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 组合品产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 子表销售SKU
        /// </summary>
        public string SellerSKU { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string AmazonOrderId { get; set; }
    }
}
