/*
 * Maps the Amazon_FBAreplenishment_Report table for SqlSugar. Each row carries a TaskID, SellerID
 * and MerchantSKU with stock counts, sold-quantity windows, replenishment figures and purchase
 * data. Its columns from PendingOrders to FBAOnRoadQty have the same names and types as the
 * forecast table, and six more follow. Keeping the two classes in step means editing both. The
 * class has no logic of its own.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAreplenishment_Report")]
    public class AmazonFbareplenishmentReport
    {
        public AmazonFbareplenishmentReport(){

        }

        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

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
        /// The database column names, such as SoldQty_yesterday and SoldQty_3Days, contain
        /// underscores that the property names drop. Queries use ColumnName, so those strings must
        /// keep the underscore even if a property is renamed.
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
        /// AvgSoldQty is decimal? while the SoldQty columns are int?. A fractional value such as
        /// 3.5 fits here, where an int column would lose the .5.
        /// </summary>
        [SugarColumn(ColumnName="avgSoldQty")]
        public decimal? AvgSoldQty {get;set;}

        [SugarColumn(ColumnName="SellableDays")]
        public int? SellableDays {get;set;}

        [SugarColumn(ColumnName="PurArrivedDays")]
        public int? PurArrivedDays {get;set;}

        [SugarColumn(ColumnName="PlanDays")]
        public int? PlanDays {get;set;}

        /// <summary>
        /// IsReplenishment is int? rather than bool, so callers compare integer values. Null is a
        /// third state distinct from 0.
        /// </summary>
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
        /// AdvisePurDate is this table's only date column, and a row can be saved with it null.
        /// </summary>
        [SugarColumn(ColumnName="AdvisePurDate")]
        public DateTime? AdvisePurDate {get;set;}

        [SugarColumn(ColumnName="FBAOnRoadQty")]
        public int? FBAOnRoadQty {get;set;}

        /// <summary>
        /// SellableDays2 through AllotQty exist in this table but not in the forecast or ASIN
        /// tables. Copying a row into either of those classes has no target for these six values.
        /// </summary>
        [SugarColumn(ColumnName="SellableDays2")]
        public int? SellableDays2 {get;set;}

        [SugarColumn(ColumnName="IsPurshment")]
        public int? IsPurshment {get;set;}

        [SugarColumn(ColumnName="SalesTrends")]
        public decimal? SalesTrends {get;set;}

        [SugarColumn(ColumnName="ComposableAmount")]
        public int? ComposableAmount {get;set;}

        [SugarColumn(ColumnName="FBAShipmentQty")]
        public int? FBAShipmentQty {get;set;}

        [SugarColumn(ColumnName="AllotQty")]
        public int? AllotQty {get;set;}
    }
}
