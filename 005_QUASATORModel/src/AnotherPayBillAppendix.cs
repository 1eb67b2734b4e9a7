/*
 * Maps rows of the AnotherPayBillAppendix table through SqlSugar. Each row has a string RecordID
 * key, a PRecordID string, a name and URL pair, and the user who added the row and when.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AnotherPayBillAppendix")]
    public  class AnotherPayBillAppendix 
    {
           public AnotherPayBillAppendix(){


           }

           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           /// <summary>
           /// PRecordID has no relation attribute, so SqlSugar treats it as a plain string column.
           /// </summary>
           [SugarColumn(ColumnName = "PRecordID")]
           public string PRecordID { get; set; }

           [SugarColumn(ColumnName = "AppendixName")]
           public string AppendixName { get; set; }

           [SugarColumn(ColumnName = "AppendixUrl")]
           public string AppendixUrl { get; set; }

           [SugarColumn(ColumnName = "InputUserID")]
           public string InputUserID { get; set; }

           [SugarColumn(ColumnName = "InputDate")]
           public DateTime InputDate { get; set; }
    }
}
