/*
 * Maps eBayScheduled_ItemSpecifics rows for SqlSugar, each holding one KeyName/KeyValue pair for
 * an ItemID, so an item with three specifics takes three rows; TaskID is optional.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayScheduled_ItemSpecifics")]
    public class EbayscheduledItemspecifics
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "KeyName")]
        public string KeyName { get; set; }

        [SugarColumn(ColumnName = "KeyValue")]
        public string KeyValue { get; set; }

        [SugarColumn(ColumnName = "TaskID")]
        public int? TaskID { get; set; }
    }
}
