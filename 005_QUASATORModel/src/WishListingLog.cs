using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///日志录表
    ///</summary>
    [SugarTable("WishListingLog")]
    public class WishListingLog
    {
           /// <summary>
           /// RecordID is a Guid primary key and is not an identity column. SqlSugar writes the
           /// property's value, so the (newid()) column default only applies when the column is
           /// left out of an insert. Callers should assign a new Guid themselves.
           /// </summary>
           public WishListingLog(){


           }
           /// <summary>
           /// Desc:
           /// Default:(newid())
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public Guid RecordID {get;set;}

           /// <summary>
           /// Desc:parent_sku
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="parent_sku")]
           public string ParentSku {get;set;}

           /// <summary>
           /// Desc:操作类型
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActionType")]
           public string ActionType {get;set;}

           /// <summary>
           /// Desc:操作人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UserID")]
           public string UserID {get;set;}

           /// <summary>
           /// Desc:操作时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActionTime")]
           public DateTime? ActionTime {get;set;}

           /// <summary>
           /// Desc:IP
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IP")]
           public string IP {get;set;}

           /// <summary>
           /// Desc:MAC
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MAC")]
           public string MAC {get;set;}

           /// <summary>
           /// Desc:操作描述
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Description")]
           public string Description {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaskID")]
           public int? TaskID {get;set;}

           /// <summary>
           /// Desc:UserHostName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UserHostName")]
           public string UserHostName {get;set;}
    }
}
