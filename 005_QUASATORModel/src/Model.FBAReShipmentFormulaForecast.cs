using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///配货公式设置
    /// </summary>
    [SugarTable("FBAReShipmentFormulaForecast")]
    public partial class FBAReShipmentFormulaForecast
    {
           /// <summary>
           /// Maps one row of the forecast formula table. The columns match the other formula
           /// tables, but the data lives in FBAReShipmentFormulaForecast, so edits there do not
           /// reach the other formula tables. ID is an identity key and is left out of inserts.
           /// Formula and FormulaSql are separate columns, and the caller must keep them
           /// consistent. SellerID is nullable, so a row without a seller carries null in that
           /// column.
           /// </summary>
           public FBAReShipmentFormulaForecast(){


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
           [SugarColumn(ColumnName ="FormulaName")]
           public string FormulaName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="FormulaCode")]
           public string FormulaCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="Formula")]
           public string Formula {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="FormulaSql")]
           public string FormulaSql {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="SellerID")]
           public string SellerID {get;set;}
    }
}
