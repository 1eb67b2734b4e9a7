/*
 * Maps the Amazon_FBAreplenishment_ReportForecast table for SqlSugar. Up to FBAOnRoadQty its
 * column names and types match Amazon_FBAreplenishment_Report, but it lacks that table's last six
 * columns. Because the shared lists match, one row's values can be carried field by field into the
 * other class. A change to any shared column needs the same edit in both classes.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAreplenishment_ReportForecast")]
    public class AmazonFbareplenishmentReportforecast
    {
        public AmazonFbareplenishmentReportforecast(){

        }

        /// <summary>
        /// ID is generated by the database, so a row whose values are copied in from another table
        /// gets a new ID on insert.
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

        /// <summary>
        /// TaskID and SellerID carry no key or index attribute in this class, so any number of rows
        /// can share them. Filtering by task is left to the query.
        /// </summary>
        [SugarColumn(ColumnName="TaskID")]
        public int? TaskID {get;set;}

        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="MerchantSKU")]
        public string MerchantSKU {get;set;}

        [SugarColumn(ColumnName="PendingOrders")]
        public int? PendingOrders {get;set;}

        [SugarColumn(ColumnName="InboundShipped")]
        public int? InboundShipped {get;set;}

        [SugarColumn(ColumnName="Fulfillable")]
        public int? Fulfillable {get;set;}

        [SugarColumn(ColumnName="Reserved")]
        public int? Reserved {get;set;}

        [SugarColumn(ColumnName="Receiving")]
        public int? Receiving {get;set;}

        [SugarColumn(ColumnName="FBAStoreQty")]
        public int? FBAStoreQty {get;set;}

        /// <summary>
        /// The underscore column names, such as SoldQty_yesterday, must stay as written even though
        /// the properties are spelled without underscores.
        /// </summary>
        [SugarColumn(ColumnName="SoldQty_yesterday")]
        public int? SoldqtyYesterday {get;set;}

        [SugarColumn(ColumnName="SoldQty_3Days")]
        public int? Soldqty3days {get;set;}

        [SugarColumn(ColumnName="SoldQty_7Days")]
        public int? Soldqty7days {get;set;}

        [SugarColumn(ColumnName="SoldQty_14Days")]
        public int? Soldqty14days {get;set;}

        [SugarColumn(ColumnName="SoldQty_30Days")]
        public int? Soldqty30days {get;set;}

        [SugarColumn(ColumnName="SoldQty_60Days")]
        public int? Soldqty60days {get;set;}

        [SugarColumn(ColumnName="SoldQty_90Days")]
        public int? Soldqty90days {get;set;}

        /// <summary>
        /// AvgSoldQty is decimal?, so fractional averages keep their fraction while the
        /// sold-quantity windows stay whole numbers.
        /// </summary>
        [SugarColumn(ColumnName="avgSoldQty")]
        public decimal? AvgSoldQty {get;set;}

        [SugarColumn(ColumnName="SellableDays")]
        public int? SellableDays {get;set;}

        [SugarColumn(ColumnName="PurArrivedDays")]
        public int? PurArrivedDays {get;set;}

        [SugarColumn(ColumnName="PlanDays")]
        public int? PlanDays {get;set;}

        [SugarColumn(ColumnName="IsReplenishment")]
        public int? IsReplenishment {get;set;}

        [SugarColumn(ColumnName="Replenishment")]
        public int? Replenishment {get;set;}

        [SugarColumn(ColumnName="StoreID")]
        public string StoreID {get;set;}

        [SugarColumn(ColumnName="StoreQty")]
        public int? StoreQty {get;set;}

        [SugarColumn(ColumnName="PurOnroad")]
        public int? PurOnroad {get;set;}

        [SugarColumn(ColumnName="PurQty")]
        public int? PurQty {get;set;}

        [SugarColumn(ColumnName="Working")]
        public int? Working {get;set;}

        /// <summary>
        /// AdvisePurDate and FBAOnRoadQty end this class. They exist here and in the SKU report,
        /// but not in the ASIN table.
        /// </summary>
        [SugarColumn(ColumnName="AdvisePurDate")]
        public DateTime? AdvisePurDate {get;set;}

        [SugarColumn(ColumnName="FBAOnRoadQty")]
        public int? FBAOnRoadQty {get;set;}
    }
}
