using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///
    /// </summary>
    [SugarTable("FBAPrePlan_Log")]
    public partial class FbapreplanLog
    {
           /// <summary>
           /// Maps one row of FBAPrePlan_Log. ID is an identity key, so SqlSugar leaves it out of
           /// inserts and the database assigns it. PRecordID is the only text column marked
           /// not-null, so every log row has to name its parent record. A null here fails at the
           /// database, not in C#. InputDate is nullable and is only filled if the caller sets it.
           /// Module, OperationType, Operation and Remark are free text with no rule shown.
           /// </summary>
           public FbapreplanLog(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName ="ID",IsPrimaryKey=true,IsIdentity =true)]
           public int ID {get;set;}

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
           [SugarColumn(ColumnName ="Module")]
           public string Module {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="OperationType")]
           public string OperationType {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="InputIP")]
           public string InputIP {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="Operation")]
           public string Operation {get;set;}
    }
}
