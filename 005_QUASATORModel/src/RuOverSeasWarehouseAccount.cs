using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// Maps RuOverSeasWarehouseAccount, holding an access token and a refresh token for each
    /// AccountID. The column notes give a three-day access-token life and a thirty-day
    /// refresh-token life. Both expiry times are nullable, so an unset one is read back as null
    /// rather than treated as expired. UpdateTime is a non-nullable DateTime, so an unset value is
    /// written as DateTime.MinValue. IsValid is a Y or N string rather than a bool.
    /// </summary>
    [SugarTable("RuOverSeasWarehouseAccount")]
    public   class RuOverSeasWarehouseAccount
    {

           /// <summary>
           /// Desc:自增Id
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:账户ID(对应USERID)
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="AccountID")]
           public string AccountID {get;set;}

           /// <summary>
           /// Desc:TOKEN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Token")]
           public string Token {get;set;}

           /// <summary>
           /// Desc:账户状态(Y-有效,N-无效)
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:更新人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:最后更新时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime UpdateTime {get;set;}

           /// <summary>
           /// Desc:最后操作人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OpreationUser")]
           public string OpreationUser {get;set;}

           /// <summary>
           /// Desc:刷新令牌
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RefreshToken")]
           public string RefreshToken {get;set;}

           /// <summary>
           /// Desc:令牌失效时间(三天)
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExpirationTime")]
           public DateTime? ExpirationTime {get;set;}

           /// <summary>
           /// Desc:刷新令牌失效时间(30天)
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RefreshTokenExpirationTime")]
           public DateTime? RefreshTokenExpirationTime {get;set;}
    }
}
