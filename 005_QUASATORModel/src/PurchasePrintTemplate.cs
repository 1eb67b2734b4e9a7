/*
 * Maps rows of the PurchasePrintTemplate table through SqlSugar. Each row pairs a ReportFile name
 * and its string content with an OrderedCompany, under a database-generated ID.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// The shape matches PurchasePrintFormat field for field, but the table name differs, so the
    /// class a query uses decides which table it reads. ID is left for the database to fill on
    /// insert.
    /// </summary>
    [SugarTable("PurchasePrintTemplate")]
    public   class PurchasePrintTemplate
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
