/*
 * Maps ShippingList_SYN_temp rows through SqlSugar. Each row holds order type, date and ID,
 * shipping service, product and item fields, and a quantity. It also holds buyer contact details,
 * payment amounts and currency, a ship-to address, seller and sale IDs, and an order status with
 * an update time. Only the column mapping is defined; nothing here reads, fills or clears the
 * table.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    /// <summary>
    /// No property carries IsPrimaryKey or IsIdentity, so this type declares no key. Updates or
    /// deletes through it need an explicit condition rather than the entity's key.
    /// </summary>
    [SugarTable("ShippingList_SYN_temp")]
    public class ShippinglistSynTemp
    {
        [SugarColumn(ColumnName = "order_type")]
        public string OrderType { get; set; }

        /// <summary>
        /// order_date is a string while updatetime is DateTime?, so only updatetime gets typed date
        /// handling.
        /// </summary>
        [SugarColumn(ColumnName = "order_date")]
        public string OrderDate { get; set; }

        [SugarColumn(ColumnName = "order_id")]
        public string OrderId { get; set; }

        [SugarColumn(ColumnName = "shipping_service")]
        public string ShippingService { get; set; }

        [SugarColumn(ColumnName = "barcode")]
        public string Barcode { get; set; }

        [SugarColumn(ColumnName = "product_name")]
        public string ProductName { get; set; }

        [SugarColumn(ColumnName = "item_title")]
        public string ItemTitle { get; set; }

        /// <summary>
        /// quantity is a non-nullable decimal, so an unset value is 0. payment_amount and
        /// shipping_fee are nullable and may hold null.
        /// </summary>
        [SugarColumn(ColumnName = "quantity")]
        public decimal Quantity { get; set; }

        [SugarColumn(ColumnName = "customer_name")]
        public string CustomerName { get; set; }

        [SugarColumn(ColumnName = "email")]
        public string Email { get; set; }

        [SugarColumn(ColumnName = "phone")]
        public string Phone { get; set; }

        [SugarColumn(ColumnName = "payment_amount")]
        public decimal? PaymentAmount { get; set; }

        [SugarColumn(ColumnName = "shipping_fee")]
        public decimal? ShippingFee { get; set; }

        [SugarColumn(ColumnName = "payment_currency")]
        public string PaymentCurrency { get; set; }

        [SugarColumn(ColumnName = "payer_email")]
        public string PayerEmail { get; set; }

        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }

        [SugarColumn(ColumnName = "street1")]
        public string Street1 { get; set; }

        [SugarColumn(ColumnName = "street2")]
        public string Street2 { get; set; }

        [SugarColumn(ColumnName = "city")]
        public string City { get; set; }

        [SugarColumn(ColumnName = "state")]
        public string State { get; set; }

        [SugarColumn(ColumnName = "zip")]
        public string Zip { get; set; }

        [SugarColumn(ColumnName = "country")]
        public string Country { get; set; }

        [SugarColumn(ColumnName = "notes")]
        public string Notes { get; set; }

        [SugarColumn(ColumnName = "seller_id")]
        public string SellerId { get; set; }

        [SugarColumn(ColumnName = "sale_id")]
        public string SaleId { get; set; }

        [SugarColumn(ColumnName = "item_number")]
        public string ItemNumber { get; set; }

        /// <summary>
        /// kship, orderstatus and itemlocationcountry keep all-lowercase column names, while their
        /// property names differ only by capitalization.
        /// </summary>
        [SugarColumn(ColumnName = "kship")]
        public string Kship { get; set; }

        [SugarColumn(ColumnName = "orderstatus")]
        public string Orderstatus { get; set; }

        [SugarColumn(ColumnName = "updatetime")]
        public DateTime? Updatetime { get; set; }

        [SugarColumn(ColumnName = "itemlocationcountry")]
        public string Itemlocationcountry { get; set; }
    }
}
