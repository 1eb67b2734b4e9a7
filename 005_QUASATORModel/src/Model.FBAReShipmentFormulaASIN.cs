using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///配货公式设置-ASIN
    /// </summary>
    [SugarTable("FBAReShipmentFormulaASIN")]
    public partial class FBAReShipmentFormulaASIN
    {
           /// <summary>
           /// Maps one row of the ASIN-level formula table. It has the same columns as
           /// FBAReShipmentFormula but sits in its own table, FBAReShipmentFormulaASIN, so changes
           /// to one table are not seen in the other. ID is an identity key that the database
           /// assigns on insert. Formula and FormulaSql are stored separately, and nothing here
           /// keeps them in step. SellerID is nullable, so a row may carry no seller at all.
           /// </summary>
           public FBAReShipmentFormulaASIN(){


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
