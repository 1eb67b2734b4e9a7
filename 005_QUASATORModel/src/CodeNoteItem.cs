/*
 * Maps the CodeNoteItem table through SqlSugar, binding snake_case columns such as problem_type
 * and add_time to PascalCase properties. The id is generated by the database.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeNoteItem")]
    public  class CodeNoteItem 
    {
           public CodeNoteItem(){


           }

           [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
           public int Id { get; set; }

           [SugarColumn(ColumnName = "problem_type")]
           public string ProblemType { get; set; }

           [SugarColumn(ColumnName = "add_user")]
           public string AddUser { get; set; }

           /// <summary>
           /// AddTime is non-nullable while UpdTime is nullable, so an unset AddTime is
           /// DateTime.MinValue, but a row that was never updated can keep NULL.
           /// </summary>
           [SugarColumn(ColumnName = "add_time")]
           public DateTime AddTime { get; set; }

           [SugarColumn(ColumnName = "upd_user")]
           public string UpdUser { get; set; }

           [SugarColumn(ColumnName = "upd_time")]
           public DateTime? UpdTime { get; set; }

           [SugarColumn(ColumnName = "is_valid")]
           public bool? IsValid { get; set; }
    }
}
