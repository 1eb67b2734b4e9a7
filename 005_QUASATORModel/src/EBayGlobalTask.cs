/*
 * Defines two SqlSugar entities. EBayGlobalTask holds one listing task per row, with seller, site,
 * pricing, shipping, return, tax, image and product-identifier columns plus review and error
 * fields. EBayGlobalTaskGenerated holds one generation batch per row, with its user, time, remark,
 * count and type. Neither class holds logic: SqlSugar builds SQL from the attributes, so each
 * ColumnName must match the table while property names may differ. Neither class references the
 * other, so any link between a task and a batch is made outside these types.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayGlobalTask")]
    public class EBayGlobalTask
    {
        /// <summary>
        /// The database generates Id on insert; RecordId and Jobid are further identifiers that
        /// this entity does not tie to any other table.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "RecordId")]
        public int? RecordId { get; set; }

        [SugarColumn(ColumnName = "Jobid")]
        public string Jobid { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// SiteId and SiteName are stored separately, so nothing here keeps the number and the name
        /// in step.
        /// </summary>
        [SugarColumn(ColumnName = "SiteId")]
        public int? SiteId { get; set; }

        [SugarColumn(ColumnName = "SiteName")]
        public string SiteName { get; set; }

        [SugarColumn(ColumnName = "PayPalEmailAddress")]
        public string PayPalEmailAddress { get; set; }

        /// <summary>
        /// Prices and costs are decimal?, so exact amounts survive the round trip and an empty
        /// column stays null rather than 0.
        /// </summary>
        [SugarColumn(ColumnName = "StartPrice")]
        public decimal? StartPrice { get; set; }

        [SugarColumn(ColumnName = "BuyItNowPrice")]
        public decimal? BuyItNowPrice { get; set; }

        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID { get; set; }

        /// <summary>
        /// Domestic shipping uses three fixed slots: the unsuffixed group, then suffix 1 and suffix
        /// 2. Each slot has a service ID, a ServiceCost and an AdditionalCost. Adding a fourth slot
        /// needs new columns, not a list.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID")]
        public string ShippingDetailsID { get; set; }

        [SugarColumn(ColumnName = "ShippingServiceCost")]
        public decimal? ShippingServiceCost { get; set; }

        [SugarColumn(ColumnName = "ShippingAdditionalCost")]
        public decimal? ShippingAdditionalCost { get; set; }

        [SugarColumn(ColumnName = "ShippingDetailsID1")]
        public string ShippingDetailsID1 { get; set; }

        [SugarColumn(ColumnName = "ShippingServiceCost1")]
        public decimal? ShippingServiceCost1 { get; set; }

        [SugarColumn(ColumnName = "ShippingAdditionalCost1")]
        public decimal? ShippingAdditionalCost1 { get; set; }

        [SugarColumn(ColumnName = "ShippingDetailsID2")]
        public string ShippingDetailsID2 { get; set; }

        [SugarColumn(ColumnName = "ShippingServiceCost2")]
        public decimal? ShippingServiceCost2 { get; set; }

        [SugarColumn(ColumnName = "ShippingAdditionalCost2")]
        public decimal? ShippingAdditionalCost2 { get; set; }

        /// <summary>
        /// International shipping follows the same three-slot pattern, and each slot has its own
        /// ShipToLocation.
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService")]
        public string IntlShippingService { get; set; }

        /// <summary>
        /// The property and the column both keep the spelling IntlShippinglServiceCost; renaming
        /// the property is harmless, but the ColumnName must stay as the table spells it.
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost")]
        public decimal? IntlShippinglServiceCost { get; set; }

        /// <summary>
        /// Here the column starts with a lowercase intl while the property is PascalCase; the
        /// attribute bridges the two.
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost")]
        public decimal? IntlShippingAdditionalCost { get; set; }

        [SugarColumn(ColumnName = "ShipToLocation")]
        public string ShipToLocation { get; set; }

        [SugarColumn(ColumnName = "IntlShippingService1")]
        public string IntlShippingService1 { get; set; }

        [SugarColumn(ColumnName = "IntlShippinglServiceCost1")]
        public decimal? IntlShippinglServiceCost1 { get; set; }

        [SugarColumn(ColumnName = "intlShippingAdditionalCost1")]
        public decimal? IntlShippingAdditionalCost1 { get; set; }

        [SugarColumn(ColumnName = "ShipToLocation1")]
        public string ShipToLocation1 { get; set; }

        [SugarColumn(ColumnName = "IntlShippingService2")]
        public string IntlShippingService2 { get; set; }

        [SugarColumn(ColumnName = "IntlShippinglServiceCost2")]
        public decimal? IntlShippinglServiceCost2 { get; set; }

        [SugarColumn(ColumnName = "intlShippingAdditionalCost2")]
        public decimal? IntlShippingAdditionalCost2 { get; set; }

        [SugarColumn(ColumnName = "ShipToLocation2")]
        public string ShipToLocation2 { get; set; }

        /// <summary>
        /// Category IDs are long? rather than int?, so values beyond the int range fit.
        /// </summary>
        [SugarColumn(ColumnName = "CategoryID")]
        public long? CategoryID { get; set; }

        [SugarColumn(ColumnName = "StoreCategoryID")]
        public long? StoreCategoryID { get; set; }
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }
        [SugarColumn(ColumnName = "Location")]
        public string Location { get; set; }
        /// <summary>
        /// Status is a free string; the entity places no restriction on its values or on how it
        /// relates to CheckDate and ErrorMessage.
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        [SugarColumn(ColumnName = "CheckUserId")]
        public string CheckUserId { get; set; }
        [SugarColumn(ColumnName = "CheckDate")]
        public DateTime? CheckDate { get; set; }
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }
        [SugarColumn(ColumnName = "ConditionID")]
        public int? ConditionID { get; set; }
        [SugarColumn(ColumnName = "ListingDuration")]
        public string ListingDuration { get; set; }
        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }
        /// <summary>
        /// Domestic return settings are three string options; their international counterparts
        /// appear further down as separate columns.
        /// </summary>
        [SugarColumn(ColumnName = "ReturnsAcceptedOption")]
        public string ReturnsAcceptedOption { get; set; }
        [SugarColumn(ColumnName = "RefundOption")]
        public string RefundOption { get; set; }
        [SugarColumn(ColumnName = "ReturnsWithinOption")]
        public string ReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// ExcludeShipToLocation is a single string column, not a collection.
        /// </summary>
        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public string ExcludeShipToLocation { get; set; }
        [SugarColumn(ColumnName = "PaymentInstructions")]
        public string PaymentInstructions { get; set; }
        [SugarColumn(ColumnName = "ReturnPolicyDescription")]
        public string ReturnPolicyDescription { get; set; }
        /// <summary>
        /// EffectTime and UpdateTime are nullable, so unset values are written as NULL.
        /// </summary>
        [SugarColumn(ColumnName = "EffectTime")]
        public DateTime? EffectTime { get; set; }
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// The product identifiers UPC, EAN, MPN and ISBN are strings, which keeps any leading
        /// zeros that a numeric type would drop.
        /// </summary>
        [SugarColumn(ColumnName = "UPC")]
        public string UPC { get; set; }
        [SugarColumn(ColumnName = "EAN")]
        public string EAN { get; set; }
        [SugarColumn(ColumnName = "MPN")]
        public string MPN { get; set; }
        [SugarColumn(ColumnName = "SalesTaxState")]
        public string SalesTaxState { get; set; }
        /// <summary>
        /// SalesTaxPercent pairs with SalesTaxState, but either may be null independently.
        /// </summary>
        [SugarColumn(ColumnName = "SalesTaxPercent")]
        public decimal? SalesTaxPercent { get; set; }
        /// <summary>
        /// Images take twelve fixed columns: GalleryURL, then GalleryURL2 through GalleryURL12.
        /// There is no GalleryURL1, so code that builds these names in a loop must special-case the
        /// first one.
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL")]
        public string GalleryURL { get; set; }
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
        /// <summary>
        /// OutOfStock and BestOfferEnabled are bool?, which gives three states: true, false, and
        /// null for a NULL column.
        /// </summary>
        [SugarColumn(ColumnName = "OutOfStock")]
        public bool? OutOfStock { get; set; }
        [SugarColumn(ColumnName = "Brand")]
        public string Brand { get; set; }
        [SugarColumn(ColumnName = "BestOfferEnabled")]
        public bool? BestOfferEnabled { get; set; }
        /// <summary>
        /// The two best-offer prices are independent nullable decimals; no check ties them to
        /// BestOfferEnabled or to each other.
        /// </summary>
        [SugarColumn(ColumnName = "BestOfferAutoAcceptPrice")]
        public decimal? BestOfferAutoAcceptPrice { get; set; }
        [SugarColumn(ColumnName = "MinimumBestOfferPrice")]
        public decimal? MinimumBestOfferPrice { get; set; }
        [SugarColumn(ColumnName = "ISBN")]
        public string ISBN { get; set; }
        /// <summary>
        /// ItemCompatibilities is one string column holding whatever text the caller stores.
        /// </summary>
        [SugarColumn(ColumnName = "ItemCompatibilities")]
        public string ItemCompatibilities { get; set; }
        /// <summary>
        /// The international return options mirror the domestic ones and add
        /// InternationalShippingCostPaidByOption.
        /// </summary>
        [SugarColumn(ColumnName = "InternationalRefundOption")]
        public string InternationalRefundOption { get; set; }
        [SugarColumn(ColumnName = "InternationalReturnsAcceptedOption")]
        public string InternationalReturnsAcceptedOption { get; set; }
        [SugarColumn(ColumnName = "InternationalReturnsWithinOption")]
        public string InternationalReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "InternationalShippingCostPaidByOption")]
        public string InternationalShippingCostPaidByOption { get; set; }
        [SugarColumn(ColumnName = "PostalCode")]
        public string PostalCode { get; set; }

        /// <summary>
        /// VAT is a nullable decimal stored alongside SalesTaxPercent, with no rule between the
        /// two.
        /// </summary>
        [SugarColumn(ColumnName = "VAT")]
        public decimal? VAT { get; set; }
    }

    /// <summary>
    /// TotalCount is nullable, so a batch whose count was never set stays null rather than 0.
    /// </summary>
    [SugarTable("eBayGlobalTaskGenerated")]
    public class EBayGlobalTaskGenerated
    {
        /// <summary>
        /// Id is database-generated, as in EBayGlobalTask, but the two classes share no foreign-key
        /// property.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "GenerateUserID")]
        public string GenerateUserID { get; set; }

        [SugarColumn(ColumnName = "GenerateTime")]
        public DateTime? GenerateTime { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Type and ListingType are free strings; nothing here limits their values.
        /// </summary>
        [SugarColumn(ColumnName = "Type")]
        public string Type { get; set; }

        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }
    }
}
