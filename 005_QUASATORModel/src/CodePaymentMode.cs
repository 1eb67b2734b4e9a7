/*
 * Maps the CodePaymentMode table through SqlSugar as a string Code key with a Mode text, a string
 * IsValid and a Days column.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodePaymentMode")]
    public  class CodePaymentMode 
    {
           public CodePaymentMode(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "Mode")]
           public string Mode { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }

           /// <summary>
           /// Days is a string, so any arithmetic on it needs parsing first.
           /// </summary>
           [SugarColumn(ColumnName = "Days")]
           public string Days { get; set; }
    }
}
