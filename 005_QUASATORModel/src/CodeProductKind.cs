/*
 * Maps the CodeProductKind table through SqlSugar as a lookup of a string Code set by the caller
 * to a Kind text, with IsValid held as a string.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeProductKind")]
    public  class CodeProductKind 
    {
           public CodeProductKind(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "Kind")]
           public string Kind { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }
    }
}
