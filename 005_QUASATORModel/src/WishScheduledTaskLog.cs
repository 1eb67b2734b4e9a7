/*
 * Maps rows of the WishScheduledTaskLog table through SqlSugar, each recording an error message
 * and its date against an optional task ID.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// ID is marked as an identity column, so the database generates it on insert rather than the
    /// caller.
    /// </summary>
    [SugarTable("WishScheduledTaskLog")]
    public class WishScheduledTaskLog
    {
           /// <summary>
           /// TaskID and ErrorDate are nullable, so a log row can be built with neither set.
           /// </summary>
           public WishScheduledTaskLog(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaskID")]
           public int? TaskID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ErrorMessage")]
           public string ErrorMessage {get;set;}

           /// <summary>
           /// Desc:
           /// Default:(getdate())
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ErrorDate")]
           public DateTime? ErrorDate {get;set;}
    }
}
