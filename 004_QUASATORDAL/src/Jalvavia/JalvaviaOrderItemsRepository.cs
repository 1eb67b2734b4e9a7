/*
 * Changes the status of Jalvavia order lines with parameterised UPDATE statements passed to the
 * base repository's Update, and each method returns that call's result. Acknowledgement applies to
 * a whole purchase order. Cancellation and shipment each target one line, identified by purchase
 * order id and line number.
 */
using System;
using System.Collections.Generic;

using System.Linq;




using QUASATOR.DAL.SqlSugar;

using QUASATOR.Model.Jalvavia;

using SqlSugar;



namespace QUASATOR.DAL.Jalvavia

{
    public class JalvaviaOrderItemsRepository : BaseRepository<Jalvavia_OrderItems>

    {

        public JalvaviaOrderItemsRepository(string strConnectionString) : base(strConnectionString)

        { }

        /// <summary>
        /// 确认已查看订单
        /// </summary>
        /// <param name="purchaseOrderId"></param>
        /// <returns></returns>
        public bool AcknowledgedOrderItem(string purchaseOrderId)
        {
            // There is no LineNumber condition, so every line of the purchase order becomes
            // Acknowledged whatever its current status; an id with no lines changes nothing.
            string updateSql = @"UPDATE Jalvavia_OrderItems SET OrderStatus='Acknowledged' WHERE PurchaseOrderId=@PurchaseOrderId";
            List<SugarParameter> sugarParameters = new List<SugarParameter>
                            {
                               new SugarParameter("@PurchaseOrderId", purchaseOrderId)
                           };
            return Update(updateSql, sugarParameters.ToArray());
        }

        /// <summary>
        /// 标记订单已取消
        /// </summary>
        /// <param name="cancellationReason"></param>
        /// <param name="purchaseOrderId"></param>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        public bool CancelOrderItem(string cancellationReason, string purchaseOrderId, string lineNumber)
        {
            // Only the named line is cancelled, and the reason is stored with it; other lines on
            // the same order keep their status.
            string updateSql = @"UPDATE Jalvavia_OrderItems SET OrderStatus='Cancelled',CancellationReason=@CancellationReason WHERE PurchaseOrderId=@PurchaseOrderId AND LineNumber=@LineNumber";
            List<SugarParameter> sugarParameters = new List<SugarParameter>
                            {
                               new SugarParameter("@CancellationReason", cancellationReason),
                               new SugarParameter("@PurchaseOrderId", purchaseOrderId),
                               new SugarParameter("@LineNumber", lineNumber)
                           };
            return Update(updateSql, sugarParameters.ToArray());
        }

        /// <summary>
        /// 标记订单已发货
        /// </summary>
        /// <param name="carrier"></param>
        /// <param name="trackingNumber"></param>
        /// <param name="methodCode"></param>
        /// <param name="shipDateTime"></param>
        /// <param name="purchaseOrderId"></param>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        public bool ShipedOrderItem(string carrier, string trackingNumber, string methodCode, DateTime shipDateTime, string purchaseOrderId, string lineNumber)
        {
            // Marks one line Shipped and writes carrier, tracking number, method code and ship
            // time in the same statement, so status and shipping details change as one row update.
            string updateSql = @"UPDATE Jalvavia_OrderItems SET OrderStatus='Shipped',Carrier=@Carrier,TrackingNumber=@TrackingNumber,MethodCode=@MethodCode,ShipDateTime=@ShipDateTime WHERE PurchaseOrderId=@PurchaseOrderId AND LineNumber=@LineNumber";
            List<SugarParameter> sugarParameters = new List<SugarParameter>
                            {
                               new SugarParameter("@Carrier", carrier),
                               new SugarParameter("@TrackingNumber", trackingNumber),
                               new SugarParameter("@MethodCode", methodCode),
                               new SugarParameter("@ShipDateTime", shipDateTime),
                               new SugarParameter("@PurchaseOrderId", purchaseOrderId),
                               new SugarParameter("@LineNumber", lineNumber)
                           };
            return Update(updateSql, sugarParameters.ToArray());
        }
    }
}
