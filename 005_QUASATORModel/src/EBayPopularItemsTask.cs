/*
 * Maps one row of the eBayPopularItemsTask table for SqlSugar. ReportID is both the primary key
 * and an identity value, so the database assigns it on insert. The eBayPopularItemsReport entity
 * also has a ReportID column, which gives report rows a value that can be matched to a task.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// DateRequested is a non-nullable DateTime, so if it is never assigned it still holds
    /// DateTime.MinValue and that value is written. DateCompleted, PageBegin and PageCount are
    /// nullable and can be left empty.
    /// </summary>
    [SugarTable("eBayPopularItemsTask")]
    public class EBayPopularItemsTask
    {
        /// <summary>
        /// ReportID
        /// </summary>
        [SugarColumn(ColumnName="ReportID",IsPrimaryKey=true,IsIdentity=true)]
        public int ReportID { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        [SugarColumn(ColumnName="UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// DateRequested
        /// </summary>
        [SugarColumn(ColumnName="DateRequested")]
        public DateTime DateRequested { get; set; }

        /// <summary>
        /// DateCompleted
        /// </summary>
        [SugarColumn(ColumnName="DateCompleted")]
        public DateTime? DateCompleted { get; set; }

        /// <summary>
        /// SearchType
        /// </summary>
        [SugarColumn(ColumnName="SearchType")]
        public string SearchType { get; set; }

        /// <summary>
        /// SearchValue
        /// </summary>
        [SugarColumn(ColumnName="SearchValue")]
        public string SearchValue { get; set; }

        /// <summary>
        /// ReportStatus
        /// </summary>
        [SugarColumn(ColumnName="ReportStatus")]
        public string ReportStatus { get; set; }

        /// <summary>
        /// PageBegin
        /// </summary>
        [SugarColumn(ColumnName="PageBegin")]
        public int? PageBegin { get; set; }

        /// <summary>
        /// PageCount
        /// </summary>
        [SugarColumn(ColumnName="PageCount")]
        public int? PageCount { get; set; }
    }
}
