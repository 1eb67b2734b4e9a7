/*
 * Maps the Amazon_FBA_InventoryHealthReport table for SqlSugar, one object per row. Here the
 * column names match the PascalCase property names exactly. Each row carries ReportID, SellerID,
 * MerchantId and SnapshotDate alongside per-SKU stock counts, age buckets, shipped-unit windows,
 * prices and storage quantities. The class has no behaviour, so loading and saving depend only on
 * the attribute mappings. A renamed property keeps working only while its ColumnName string stays
 * unchanged.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBA_InventoryHealthReport")]
    public class AmazonFbaInventoryhealthreport
    {
        public AmazonFbaInventoryhealthreport(){

        }

        /// <summary>
        /// ID is the database-generated key and is left out of inserts. ReportID is a separate,
        /// ordinary string column.
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

        [SugarColumn(ColumnName="ReportID")]
        public string ReportID {get;set;}

        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="MerchantId")]
        public string MerchantId {get;set;}

        /// <summary>
        /// SnapshotDate and InputDate are separate nullable dates with no defaults here, so each
        /// stays null unless the caller assigns it.
        /// </summary>
        [SugarColumn(ColumnName="SnapshotDate")]
        public DateTime? SnapshotDate {get;set;}

        [SugarColumn(ColumnName="Sku")]
        public string Sku {get;set;}

        [SugarColumn(ColumnName="Fnsku")]
        public string Fnsku {get;set;}

        [SugarColumn(ColumnName="Asin")]
        public string Asin {get;set;}

        [SugarColumn(ColumnName="ProductName")]
        public string ProductName {get;set;}

        [SugarColumn(ColumnName="Condition")]
        public string Condition {get;set;}

        [SugarColumn(ColumnName="SalesRank")]
        public int? SalesRank {get;set;}

        [SugarColumn(ColumnName="ProductGroup")]
        public string ProductGroup {get;set;}

        [SugarColumn(ColumnName="TotalQuantity")]
        public int? TotalQuantity {get;set;}

        [SugarColumn(ColumnName="SellableQuantity")]
        public int? SellableQuantity {get;set;}

        [SugarColumn(ColumnName="UnsellableQuantity")]
        public int? UnsellableQuantity {get;set;}

        /// <summary>
        /// The five InvAge columns are independent nullable counts. No code here ties their sum to
        /// TotalQuantity, SellableQuantity or UnsellableQuantity.
        /// </summary>
        [SugarColumn(ColumnName="InvAge0To90Days")]
        public int? InvAge0To90Days {get;set;}

        [SugarColumn(ColumnName="InvAge91To180Days")]
        public int? InvAge91To180Days {get;set;}

        [SugarColumn(ColumnName="InvAge181To270Days")]
        public int? InvAge181To270Days {get;set;}

        [SugarColumn(ColumnName="InvAge271To365Days")]
        public int? InvAge271To365Days {get;set;}

        [SugarColumn(ColumnName="InvAge365PlusDays")]
        public int? InvAge365PlusDays {get;set;}

        /// <summary>
        /// The six UnitsShipped columns are stored as given. A longer window is never derived from
        /// a shorter one in this class.
        /// </summary>
        [SugarColumn(ColumnName="UnitsShippedLast24Hrs")]
        public int? UnitsShippedLast24Hrs {get;set;}

        [SugarColumn(ColumnName="UnitsShippedLast7Days")]
        public int? UnitsShippedLast7Days {get;set;}

        [SugarColumn(ColumnName="UnitsShippedLast30Days")]
        public int? UnitsShippedLast30Days {get;set;}

        [SugarColumn(ColumnName="UnitsShippedLast90Days")]
        public int? UnitsShippedLast90Days {get;set;}

        [SugarColumn(ColumnName="UnitsShippedLast180Days")]
        public int? UnitsShippedLast180Days {get;set;}

        [SugarColumn(ColumnName="UnitsShippedLast365Days")]
        public int? UnitsShippedLast365Days {get;set;}

        /// <summary>
        /// The WeeksOfCover columns are strings, so whatever text the source holds is kept as is.
        /// These values must be parsed before arithmetic or numeric sorting, because string order
        /// puts "10" before "9".
        /// </summary>
        [SugarColumn(ColumnName="WeeksOfCoverT7")]
        public string WeeksOfCoverT7 {get;set;}

        [SugarColumn(ColumnName="WeeksOfCoverT30")]
        public string WeeksOfCoverT30 {get;set;}

        [SugarColumn(ColumnName="WeeksOfCoverT90")]
        public string WeeksOfCoverT90 {get;set;}

        [SugarColumn(ColumnName="WeeksOfCoverT180")]
        public string WeeksOfCoverT180 {get;set;}

        [SugarColumn(ColumnName="WeeksOfCoverT365")]
        public string WeeksOfCoverT365 {get;set;}

        [SugarColumn(ColumnName="NumAfnNewSellers")]
        public int? NumAfnNewSellers {get;set;}

        [SugarColumn(ColumnName="NumAfnUsedSellers")]
        public int? NumAfnUsedSellers {get;set;}

        [SugarColumn(ColumnName="Currency")]
        public string Currency {get;set;}

        /// <summary>
        /// Prices use decimal?, so amounts such as 19.99 are held exactly. Currency is a separate
        /// string column, and no conversion happens here.
        /// </summary>
        [SugarColumn(ColumnName="YourPrice")]
        public decimal? YourPrice {get;set;}

        [SugarColumn(ColumnName="SalesPrice")]
        public decimal? SalesPrice {get;set;}

        [SugarColumn(ColumnName="LowestAfnNewPrice")]
        public decimal? LowestAfnNewPrice {get;set;}

        [SugarColumn(ColumnName="LowestAfnUsedPrice")]
        public decimal? LowestAfnUsedPrice {get;set;}

        [SugarColumn(ColumnName="LowestMfnNewPrice")]
        public decimal? LowestMfnNewPrice {get;set;}

        [SugarColumn(ColumnName="LowestMfnUsedPrice")]
        public decimal? LowestMfnUsedPrice {get;set;}

        /// <summary>
        /// The Ltsf quantity and projection columns are int?, so a fractional source value has to
        /// be rounded or truncated before it can be assigned.
        /// </summary>
        [SugarColumn(ColumnName="QtyToBeChargedLtsf12Mo")]
        public int? QtyToBeChargedLtsf12Mo {get;set;}

        [SugarColumn(ColumnName="QtyInLongTermStorageProgram")]
        public int? QtyInLongTermStorageProgram {get;set;}

        [SugarColumn(ColumnName="QtyWithRemovalsInProgress")]
        public int? QtyWithRemovalsInProgress {get;set;}

        [SugarColumn(ColumnName="ProjectedLtsf12Mo")]
        public int? ProjectedLtsf12Mo {get;set;}

        /// <summary>
        /// PerUnitVolume and IsHazmat are strings, so a caller testing IsHazmat compares text
        /// rather than a bool.
        /// </summary>
        [SugarColumn(ColumnName="PerUnitVolume")]
        public string PerUnitVolume {get;set;}

        [SugarColumn(ColumnName="IsHazmat")]
        public string IsHazmat {get;set;}

        [SugarColumn(ColumnName="InBoundQuantity")]
        public int? InBoundQuantity {get;set;}

        [SugarColumn(ColumnName="AsinLimit")]
        public int? AsinLimit {get;set;}

        [SugarColumn(ColumnName="InboundRecommendQuantity")]
        public int? InboundRecommendQuantity {get;set;}

        [SugarColumn(ColumnName="QtyToBeChargedLtsf6Mo")]
        public int? QtyToBeChargedLtsf6Mo {get;set;}

        [SugarColumn(ColumnName="ProjectedLtsf6Mo")]
        public int? ProjectedLtsf6Mo {get;set;}

        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate {get;set;}
    }
}
