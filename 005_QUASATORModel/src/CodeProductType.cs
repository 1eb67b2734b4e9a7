/*
 * Maps the CodeProductType table through SqlSugar. Each row holds a string Code key, CName and
 * EName names, an UpperCode string, audit pairs with nullable dates, a remark, a string IsValid, a
 * short OrderID, a Levels string and an int Count. UpperCode is a plain string column with no
 * relation attribute, so SqlSugar does not link it to any other row.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    /// <summary>
    /// 产品类型
    /// </summary>
    [SugarTable("CodeProductType")]
    public  class CodeProductType 
    {
           public CodeProductType(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "CName")]
           public string CName { get; set; }

           [SugarColumn(ColumnName = "EName")]
           public string EName { get; set; }

           [SugarColumn(ColumnName = "UpperCode")]
           public string UpperCode { get; set; }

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

           /// <summary>
           /// Levels is stored as a string and Count as an int?; neither is computed here, and both
           /// hold whatever was last written.
           /// </summary>
           [SugarColumn(ColumnName = "Levels")]
           public string Levels { get; set; }

           [SugarColumn(ColumnName = "Count")]
           public int? Count { get; set; }
    }
}
