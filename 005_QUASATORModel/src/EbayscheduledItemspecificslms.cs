/*
 * Has the same key/value row shape as the eBayScheduled_ItemSpecifics mapping, but the rows live
 * in eBayScheduled_ItemSpecificsLMS and are grouped by a nullable LMSTaskID column instead of
 * TaskID.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayScheduled_ItemSpecificsLMS")]
    public class EbayscheduledItemspecificslms
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "KeyName")]
        public string KeyName { get; set; }

        [SugarColumn(ColumnName = "KeyValue")]
        public string KeyValue { get; set; }

        [SugarColumn(ColumnName = "LMSTaskID")]
        public int? LMSTaskID { get; set; }
    }
}
