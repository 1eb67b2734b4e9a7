/*
 * Maps one row of the eBayScheduledTaskGeneratedLMS table through SqlSugar, holding who generated
 * it, when, a remark and a total count.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayScheduledTaskGeneratedLMS")]
    public class EBayScheduledTaskGeneratedLMS
    {

        /// <summary>
        /// Identity column, so the database assigns this value on insert.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "GenerateUserID")]
        public string GenerateUserID { get; set; }

        /// <summary>
        /// Nullable, so a database NULL reads back as null rather than a default value.
        /// </summary>
        [SugarColumn(ColumnName = "GenerateTime")]
        public DateTime? GenerateTime { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }

    }
}
