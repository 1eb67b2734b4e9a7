/*
 * Maps the CodeDept table through SqlSugar. Each row holds a string Code key set by the caller,
 * short and full names, a DeptType string, the Addr, Email and LinkTel contact columns, input and
 * update audit pairs with nullable dates, a remark, a string IsValid and a nullable short OrderID.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeDept")]
    public  class CodeDept 
    {
           public CodeDept(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "DeptName")]
           public string DeptName { get; set; }

           [SugarColumn(ColumnName = "FullName")]
           public string FullName { get; set; }

           [SugarColumn(ColumnName = "DeptType")]
           public string DeptType { get; set; }

           /// <summary>
           /// Addr, Email and LinkTel are free strings; this class applies no format check, so any
           /// value the database accepts is stored.
           /// </summary>
           [SugarColumn(ColumnName = "Addr")]
           public string Addr { get; set; }

           [SugarColumn(ColumnName = "Email")]
           public string Email { get; set; }

           [SugarColumn(ColumnName = "LinkTel")]
           public string LinkTel { get; set; }

           [SugarColumn(ColumnName = "InputUserID")]
           public string InputUserID { get; set; }

           [SugarColumn(ColumnName = "InputDate")]
           public DateTime? InputDate { get; set; }

           [SugarColumn(ColumnName = "UpdateUserID")]
           public string UpdateUserID { get; set; }

           [SugarColumn(ColumnName = "UpdateDate")]
           public DateTime? UpdateDate { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }

           /// <summary>
           /// OrderID is a short?, so its values are limited to -32768 through 32767, and NULL is
           /// allowed.
           /// </summary>
           [SugarColumn(ColumnName = "OrderID")]
           public short? OrderID { get; set; }
    }
}
