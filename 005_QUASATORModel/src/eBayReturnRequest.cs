/*
 * Maps one eBayReturnRequest row per return, carrying the ReturnId string alongside a local
 * identity id. The columns cover the parties and item (buyer, seller, ItemId, TransactionId) and
 * the return's current state and status. They also hold estimated and actual refund amounts for
 * buyer and seller, each with its own currency column, plus due dates, escalation windows and next
 * actions per side. A separate set of reply columns runs from ReplyType to RepylDate.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayReturnRequest")]
    public class EBayReturnRequest
    {
        /// <summary>
        /// Column names here are camelCase; SqlSugar uses the ColumnName strings, not the property
        /// names, in SQL, so those strings must match the table.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "returnId")]
        public string ReturnId { get; set; }

        [SugarColumn(ColumnName = "buyerLoginName")]
        public string BuyerLoginName { get; set; }

        [SugarColumn(ColumnName = "sellerLoginName")]
        public string SellerLoginName { get; set; }

        [SugarColumn(ColumnName = "currentType")]
        public string CurrentType { get; set; }

        [SugarColumn(ColumnName = "state")]
        public string State { get; set; }

        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }

        [SugarColumn(ColumnName = "itemId")]
        public string ItemId { get; set; }

        [SugarColumn(ColumnName = "transactionId")]
        public string TransactionId { get; set; }

        [SugarColumn(ColumnName = "returnQuantity")]
        public int? ReturnQuantity { get; set; }

        [SugarColumn(ColumnName = "itemTitle")]
        public string ItemTitle { get; set; }

        [SugarColumn(ColumnName = "type")]
        public string Type { get; set; }

        [SugarColumn(ColumnName = "reason")]
        public string Reason { get; set; }

        [SugarColumn(ColumnName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// CreationDate and the respond-by, activity-due and escalation time columns are plain
        /// strings kept as text with no parsing in this class; only AddDate and RepylDate are
        /// DateTime?.
        /// </summary>
        [SugarColumn(ColumnName = "creationDate")]
        public string CreationDate { get; set; }

        /// <summary>
        /// Each refund amount is a nullable decimal paired with the currency string in the
        /// following property; they are separate columns, so 12.50 in EUR is two values that a
        /// writer sets together.
        /// </summary>
        [SugarColumn(ColumnName = "sellerEstimatedRefundAmount")]
        public decimal? SellerEstimatedRefundAmount { get; set; }

        [SugarColumn(ColumnName = "sellerEstimatedRefundAmountCurrency")]
        public string SellerEstimatedRefundAmountCurrency { get; set; }

        [SugarColumn(ColumnName = "sellerActualRefundAmount")]
        public decimal? SellerActualRefundAmount { get; set; }

        [SugarColumn(ColumnName = "sellerActualRefundAmountCurrency")]
        public string SellerActualRefundAmountCurrency { get; set; }

        [SugarColumn(ColumnName = "buyerEstimatedRefundAmount")]
        public decimal? BuyerEstimatedRefundAmount { get; set; }

        [SugarColumn(ColumnName = "buyerEstimatedRefundAmountCurrency")]
        public string BuyerEstimatedRefundAmountCurrency { get; set; }

        [SugarColumn(ColumnName = "buyerActualRefundAmount")]
        public decimal? BuyerActualRefundAmount { get; set; }

        [SugarColumn(ColumnName = "buyerActualRefundAmountCurrency")]
        public string BuyerActualRefundAmountCurrency { get; set; }

        [SugarColumn(ColumnName = "sellerActivityDue")]
        public string SellerActivityDue { get; set; }

        [SugarColumn(ColumnName = "sellerRespondByDate")]
        public string SellerRespondByDate { get; set; }

        [SugarColumn(ColumnName = "buyerActivityDue")]
        public string BuyerActivityDue { get; set; }

        [SugarColumn(ColumnName = "buyerRespondByDate")]
        public string BuyerRespondByDate { get; set; }

        [SugarColumn(ColumnName = "sellerEscalationStartTime")]
        public string SellerEscalationStartTime { get; set; }

        [SugarColumn(ColumnName = "sellerEscalationEndTime")]
        public string SellerEscalationEndTime { get; set; }

        /// <summary>
        /// Escalation eligibility is a nullable bool, so null (no value stored) stays distinct from
        /// false.
        /// </summary>
        [SugarColumn(ColumnName = "sellerEscalationEligible")]
        public bool? SellerEscalationEligible { get; set; }

        [SugarColumn(ColumnName = "buyerEscalationStartTime")]
        public string BuyerEscalationStartTime { get; set; }

        [SugarColumn(ColumnName = "buyerEscalationEndTime")]
        public string BuyerEscalationEndTime { get; set; }

        [SugarColumn(ColumnName = "buyerEscalationEligible")]
        public bool? BuyerEscalationEligible { get; set; }

        [SugarColumn(ColumnName = "sellerActionType")]
        public string SellerActionType { get; set; }

        [SugarColumn(ColumnName = "sellerActionURL")]
        public string SellerActionURL { get; set; }

        [SugarColumn(ColumnName = "buyerActionType")]
        public string BuyerActionType { get; set; }

        [SugarColumn(ColumnName = "buyerActionURL")]
        public string BuyerActionURL { get; set; }

        [SugarColumn(ColumnName = "multipleReturnAddresses")]
        public bool? MultipleReturnAddresses { get; set; }

        [SugarColumn(ColumnName = "rmarequired")]
        public bool? Rmarequired { get; set; }

        /// <summary>
        /// AddDate is a DateTime? column, unlike the text dates above, so queries can compare and
        /// sort it as a date.
        /// </summary>
        [SugarColumn(ColumnName = "addDate")]
        public DateTime? AddDate { get; set; }

        /// <summary>
        /// ReplyType through RepylDate form a separate set of reply columns; RefundAmount and
        /// RefundCurrency here are distinct from the buyer and seller refund pairs above.
        /// </summary>
        [SugarColumn(ColumnName = "replyType")]
        public string ReplyType { get; set; }

        [SugarColumn(ColumnName = "refundAmount")]
        public decimal? RefundAmount { get; set; }

        [SugarColumn(ColumnName = "refundCurrency")]
        public string RefundCurrency { get; set; }

        [SugarColumn(ColumnName = "replyMessage")]
        public string ReplyMessage { get; set; }

        [SugarColumn(ColumnName = "repylDate")]
        public DateTime? RepylDate { get; set; }
    }
}
