/*
 * Maps rows of the Purchase_Print_Format table through SqlSugar. Each row holds a ReportFile name,
 * that file's content as a string and an OrderedCompany, under an identity ID the database
 * assigns.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// PurchasePrintTemplate declares the same four columns against the PurchasePrintTemplate
    /// table. A column added here must also be added there for the two to stay alike.
    /// </summary>
    [SugarTable("Purchase_Print_Format")]
    public   class PurchasePrintFormat
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:模板文件名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReportFile")]
           public string ReportFile {get;set;}

           /// <summary>
           /// Desc:模板文件内容
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReportFileContent")]
           public string ReportFileContent {get;set;}

           /// <summary>
           /// Desc:公司
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="OrderedCompany")]
           public string OrderedCompany {get;set;}
    }
}
