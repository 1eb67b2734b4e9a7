/*
 * Maps rows of the ResetStock_SynTimeLog table through SqlSugar. Each row records an OrderType
 * string with a LastUpdateTime, under a database-generated ID.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// The class name differs from the table name in casing and underscores, so the SugarTable
    /// attribute is what binds them. LastUpdateTime is nullable and stays null until set.
    /// </summary>
    [SugarTable("ResetStock_SynTimeLog")]
    public   class ResetstockSyntimelog
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:类型 FBA/SelfPick
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderType")]
           public string OrderType {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastUpdateTime")]
           public DateTime? LastUpdateTime {get;set;}
    }
}
