using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///贸易发票模板配置表
    /// </summary>
    [SugarTable("FBAShipmentInvoiceTemplate")]
    public partial class FBAShipmentInvoiceTemplate
    {
           /// <summary>
           /// Maps one trade invoice template. ID is an identity primary key. InputDate and IsValid
           /// are non-nullable value types. If the caller does not set them, an insert writes
           /// DateTime.MinValue and false. DateTime.MinValue falls outside the range of an SQL
           /// Server datetime column, so that insert fails. TemplateContent holds the whole
           /// template as one nullable string.
           /// </summary>
           public FBAShipmentInvoiceTemplate(){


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
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="TemplateName")]
           public string TemplateName {get;set;}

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
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="IsValid")]
           public bool IsValid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="TemplateContent")]
           public string TemplateContent {get;set;}
    }
}
