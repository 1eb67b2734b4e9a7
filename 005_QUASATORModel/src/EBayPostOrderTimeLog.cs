/*
 * Maps one row of the eBayPostOrderTimeLog table for SqlSugar. Id is an identity primary key, and
 * each row pairs a Type with a SellerId.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// LastDownTime is stored as a string, not a DateTime, so any date comparison needs the value
    /// parsed first. UpdateTime is a nullable DateTime.
    /// </summary>
    [SugarTable("eBayPostOrderTimeLog")]
    public class EBayPostOrderTimeLog
    {
        /// <summary>
        /// Id
        /// </summary>
        [SugarColumn(ColumnName="Id",IsPrimaryKey=true,IsIdentity=true)]
        public int Id { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [SugarColumn(ColumnName="Type")]
        public string Type { get; set; }

        /// <summary>
        /// SellerId
        /// </summary>
        [SugarColumn(ColumnName="SellerId")]
        public string SellerId { get; set; }

        /// <summary>
        /// LastDownTime
        /// </summary>
        [SugarColumn(ColumnName="LastDownTime")]
        public string LastDownTime { get; set; }

        /// <summary>
        /// UpdateTime
        /// </summary>
        [SugarColumn(ColumnName="UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
