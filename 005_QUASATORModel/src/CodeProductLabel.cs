/*
 * Maps the CodeProductLabel table through SqlSugar: a string RecordID key set by the caller, a
 * Label text, and input and update audit pairs.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeProductLabel")]
    public  class CodeProductLabel 
    {
           public CodeProductLabel(){


           }

           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           [SugarColumn(ColumnName = "Label")]
           public string Label { get; set; }

           [SugarColumn(ColumnName = "InputUserID")]
           public string InputUserID { get; set; }

           [SugarColumn(ColumnName = "InputDate")]
           public DateTime InputDate { get; set; }

           [SugarColumn(ColumnName = "UpdateUserID")]
           public string UpdateUserID { get; set; }

           /// <summary>
           /// Both dates are non-nullable DateTime, so a row never stores NULL for them, and an
           /// unassigned value is DateTime.MinValue.
           /// </summary>
           [SugarColumn(ColumnName = "UpdateDate")]
           public DateTime UpdateDate { get; set; }
    }
}
