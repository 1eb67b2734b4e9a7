/*
 * Maps a row of Amazon_InventoryAnalysis_Task: a stored request for an inventory analysis for one
 * store and seller. It holds the filter choices for order fulfillment, sales channel and pending
 * orders, and an overall history date range. It also has a start/end pair for each of seven
 * windows from 1 to 90 days, flags for which quantities to include, an OtherRate, and the
 * requesting user, request date, status and completion date. The class has no logic; code that
 * reads or writes these rows goes through SqlSugar using these attributes.
 */
using SqlSugar;
using System;
using System.Threading.Tasks;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_InventoryAnalysis_Task")]
    public  class AmazonInventoryanalysisTask
    {
           /// <summary>
           /// Identity key assigned by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="StoreID")]
           public string StoreID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="OrderFulfillment")]
           public string OrderFulfillment {get;set;}

           [SugarColumn(ColumnName="SalesChannel")]
           public string SalesChannel {get;set;}

           /// <summary>
           /// Nullable bools map to nullable columns, so a null read back stays distinct from
           /// false.
           /// </summary>
           [SugarColumn(ColumnName="IncludePendingOrders")]
           public bool? IncludePendingOrders {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate")]
           public DateTime? HistoryStartDate {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate")]
           public DateTime? HistoryEndDate {get;set;}

           /// <summary>
           /// Property names drop the underscore of their column names; ColumnName keeps each one
           /// bound to HistoryStartDate_1Day and the like, so both spellings must stay in step.
           /// </summary>
           [SugarColumn(ColumnName="HistoryStartDate_1Day")]
           public DateTime? Historystartdate1day {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_1Day")]
           public DateTime? Historyenddate1day {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_3Days")]
           public DateTime? Historystartdate3days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_3Days")]
           public DateTime? Historyenddate3days {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_7Days")]
           public DateTime? Historystartdate7days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_7Days")]
           public DateTime? Historyenddate7days {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_14Days")]
           public DateTime? Historystartdate14days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_14Days")]
           public DateTime? Historyenddate14days {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_30Days")]
           public DateTime? Historystartdate30days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_30Days")]
           public DateTime? Historyenddate30days {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_60Days")]
           public DateTime? Historystartdate60days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_60Days")]
           public DateTime? Historyenddate60days {get;set;}

           [SugarColumn(ColumnName="HistoryStartDate_90Days")]
           public DateTime? Historystartdate90days {get;set;}

           [SugarColumn(ColumnName="HistoryEndDate_90Days")]
           public DateTime? Historyenddate90days {get;set;}

           /// <summary>
           /// isPurchaseQty, isOnRoadQty and isStoreQty are separate nullable flags; nothing in
           /// this class requires any of them to be set.
           /// </summary>
           [SugarColumn(ColumnName="isPurchaseQty")]
           public bool? IsPurchaseQty {get;set;}

           [SugarColumn(ColumnName="isOnRoadQty")]
           public bool? IsOnRoadQty {get;set;}

           [SugarColumn(ColumnName="isStoreQty")]
           public bool? IsStoreQty {get;set;}

           [SugarColumn(ColumnName="OtherRate")]
           public decimal? OtherRate {get;set;}

           [SugarColumn(ColumnName="RequestUser")]
           public string RequestUser {get;set;}

           [SugarColumn(ColumnName="RequestDate")]
           public DateTime? RequestDate {get;set;}

           /// <summary>
           /// TaskStatus is free text here; this class does not limit which values it may hold.
           /// </summary>
           [SugarColumn(ColumnName="TaskStatus")]
           public string TaskStatus {get;set;}

           /// <summary>
           /// CompleteDate is nullable, so a task row can be inserted before it has a completion
           /// date.
           /// </summary>
           [SugarColumn(ColumnName="CompleteDate")]
           public DateTime? CompleteDate {get;set;}

    }
}
