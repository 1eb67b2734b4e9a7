using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///物流公司
    /// </summary>
    [SugarTable("FBAShipmentCarrier")]
    public partial class FBAShipmentCarrier
    {
           /// <summary>
           /// Maps one logistics carrier. ID is an identity primary key. CarrierCode is nullable
           /// and carries no unique constraint in this mapping, so nothing here stops two carriers
           /// sharing a code. Code that looks a carrier up by code should expect zero or several
           /// matches. PayPeriodDays is a nullable int, so a missing value is null and not 0. Any
           /// due-date calculation has to handle null before it adds days. CurrencyCode is free
           /// text with no format enforced here. The bank fields (PayeeName, BankNo, BankName,
           /// BankAddress, SwiftCode) are plain nullable strings. Carrier17trackKey holds a
           /// per-carrier key.
           /// </summary>
           public FBAShipmentCarrier(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="ID",IsPrimaryKey=true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CarrierCode")]
           public string CarrierCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CarrierName")]
           public string CarrierName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="InputTime")]
           public DateTime? InputTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Inputer")]
           public string Inputer {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="isvalid")]
           public string Isvalid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="SimpleName")]
           public string SimpleName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Address")]
           public string Address {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayPeriodDays")]
           public int? PayPeriodDays {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CurrencyCode")]
           public string CurrencyCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Contactor")]
           public string Contactor {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Tel")]
           public string Tel {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayeeName")]
           public string PayeeName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BankNo")]
           public string BankNo {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BankName")]
           public string BankName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BankAddress")]
           public string BankAddress {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="SwiftCode")]
           public string SwiftCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Carrier17trackKey")]
           public string Carrier17trackKey {get;set;}
    }
}
