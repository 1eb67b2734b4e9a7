using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///新品配货公式设置-公式
    /// </summary>
    [SugarTable("FBAReShipmentNewFormula")]
    public partial class FBAReShipmentNewFormula
    {
           /// <summary>
           /// Maps one formula option for new products. This table has no SellerID, unlike the
           /// other formula tables, so its rows are not scoped by seller. IsActive is a nullable
           /// int, not a bool. A query that filters on one value will skip rows where it is null.
           /// ID is an identity key. Formula and FormulaSql are stored separately, and the caller
           /// keeps them matching.
           /// </summary>
           public FBAReShipmentNewFormula(){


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
           [SugarColumn(ColumnName ="IsActive")]
           public int? IsActive {get;set;}
    }
}
