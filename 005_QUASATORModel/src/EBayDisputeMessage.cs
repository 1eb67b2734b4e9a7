/*
 * Maps rows of eBayDisputeMessage, one message per row with its source, creation time and text,
 * tied to a dispute through the string DisputeId, which has the same type as
 * EBayDispute.DisputeID.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayDisputeMessage")]
    public class EBayDisputeMessage
    {
        /// <summary>
        /// The database generates Id, but unlike the other entities here it has no IsPrimaryKey
        /// flag.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "DisputeId")]
        public string DisputeId { get; set; }

        [SugarColumn(ColumnName = "MessageID")]
        public string MessageID { get; set; }

        [SugarColumn(ColumnName = "MessageSource")]
        public string MessageSource { get; set; }

        [SugarColumn(ColumnName = "MessageCreationTime")]
        public DateTime? MessageCreationTime { get; set; }

        [SugarColumn(ColumnName = "MessageText")]
        public string MessageText { get; set; }

        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
    }
}
