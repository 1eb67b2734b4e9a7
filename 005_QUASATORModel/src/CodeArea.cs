/*
 * Maps the CodeArea table through SqlSugar: a string Code key with CName and EName names, input
 * and update audit pairs with nullable dates, a remark, a string IsValid and a nullable short
 * OrderID.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeArea")]
    public  class CodeArea 
    {
           public CodeArea(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "CName")]
           public string CName { get; set; }

           [SugarColumn(ColumnName = "EName")]
           public string EName { get; set; }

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
           /// OrderID is a short?, so its values are limited to -32768 through 32767 and a row may
           /// leave it NULL.
           /// </summary>
           [SugarColumn(ColumnName = "OrderID")]
           public short? OrderID { get; set; }
    }
}
