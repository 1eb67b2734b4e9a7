/*
 * Maps rows of eBayDisputeErrorLog, each recording an error text against a seller, a dispute and a
 * dispute type, with a status and add and update times; every column uses a snake_case name set
 * through SugarColumn.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayDisputeErrorLog")]
    public class EBayDisputeErrorLog
    {
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "seller_id")]
        public string SellerId { get; set; }

        [SugarColumn(ColumnName = "dispute_id")]
        public string DisputeId { get; set; }

        [SugarColumn(ColumnName = "dispute_type")]
        public string DisputeType { get; set; }

        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }

        [SugarColumn(ColumnName = "dispute_error")]
        public string DisputeError { get; set; }

        /// <summary>
        /// AddTime is a non-nullable DateTime, so a row always carries a value here; if left unset
        /// it is default(DateTime), 0001-01-01.
        /// </summary>
        [SugarColumn(ColumnName = "add_time")]
        public DateTime AddTime { get; set; }

        [SugarColumn(ColumnName = "update_time")]
        public DateTime? UpdateTime { get; set; }
    }
}
