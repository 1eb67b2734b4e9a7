/*
 * Maps rows of the PurchasingSetting table through SqlSugar. Each row holds a ProcessType, an
 * IsMultiLevelAudit flag and an optional VerifyAccountStartDate, under a database-generated ID.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// IsMultiLevelAudit is mapped as a string rather than a bool, so its value is carried as text
    /// with no conversion here. VerifyAccountStartDate is DateTime?, so a missing date stays null
    /// instead of becoming DateTime.MinValue.
    /// </summary>
    [SugarTable("PurchasingSetting")]
    public   class PurchasingSetting
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:补货类型
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProcessType")]
           public string ProcessType {get;set;}

           /// <summary>
           /// Desc:是否采用多级审核流程
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsMultiLevelAudit")]
           public string IsMultiLevelAudit {get;set;}

           /// <summary>
           /// Desc:核销账期开始日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="VerifyAccountStartDate")]
           public DateTime? VerifyAccountStartDate {get;set;}
    }
}
