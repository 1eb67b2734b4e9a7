/*
 * Maps the CodeLengthUnit table through SqlSugar as a lookup of a string Code set by the caller to
 * a Unit text, with IsValid held as a string rather than a bool.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeLengthUnit")]
    public  class CodeLengthUnit 
    {
           public CodeLengthUnit(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "Unit")]
           public string Unit { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }
    }
}
