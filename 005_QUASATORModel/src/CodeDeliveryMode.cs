/*
 * Maps the CodeDeliveryMode table through SqlSugar as a lookup of a string Code set by the caller
 * to a Mode text, with IsValid held as a string.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeDeliveryMode")]
    public  class CodeDeliveryMode 
    {
           public CodeDeliveryMode(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "Mode")]
           public string Mode { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }
    }
}
