/*
 * Describes one product linked to a sales SKU, with its quantity in Qty; the SKU property here is
 * spelled in capitals, unlike Sku elsewhere.
 */
namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 销售关系关联的货品信息
    /// </summary>
    public class ProductRelationalResponse
    {
        /// <summary>
        /// 货品编号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string CName { get; set; }
        public string SellerID { get; set; }
        public string SKU { get; set; }
        public string ImageUrl1 { get; set; }
        public int Qty { get; set; }
    }
}
