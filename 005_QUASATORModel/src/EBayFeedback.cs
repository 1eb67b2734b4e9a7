/*
 * Maps rows of eBayFeedback. Each row holds one feedback comment with its buyer, item and
 * transaction, the transaction price and currency, and two further comment threads, a reply and a
 * response, each with its own text, user and time. All properties are plain auto-properties, and
 * the nullable types read NULL columns as null.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayFeedback")]
    public class EBayFeedback
    {
        /// <summary>
        /// ID is a database-generated key, separate from the string FeedbackID.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "BuyerID")]
        public string BuyerID { get; set; }

        /// <summary>
        /// Nullable, so a missing score reads as null rather than 0.
        /// </summary>
        [SugarColumn(ColumnName = "BuyerFeedScore")]
        public int? BuyerFeedScore { get; set; }

        [SugarColumn(ColumnName = "CommentText")]
        public string CommentText { get; set; }

        [SugarColumn(ColumnName = "CommentTime")]
        public DateTime? CommentTime { get; set; }

        [SugarColumn(ColumnName = "CommentType")]
        public string CommentType { get; set; }

        [SugarColumn(ColumnName = "FeedbackID")]
        public string FeedbackID { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "ItemTitle")]
        public string ItemTitle { get; set; }

        [SugarColumn(ColumnName = "TransactionID")]
        public string TransactionID { get; set; }

        [SugarColumn(ColumnName = "TransPrice")]
        public decimal? TransPrice { get; set; }

        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Role and CommentType are free strings; the entity places no limit on their values.
        /// </summary>
        [SugarColumn(ColumnName = "Role")]
        public string Role { get; set; }

        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// The Reply and Response columns are nullable and independent, so a row may have either,
        /// both or neither filled.
        /// </summary>
        [SugarColumn(ColumnName = "ReplyCommentText")]
        public string ReplyCommentText { get; set; }

        [SugarColumn(ColumnName = "ReplyUserID")]
        public string ReplyUserID { get; set; }

        [SugarColumn(ColumnName = "ReplyTime")]
        public DateTime? ReplyTime { get; set; }

        [SugarColumn(ColumnName = "ResponseCommentText")]
        public string ResponseCommentText { get; set; }

        [SugarColumn(ColumnName = "ResponseUserID")]
        public string ResponseUserID { get; set; }

        [SugarColumn(ColumnName = "ResponseTime")]
        public DateTime? ResponseTime { get; set; }

    }
}
