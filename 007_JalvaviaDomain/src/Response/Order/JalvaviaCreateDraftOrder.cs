/*
 * Models the reply to a draft-order request: OrderResponse wraps one Order, which holds order ids
 * and a date, shipping info with its postal address, and the order lines. Each line carries an
 * item, its charges and taxes, a quantity, statuses and fulfillment. Every property carries a
 * JsonProperty attribute naming its exact JSON key, so the PascalCase C# names still bind to the
 * camelCase reply. Many of these types share names with types in Jalvavia.Domain.Response, so code
 * that imports both namespaces must qualify them.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response.Order
{
    public class OrderResponse
    {
        /// <summary>
        /// Maps the JSON key order onto Order; a reply without that key leaves it null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "order")]
        public Order Order { get; set; }
    }

    /// <summary>
    /// Also used by Response.ShippingInfo, which points at this class for its postalAddress.
    /// </summary>
    public class PostalAddress
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "address1")]
        public string Address1 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "address2")]
        public string Address2 { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public string State { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "postalCode")]
        public string PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "country")]
        public string Country { get; set; }

        /// <summary>
        /// The address type is a free string; no set of values is enforced.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "addressType")]
        public string AddressType { get; set; }
    }

    public class ShippingInfo
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Dates in the draft order reply are read as long values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "estimatedDeliveryDate")]
        public long EstimatedDeliveryDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "estimatedShipDate")]
        public long EstimatedShipDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "methodCode")]
        public string MethodCode { get; set; }

        /// <summary>
        /// A nested address object; it is null when the reply leaves it out.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "postalAddress")]
        public PostalAddress PostalAddress { get; set; }
    }

    /// <summary>
    /// Holds only the product name and sku; this type has no field for any other item data.
    /// </summary>
    public class Item
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "sku")]
        public string Sku { get; set; }
    }

    /// <summary>
    /// Same JSON keys as Response.ChargeAmount, but with PascalCase names and explicit mappings.
    /// </summary>
    public class ChargeAmount
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Double here, so a JSON amount with a fractional part converts.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "amount")]
        public double Amount { get; set; }
    }

    public class TaxAmount
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Double here, like ChargeAmount.Amount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "amount")]
        public double Amount { get; set; }
    }

    public class Tax
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "taxName")]
        public string TaxName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "taxAmount")]
        public TaxAmount TaxAmount { get; set; }
    }

    /// <summary>
    /// One charge with its type, name, amount and optional tax; Response.RefundCharge reuses this
    /// class.
    /// </summary>
    public class Charge
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "chargeType")]
        public string ChargeType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "chargeName")]
        public string ChargeName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "chargeAmount")]
        public ChargeAmount ChargeAmount { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "tax")]
        public Tax Tax { get; set; }
    }

    /// <summary>
    /// Wraps the list under the JSON key charge, matching the reply's nesting.
    /// </summary>
    public class Charges
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "charge")]
        public List<Charge> Charge { get; set; }
    }

    public class OrderLineQuantity
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "unitOfMeasurement")]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// A string here, so code doing arithmetic must parse it first; Response.OrderLineQuantity
        /// reads the same key as a decimal.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "amount")]
        public string amount { get; set; }
    }

    public class StatusQuantity
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "unitOfMeasurement")]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Also a string, like OrderLineQuantity.amount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "amount")]
        public string Amount { get; set; }
    }

    /// <summary>
    /// Holds one status and its quantity; unlike Response.OrderLineStatusItem, it has no
    /// cancellation reason or tracking info.
    /// </summary>
    public class OrderLineStatus
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "statusQuantity")]
        public StatusQuantity StatusQuantity { get; set; }
    }

    public class OrderLineStatuses
    {
        /// <summary>
        /// Statuses come as a list under orderLineStatus, so one line can report more than one
        /// status.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLineStatus")]
        public List<OrderLineStatus> OrderLineStatus { get; set; }
    }

    /// <summary>
    /// Maps only the option, the ship method and the pick-up time; Response.Fulfillment also has
    /// store, pick-up-by and shipping program fields.
    /// </summary>
    public class Fulfillment
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "fulfillmentOption")]
        public string FulfillmentOption { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "shipMethod")]
        public string ShipMethod { get; set; }

        /// <summary>
        /// A long, as Response.Fulfillment holds the same field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "pickUpDateTime")]
        public long PickUpDateTime { get; set; }
    }

    public class OrderLine
    {
        /// <summary>
        /// Line numbers are strings, so sorting them orders them as text; for example, "10" sorts
        /// before "2".
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lineNumber")]
        public string LineNumber { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "item")]
        public Item Item { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "charges")]
        public Charges Charges { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLineQuantity")]
        public OrderLineQuantity OrderLineQuantity { get; set; }

        /// <summary>
        /// The status date is a long, the same form as OrderDate.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "statusDate")]
        public long StatusDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLineStatuses")]
        public OrderLineStatuses OrderLineStatuses { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "fulfillment")]
        public Fulfillment Fulfillment { get; set; }
    }

    /// <summary>
    /// Holds the line list under the orderLine key, which Order.OrderLines maps.
    /// </summary>
    public class OrderLines
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLine")]
        public List<OrderLine> OrderLine { get; set; }
    }

    public class Order
    {
        /// <summary>
        /// Purchase and customer order ids are separate strings; nothing here links or checks them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "purchaseOrderId")]
        public string PurchaseOrderId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "customerOrderId")]
        public string CustomerOrderId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "customerEmailId")]
        public string CustomerEmailId { get; set; }

        /// <summary>
        /// The order date in this reply is read as a long value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "orderDate")]
        public long OrderDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "shippingInfo")]
        public ShippingInfo ShippingInfo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orderLines")]
        public OrderLines OrderLines { get; set; }
    }
}
