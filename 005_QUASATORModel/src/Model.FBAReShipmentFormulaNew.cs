using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///新品配货公式设置
    /// </summary>
    [SugarTable("FBAReShipmentFormulaNew")]
    public partial class FBAReShipmentFormulaNew
    {
           /// <summary>
           /// Maps one row of the new-product formula settings. SellerID comes first here, but
           /// SqlSugar binds by ColumnName, not by property order, so the order has no effect. ID
           /// is an identity key that the database assigns. Formula and FormulaSql are stored
           /// independently, and nothing here keeps them in agreement. This table has no IsActive
           /// column, unlike FBAReShipmentNewFormula.
           /// </summary>
           public FBAReShipmentFormulaNew(){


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
           [SugarColumn(ColumnName ="SellerID")]
           public string SellerID {get;set;}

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
    }
}
