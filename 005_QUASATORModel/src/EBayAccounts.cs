using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayAccounts")]
    public partial class EBayAccounts
    {
           /// <summary>
           /// Maps one seller account row keyed by an identity ID. SellerID is not the primary key,
           /// so nothing in this mapping stops two rows sharing a seller. Token is stored next to
           /// its nullable ExpirationTime, so code using the token has to handle a missing expiry.
           /// UpdateTime is non-null and has no column default, so it must be set before every
           /// insert. NotificationEnable and IsValid are text flags.
           /// </summary>
           public EBayAccounts(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey =true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:SellerID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:Token
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Token")]
           public string Token {get;set;}

           /// <summary>
           /// Desc:ExpirationTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExpirationTime")]
           public DateTime? ExpirationTime {get;set;}

           /// <summary>
           /// Desc:DefalutPayPal
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DefalutPayPal")]
           public string DefalutPayPal {get;set;}

           /// <summary>
           /// Desc:NotificationEnable
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="NotificationEnable")]
           public string NotificationEnable {get;set;}

           /// <summary>
           /// Desc:IsValid
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:Updater
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:UpdateTime
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime UpdateTime {get;set;}

           /// <summary>
           /// Desc:OpreationUser
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OpreationUser")]
           public string OpreationUser {get;set;}

    }
}
