using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///配货公式设置
    /// </summary>
    [SugarTable("FBAReShipmentFormula")]
    public partial class FBAReShipmentFormula
    {
           /// <summary>
           /// Maps one formula setting row. ID is an identity primary key. Formula and FormulaSql
           /// sit side by side, and nothing here keeps them in step. Change one and the other has
           /// to be updated by whoever writes the row. The table comments leave Nullable blank for
           /// every column, so the mapping treats all the reference types as optional. SellerID
           /// scopes a row to one seller.
           /// </summary>
           public FBAReShipmentFormula(){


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
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="FormulaName")]
           public string FormulaName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="FormulaCode")]
           public string FormulaCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="Formula")]
           public string Formula {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="FormulaSql")]
           public string FormulaSql {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:
           /// </summary>
           [SugarColumn(ColumnName ="SellerID")]
           public string SellerID {get;set;}
    }
}
