/*
 * Maps the TableSpaceTmp table: a name, a nullable row count and four text columns.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :TableSpaceTmp
    /// </summary>
    [SugarTable("TableSpaceTmp")]
    public class TableSpaceTmp
    {
        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }
        [SugarColumn(ColumnName = "rows")]
        public int? Rows { get; set; }
        /// <summary>
        /// reserved, data, index_size and unused are strings, so summing or sorting them as numbers
        /// needs parsing first.
        /// </summary>
        [SugarColumn(ColumnName = "reserved")]
        public string Reserved { get; set; }
        [SugarColumn(ColumnName = "data")]
        public string Data { get; set; }
        [SugarColumn(ColumnName = "index_size")]
        public string IndexSize { get; set; }
        [SugarColumn(ColumnName = "unused")]
        public string Unused { get; set; }
    }
}
