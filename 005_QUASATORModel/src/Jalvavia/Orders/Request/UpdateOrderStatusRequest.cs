/*
 * Carries a status update for one purchase order as a list of per-line entries, each naming its
 * LineNumber, status and shipment details.
 */
using System.Collections.Generic;
namespace QUASATOR.Model.Jalvavia.Orders.Request
{
    /// <summary>
    /// 更新订单状态请求
    /// </summary>
    public class UpdateOrderStatusRequest
    {
        public string PurchaseOrderId { get; set; }
        public List<OrderItems> OrderItemList { get; set; }
    }

    public class OrderItems
    {
        public string OrderStatus { get; set; }
        public string LineNumber { get; set; }
        /// <summary>
        /// Shipment time is plain text, so its format is not checked here.
        /// </summary>
        public string ShipDateTime { get; set; }
        public string Carrier { get; set; }
        public string MethodCode { get; set; }
        public string TrackingNumber { get; set; }
        public string PackageASN { get; set; }
    }
}
