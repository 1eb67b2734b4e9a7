/*
 * Maps one row of the eBayPriceTaskGenerated table for SqlSugar. ID is an identity primary key
 * assigned by the database. RecordID is a separate plain string column.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// TotalCount and GenerateTime are nullable, so a row can be saved before either value is
    /// known. Both are stored as NULL until they are set.
    /// </summary>
    [SugarTable("eBayPriceTaskGenerated")]
    public class EBayPriceTaskGenerated
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }

        /// <summary>
        /// GenerateUserID
        /// </summary>
        [SugarColumn(ColumnName="GenerateUserID")]
        public string GenerateUserID { get; set; }

        /// <summary>
        /// GenerateTime
        /// </summary>
        [SugarColumn(ColumnName="GenerateTime")]
        public DateTime? GenerateTime { get; set; }

        /// <summary>
        /// TotalCount
        /// </summary>
        [SugarColumn(ColumnName="TotalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Remark
        /// </summary>
        [SugarColumn(ColumnName="Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// RecordID
        /// </summary>
        [SugarColumn(ColumnName="RecordID")]
        public string RecordID { get; set; }
    }
}
