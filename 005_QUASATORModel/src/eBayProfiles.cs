/*
 * Maps the wide eBayProfiles table to a SqlSugar entity covering seller and site, item identity
 * (ItemID, SKU, EAN, UPC, Epid), title and pictures, prices with their currency columns, and three
 * numbered domestic and international shipping slots. It also holds tax, return policy, package
 * dimensions, and push and audit columns. Every property is mapped by an explicit ColumnName, and
 * every value-typed property except ID is nullable, so a row can be partly filled. The ItemID
 * column also appears in the scheduled compatibility and item-specifics tables.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayProfiles")]
    public class EBayProfiles
    {
        /// <summary>
        /// ID is the identity primary key, which the database generates on insert; ItemID below is
        /// a separate string and is not the key.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "ProfileName")]
        public string ProfileName { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "ListingSite")]
        public string ListingSite { get; set; }

        [SugarColumn(ColumnName = "ListStatus")]
        public string ListStatus { get; set; }

        /// <summary>
        /// ItemID is a string, the same column name and type used by the eBayScheduled
        /// compatibility and item-specifics tables, and it matches EBayRefillTask.ItemId and
        /// EBayReturnRequest.ItemId.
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
        /// StartTime is a DateTime?, while TimeLeft, ListingDuration and ListingType are stored as
        /// plain text rather than as time spans or numbers.
        /// </summary>
        [SugarColumn(ColumnName = "StartTime")]
        public DateTime? StartTime { get; set; }

        [SugarColumn(ColumnName = "TimeLeft")]
        public string TimeLeft { get; set; }

        [SugarColumn(ColumnName = "ListingDuration")]
        public string ListingDuration { get; set; }

        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }

        /// <summary>
        /// Quantity, QuantityAvailable and QuantitySold are separate nullable columns, and nothing
        /// in this class keeps them consistent: Quantity 10 with QuantitySold 3 does not set
        /// QuantityAvailable to 7.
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
        /// SaleTemplateID and ProductID are long? rather than int?, so values above 2,147,483,647
        /// fit.
        /// </summary>
        [SugarColumn(ColumnName = "SaleTemplateID")]
        public long? SaleTemplateID { get; set; }

        [SugarColumn(ColumnName = "ProductID")]
        public long? ProductID { get; set; }

        /// <summary>
        /// Each price is a decimal? with its own currency string (BuyItNowPriceCurrencyID,
        /// StartPriceCurrencyID), besides the listing-wide CurrencyID above; a price and its
        /// currency are separate columns and have to be written together.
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
        /// Domestic shipping uses three numbered slots: the unsuffixed columns, then 1 and 2. Each
        /// slot pairs a service cost with an additional cost, and all three share the single
        /// ShippingServiceCostCurrencyID.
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

        [SugarColumn(ColumnName = "ShippingServiceCostCurrencyID")]
        public string ShippingServiceCostCurrencyID { get; set; }

        /// <summary>
        /// SalesTaxPercent is a decimal?, so a value like 7.25 is kept exactly rather than as a
        /// binary float.
        /// </summary>
        [SugarColumn(ColumnName = "SalesTaxPercent")]
        public decimal? SalesTaxPercent { get; set; }

        [SugarColumn(ColumnName = "SalesTaxState")]
        public string SalesTaxState { get; set; }

        /// <summary>
        /// ShippingIncludedInTax is a bool?, so null (nothing stored) stays distinct from false.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingIncludedInTax")]
        public bool? ShippingIncludedInTax { get; set; }

        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }

        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }

        /// <summary>
        /// AddUser/AddTime and Updater/UpdateTime are audit columns; the update pair here is named
        /// Updater, not UpdateUser as in eBayRefillRules.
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
        /// ShippingDetailsID and its 1 and 2 variants below are strings, one per shipping slot,
        /// numbered like the domestic cost columns.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID")]
        public string ShippingDetailsID { get; set; }

        [SugarColumn(ColumnName = "ConditionID")]
        public int? ConditionID { get; set; }

        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }

        [SugarColumn(ColumnName = "LocalPictureURL")]
        public string LocalPictureURL { get; set; }

        [SugarColumn(ColumnName = "CategoryID")]
        public string CategoryID { get; set; }

        [SugarColumn(ColumnName = "Category2ID")]
        public string Category2ID { get; set; }

        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public string ExcludeShipToLocation { get; set; }

        /// <summary>
        /// ItemSpecifics holds the row's specifics as one string, whereas the
        /// eBayScheduled_ItemSpecifics table stores them as one KeyName/KeyValue row each.
        /// </summary>
        [SugarColumn(ColumnName = "ItemSpecifics")]
        public string ItemSpecifics { get; set; }

        /// <summary>
        /// PushTime, PushStatus and EndTime are all nullable, so a row can be stored with none of
        /// them set.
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

        [SugarColumn(ColumnName = "QuantitySold")]
        public int? QuantitySold { get; set; }

        /// <summary>
        /// International shipping mirrors the domestic slots: a service name, a cost and an
        /// additional cost for the unsuffixed slot and for slots 1 and 2, with the ShipToLocation
        /// columns numbered the same way.
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService")]
        public string IntlShippingService { get; set; }

        [SugarColumn(ColumnName = "IntlShippingService1")]
        public string IntlShippingService1 { get; set; }

        [SugarColumn(ColumnName = "IntlShippingService2")]
        public string IntlShippingService2 { get; set; }

        [SugarColumn(ColumnName = "IntlShippinglServiceCost")]
        public decimal? IntlShippinglServiceCost { get; set; }

        /// <summary>
        /// The additional-cost columns start with a lowercase "intl" in the database while the
        /// properties are PascalCase; SqlSugar builds SQL from the ColumnName string, so that
        /// string must keep the database spelling.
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

        /// <summary>
        /// AutoPay, SaveInventory and PrivateListing are bool?, whereas IsValid, IsCompetive,
        /// IsVarition, AlreadyUpdate and BrandStauts are strings, so those flags hold whatever text
        /// is written rather than true or false.
        /// </summary>
        [SugarColumn(ColumnName = "AutoPay")]
        public bool? AutoPay { get; set; }

        [SugarColumn(ColumnName = "LastSoldTime")]
        public DateTime? LastSoldTime { get; set; }

        [SugarColumn(ColumnName = "SaveInventory")]
        public bool? SaveInventory { get; set; }

        [SugarColumn(ColumnName = "ExternalPictureURL")]
        public string ExternalPictureURL { get; set; }

        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        [SugarColumn(ColumnName = "IsCompetive")]
        public string IsCompetive { get; set; }

        /// <summary>
        /// The selling-price bounds map to snake_case columns (maximum_selling_price,
        /// minimum_selling_price, middle_selling_price), unlike the rest of the table; FinalPrice
        /// is a separate decimal? and is not derived from them here.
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
        /// EAN, UPC and Epid are strings, so a code with leading zeros keeps them.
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
        /// PicsCount is a stored int? and is not computed from LocalPictureURL or
        /// ExternalPictureURL in this class.
        /// </summary>
        [SugarColumn(ColumnName = "PicsCount")]
        public int? PicsCount { get; set; }

        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }

        [SugarColumn(ColumnName = "IsVarition")]
        public string IsVarition { get; set; }

        [SugarColumn(ColumnName = "PrivateListing")]
        public bool? PrivateListing { get; set; }

        [SugarColumn(ColumnName = "ShippingType")]
        public string ShippingType { get; set; }

        /// <summary>
        /// Package dimensions and weights are decimal?; WeightMajor and WeightMinor are two
        /// separate columns, so a weight is held as two values rather than one.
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
        /// RestockingFee is a string, not a decimal like the other money columns, so it is stored
        /// as text.
        /// </summary>
        [SugarColumn(ColumnName = "RestockingFee")]
        public string RestockingFee { get; set; }

        /// <summary>
        /// DomesticFreeShipping and IntlFreeShipping are independent bool? flags; setting one
        /// changes none of the shipping cost columns in this class.
        /// </summary>
        [SugarColumn(ColumnName = "DomesticFreeShipping")]
        public bool? DomesticFreeShipping { get; set; }

        [SugarColumn(ColumnName = "IntlFreeShipping")]
        public bool? IntlFreeShipping { get; set; }
    }
}
