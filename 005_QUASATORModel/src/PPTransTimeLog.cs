/*
 * Maps rows of the PPTransTimeLog table to objects through SqlSugar. Each row holds a PayPalEmail
 * and two timestamps, LastDownTime and LastAlertTime, keyed by an ID the database generates.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// SqlSugar binds this class to the table named in the attribute. Both timestamps are plain
    /// DateTime, so a new instance holds DateTime.MinValue in each until it is set.
    /// </summary>
    [SugarTable("PPTransTimeLog")]
    public   class PPTransTimeLog
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:PayPal账户
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PayPalEmail")]
           public string PayPalEmail {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastDownTime")]
           public DateTime LastDownTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastAlertTime")]
           public DateTime LastAlertTime {get;set;}
    }
}
