/*
 * Holds one sales order line for display, with date, status, type and quantity all kept as
 * unparsed strings.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class Sa_OrderDtl
    {
        public string Order_ID { get; set; }//订单号
        public string Order_Date { get; set; }//下单日期
        public string Order_Status { get; set; }//订单状态
        public string Order_Type { get; set; }//订单类型
        public string Quantity { get; set; }//数量
        public string Notes { get; set; }//关联信息
    }
}
