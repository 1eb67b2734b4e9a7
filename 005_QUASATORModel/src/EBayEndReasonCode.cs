/*
 * Maps eBayEndReasonCode, a list of numeric IDs with reason names.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayEndReasonCode")]
    public class EBayEndReasonCode
    {
        /// <summary>
        /// ID has neither IsPrimaryKey nor IsIdentity, so the caller's value is inserted as given.
        /// </summary>
        [SugarColumn(ColumnName = "ID")]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "ReasonName")]
        public string ReasonName { get; set; }

    }
}
