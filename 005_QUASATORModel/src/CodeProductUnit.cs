/*
 * Maps the CodeProductUnit table through SqlSugar: a string Code key set by the caller, CName and
 * EName names, a nullable short Decimal column, audit pairs with nullable dates, a remark, a
 * string IsValid and a nullable short OrderID.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeProductUnit")]
    public  class CodeProductUnit 
    {
           public CodeProductUnit(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "CName")]
           public string CName { get; set; }

           [SugarColumn(ColumnName = "EName")]
           public string EName { get; set; }

           /// <summary>
           /// Decimal is also a .NET type name, and inside this class the simple name resolves to
           /// this property. Code here that needs the type should write decimal or System.Decimal.
           /// </summary>
           [SugarColumn(ColumnName = "Decimal")]
           public short? Decimal { get; set; }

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

           [SugarColumn(ColumnName = "OrderID")]
           public short? OrderID { get; set; }
    }
}
