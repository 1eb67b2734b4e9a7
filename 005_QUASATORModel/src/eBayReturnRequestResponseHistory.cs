/*
 * Maps eBayReturnRequestResponseHistory rows, each recording one activity on a return: its Author,
 * the activity, and the FromState and ToState it moved between. Rows share the ReturnId string
 * column with eBayReturnRequest.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayReturnRequestResponseHistory")]
    public class EBayReturnRequestResponseHistory
    {
        /// <summary>
        /// Id is marked as identity only, not as primary key, so the database fills it on insert.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "returnId")]
        public string ReturnId { get; set; }

        [SugarColumn(ColumnName = "author")]
        public string Author { get; set; }

        [SugarColumn(ColumnName = "activity")]
        public string Activity { get; set; }

        [SugarColumn(ColumnName = "fromState")]
        public string FromState { get; set; }

        [SugarColumn(ColumnName = "toState")]
        public string ToState { get; set; }

        [SugarColumn(ColumnName = "creationDate")]
        public string CreationDate { get; set; }

        [SugarColumn(ColumnName = "notes")]
        public string Notes { get; set; }

        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }

        [SugarColumn(ColumnName = "address")]
        public string Address { get; set; }

        [SugarColumn(ColumnName = "addTime")]
        public DateTime? AddTime { get; set; }
    }
}
