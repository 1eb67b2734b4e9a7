/*
 * Maps one row of the VIDR report table to an object that SqlSugar reads and writes, one property
 * per column, with no logic of its own. Most ColumnName values are the property name in lower
 * case, such as Orderid to orderid. ID, ReportID, InputDate, MerchantId, Remark and SubmitTime
 * keep their mixed casing, so a new property's ColumnName must be written to match the real column
 * rather than derived from the property name. The bool? flags such as Isamazoninvoiced and
 * Isbusinessorder have three states, with null for a NULL column, and amounts, rates, quantities
 * and dates are likewise nullable.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Binds the class to the table named in the attribute. ID is its only primary key and is an
    /// identity column, so the database assigns it and SqlSugar omits it from the inserts it
    /// generates. Syncstatus and SubmitTime are a plain string and a DateTime?: the class neither
    /// sets nor checks them, so any status values and their meaning come from the code that writes
    /// the rows. The VAT-inclusive, VAT and VAT-exclusive amounts for item, gift wrap and shipping,
    /// and their promotion counterparts, are stored side by side and never recomputed from one
    /// another.
    /// </summary>
    [SqlSugar.SugarTable("Amazon_VIDR_Report")]
    public class AmazonVidrReport
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Marketplaceid
        /// </summary>		
        [SugarColumn(ColumnName = "marketplaceid")]
        public string Marketplaceid { get; set; }
        /// <summary>
        /// Orderid
        /// </summary>		
        [SugarColumn(ColumnName = "orderid")]
        public string Orderid { get; set; }
        /// <summary>
        /// Orderitemid
        /// </summary>		
        [SugarColumn(ColumnName = "orderitemid")]
        public string Orderitemid { get; set; }
        /// <summary>
        /// Shippingid
        /// </summary>		
        [SugarColumn(ColumnName = "shippingid")]
        public string Shippingid { get; set; }
        /// <summary>
        /// Transactionid
        /// </summary>		
        [SugarColumn(ColumnName = "transactionid")]
        public string Transactionid { get; set; }
        /// <summary>
        /// Transactiontype
        /// </summary>		
        [SugarColumn(ColumnName = "transactiontype")]
        public string Transactiontype { get; set; }
        /// <summary>
        /// Invoicenumber
        /// </summary>		
        [SugarColumn(ColumnName = "invoicenumber")]
        public string Invoicenumber { get; set; }
        /// <summary>
        /// Invoicestatus
        /// </summary>		
        [SugarColumn(ColumnName = "invoicestatus")]
        public string Invoicestatus { get; set; }
        /// <summary>
        /// Invoicestatusdescription
        /// </summary>		
        [SugarColumn(ColumnName = "invoicestatusdescription")]
        public string Invoicestatusdescription { get; set; }
        /// <summary>
        /// Isamazoninvoiced
        /// </summary>		
        [SugarColumn(ColumnName = "isamazoninvoiced")]
        public bool? Isamazoninvoiced { get; set; }
        /// <summary>
        /// Orderdate
        /// </summary>		
        [SugarColumn(ColumnName = "orderdate")]
        public DateTime? Orderdate { get; set; }
        /// <summary>
        /// Shipmentdate
        /// </summary>		
        [SugarColumn(ColumnName = "shipmentdate")]
        public DateTime? Shipmentdate { get; set; }
        /// <summary>
        /// Buyervatnumber
        /// </summary>		
        [SugarColumn(ColumnName = "buyervatnumber")]
        public string Buyervatnumber { get; set; }
        /// <summary>
        /// Sellervatnumber
        /// </summary>		
        [SugarColumn(ColumnName = "sellervatnumber")]
        public string Sellervatnumber { get; set; }
        /// <summary>
        /// Asin
        /// </summary>		
        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }
        /// <summary>
        /// Sku
        /// </summary>		
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }
        /// <summary>
        /// Productname
        /// </summary>		
        [SugarColumn(ColumnName = "productname")]
        public string Productname { get; set; }
        /// <summary>
        /// Quantitypurchased
        /// </summary>		
        [SugarColumn(ColumnName = "quantitypurchased")]
        public int? Quantitypurchased { get; set; }
        /// <summary>
        /// Currency
        /// </summary>		
        [SugarColumn(ColumnName = "currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Itemvatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "itemvatinclamount")]
        public decimal? Itemvatinclamount { get; set; }
        /// <summary>
        /// Itemvatamount
        /// </summary>		
        [SugarColumn(ColumnName = "itemvatamount")]
        public decimal? Itemvatamount { get; set; }
        /// <summary>
        /// Itemvatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "itemvatexclamount")]
        public decimal? Itemvatexclamount { get; set; }
        /// <summary>
        /// Itemvatrate
        /// </summary>		
        [SugarColumn(ColumnName = "itemvatrate")]
        public decimal? Itemvatrate { get; set; }
        /// <summary>
        /// Itempromovatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "itempromovatinclamount")]
        public decimal? Itempromovatinclamount { get; set; }
        /// <summary>
        /// Itempromovatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "itempromovatexclamount")]
        public decimal? Itempromovatexclamount { get; set; }
        /// <summary>
        /// Itempromovatamount
        /// </summary>		
        [SugarColumn(ColumnName = "itempromovatamount")]
        public decimal? Itempromovatamount { get; set; }
        /// <summary>
        /// Itempromovatrate
        /// </summary>		
        [SugarColumn(ColumnName = "itempromovatrate")]
        public decimal? Itempromovatrate { get; set; }
        /// <summary>
        /// Itempromotionid
        /// </summary>		
        [SugarColumn(ColumnName = "itempromotionid")]
        public string Itempromotionid { get; set; }
        /// <summary>
        /// Giftwrapvatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftwrapvatinclamount")]
        public decimal? Giftwrapvatinclamount { get; set; }
        /// <summary>
        /// Giftwrapvatamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftwrapvatamount")]
        public decimal? Giftwrapvatamount { get; set; }
        /// <summary>
        /// Giftwrapvatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftwrapvatexclamount")]
        public decimal? Giftwrapvatexclamount { get; set; }
        /// <summary>
        /// Giftwrapvatrate
        /// </summary>		
        [SugarColumn(ColumnName = "giftwrapvatrate")]
        public decimal? Giftwrapvatrate { get; set; }
        /// <summary>
        /// Giftpromovatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftpromovatinclamount")]
        public decimal? Giftpromovatinclamount { get; set; }
        /// <summary>
        /// Giftpromovatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftpromovatexclamount")]
        public decimal? Giftpromovatexclamount { get; set; }
        /// <summary>
        /// Giftpromovatamount
        /// </summary>		
        [SugarColumn(ColumnName = "giftpromovatamount")]
        public decimal? Giftpromovatamount { get; set; }
        /// <summary>
        /// Giftpromovatrate
        /// </summary>		
        [SugarColumn(ColumnName = "giftpromovatrate")]
        public decimal? Giftpromovatrate { get; set; }
        /// <summary>
        /// Giftpromotionid
        /// </summary>		
        [SugarColumn(ColumnName = "giftpromotionid")]
        public string Giftpromotionid { get; set; }
        /// <summary>
        /// Shippingvatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingvatinclamount")]
        public decimal? Shippingvatinclamount { get; set; }
        /// <summary>
        /// Shippingvatamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingvatamount")]
        public decimal? Shippingvatamount { get; set; }
        /// <summary>
        /// Shippingvatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingvatexclamount")]
        public decimal? Shippingvatexclamount { get; set; }
        /// <summary>
        /// Shippingvatrate
        /// </summary>		
        [SugarColumn(ColumnName = "shippingvatrate")]
        public decimal? Shippingvatrate { get; set; }
        /// <summary>
        /// Shippingpromovatinclamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingpromovatinclamount")]
        public decimal? Shippingpromovatinclamount { get; set; }
        /// <summary>
        /// Shippingpromovatexclamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingpromovatexclamount")]
        public decimal? Shippingpromovatexclamount { get; set; }
        /// <summary>
        /// Shippingpromovatamount
        /// </summary>		
        [SugarColumn(ColumnName = "shippingpromovatamount")]
        public decimal? Shippingpromovatamount { get; set; }
        /// <summary>
        /// Shippingpromovatrate
        /// </summary>		
        [SugarColumn(ColumnName = "shippingpromovatrate")]
        public decimal? Shippingpromovatrate { get; set; }
        /// <summary>
        /// Shippromotionid
        /// </summary>		
        [SugarColumn(ColumnName = "shippromotionid")]
        public string Shippromotionid { get; set; }
        /// <summary>
        /// Isbusinessorder
        /// </summary>		
        [SugarColumn(ColumnName = "isbusinessorder")]
        public bool? Isbusinessorder { get; set; }
        /// <summary>
        /// Pricedesignation
        /// </summary>		
        [SugarColumn(ColumnName = "pricedesignation")]
        public string Pricedesignation { get; set; }
        /// <summary>
        /// Purchaseordernumber
        /// </summary>		
        [SugarColumn(ColumnName = "purchaseordernumber")]
        public string Purchaseordernumber { get; set; }
        /// <summary>
        /// Recipientname
        /// </summary>		
        [SugarColumn(ColumnName = "recipientname")]
        public string Recipientname { get; set; }
        /// <summary>
        /// Shipservicelevel
        /// </summary>		
        [SugarColumn(ColumnName = "shipservicelevel")]
        public string Shipservicelevel { get; set; }
        /// <summary>
        /// Fulfilledby
        /// </summary>		
        [SugarColumn(ColumnName = "fulfilledby")]
        public string Fulfilledby { get; set; }
        /// <summary>
        /// Shipaddress1
        /// </summary>		
        [SugarColumn(ColumnName = "shipaddress1")]
        public string Shipaddress1 { get; set; }
        /// <summary>
        /// Shipaddress2
        /// </summary>		
        [SugarColumn(ColumnName = "shipaddress2")]
        public string Shipaddress2 { get; set; }
        /// <summary>
        /// Shipaddress3
        /// </summary>		
        [SugarColumn(ColumnName = "shipaddress3")]
        public string Shipaddress3 { get; set; }
        /// <summary>
        /// Shipcity
        /// </summary>		
        [SugarColumn(ColumnName = "shipcity")]
        public string Shipcity { get; set; }
        /// <summary>
        /// Shipstate
        /// </summary>		
        [SugarColumn(ColumnName = "shipstate")]
        public string Shipstate { get; set; }
        /// <summary>
        /// Shippostalcode
        /// </summary>		
        [SugarColumn(ColumnName = "shippostalcode")]
        public string Shippostalcode { get; set; }
        /// <summary>
        /// Shipcountry
        /// </summary>		
        [SugarColumn(ColumnName = "shipcountry")]
        public string Shipcountry { get; set; }
        /// <summary>
        /// Shipphonenumber
        /// </summary>		
        [SugarColumn(ColumnName = "shipphonenumber")]
        public string Shipphonenumber { get; set; }
        /// <summary>
        /// Shipfromcountry
        /// </summary>		
        [SugarColumn(ColumnName = "shipfromcountry")]
        public string Shipfromcountry { get; set; }
        /// <summary>
        /// Shipfromstate
        /// </summary>		
        [SugarColumn(ColumnName = "shipfromstate")]
        public string Shipfromstate { get; set; }
        /// <summary>
        /// Shipfromcity
        /// </summary>		
        [SugarColumn(ColumnName = "shipfromcity")]
        public string Shipfromcity { get; set; }
        /// <summary>
        /// Shipfrompostalcode
        /// </summary>		
        [SugarColumn(ColumnName = "shipfrompostalcode")]
        public string Shipfrompostalcode { get; set; }
        /// <summary>
        /// Billingname
        /// </summary>		
        [SugarColumn(ColumnName = "billingname")]
        public string Billingname { get; set; }
        /// <summary>
        /// Billaddress1
        /// </summary>		
        [SugarColumn(ColumnName = "billaddress1")]
        public string Billaddress1 { get; set; }
        /// <summary>
        /// Billaddress2
        /// </summary>		
        [SugarColumn(ColumnName = "billaddress2")]
        public string Billaddress2 { get; set; }
        /// <summary>
        /// Billaddress3
        /// </summary>		
        [SugarColumn(ColumnName = "billaddress3")]
        public string Billaddress3 { get; set; }
        /// <summary>
        /// Billcity
        /// </summary>		
        [SugarColumn(ColumnName = "billcity")]
        public string Billcity { get; set; }
        /// <summary>
        /// Billstate
        /// </summary>		
        [SugarColumn(ColumnName = "billstate")]
        public string Billstate { get; set; }
        /// <summary>
        /// Billpostalcode
        /// </summary>		
        [SugarColumn(ColumnName = "billpostalcode")]
        public string Billpostalcode { get; set; }
        /// <summary>
        /// Billcountry
        /// </summary>		
        [SugarColumn(ColumnName = "billcountry")]
        public string Billcountry { get; set; }
        /// <summary>
        /// Billingphonenumber
        /// </summary>		
        [SugarColumn(ColumnName = "billingphonenumber")]
        public string Billingphonenumber { get; set; }
        /// <summary>
        /// Buyername
        /// </summary>		
        [SugarColumn(ColumnName = "buyername")]
        public string Buyername { get; set; }
        /// <summary>
        /// Buyercompanyname
        /// </summary>		
        [SugarColumn(ColumnName = "buyercompanyname")]
        public string Buyercompanyname { get; set; }
        /// <summary>
        /// Legacycustomerorderitemid
        /// </summary>		
        [SugarColumn(ColumnName = "legacycustomerorderitemid")]
        public string Legacycustomerorderitemid { get; set; }
        /// <summary>
        /// Recommendedinvoiceformat
        /// </summary>		
        [SugarColumn(ColumnName = "recommendedinvoiceformat")]
        public string Recommendedinvoiceformat { get; set; }
        /// <summary>
        /// Buyertaxregistrationtype
        /// </summary>		
        [SugarColumn(ColumnName = "buyertaxregistrationtype")]
        public string Buyertaxregistrationtype { get; set; }
        /// <summary>
        /// Buyereinvoiceaccountid
        /// </summary>		
        [SugarColumn(ColumnName = "buyereinvoiceaccountid")]
        public string Buyereinvoiceaccountid { get; set; }
        /// <summary>
        /// Isbuyerphysicallypresent
        /// </summary>		
        [SugarColumn(ColumnName = "isbuyerphysicallypresent")]
        public bool? Isbuyerphysicallypresent { get; set; }
        /// <summary>
        /// Issellerphysicallypresent
        /// </summary>		
        [SugarColumn(ColumnName = "issellerphysicallypresent")]
        public bool? Issellerphysicallypresent { get; set; }
        /// <summary>
        /// Citationes
        /// </summary>		
        [SugarColumn(ColumnName = "citationes")]
        public string Citationes { get; set; }
        /// <summary>
        /// Citationit
        /// </summary>		
        [SugarColumn(ColumnName = "citationit")]
        public string Citationit { get; set; }
        /// <summary>
        /// Citationfr
        /// </summary>		
        [SugarColumn(ColumnName = "citationfr")]
        public string Citationfr { get; set; }
        /// <summary>
        /// Citationde
        /// </summary>		
        [SugarColumn(ColumnName = "citationde")]
        public string Citationde { get; set; }
        /// <summary>
        /// Citationen
        /// </summary>		
        [SugarColumn(ColumnName = "citationen")]
        public string Citationen { get; set; }
        /// <summary>
        /// ReportID
        /// </summary>		
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// InputDate
        /// </summary>		
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// MerchantId
        /// </summary>		
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        /// <summary>
        /// Remark
        /// </summary>		
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// Syncstatus
        /// </summary>		
        [SugarColumn(ColumnName = "syncstatus")]
        public string Syncstatus { get; set; }
        /// <summary>
        /// SubmitTime
        /// </summary>		
        [SugarColumn(ColumnName = "SubmitTime")]
        public DateTime? SubmitTime { get; set; }
    }
}
