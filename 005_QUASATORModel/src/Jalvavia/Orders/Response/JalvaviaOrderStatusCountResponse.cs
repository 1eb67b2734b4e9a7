namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 沃尔玛订单状态统计对象
    /// </summary>
    public class JalvaviaOrderStatusCountResponse
    {
        /// <summary>
        /// 订单数量
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderStatus { get; set; }
    }
}
