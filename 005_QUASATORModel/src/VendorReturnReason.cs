/*
 * Maps each row of the VendorReturnReason table to an object through SqlSugar attributes, holding
 * a return reason, who created it and when, and a Y/N validity flag.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// RecordID is a string primary key with no identity setting, so the caller must supply its
    /// value before an insert.
    /// </summary>
    [SugarTable("VendorReturnReason")]
    public class VendorReturnReason
    {
           /// <summary>
           /// Leaves every property at its default: RecordID is null and InputDate is
           /// DateTime.MinValue until the caller sets them.
           /// </summary>
           public VendorReturnReason(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:退款原因
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReturnReason")]
           public string ReturnReason {get;set;}

           /// <summary>
           /// Desc:创建人
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:创建时间
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:是否有效（Y/N）
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}
    }
}
