/*
 * Maps ShippingList_SynTimeLog rows, each pairing an OrderType string with a nullable
 * LastUpdateTime under a database-generated ID. Nothing here limits the table to one row per
 * OrderType.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    [SugarTable("ShippingList_SynTimeLog")]
    public class ShippinglistSyntimelog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }

        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
    }
}
