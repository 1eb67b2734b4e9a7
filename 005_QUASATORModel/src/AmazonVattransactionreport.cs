/*
 * Maps one row of the VAT transaction report table to a plain object that SqlSugar reads and
 * writes, with one property per column and no behaviour of its own. Each property's SugarColumn
 * attribute names its column explicitly, here spelled exactly like the property, so renaming a
 * property leaves the mapping intact while changing a ColumnName points the property at a
 * different column. Dates, quantities, weights, rates and amounts are nullable value types, so a
 * NULL column reads back as null rather than zero, and string columns take null the same way. No
 * total, VAT amount or VAT-inclusive figure is computed here: each is stored as set, so nothing in
 * this class keeps a total equal to its parts.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Binds the class to the table named in the attribute, so queries and inserts made with this
    /// type use that table whatever the class is called. ID is the only primary key and is marked
    /// as an identity column: the database assigns it, SqlSugar leaves it out of the INSERT
    /// statements it generates, and a new object's ID stays 0 until the caller reads the identity
    /// back from the insert. Nothing in this mapping makes TransactionEventId,
    /// ActivityTransactionId or any other column unique, so duplicate report rows are distinguished
    /// only by ID.
    /// </summary>
    [SqlSugar.SugarTable("Amazon_VatTransactionReport")]
    public class AmazonVattransactionreport
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// ReportID
        /// </summary>		
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// SellerID
        /// </summary>		
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// MerchantId
        /// </summary>		
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        /// <summary>
        /// UniqueAccountIdentifier
        /// </summary>		
        [SugarColumn(ColumnName = "UniqueAccountIdentifier")]
        public string UniqueAccountIdentifier { get; set; }
        /// <summary>
        /// ActivityPeriod
        /// </summary>		
        [SugarColumn(ColumnName = "ActivityPeriod")]
        public DateTime? ActivityPeriod { get; set; }
        /// <summary>
        /// SalesChannel
        /// </summary>		
        [SugarColumn(ColumnName = "SalesChannel")]
        public string SalesChannel { get; set; }
        /// <summary>
        /// Marketplace
        /// </summary>		
        [SugarColumn(ColumnName = "Marketplace")]
        public string Marketplace { get; set; }
        /// <summary>
        /// ProgramType
        /// </summary>		
        [SugarColumn(ColumnName = "ProgramType")]
        public string ProgramType { get; set; }
        /// <summary>
        /// TransactionType
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionType")]
        public string TransactionType { get; set; }
        /// <summary>
        /// TransactionEventId
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionEventId")]
        public string TransactionEventId { get; set; }
        /// <summary>
        /// ActivityTransactionId
        /// </summary>		
        [SugarColumn(ColumnName = "ActivityTransactionId")]
        public string ActivityTransactionId { get; set; }
        /// <summary>
        /// TaxCalculationDate
        /// </summary>		
        [SugarColumn(ColumnName = "TaxCalculationDate")]
        public DateTime? TaxCalculationDate { get; set; }
        /// <summary>
        /// TransactionDepartDate
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionDepartDate")]
        public DateTime? TransactionDepartDate { get; set; }
        /// <summary>
        /// TransactionArrivalDate
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionArrivalDate")]
        public DateTime? TransactionArrivalDate { get; set; }
        /// <summary>
        /// TransactionCompleteDate
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionCompleteDate")]
        public DateTime? TransactionCompleteDate { get; set; }
        /// <summary>
        /// SellerSku
        /// </summary>		
        [SugarColumn(ColumnName = "SellerSku")]
        public string SellerSku { get; set; }
        /// <summary>
        /// Asin
        /// </summary>		
        [SugarColumn(ColumnName = "Asin")]
        public string Asin { get; set; }
        /// <summary>
        /// ItemDescription
        /// </summary>		
        [SugarColumn(ColumnName = "ItemDescription")]
        public string ItemDescription { get; set; }
        /// <summary>
        /// ItemManufactureCountry
        /// </summary>		
        [SugarColumn(ColumnName = "ItemManufactureCountry")]
        public string ItemManufactureCountry { get; set; }
        /// <summary>
        /// Qty
        /// </summary>		
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }
        /// <summary>
        /// ItemWeight
        /// </summary>		
        [SugarColumn(ColumnName = "ItemWeight")]
        public decimal? ItemWeight { get; set; }
        /// <summary>
        /// TotalActivityWeight
        /// </summary>		
        [SugarColumn(ColumnName = "TotalActivityWeight")]
        public decimal? TotalActivityWeight { get; set; }
        /// <summary>
        /// CostPriceOfItems
        /// </summary>		
        [SugarColumn(ColumnName = "CostPriceOfItems")]
        public decimal? CostPriceOfItems { get; set; }
        /// <summary>
        /// PriceOfItemsAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "PriceOfItemsAmtVatExcl")]
        public decimal? PriceOfItemsAmtVatExcl { get; set; }
        /// <summary>
        /// PromoPriceOfItemsAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoPriceOfItemsAmtVatExcl")]
        public decimal? PromoPriceOfItemsAmtVatExcl { get; set; }
        /// <summary>
        /// TotalPriceOfItemsAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalPriceOfItemsAmtVatExcl")]
        public decimal? TotalPriceOfItemsAmtVatExcl { get; set; }
        /// <summary>
        /// ShipChargeAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "ShipChargeAmtVatExcl")]
        public decimal? ShipChargeAmtVatExcl { get; set; }
        /// <summary>
        /// PromoShipChargeAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoShipChargeAmtVatExcl")]
        public decimal? PromoShipChargeAmtVatExcl { get; set; }
        /// <summary>
        /// TotalShipChargeAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalShipChargeAmtVatExcl")]
        public decimal? TotalShipChargeAmtVatExcl { get; set; }
        /// <summary>
        /// GiftWrapAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "GiftWrapAmtVatExcl")]
        public decimal? GiftWrapAmtVatExcl { get; set; }
        /// <summary>
        /// PromoGiftWrapAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoGiftWrapAmtVatExcl")]
        public decimal? PromoGiftWrapAmtVatExcl { get; set; }
        /// <summary>
        /// TotalGiftWrapAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalGiftWrapAmtVatExcl")]
        public decimal? TotalGiftWrapAmtVatExcl { get; set; }
        /// <summary>
        /// TotalActivityValueAmtVatExcl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalActivityValueAmtVatExcl")]
        public decimal? TotalActivityValueAmtVatExcl { get; set; }
        /// <summary>
        /// PriceOfItemsVatRatePercent
        /// </summary>		
        [SugarColumn(ColumnName = "PriceOfItemsVatRatePercent")]
        public decimal? PriceOfItemsVatRatePercent { get; set; }
        /// <summary>
        /// PriceOfItemsVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "PriceOfItemsVatAmt")]
        public decimal? PriceOfItemsVatAmt { get; set; }
        /// <summary>
        /// PromoPriceOfItemsVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "PromoPriceOfItemsVatAmt")]
        public decimal? PromoPriceOfItemsVatAmt { get; set; }
        /// <summary>
        /// TotalPriceOfItemsVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "TotalPriceOfItemsVatAmt")]
        public decimal? TotalPriceOfItemsVatAmt { get; set; }
        /// <summary>
        /// ShipChargeVatRatePercent
        /// </summary>		
        [SugarColumn(ColumnName = "ShipChargeVatRatePercent")]
        public decimal? ShipChargeVatRatePercent { get; set; }
        /// <summary>
        /// ShipChargeVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "ShipChargeVatAmt")]
        public decimal? ShipChargeVatAmt { get; set; }
        /// <summary>
        /// PromoShipChargeVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "PromoShipChargeVatAmt")]
        public decimal? PromoShipChargeVatAmt { get; set; }
        /// <summary>
        /// TotalShipChargeVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "TotalShipChargeVatAmt")]
        public decimal? TotalShipChargeVatAmt { get; set; }
        /// <summary>
        /// GiftWrapVatRatePercent
        /// </summary>		
        [SugarColumn(ColumnName = "GiftWrapVatRatePercent")]
        public decimal? GiftWrapVatRatePercent { get; set; }
        /// <summary>
        /// GiftWrapVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "GiftWrapVatAmt")]
        public decimal? GiftWrapVatAmt { get; set; }
        /// <summary>
        /// PromoGiftWrapVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "PromoGiftWrapVatAmt")]
        public decimal? PromoGiftWrapVatAmt { get; set; }
        /// <summary>
        /// TotalGiftWrapVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "TotalGiftWrapVatAmt")]
        public decimal? TotalGiftWrapVatAmt { get; set; }
        /// <summary>
        /// TotalActivityValueVatAmt
        /// </summary>		
        [SugarColumn(ColumnName = "TotalActivityValueVatAmt")]
        public decimal? TotalActivityValueVatAmt { get; set; }
        /// <summary>
        /// PriceOfItemsAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "PriceOfItemsAmtVatIncl")]
        public decimal? PriceOfItemsAmtVatIncl { get; set; }
        /// <summary>
        /// PromoPriceOfItemsAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoPriceOfItemsAmtVatIncl")]
        public decimal? PromoPriceOfItemsAmtVatIncl { get; set; }
        /// <summary>
        /// TotalPriceOfItemsAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalPriceOfItemsAmtVatIncl")]
        public decimal? TotalPriceOfItemsAmtVatIncl { get; set; }
        /// <summary>
        /// ShipChargeAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "ShipChargeAmtVatIncl")]
        public decimal? ShipChargeAmtVatIncl { get; set; }
        /// <summary>
        /// PromoShipChargeAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoShipChargeAmtVatIncl")]
        public decimal? PromoShipChargeAmtVatIncl { get; set; }
        /// <summary>
        /// TotalShipChargeAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalShipChargeAmtVatIncl")]
        public decimal? TotalShipChargeAmtVatIncl { get; set; }
        /// <summary>
        /// GiftWrapAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "GiftWrapAmtVatIncl")]
        public decimal? GiftWrapAmtVatIncl { get; set; }
        /// <summary>
        /// PromoGiftWrapAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "PromoGiftWrapAmtVatIncl")]
        public decimal? PromoGiftWrapAmtVatIncl { get; set; }
        /// <summary>
        /// TotalGiftWrapAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalGiftWrapAmtVatIncl")]
        public decimal? TotalGiftWrapAmtVatIncl { get; set; }
        /// <summary>
        /// TotalActivityValueAmtVatIncl
        /// </summary>		
        [SugarColumn(ColumnName = "TotalActivityValueAmtVatIncl")]
        public decimal? TotalActivityValueAmtVatIncl { get; set; }
        /// <summary>
        /// TransactionCurrencyCode
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionCurrencyCode")]
        public string TransactionCurrencyCode { get; set; }
        /// <summary>
        /// CommodityCode
        /// </summary>		
        [SugarColumn(ColumnName = "CommodityCode")]
        public string CommodityCode { get; set; }
        /// <summary>
        /// StatisticalCodeDepart
        /// </summary>		
        [SugarColumn(ColumnName = "StatisticalCodeDepart")]
        public string StatisticalCodeDepart { get; set; }
        /// <summary>
        /// StatisticalCodeArrival
        /// </summary>		
        [SugarColumn(ColumnName = "StatisticalCodeArrival")]
        public string StatisticalCodeArrival { get; set; }
        /// <summary>
        /// CommodityCodeSupplementaryUnit
        /// </summary>		
        [SugarColumn(ColumnName = "CommodityCodeSupplementaryUnit")]
        public string CommodityCodeSupplementaryUnit { get; set; }
        /// <summary>
        /// ItemQtySupplementaryUnit
        /// </summary>		
        [SugarColumn(ColumnName = "ItemQtySupplementaryUnit")]
        public string ItemQtySupplementaryUnit { get; set; }
        /// <summary>
        /// TotalActivitySupplementaryUnit
        /// </summary>		
        [SugarColumn(ColumnName = "TotalActivitySupplementaryUnit")]
        public string TotalActivitySupplementaryUnit { get; set; }
        /// <summary>
        /// ProductTaxCode
        /// </summary>		
        [SugarColumn(ColumnName = "ProductTaxCode")]
        public string ProductTaxCode { get; set; }
        /// <summary>
        /// DepatureCity
        /// </summary>		
        [SugarColumn(ColumnName = "DepatureCity")]
        public string DepatureCity { get; set; }
        /// <summary>
        /// DepartureCountry
        /// </summary>		
        [SugarColumn(ColumnName = "DepartureCountry")]
        public string DepartureCountry { get; set; }
        /// <summary>
        /// DeparturePostCode
        /// </summary>		
        [SugarColumn(ColumnName = "DeparturePostCode")]
        public string DeparturePostCode { get; set; }
        /// <summary>
        /// ArrivalCity
        /// </summary>		
        [SugarColumn(ColumnName = "ArrivalCity")]
        public string ArrivalCity { get; set; }
        /// <summary>
        /// ArrivalCountry
        /// </summary>		
        [SugarColumn(ColumnName = "ArrivalCountry")]
        public string ArrivalCountry { get; set; }
        /// <summary>
        /// ArrivalPostCode
        /// </summary>		
        [SugarColumn(ColumnName = "ArrivalPostCode")]
        public string ArrivalPostCode { get; set; }
        /// <summary>
        /// SaleDepartCountry
        /// </summary>		
        [SugarColumn(ColumnName = "SaleDepartCountry")]
        public string SaleDepartCountry { get; set; }
        /// <summary>
        /// SaleArrivalCountry
        /// </summary>		
        [SugarColumn(ColumnName = "SaleArrivalCountry")]
        public string SaleArrivalCountry { get; set; }
        /// <summary>
        /// TransportationMode
        /// </summary>		
        [SugarColumn(ColumnName = "TransportationMode")]
        public string TransportationMode { get; set; }
        /// <summary>
        /// DeliveryConditions
        /// </summary>		
        [SugarColumn(ColumnName = "DeliveryConditions")]
        public string DeliveryConditions { get; set; }
        /// <summary>
        /// SellerDepartVatNumberCountry
        /// </summary>		
        [SugarColumn(ColumnName = "SellerDepartVatNumberCountry")]
        public string SellerDepartVatNumberCountry { get; set; }
        /// <summary>
        /// SellerDepartCountryVatNumber
        /// </summary>		
        [SugarColumn(ColumnName = "SellerDepartCountryVatNumber")]
        public string SellerDepartCountryVatNumber { get; set; }
        /// <summary>
        /// SellerArrivalVatNumberCountry
        /// </summary>		
        [SugarColumn(ColumnName = "SellerArrivalVatNumberCountry")]
        public string SellerArrivalVatNumberCountry { get; set; }
        /// <summary>
        /// SellerArrivalCountryVatNumber
        /// </summary>		
        [SugarColumn(ColumnName = "SellerArrivalCountryVatNumber")]
        public string SellerArrivalCountryVatNumber { get; set; }
        /// <summary>
        /// TransactionSellerVatNumberCountry
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionSellerVatNumberCountry")]
        public string TransactionSellerVatNumberCountry { get; set; }
        /// <summary>
        /// TransactionSellerVatNumber
        /// </summary>		
        [SugarColumn(ColumnName = "TransactionSellerVatNumber")]
        public string TransactionSellerVatNumber { get; set; }
        /// <summary>
        /// BuyerVatNumberCountry
        /// </summary>		
        [SugarColumn(ColumnName = "BuyerVatNumberCountry")]
        public string BuyerVatNumberCountry { get; set; }
        /// <summary>
        /// BuyerVatNumber
        /// </summary>		
        [SugarColumn(ColumnName = "BuyerVatNumber")]
        public string BuyerVatNumber { get; set; }
        /// <summary>
        /// VatCalculationImputationCountry
        /// </summary>		
        [SugarColumn(ColumnName = "VatCalculationImputationCountry")]
        public string VatCalculationImputationCountry { get; set; }
        /// <summary>
        /// TaxableJurisdiction
        /// </summary>		
        [SugarColumn(ColumnName = "TaxableJurisdiction")]
        public string TaxableJurisdiction { get; set; }
        /// <summary>
        /// TaxableJurisdictionLevel
        /// </summary>		
        [SugarColumn(ColumnName = "TaxableJurisdictionLevel")]
        public string TaxableJurisdictionLevel { get; set; }
        /// <summary>
        /// VatInvNumber
        /// </summary>		
        [SugarColumn(ColumnName = "VatInvNumber")]
        public string VatInvNumber { get; set; }
        /// <summary>
        /// VatInvConvertedAmt
        /// </summary>		
        [SugarColumn(ColumnName = "VatInvConvertedAmt")]
        public decimal? VatInvConvertedAmt { get; set; }
        /// <summary>
        /// VatInvCurrencyCode
        /// </summary>		
        [SugarColumn(ColumnName = "VatInvCurrencyCode")]
        public string VatInvCurrencyCode { get; set; }
        /// <summary>
        /// VatInvExchangeRate
        /// </summary>		
        [SugarColumn(ColumnName = "VatInvExchangeRate")]
        public decimal? VatInvExchangeRate { get; set; }
        /// <summary>
        /// VatInvExchangeRateDate
        /// </summary>		
        [SugarColumn(ColumnName = "VatInvExchangeRateDate")]
        public DateTime? VatInvExchangeRateDate { get; set; }
        /// <summary>
        /// ExportOutsideEu
        /// </summary>		
        [SugarColumn(ColumnName = "ExportOutsideEu")]
        public string ExportOutsideEu { get; set; }
        /// <summary>
        /// InvoiceUrl
        /// </summary>		
        [SugarColumn(ColumnName = "InvoiceUrl")]
        public string InvoiceUrl { get; set; }
        /// <summary>
        /// BuyerName
        /// </summary>		
        [SugarColumn(ColumnName = "BuyerName")]
        public string BuyerName { get; set; }
        /// <summary>
        /// ArrivalAddress
        /// </summary>		
        [SugarColumn(ColumnName = "ArrivalAddress")]
        public string ArrivalAddress { get; set; }
        /// <summary>
        /// SupplierName
        /// </summary>		
        [SugarColumn(ColumnName = "SupplierName")]
        public string SupplierName { get; set; }
        /// <summary>
        /// SupplierVatNumber
        /// </summary>		
        [SugarColumn(ColumnName = "SupplierVatNumber")]
        public string SupplierVatNumber { get; set; }
        /// <summary>
        /// TaxReportingScheme
        /// </summary>		
        [SugarColumn(ColumnName = "TaxReportingScheme")]
        public string TaxReportingScheme { get; set; }
        /// <summary>
        /// TaxCollectionResponsibility
        /// </summary>		
        [SugarColumn(ColumnName = "TaxCollectionResponsibility")]
        public string TaxCollectionResponsibility { get; set; }
        /// <summary>
        /// InputDate
        /// </summary>		
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
    }
}
