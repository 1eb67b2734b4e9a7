/*
 * Maps the MessageFromEbay table through SqlSugar, one row per eBay message with its text, sender
 * and recipient, the related item, and status flags. Every column is nullable, and no property is
 * marked as a key or identity.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    /// Ebay 站内信表
    /// </summary>
    [SugarTable("MessageFromEbay")]
    public class MessageFromEbay
    {
        /// <summary>
        /// Content and Text are separate string columns, and the class does not tie one to the
        /// other.
        /// </summary>
        [SugarColumn(ColumnName = "Content")]
        public string Content { get; set; }

        [SugarColumn(ColumnName = "ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [SugarColumn(ColumnName = "ExternalMessageID")]
        public string ExternalMessageID { get; set; }

        /// <summary>
        /// Flagged, HighPriority, Read, Replied and ResponseEnabled are byte? rather than bool, so
        /// code reading them compares numbers and must allow for null.
        /// </summary>
        [SugarColumn(ColumnName = "Flagged")]
        public byte? Flagged { get; set; }

        [SugarColumn(ColumnName = "FolderID")]
        public string FolderID { get; set; }

        [SugarColumn(ColumnName = "ForwardDetails")]
        public string ForwardDetails { get; set; }

        [SugarColumn(ColumnName = "HighPriority")]
        public byte? HighPriority { get; set; }

        [SugarColumn(ColumnName = "ItemEndTime")]
        public DateTime? ItemEndTime { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "ItemTitle")]
        public string ItemTitle { get; set; }

        [SugarColumn(ColumnName = "ListingStatus")]
        public string ListingStatus { get; set; }

        /// <summary>
        /// MessageID and ExternalMessageID are both plain strings, and neither is declared unique
        /// here.
        /// </summary>
        [SugarColumn(ColumnName = "MessageID")]
        public string MessageID { get; set; }

        /// <summary>
        /// MediaName and MediaURL hold one media entry per row; the column pair has no room for a
        /// list.
        /// </summary>
        [SugarColumn(ColumnName = "MediaName")]
        public string MediaName { get; set; }

        [SugarColumn(ColumnName = "MediaURL")]
        public string MediaURL { get; set; }

        [SugarColumn(ColumnName = "MessageType")]
        public string MessageType { get; set; }

        [SugarColumn(ColumnName = "QuestionType")]
        public string QuestionType { get; set; }

        [SugarColumn(ColumnName = "Read")]
        public byte? Read { get; set; }

        /// <summary>
        /// ReceiveDate is nullable, so ordering or filtering by it must handle rows where it is
        /// null.
        /// </summary>
        [SugarColumn(ColumnName = "ReceiveDate")]
        public DateTime? ReceiveDate { get; set; }

        [SugarColumn(ColumnName = "RecipientUserID")]
        public string RecipientUserID { get; set; }

        [SugarColumn(ColumnName = "Replied")]
        public byte? Replied { get; set; }

        [SugarColumn(ColumnName = "ResponseEnabled")]
        public byte? ResponseEnabled { get; set; }

        [SugarColumn(ColumnName = "ResponseURL")]
        public string ResponseURL { get; set; }

        [SugarColumn(ColumnName = "Sender")]
        public string Sender { get; set; }

        [SugarColumn(ColumnName = "SendToName")]
        public string SendToName { get; set; }

        [SugarColumn(ColumnName = "Subject")]
        public string Subject { get; set; }

        [SugarColumn(ColumnName = "Text")]
        public string Text { get; set; }
    }
}
