/*
 * Wraps a per-item price list with a Total and Quantity that are stored as given, not computed
 * from that list.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 价格金额响应
    /// </summary>
    public class OrderItemPriceResponse
    {
        public decimal Total { get; set; }
        public int Quantity { get; set; }

        public List<OrderItemDetailPrice> OrderItemDetailPriceList { get; set; }
    }
}
