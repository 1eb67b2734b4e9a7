/*
 * Maps rows of the AnotherPayBillType table through SqlSugar. Each row holds a type name, a
 * TypeFields string, user and date audit pairs, a remark and an IsVaild flag.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AnotherPayBillType")]
    public  class AnotherPayBillType 
    {
           public AnotherPayBillType(){


           }

           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           [SugarColumn(ColumnName = "TypeName")]
           public string TypeName { get; set; }

           [SugarColumn(ColumnName = "InputUserID")]
           public string InputUserID { get; set; }

           [SugarColumn(ColumnName = "InputDate")]
           public DateTime InputDate { get; set; }

           [SugarColumn(ColumnName = "UpdateUserID")]
           public string UpdateUserID { get; set; }

           /// <summary>
           /// Both UpdateDate and InputDate are non-nullable here, so a row never stores NULL in
           /// them; an unset value is DateTime.MinValue.
           /// </summary>
           [SugarColumn(ColumnName = "UpdateDate")]
           public DateTime UpdateDate { get; set; }

           [SugarColumn(ColumnName = "TypeFields")]
           public string TypeFields { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }

           /// <summary>
           /// SqlSugar puts the ColumnName string into its SQL, not the property name, so that
           /// string must match the table's column exactly.
           /// </summary>
           [SugarColumn(ColumnName = "IsVaild")]
           public bool IsVaild { get; set; }
    }
}
