/*
 * Maps one row of the AnotherPayBill table to an object through SqlSugar attributes and has no
 * logic of its own. The class attribute binds the table name, and each column attribute binds a
 * property to the column of the same name. RecordID is the key SqlSugar uses to find a row for an
 * update or delete. The nullable dates can hold NULL, while InputDate and Amt are value types and
 * are written as their type defaults when left unset.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AnotherPayBill")]
    public  class AnotherPayBill 
    {
           /// <summary>
           /// SqlSugar builds instances through this parameterless constructor when it reads rows.
           /// The constructor sets nothing, so every property starts at its type default.
           /// </summary>
           public AnotherPayBill(){


           }

           /// <summary>
           /// RecordID is a string key without IsIdentity, so the caller must assign a unique value
           /// before an insert; SqlSugar does not generate it.
           /// </summary>
           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           [SugarColumn(ColumnName = "CPBNumber")]
           public string CPBNumber { get; set; }

           [SugarColumn(ColumnName = "PayTypeRecordID")]
           public string PayTypeRecordID { get; set; }

           /// <summary>
           /// Amt is a non-nullable decimal, so a missing amount reads and writes as 0 rather than
           /// NULL.
           /// </summary>
           [SugarColumn(ColumnName = "Amt")]
           public decimal Amt { get; set; }

           [SugarColumn(ColumnName = "CurrencyCode")]
           public string CurrencyCode { get; set; }

           [SugarColumn(ColumnName = "ActualPayDate")]
           public DateTime? ActualPayDate { get; set; }

           [SugarColumn(ColumnName = "InputUserID")]
           public string InputUserID { get; set; }

           /// <summary>
           /// Unlike the other dates in this class, InputDate is not nullable, so an unassigned
           /// value is DateTime.MinValue.
           /// </summary>
           [SugarColumn(ColumnName = "InputDate")]
           public DateTime InputDate { get; set; }

           [SugarColumn(ColumnName = "UpdateUserID")]
           public string UpdateUserID { get; set; }

           [SugarColumn(ColumnName = "UpdateDate")]
           public DateTime? UpdateDate { get; set; }

           [SugarColumn(ColumnName = "CheckUserID")]
           public string CheckUserID { get; set; }

           [SugarColumn(ColumnName = "CheckDate")]
           public DateTime? CheckDate { get; set; }

           [SugarColumn(ColumnName = "AccountUserID")]
           public string AccountUserID { get; set; }

           [SugarColumn(ColumnName = "AccountDate")]
           public DateTime? AccountDate { get; set; }

           [SugarColumn(ColumnName = "BankID")]
           public string BankID { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }

           /// <summary>
           /// A bool? lets this column hold three states: true, false and NULL.
           /// </summary>
           [SugarColumn(ColumnName = "IsApplyProfitStatistics")]
           public bool? IsApplyProfitStatistics { get; set; }

           [SugarColumn(ColumnName = "PayTypeFields")]
           public string PayTypeFields { get; set; }

           [SugarColumn(ColumnName = "Payee")]
           public string Payee { get; set; }

           [SugarColumn(ColumnName = "PayeeBankNo")]
           public string PayeeBankNo { get; set; }
    }
}
