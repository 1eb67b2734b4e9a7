/*
 * Describes the lines of an order to cancel, as the nested JSON that the marketplace expects. Each
 * line has a number and a list of statuses, and each status carries a cancellation reason and a
 * quantity. The JsonProperty names fix the camelCase keys, so renaming the C# properties leaves
 * the JSON unchanged.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Request.Order
{
    /// <summary>
    /// An order line to cancel, with the cancellation status and reason code it is given.
    /// </summary>
    public class JalvaviaOrderLine
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "lineNumber")]
        public string LineNumber { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLineStatuses")]
        public JalvaviaOrderLineStatuses OrderLineStatuses { get; set; }
    }

    public class JalvaviaOrderLineStatuses
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLineStatus")]
        public List<OrderCancelLineStatus> OrderLineStatus { get; set; }
    }

    public class OrderCancelLineStatus
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancellationReason")]
        public string CancellationReason { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "statusQuantity")]
        public JalvaviaStatusQuantity StatusQuantity { get; set; }
    }

    public class JalvaviaStatusQuantity
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "unitOfMeasurement")]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Amount is a string, so the count is sent as quoted JSON text, such as "1", not as a
        /// number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "amount")]
        public string Amount { get; set; }
    }
}
