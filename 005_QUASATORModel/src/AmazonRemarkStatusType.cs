/*
 * Maps the AmazonRemarkStatusType table, a list of status type names. Each entry has audit fields
 * for who added and updated it and a nullable validity flag.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("AmazonRemarkStatusType")]
    public class AmazonRemarkStatusType
    {
        
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "status_type")]
        public string StatusType { get; set; }

        [SugarColumn(ColumnName = "add_user")]
        public string AddUser { get; set; }

        /// <summary>
        /// AddTime is non-nullable while UpdTime and IsValid are nullable, so a new object holds
        /// DateTime.MinValue for add_time until a caller sets it.
        /// </summary>
        [SugarColumn(ColumnName = "add_time")]
        public DateTime AddTime { get; set; }

        [SugarColumn(ColumnName = "upd_user")]
        public string UpdUser { get; set; }

        [SugarColumn(ColumnName = "upd_time")]
        public DateTime? UpdTime { get; set; }

        [SugarColumn(ColumnName = "is_valid")]
        public bool? IsValid { get; set; }
    }
}
