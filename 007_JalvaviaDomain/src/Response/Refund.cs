/*
 * Models a refund on an order line: an id, comments and a list of refund charges.
 */
using System.Collections.Generic;
using Jalvavia.Domain.Response.Order;

namespace Jalvavia.Domain.Response
{
    public class Refund
    {
        public string refundId { get; set; }
        public string refundComments { get; set; }

        public RefundCharges refundCharges { get; set; }
    }
    public class RefundCharges
    {
        public List<RefundCharge> RefundCharge { get; set; }
    }

    public class RefundCharge
    {
        public string refundReason { get; set; }
        /// <summary>
        /// Through the using directive, this is Response.Order.Charge, whose amounts are doubles.
        /// </summary>
        public Charge charge { get; set; }
    }
}
