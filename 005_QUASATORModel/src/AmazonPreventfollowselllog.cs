/*
 * Maps one row of Amazon_PreventFollowSellLog, a per-seller record with a long database-generated
 * ID, a total count, an updater, a status string and several timestamps.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_PreventFollowSellLog")]
    public class AmazonPreventfollowselllog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Every field after SellerID is nullable, so a row can be written before TotalCount,
        /// CompleteTime, Status or LastReadTime are known.
        /// </summary>
        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }

        [SugarColumn(ColumnName = "CompleteTime")]
        public DateTime? CompleteTime { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        [SugarColumn(ColumnName = "LastReadTime")]
        public DateTime? LastReadTime { get; set; }
    }
}
