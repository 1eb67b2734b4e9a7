using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// Maps the PrintLog table. ID is an identity column assigned by the database on insert.
    /// OrderCount and PrintDate are nullable, so a row can be saved without them; other code
    /// reading them must handle null.
    /// </summary>
    [SugarTable("PrintLog")]
    public   class PrintLog
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:物流方式
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Carrier")]
           public string Carrier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderCount")]
           public int? OrderCount {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Filename")]
           public string Filename {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UserID")]
           public string UserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PrintDate")]
           public DateTime? PrintDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}
    }
}
