using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAreplenishment_Task")]
    public partial class AmazonFbareplenishmentTask
    {
        public AmazonFbareplenishmentTask(){


        }
        /// <summary>
        /// Desc:自动编号
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
        public int ID {get;set;}

        /// <summary>
        /// Desc:StoreID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="StoreID")]
        public string StoreID {get;set;}

        /// <summary>
        /// Desc:SellerID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        /// <summary>
        /// Desc:IncludePendingOrders
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="IncludePendingOrders")]
        public bool? IncludePendingOrders {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_1Day
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_1Day")]
        public DateTime? Historystartdate1day {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_1Day
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_1Day")]
        public DateTime? Historyenddate1day {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_3Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_3Days")]
        public DateTime? Historystartdate3days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_3Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_3Days")]
        public DateTime? Historyenddate3days {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_7Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_7Days")]
        public DateTime? Historystartdate7days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_7Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_7Days")]
        public DateTime? Historyenddate7days {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_14Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_14Days")]
        public DateTime? Historystartdate14days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_14Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_14Days")]
        public DateTime? Historyenddate14days {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_30Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_30Days")]
        public DateTime? Historystartdate30days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_30Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_30Days")]
        public DateTime? Historyenddate30days {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_60Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_60Days")]
        public DateTime? Historystartdate60days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_60Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_60Days")]
        public DateTime? Historyenddate60days {get;set;}

        /// <summary>
        /// Desc:HistoryStartDate_90Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryStartDate_90Days")]
        public DateTime? Historystartdate90days {get;set;}

        /// <summary>
        /// Desc:HistoryEndDate_90Days
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="HistoryEndDate_90Days")]
        public DateTime? Historyenddate90days {get;set;}

        /// <summary>
        /// Desc:PurArrivedDays
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="PurArrivedDays")]
        public int PurArrivedDays {get;set;}

        /// <summary>
        /// Desc:PlanDays
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="PlanDays")]
        public int PlanDays {get;set;}

        /// <summary>
        /// Desc:RequestUser
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="RequestUser")]
        public string RequestUser {get;set;}

        /// <summary>
        /// Desc:RequestDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="RequestDate")]
        public DateTime? RequestDate {get;set;}

        /// <summary>
        /// Desc:TaskStatus
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TaskStatus")]
        public string TaskStatus {get;set;}

        /// <summary>
        /// Desc:CompleteDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="CompleteDate")]
        public DateTime? CompleteDate {get;set;}

        /// <summary>
        /// Desc:SearchSKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SearchSKU")]
        public string SearchSKU {get;set;}

        /// <summary>
        /// Desc:SearchASIN
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SearchASIN")]
        public string SearchASIN {get;set;}

        /// <summary>
        /// Desc:SearchTitle
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SearchTitle")]
        public string SearchTitle {get;set;}

        /// <summary>
        /// Desc:SearchNotes
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SearchNotes")]
        public string SearchNotes {get;set;}

        /// <summary>
        /// Desc:IsCommonWarehouse
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="IsCommonWarehouse")]
        public bool? IsCommonWarehouse {get;set;}

        /// <summary>
        /// Desc:ProductCode
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="ProductCode")]
        public string ProductCode {get;set;}

        /// <summary>
        /// Desc:IsFBAShipmentQty
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="IsFBAShipmentQty")]
        public bool? IsFBAShipmentQty {get;set;}
    }
}
