/*
 * Maps one row of the Shopify_Order table to a SqlSugar entity. SugarTable binds the class to the
 * table, and each SugarColumn binds a property to the column named in it, so a property name may
 * differ from its column. The class holds no logic: SqlSugar fills it on query and reads it on
 * insert or update. The order header, totals, tokens, customer fields, shipping-line fields and
 * two address sets all sit flat in one row, with no child collections. Value-type columns are
 * nullable, so a NULL reads back as null rather than as zero or false.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Shopify_Order账户关联的订单(原字段quantity改为productQty保存商品行,此表不保存订单级别的商品总数(quantity或qty同义))
    /// </summary>
    [SugarTable("Shopify_Order")]
    public class ShopifyOrder
    {
        /// <summary>
        /// Identity primary key generated by the database. SqlSugar leaves it out of the insert
        /// column list, so a value set here before an insert is not written. Entity updates and
        /// deletes find the row by this key, so it must come from a prior query or insert before
        /// those calls.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; } 
        
              
        
        /// <summary>
        /// Seller key as text. The Shopify_Account entity has a column of the same name, but no
        /// relation or foreign key is declared here, so any join between them has to be written in
        /// the query.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")] 
        public string SellerID { get; set; } 
        
              
        
        /// <summary>
        /// The order identifier is kept as a string beside the numeric ID key. The mapping does not
        /// mark it unique, so the same value can sit on several rows unless something outside this
        /// class prevents it. A lookup by OrderID can therefore return more than one row.
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")] 
        public string OrderID { get; set; } 
        
              
        
        /// <summary>
        /// This is one of three separate e-mail columns, with ContactEmail and CustomerEmail
        /// further down. The class copies nothing between them, so one can be null while another is
        /// set, and a reader must pick the one it needs.
        /// </summary>
        [SugarColumn(ColumnName = "email")] 
        public string Email { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "closed_at")] 
        public DateTime?ClosedAt { get; set; } 
        
              
        
        /// <summary>
        /// 2020/8/21 18:14:59
        /// </summary>    
        [SugarColumn(ColumnName = "created_at")] 
        public DateTime?CreatedAt { get; set; } 
        
              
        
        /// <summary>
        /// 2020/8/22 14:37:29
        /// </summary>    
        [SugarColumn(ColumnName = "updated_at")] 
        public DateTime?UpdatedAt { get; set; } 
        
              
        
        /// <summary>
        /// 311
        /// </summary>    
        [SugarColumn(ColumnName = "number")] 
        public string Number { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "note")] 
        public string Note { get; set; } 
        
              
        
        /// <summary>
        /// Token, CartToken and CheckoutToken are plain text columns with no format or length
        /// declared by the mapping. This class neither parses nor compares them.
        /// </summary>
        [SugarColumn(ColumnName = "token")] 
        public string Token { get; set; } 
        
              
        
        /// <summary>
        /// iDEAL
        /// </summary>    
        [SugarColumn(ColumnName = "gateway")] 
        public string Gateway { get; set; } 
        
              
        
        /// <summary>
        /// 0
        /// </summary>    
        [SugarColumn(ColumnName = "test")] 
        public bool?Test { get; set; } 
        
              
        
        /// <summary>
        /// 24.95
        /// </summary>    
        [SugarColumn(ColumnName = "total_price")] 
        public decimal?TotalPrice { get; set; } 
        
              
        
        /// <summary>
        /// 20.96
        /// </summary>    
        [SugarColumn(ColumnName = "subtotal_price")] 
        public decimal?SubtotalPrice { get; set; } 
        
              
        
        /// <summary>
        /// 0
        /// </summary>    
        [SugarColumn(ColumnName = "total_weight")] 
        public int?TotalWeight { get; set; } 
        
              
        
        /// <summary>
        /// 0.82
        /// </summary>    
        [SugarColumn(ColumnName = "total_tax")] 
        public decimal?TotalTax { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "taxes_included")] 
        public bool?TaxesIncluded { get; set; } 
        
              
        
        /// <summary>
        /// EUR
        /// </summary>    
        [SugarColumn(ColumnName = "currency")] 
        public string Currency { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "confirmed")] 
        public bool?Confirmed { get; set; } 
        
              
        
        /// <summary>
        /// 0
        /// </summary>    
        [SugarColumn(ColumnName = "total_discounts")] 
        public decimal?TotalDiscounts { get; set; } 
        
              
        
        /// <summary>
        /// 20.96
        /// </summary>    
        [SugarColumn(ColumnName = "total_line_items_price")] 
        public decimal?TotalLineItemsPrice { get; set; } 
        
              
        
        /// <summary>
        /// Cart token kept apart from CheckoutToken. Neither is derived from the other here, so
        /// either can be null on its own.
        /// </summary>
        [SugarColumn(ColumnName = "cart_token")] 
        public string CartToken { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "buyer_accepts_marketing")] 
        public bool?BuyerAcceptsMarketing { get; set; } 
        
              
        
        /// <summary>
        /// #311
        /// </summary>    
        [SugarColumn(ColumnName = "name")] 
        public string Name { get; set; } 
        
              
        
        /// <summary>
        /// Referring and landing site values are stored as given, with no URL parsing. A null reads
        /// back as null, and nothing here puts a default in its place.
        /// </summary>
        [SugarColumn(ColumnName = "referring_site")] 
        public string ReferringSite { get; set; } 
        
              
        
        /// <summary>
        /// Kept as its own column beside ReferringSite. The two are not checked against each other.
        /// </summary>
        [SugarColumn(ColumnName = "landing_site")] 
        public string LandingSite { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "cancelled_at")] 
        public DateTime?CancelledAt { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "cancel_reason")] 
        public string CancelReason { get; set; } 
        
              
        
        /// <summary>
        /// 26.16
        /// </summary>    
        [SugarColumn(ColumnName = "total_price_usd")] 
        public decimal?TotalPriceUsd { get; set; } 
        
              
        
        /// <summary>
        /// Checkout token and CheckoutId are distinct columns of the same row. Neither is filled
        /// from the other by this class.
        /// </summary>
        [SugarColumn(ColumnName = "checkout_token")] 
        public string CheckoutToken { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "user_id")] 
        public string UserId { get; set; } 
        
              
        
        /// <summary>
        /// 2020/8/21 18:14:58
        /// </summary>    
        [SugarColumn(ColumnName = "processed_at")] 
        public DateTime?ProcessedAt { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "phone")] 
        public string Phone { get; set; } 
        
              
        
        /// <summary>
        /// Locale text is stored unchanged. No culture object is built from it, so an unknown
        /// locale value passes through the entity without error.
        /// </summary>
        [SugarColumn(ColumnName = "customer_locale")] 
        public string CustomerLocale { get; set; } 
        
              
        
        /// <summary>
        /// Application id is held as text even when the value looks numeric, like the other
        /// identifier columns of this class.
        /// </summary>
        [SugarColumn(ColumnName = "app_id")] 
        public string AppId { get; set; } 
        
              
        
        /// <summary>
        /// The browser address is stored as a plain string and is not parsed into an address type,
        /// so IPv4 and IPv6 forms pass through alike.
        /// </summary>
        [SugarColumn(ColumnName = "browser_ip")] 
        public string BrowserIp { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "order_number")] 
        public string OrderNumber { get; set; } 
        
              
        
        /// <summary>
        /// direct
        /// </summary>    
        [SugarColumn(ColumnName = "processing_method")] 
        public string ProcessingMethod { get; set; } 
        
              
        
        /// <summary>
        /// Like the other ids in this class, the checkout id is a string. A query ordering by it
        /// compares characters, not numbers: "1000" comes before "999" because '1' sorts before
        /// '9'.
        /// </summary>
        [SugarColumn(ColumnName = "checkout_id")] 
        public string CheckoutId { get; set; } 
        
              
        
        /// <summary>
        /// web
        /// </summary>    
        [SugarColumn(ColumnName = "source_name")] 
        public string SourceName { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "fulfillment_status")] 
        public string FulfillmentStatus { get; set; } 
        
              
        
        /// <summary>
        /// All tags for the order sit in one text column. The class does not split them into a
        /// list, so any splitting into separate tags is left to the code that reads the value.
        /// </summary>
        [SugarColumn(ColumnName = "tags")] 
        public string Tags { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "contact_email")] 
        public string ContactEmail { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "order_status_url")] 
        public string OrderStatusUrl { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "presentment_currency")] 
        public string PresentmentCurrency { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "total_tip_received")] 
        public string TotalTipReceived { get; set; } 
        
              
        /// <summary>
        /// pending
        /// </summary>    
        [SugarColumn(ColumnName = "financial_status")] 
        public string FinancialStatus { get; set; } 
        
              
        
        /// <summary>
        /// The unprefixed address columns, address1 through province, form one address set. They
        /// are kept apart from the Billing-prefixed columns that follow, and either set can be null
        /// while the other is filled.
        /// </summary>
        [SugarColumn(ColumnName = "address1")] 
        public string Address1 { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "address2")] 
        public string Address2 { get; set; } 
        
              
        
        /// <summary>
        /// City as free text with no lookup or normalisation.
        /// </summary>
        [SugarColumn(ColumnName = "city")] 
        public string City { get; set; } 
        
              
        
        /// <summary>
        /// Company name for this address set. The billing set has its own BillingCompany column.
        /// </summary>
        [SugarColumn(ColumnName = "company")] 
        public string Company { get; set; } 
        
              
        
        /// <summary>
        /// Country here is free text, while the country codes live in their own columns:
        /// ShippingaddresscountryCode, mapped to ShippingAddressCountry_code, and
        /// BillingCountryCode. A row may therefore carry a name, a code, both or neither.
        /// </summary>
        [SugarColumn(ColumnName = "country")] 
        public string Country { get; set; } 
        
              
        
        /// <summary>
        /// A single name string, unlike the customer name further down, which is split into
        /// CustomerFirstName and CustomerlastName.
        /// </summary>
        [SugarColumn(ColumnName = "buyername")] 
        public string Buyername { get; set; } 
        
              
        
        /// <summary>
        /// Postal code is stored as text, so leading zeros survive. "01234" stays five characters,
        /// where a numeric column would read back 1234.
        /// </summary>
        [SugarColumn(ColumnName = "zip")] 
        public string Zip { get; set; } 
        
              
        
        /// <summary>
        /// Region as free text. ShippingaddressprovinceCode below keeps a code separately, and the
        /// two are not kept in step here.
        /// </summary>
        [SugarColumn(ColumnName = "province")] 
        public string Province { get; set; } 
        
              
        
        /// <summary>
        /// Start of the billing address set. Each Billing column pairs with an unprefixed one
        /// above, such as BillingZip with zip and Billingprovince with province. The property
        /// casing is irregular (Billingcountry beside BillingCity), but SqlSugar matches only the
        /// ColumnName strings. Renaming a property therefore keeps the mapping, while editing a
        /// ColumnName changes which column is used.
        /// </summary>
        [SugarColumn(ColumnName = "BillingAddress1")] 
        public string BillingAddress1 { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "BillingAddress2")] 
        public string BillingAddress2 { get; set; } 
        
              
        
        /// <summary>
        /// Billing city as free text, independent of City above.
        /// </summary>
        [SugarColumn(ColumnName = "BillingCity")] 
        public string BillingCity { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "BillingCompany")] 
        public string BillingCompany { get; set; } 
        
              
        
        /// <summary>
        /// Billing country name. The code for it is kept separately in BillingCountryCode.
        /// </summary>
        [SugarColumn(ColumnName = "Billingcountry")] 
        public string Billingcountry { get; set; } 
        
              
        
        /// <summary>
        /// Billing name as one string, kept apart from Buyername and from the split customer name
        /// fields.
        /// </summary>
        [SugarColumn(ColumnName = "Billingname")] 
        public string Billingname { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "BillingPhone")] 
        public string BillingPhone { get; set; } 
        
              
        
        /// <summary>
        /// Billing region as free text. BillingProvinceCode holds the code in its own column.
        /// </summary>
        [SugarColumn(ColumnName = "Billingprovince")] 
        public string Billingprovince { get; set; } 
        
              
        
        /// <summary>
        /// Billing postal code is text for the same reason as zip, so "01234" keeps its leading
        /// zero.
        /// </summary>
        [SugarColumn(ColumnName = "BillingZip")] 
        public string BillingZip { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "BillingProvinceCode")] 
        public string BillingProvinceCode { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "BillingCountryCode")] 
        public string BillingCountryCode { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "CustomerEmail")] 
        public string CustomerEmail { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "CustomerFirstName")] 
        public string CustomerFirstName { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "CustomerlastName")] 
        public string CustomerlastName { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "Customeraddresses")] 
        public string Customeraddresses { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "CustomerPhone")] 
        public string CustomerPhone { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingAddressPhone")] 
        public string ShippingAddressPhone { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingAddressCountry_code")] 
        public string ShippingaddresscountryCode { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingAddressProvince_code")] 
        public string ShippingaddressprovinceCode { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "LastUpdateTime")] 
        public DateTime?LastUpdateTime { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "Updater")] 
        public string Updater { get; set; } 
        
              
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "location_id")] 
        public string LocationId { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesCode")] 
        public string ShippingLinesCode { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesPrice")] 
        public string ShippingLinesPrice { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesDiscountedPrice")] 
        public decimal?ShippingLinesDiscountedPrice { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesDiscountedPriceSet")] 
        public decimal?ShippingLinesDiscountedPriceSet { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesSource")] 
        public string ShippingLinesSource { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesTitle")] 
        public string ShippingLinesTitle { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesCarrierIdentifier")] 
        public string ShippingLinesCarrierIdentifier { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShippingLinesTitleRequestedFulfillmentServiceId")] 
        public string ShippingLinesTitleRequestedFulfillmentServiceId { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "sInputDate")] 
        public DateTime?SInputDate { get; set; } 
        
    }
}
