/*
 * Maps rows of eBayScheduled_Compatibilities through SqlSugar. Each row holds one Compatibilitiy
 * string for an ItemID, with an optional TaskID grouping rows, and the database generates Id.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayScheduled_Compatibilities")]
    public class EbayscheduledCompatibilities
    {
        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        [SugarColumn(ColumnName = "Compatibilitiy")]
        public string Compatibilitiy { get; set; }

        [SugarColumn(ColumnName = "TaskID")]
        public int? TaskID { get; set; }
    }
}
