using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///
    /// </summary>
    [SugarTable("FBAPrePlanDetail")]
    public partial class FBAPrePlanDetail
    {
           /// <summary>
           /// Maps one line of a pre-plan. RecordID is the primary key, and its column defaults to
           /// newid(). SqlSugar still sends whatever the property holds on insert, so set it before
           /// saving. Qty is a non-nullable int and is written as 0 when unset. ConfirmQty,
           /// ChangeQty and Sort are nullable, so a null there means no value was given. A null
           /// does not mean zero. PRecordID groups the lines under one parent.
           /// </summary>
           public FBAPrePlanDetail(){


           }
           /// <summary>
           /// Desc:
           /// Default:newid()
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName ="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="PRecordID")]
           public string PRecordID {get;set;}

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
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="ASIN")]
           public string ASIN {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="FnSKU")]
           public string FnSKU {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="ProductCode")]
           public string ProductCode {get;set;}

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
           [SugarColumn(ColumnName ="Remarks")]
           public string Remarks {get;set;}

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
           [SugarColumn(ColumnName ="Sort")]
           public int? Sort {get;set;}
    }
}
