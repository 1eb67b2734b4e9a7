/*
 * Maps the CodeABC table through SqlSugar as a lookup of a string Code key to a Name, with IsValid
 * kept as a string rather than a bool.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeABC")]
    public  class CodeABC 
    {
           public CodeABC(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "Name")]
           public string Name { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }
    }
}
