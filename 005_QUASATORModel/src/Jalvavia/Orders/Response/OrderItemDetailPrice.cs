/*
 * Price breakdown for one order item line; the amounts are non-nullable and default to 0, while
 * Commission is nullable so an absent commission stays null.
 */
namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    public class OrderItemDetailPrice
    {
        public int Quantity { get; set; }
        public string Unit { get; set; }
        public decimal ProductPrice { get; set; }
        public decimal TaxPrice { get; set; }
        public decimal ShippingPrice { get; set; }
        /// <summary>
        /// sku
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 佣金
        /// </summary>
        public decimal? Commission { get; set; }
    }
}
