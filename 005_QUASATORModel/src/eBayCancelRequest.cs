using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayCancelRequest")]
    public partial class EBayCancelRequest
    {
           /// <summary>
           /// Maps one order cancellation request keyed by an identity id. The C# properties use
           /// Pascal case while the columns are camel case, and the ColumnName attributes keep the
           /// two matched, so renaming a property does not change the column it maps to. CancelId
           /// and LegacyOrderId are plain nullable strings and not keys, so the same request can be
           /// stored more than once. BuyerResponseDueDate, CancelRequestDate and CancelCloseDate
           /// are stored as strings, not DateTime, so any date comparison on them needs parsing
           /// first. RequestRefundAmount is a nullable decimal whose currency is held separately in
           /// RequestRefundAmountCurrency. AddDate is the only real DateTime column.
           /// </summary>
           public EBayCancelRequest(){


           }
           /// <summary>
           /// Desc:id
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="id",IsPrimaryKey =true,IsIdentity =true)]
           public int Id {get;set;}

           /// <summary>
           /// Desc:cancelId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelId")]
           public string CancelId {get;set;}

           /// <summary>
           /// Desc:marketplaceId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="marketplaceId")]
           public string MarketplaceId {get;set;}

           /// <summary>
           /// Desc:legacyOrderId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="legacyOrderId")]
           public string LegacyOrderId {get;set;}

           /// <summary>
           /// Desc:requestorType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="requestorType")]
           public string RequestorType {get;set;}

           /// <summary>
           /// Desc:cancelReason
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelReason")]
           public string CancelReason {get;set;}

           /// <summary>
           /// Desc:cancelState
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelState")]
           public string CancelState {get;set;}

           /// <summary>
           /// Desc:cancelStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelStatus")]
           public string CancelStatus {get;set;}

           /// <summary>
           /// Desc:cancelCloseReason
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelCloseReason")]
           public string CancelCloseReason {get;set;}

           /// <summary>
           /// Desc:buyerResponseDueDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="buyerResponseDueDate")]
           public string BuyerResponseDueDate {get;set;}

           /// <summary>
           /// Desc:paymentStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="paymentStatus")]
           public string PaymentStatus {get;set;}

           /// <summary>
           /// Desc:requestRefundAmount
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="requestRefundAmount")]
           public decimal? RequestRefundAmount {get;set;}

           /// <summary>
           /// Desc:requestRefundAmountCurrency
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="requestRefundAmountCurrency")]
           public string RequestRefundAmountCurrency {get;set;}

           /// <summary>
           /// Desc:cancelRequestDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelRequestDate")]
           public string CancelRequestDate {get;set;}

           /// <summary>
           /// Desc:cancelCloseDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cancelCloseDate")]
           public string CancelCloseDate {get;set;}

           /// <summary>
           /// Desc:addDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="addDate")]
           public DateTime? AddDate {get;set;}
    }
}
