using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 采购单审核流程
    ///</summary>
    [SugarTable("PurchasePlanAuditSegment")]
    public   class PurchasePlanAuditSegment
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:环节名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SegmentName")]
           public string SegmentName {get;set;}

           /// <summary>
           /// Desc:审核人ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AuditUserID")]
           public string AuditUserID {get;set;}

           /// <summary>
           /// Desc:录入人ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:录入时间
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:修改人ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           /// <summary>
           /// Desc:修改日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}

           /// <summary>
           /// Desc:节点序号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SeqNo")]
           public short SeqNo {get;set;}
    }
}
