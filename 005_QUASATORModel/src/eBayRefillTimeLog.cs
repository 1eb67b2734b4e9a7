/*
 * Maps eBayRefillTimeLog, whose rows hold only a database-generated ID and a nullable
 * LastRefillTime timestamp.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayRefillTimeLog")]
    public class EBayRefillTimeLog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "LastRefillTime")]
        public DateTime? LastRefillTime { get; set; }
    }
}
