using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of the PPTransLog table. ID is an identity column, so SqlSugar leaves it out of
    /// inserts and the database assigns it. StartTime, EndTime and AddTime are non-nullable
    /// DateTime although the columns allow null, so a null read from the database cannot be held
    /// here and unset values are written as DateTime.MinValue.
    /// </summary>
    [SugarTable("PPTransLog")]
    public   class PPTransLog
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
           [SugarColumn(ColumnName="Title")]
           public string Title {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StartTime")]
           public DateTime StartTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EndTime")]
           public DateTime EndTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PaymentID")]
           public string PaymentID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LogTxt")]
           public string LogTxt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddTime")]
           public DateTime AddTime {get;set;}
    }
}
