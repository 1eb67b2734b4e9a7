/*
 * Maps eBayRefillRules rows for SqlSugar. Each row ties a SellerID to a numeric RuleCode and a
 * RuleName, with audit columns recording who added and last updated the row and when.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayRefillRules")]
    public class EBayRefillRules
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// RuleCode is a nullable int, so a row can exist with only a RuleName set.
        /// </summary>
        [SugarColumn(ColumnName = "RuleCode")]
        public int? RuleCode { get; set; }

        [SugarColumn(ColumnName = "RuleName")]
        public string RuleName { get; set; }

        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }

        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

        [SugarColumn(ColumnName = "UpdateUser")]
        public string UpdateUser { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
