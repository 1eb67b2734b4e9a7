using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Marketplace seller account. ID is an identity column, so the database assigns it and any
    /// value set before an insert is not written. ApiKey and RefreshToken are plain string columns.
    /// IsValid is a string, not a bool.
    /// </summary>
    [SugarTable("Wish_Account")]
    public class WishAccount
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. UpdateTime is non-nullable and defaults
           /// to DateTime.MinValue until it is assigned. OrderLastUpdateTime and ExpirationTime
           /// stay null until they are set.
           /// </summary>
           public WishAccount(){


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
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ApiKey")]
           public string ApiKey {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderLastUpdateTime")]
           public DateTime? OrderLastUpdateTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime UpdateTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OpreationUser")]
           public string OpreationUser {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RefreshToken")]
           public string RefreshToken {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExpirationTime")]
           public DateTime? ExpirationTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MerchantId")]
           public string MerchantId {get;set;}
    }
}
