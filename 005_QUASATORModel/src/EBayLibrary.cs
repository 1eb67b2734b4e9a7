/*
 * Maps one row of the eBayLibrary table to an object that SqlSugar reads and writes. Each row is a
 * stored listing with its prices, quantities, shipping, returns, pictures, categories and audit
 * columns. Each property binds to the column named in its SugarColumn ColumnName, not to the
 * property name, so a property can be renamed freely but a ColumnName only together with the
 * table. The class holds data only: it has no methods, computes nothing and checks no rule between
 * its columns. Nullable value types let a database NULL come back as null instead of 0 or false.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace QUASATOR.Model
{
    /// <summary>
    /// SugarTable sets the table name explicitly, so the eBayLibrary table is used whatever the
    /// class is called; without it SqlSugar would map by the class name.
    /// </summary>
    [SugarTable("eBayLibrary")]
    public class EBayLibrary
    {
        /// <summary>
        /// IsIdentity marks the key as database-generated, so SqlSugar leaves it out of inserts and
        /// any value set on a new object is not written. The property stays at the int default 0
        /// until a row is read back or the generated identity is fetched.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        [SugarColumn(ColumnName = "LibraryName")]
        public string LibraryName { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        [SugarColumn(ColumnName = "ListingSite")]
        public string ListingSite { get; set; }
        [SugarColumn(ColumnName = "ListStatus")]
        public string ListStatus { get; set; }
        /// <summary>
        /// Item identifiers are stored as text, so they are compared and matched as strings;
        /// EBayListingLog and EBayListingModifyTask use the same string type for their ItemID.
        /// </summary>
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        [SugarColumn(ColumnName = "SubTitle")]
        public string SubTitle { get; set; }
        [SugarColumn(ColumnName = "GalleryURL")]
        public string GalleryURL { get; set; }
        /// <summary>
        /// Nullable, so a row with no start time reads back as null, and callers must check
        /// HasValue before using it as a DateTime.
        /// </summary>
        [SugarColumn(ColumnName = "StartTime")]
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// Held as plain text beside the StartTime and EndTime dates; nothing here derives it from
        /// them or keeps it in step.
        /// </summary>
        [SugarColumn(ColumnName = "TimeLeft")]
        public string TimeLeft { get; set; }
        [SugarColumn(ColumnName = "ListingDuration")]
        public string ListingDuration { get; set; }
        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }
        /// <summary>
        /// Quantity and QuantityAvailable are independent nullable columns, and this class checks
        /// no relation between them, such as the available count not exceeding the total.
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        [SugarColumn(ColumnName = "QuantityAvailable")]
        public int? QuantityAvailable { get; set; }
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID { get; set; }
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        [SugarColumn(ColumnName = "CustomLabel")]
        public string CustomLabel { get; set; }
        [SugarColumn(ColumnName = "SaleTemplateName")]
        public string SaleTemplateName { get; set; }
        /// <summary>
        /// Typed long rather than int, so identifiers above 2,147,483,647 still fit; narrowing it
        /// to int would fail for such values.
        /// </summary>
        [SugarColumn(ColumnName = "SaleTemplateID")]
        public long? SaleTemplateID { get; set; }
        [SugarColumn(ColumnName = "ProductID")]
        public long? ProductID { get; set; }
        /// <summary>
        /// Each price has its own currency column beside it, and decimal keeps amounts exact, so
        /// 9.99 is stored without the rounding a double would add.
        /// </summary>
        [SugarColumn(ColumnName = "BuyItNowPrice")]
        public decimal? BuyItNowPrice { get; set; }
        [SugarColumn(ColumnName = "BuyItNowPriceCurrencyID")]
        public string BuyItNowPriceCurrencyID { get; set; }
        [SugarColumn(ColumnName = "StartPrice")]
        public decimal? StartPrice { get; set; }
        [SugarColumn(ColumnName = "StartPriceCurrencyID")]
        public string StartPriceCurrencyID { get; set; }
        /// <summary>
        /// The unsuffixed, 1 and 2 properties repeat the same cost pair three times, with the same
        /// suffixes as the ShippingDetailsID columns. The class itself does not tie any cost to a
        /// particular slot.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost")]
        public decimal? ShippingServiceCost { get; set; }
        [SugarColumn(ColumnName = "ShippingAdditionalCost")]
        public decimal? ShippingAdditionalCost { get; set; }
        [SugarColumn(ColumnName = "ShippingServiceCost1")]
        public decimal? ShippingServiceCost1 { get; set; }
        [SugarColumn(ColumnName = "ShippingAdditionalCost1")]
        public decimal? ShippingAdditionalCost1 { get; set; }
        [SugarColumn(ColumnName = "ShippingServiceCost2")]
        public decimal? ShippingServiceCost2 { get; set; }
        [SugarColumn(ColumnName = "ShippingAdditionalCost2")]
        public decimal? ShippingAdditionalCost2 { get; set; }
        /// <summary>
        /// Only this one currency column exists for all six domestic shipping cost properties
        /// above.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCostCurrencyID")]
        public string ShippingServiceCostCurrencyID { get; set; }
        [SugarColumn(ColumnName = "SalesTaxPercent")]
        public decimal? SalesTaxPercent { get; set; }
        [SugarColumn(ColumnName = "SalesTaxState")]
        public string SalesTaxState { get; set; }
        /// <summary>
        /// bool? gives three states: true, false, and null when the column holds no value. Code
        /// that tests == true therefore treats null the same as false.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingIncludedInTax")]
        public bool? ShippingIncludedInTax { get; set; }
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }
        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }
        /// <summary>
        /// AddUser, AddTime, Updater and UpdateTime are ordinary properties; nothing here fills
        /// them on insert or update, so the writing code has to set them.
        /// </summary>
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        [SugarColumn(ColumnName = "PaymentMethods")]
        public string PaymentMethods { get; set; }
        [SugarColumn(ColumnName = "PayPalEmailAddress")]
        public string PayPalEmailAddress { get; set; }
        [SugarColumn(ColumnName = "Location")]
        public string Location { get; set; }
        [SugarColumn(ColumnName = "ReturnPolicy")]
        public string ReturnPolicy { get; set; }
        [SugarColumn(ColumnName = "ReturnsWithinOption")]
        public string ReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "ShippingCostPaidByOption")]
        public string ShippingCostPaidByOption { get; set; }
        [SugarColumn(ColumnName = "RefundOption")]
        public string RefundOption { get; set; }
        [SugarColumn(ColumnName = "ReturnPolicyDescription")]
        public string ReturnPolicyDescription { get; set; }
        /// <summary>
        /// Text, unlike the numeric ConditionID and SaleTemplateID; its siblings ShippingDetailsID1
        /// and ShippingDetailsID2 appear further down.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID")]
        public string ShippingDetailsID { get; set; }
        [SugarColumn(ColumnName = "ConditionID")]
        public int? ConditionID { get; set; }
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }
        [SugarColumn(ColumnName = "LocalPictureURL")]
        public string LocalPictureURL { get; set; }
        /// <summary>
        /// Declared with String, the System type that the string keyword names, so it maps exactly
        /// like the other text columns.
        /// </summary>
        [SugarColumn(ColumnName = "CategoryID")]
        public String CategoryID { get; set; }
        [SugarColumn(ColumnName = "Category2ID")]
        public String Category2ID { get; set; }
        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public String ExcludeShipToLocation { get; set; }
        [SugarColumn(ColumnName = "ItemSpecifics")]
        public String ItemSpecifics { get; set; }
        /// <summary>
        /// PushTime and PushStatus are separate columns; nothing here updates one when the other
        /// changes.
        /// </summary>
        [SugarColumn(ColumnName = "PushTime")]
        public DateTime? PushTime { get; set; }
        [SugarColumn(ColumnName = "PushStatus")]
        public string PushStatus { get; set; }
        [SugarColumn(ColumnName = "EndTime")]
        public DateTime? EndTime { get; set; }
        [SugarColumn(ColumnName = "ShippingDetailsID1")]
        public string ShippingDetailsID1 { get; set; }
        [SugarColumn(ColumnName = "ShippingDetailsID2")]
        public string ShippingDetailsID2 { get; set; }
        /// <summary>
        /// QuantitySold is a third independent count. With Quantity 10 and QuantitySold 3, nothing
        /// here sets QuantityAvailable to 7.
        /// </summary>
        [SugarColumn(ColumnName = "QuantitySold")]
        public int? QuantitySold { get; set; }
        [SugarColumn(ColumnName = "IntlShippingService")]
        public string IntlShippingService { get; set; }
        [SugarColumn(ColumnName = "IntlShippingService1")]
        public string IntlShippingService1 { get; set; }
        [SugarColumn(ColumnName = "IntlShippingService2")]
        public string IntlShippingService2 { get; set; }
        /// <summary>
        /// The property and the column both keep the IntlShippinglServiceCost spelling. The
        /// ColumnName must match the table exactly, so it can only change together with the schema.
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost")]
        public decimal? IntlShippinglServiceCost { get; set; }
        /// <summary>
        /// The column names for the international additional costs start in lowercase while the
        /// properties start in uppercase. Only the ColumnName string decides the binding, so the
        /// property name does not affect the SQL.
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost")]
        public decimal? IntlShippingAdditionalCost { get; set; }
        [SugarColumn(ColumnName = "IntlShippinglServiceCost1")]
        public decimal? IntlShippinglServiceCost1 { get; set; }
        [SugarColumn(ColumnName = "intlShippingAdditionalCost1")]
        public decimal? IntlShippingAdditionalCost1 { get; set; }
        [SugarColumn(ColumnName = "IntlShippinglServiceCost2")]
        public decimal? IntlShippinglServiceCost2 { get; set; }
        [SugarColumn(ColumnName = "intlShippingAdditionalCost2")]
        public decimal? IntlShippingAdditionalCost2 { get; set; }
        [SugarColumn(ColumnName = "ShipToLocation")]
        public string ShipToLocation { get; set; }
        [SugarColumn(ColumnName = "ShipToLocation1")]
        public string ShipToLocation1 { get; set; }
        [SugarColumn(ColumnName = "ShipToLocation2")]
        public string ShipToLocation2 { get; set; }
        [SugarColumn(ColumnName = "AutoPay")]
        public bool? AutoPay { get; set; }
        [SugarColumn(ColumnName = "LastSoldTime")]
        public DateTime? LastSoldTime { get; set; }
        [SugarColumn(ColumnName = "SaveInventory")]
        public bool? SaveInventory { get; set; }  
        [SugarColumn(ColumnName = "ExternalPictureURL")]
        public string ExternalPictureURL { get; set; }
        /// <summary>
        /// IsValid, IsCompetive, AlreadyUpdate and IsVarition hold flags as strings rather than
        /// bool, so they compare as text and whatever value the column holds passes through
        /// unchecked.
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
        [SugarColumn(ColumnName = "IsCompetive")]
        public string IsCompetive { get; set; }
        /// <summary>
        /// These snake_case column names map to PascalCase properties through ColumnName. The three
        /// selling prices and FinalPrice are independent columns: nothing here computes FinalPrice
        /// from them or keeps minimum ≤ middle ≤ maximum.
        /// </summary>
        [SugarColumn(ColumnName = "maximum_selling_price")]
        public decimal? MaximumSellingPrice { get; set; }
        [SugarColumn(ColumnName = "minimum_selling_price")]
        public decimal? MinimumSellingPrice { get; set; }
        [SugarColumn(ColumnName = "FinalPrice")]
        public decimal? FinalPrice { get; set; }
        [SugarColumn(ColumnName = "middle_selling_price")]
        public decimal? MiddleSellingPrice { get; set; }
        /// <summary>
        /// EAN, UPC, Epid and ISBN are text, which keeps any leading zeros that a numeric column
        /// would drop.
        /// </summary>
        [SugarColumn(ColumnName = "EAN")]
        public string EAN { get; set; }
        [SugarColumn(ColumnName = "UPC")]
        public string UPC { get; set; }
        [SugarColumn(ColumnName = "Epid")]
        public string Epid { get; set; }
        [SugarColumn(ColumnName = "BrandStauts")]
        public string BrandStauts { get; set; }
        [SugarColumn(ColumnName = "alreadyUpdate")]
        public string AlreadyUpdate { get; set; }
        /// <summary>
        /// PicsCount is stored, not counted: it is not derived from the GalleryURL columns, so it
        /// can disagree with how many of them are filled.
        /// </summary>
        [SugarColumn(ColumnName = "PicsCount")]
        public int? PicsCount { get; set; }
        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }
        [SugarColumn(ColumnName = "IsVarition")]
        public string IsVarition { get; set; }
        [SugarColumn(ColumnName = "StoreCategoryID")]
        public string StoreCategoryID { get; set; }
        [SugarColumn(ColumnName = "StoreCategory2ID")]
        public string StoreCategory2ID { get; set; }
        [SugarColumn(ColumnName = "OutOfStock")]
        public bool? OutOfStock { get; set; }
        [SugarColumn(ColumnName = "PrivateListing")]
        public bool? PrivateListing { get; set; }
        /// <summary>
        /// GalleryURL plus GalleryURL2 to GalleryURL12 give twelve picture slots; a thirteenth
        /// would need both a new property and a new table column.
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL2")]
        public string GalleryURL2 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL3")]
        public string GalleryURL3 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL4")]
        public string GalleryURL4 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL5")]
        public string GalleryURL5 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL6")]
        public string GalleryURL6 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL7")]
        public string GalleryURL7 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL8")]
        public string GalleryURL8 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL9")]
        public string GalleryURL9 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL10")]
        public string GalleryURL10 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL11")]
        public string GalleryURL11 { get; set; }
        [SugarColumn(ColumnName = "GalleryURL12")]
        public string GalleryURL12 { get; set; }

        [SugarColumn(ColumnName = "ShippingType")]
        public string ShippingType { get; set; }
        /// <summary>
        /// The package dimensions and the two weight parts are bare decimals with no unit in the
        /// code; WeightMajor and WeightMinor are separate columns, not one combined weight.
        /// </summary>
        [SugarColumn(ColumnName = "PackageDepth")]
        public decimal? PackageDepth { get; set; }
        [SugarColumn(ColumnName = "PackageLength")]
        public decimal? PackageLength { get; set; }
        [SugarColumn(ColumnName = "PackageWidth")]
        public decimal? PackageWidth { get; set; }
        [SugarColumn(ColumnName = "WeightMajor")]
        public decimal? WeightMajor { get; set; }
        [SugarColumn(ColumnName = "WeightMinor")]
        public decimal? WeightMinor { get; set; }
        [SugarColumn(ColumnName = "ShippingPackage")]
        public string ShippingPackage { get; set; }
        [SugarColumn(ColumnName = "OriginatingPostalCode")]
        public string OriginatingPostalCode { get; set; }
        [SugarColumn(ColumnName = "IsIrregularPackage")]
        public bool? IsIrregularPackage { get; set; }
        [SugarColumn(ColumnName = "IsGlobalShipping")]
        public bool? IsGlobalShipping { get; set; }
        /// <summary>
        /// Kept as text, unlike the decimal cost columns, so it cannot be used in arithmetic
        /// without parsing.
        /// </summary>
        [SugarColumn(ColumnName = "RestockingFee")]
        public string RestockingFee { get; set; }
        [SugarColumn(ColumnName = "DomesticFreeShipping")]
        public bool? DomesticFreeShipping { get; set; }
        [SugarColumn(ColumnName = "IntlFreeShipping")]
        public bool? IntlFreeShipping { get; set; }

        [SugarColumn(ColumnName = "ResetStockEnable")]
        public bool? ResetStockEnable { get; set; }

        //新增Best Offer 字段
        [SugarColumn(ColumnName = "BestOfferEnabled")]
        public bool? BestOfferEnabled { get; set; }
        /// <summary>
        /// The auto-accept and minimum offer prices are separate nullable decimals. No order
        /// between them is checked here, and both are stored whether or not BestOfferEnabled is
        /// true.
        /// </summary>
        [SugarColumn(ColumnName = "BestOfferAutoAcceptPrice")]
        public decimal? BestOfferAutoAcceptPrice { get; set; }
        [SugarColumn(ColumnName = "MinimumBestOfferPrice")]
        public decimal? MinimumBestOfferPrice { get; set; }
        //新增Best Offer 字段

        [SugarColumn(ColumnName = "ISBN")]
        public string ISBN { get; set; }

        /// <summary>
        /// These four international return columns sit beside the domestic ReturnsWithinOption,
        /// RefundOption and ShippingCostPaidByOption. Each set is written independently, and
        /// neither copies the other.
        /// </summary>
        [SugarColumn(ColumnName = "InternationalRefundOption")]
        public string InternationalRefundOption { get; set; }
        [SugarColumn(ColumnName = "InternationalReturnsAcceptedOption")]
        public string InternationalReturnsAcceptedOption { get; set; }
        [SugarColumn(ColumnName = "InternationalReturnsWithinOption")]
        public string InternationalReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "InternationalShippingCostPaidByOption")]
        public string InternationalShippingCostPaidByOption { get; set; }
    }
}
