/*
 * Maps the sysdiagrams table, binding its lowercase column names to PascalCase properties through
 * explicit ColumnName values.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :sysdiagrams
    /// </summary>
    [SugarTable("sysdiagrams")]
    public class Sysdiagrams
    {
        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }
        [SugarColumn(ColumnName = "principal_id")]
        public int PrincipalId { get; set; }
        /// <summary>
        /// This is the only key column; the database generates it on insert, so SqlSugar omits it
        /// from the INSERT.
        /// </summary>
        [SugarColumn(ColumnName = "diagram_id", IsPrimaryKey = true, IsIdentity = true)]
        public int DiagramId { get; set; }
        [SugarColumn(ColumnName = "version")]
        public int? Version { get; set; }
        [SugarColumn(ColumnName = "definition")]
        public string Definition { get; set; }
    }
}
