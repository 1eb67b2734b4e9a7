using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///已发货记录明细
    /// </summary>
    [SugarTable("FBAShipmentShippedRecordDetail")]
    public partial class FBAShipmentShippedRecordDetail
    {
           /// <summary>
           /// Maps one shipped record detail line. PRecordID, FnSKU, Qty and Sort are non-nullable.
           /// Qty and Sort default to 0 in C#, and a null FnSKU fails only at the database.
           /// ConfirmQty and ChangeQty are nullable, so a null there is different from 0. Sort is a
           /// required int here but nullable in FBAPrePlanDetail, so copying from a plan line needs
           /// a fallback value for null.
           /// </summary>
           public FBAShipmentShippedRecordDetail(){


           }
           /// <summary>
           /// Desc:
           /// Default:(newid())
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="PRecordID")]
           public string PRecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PONumber")]
           public string PONumber {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="FBAStoreOutDetailRecordID")]
           public string FBAStoreOutDetailRecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="SellerSku")]
           public string SellerSku {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="FnSKU")]
           public string FnSKU {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="Qty")]
           public int Qty {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ConfirmQty")]
           public int? ConfirmQty {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ChangeQty")]
           public int? ChangeQty {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remarks")]
           public string Remarks {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="Sort")]
           public int Sort {get;set;}
    }
}
