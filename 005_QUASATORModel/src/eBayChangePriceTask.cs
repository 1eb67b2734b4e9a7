using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayChangePriceTask")]
    public partial class EBayChangePriceTask
    {
           /// <summary>
           /// Maps one price or quantity change for a listing, keyed by an identity ID. StartPrice,
           /// BuyItNowPrice and QuantityAvailable are each nullable, so a task can carry only the
           /// fields it changes. CheckUserID and CheckDate record review of the task, Status holds
           /// its state as text, and ErrorMessage holds any failure text. RecordID is a nullable
           /// string here, unlike the int batch id in EBayBatchSendMessageTask.
           /// </summary>
           public EBayChangePriceTask(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey =true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:ItemID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ItemID")]
           public string ItemID {get;set;}

           /// <summary>
           /// Desc:StartPrice
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StartPrice")]
           public decimal? StartPrice {get;set;}

           /// <summary>
           /// Desc:BuyItNowPrice
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BuyItNowPrice")]
           public decimal? BuyItNowPrice {get;set;}

           /// <summary>
           /// Desc:QuantityAvailable
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="QuantityAvailable")]
           public int? QuantityAvailable {get;set;}

           /// <summary>
           /// Desc:AddUser
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddUser")]
           public string AddUser {get;set;}

           /// <summary>
           /// Desc:AddTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddTime")]
           public DateTime? AddTime {get;set;}

           /// <summary>
           /// Desc:UpdateTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:CheckUserID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckUserID")]
           public string CheckUserID {get;set;}

           /// <summary>
           /// Desc:CheckDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckDate")]
           public DateTime? CheckDate {get;set;}

           /// <summary>
           /// Desc:Status
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:ErrorMessage
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ErrorMessage")]
           public string ErrorMessage {get;set;}

           /// <summary>
           /// Desc:RecordID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RecordID")]
           public string RecordID {get;set;}

    }
}
