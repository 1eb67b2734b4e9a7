using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 审核流程触发条件
    ///</summary>
    [SugarTable("PurchasePlanAuditSegmentCondition")]
    public   class PurchasePlanAuditSegmentCondition
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:父级ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="PRecordID")]
           public string PRecordID {get;set;}

           /// <summary>
           /// Desc:触发条件名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ConditionName")]
           public string ConditionName {get;set;}

           /// <summary>
           /// Desc:条件值
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ConditionValue")]
           public string ConditionValue {get;set;}
    }
}
