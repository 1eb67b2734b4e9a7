/*
 * Maps a row of the eBayListingModifyTaskLog table, storing the outcome of a modify task. Each row
 * holds old and new values for six of the task's fields, plus an error message and date. The
 * task's ShippingDetails, InternationalCost, Category and GalleryURL have no old/new pair here.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
namespace QUASATOR.Model
{
    [SugarTable("eBayListingModifyTaskLog")]
    public class EBayListingModifyTaskLog
    {
        /// <summary>
        /// Generated by the database on insert, like the task's own ID.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Same int type as EBayListingModifyTask.ID, but it is nullable and no foreign key is
        /// declared, so a log row can exist without a matching task.
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public int? TaskID { get; set; }
        [SugarColumn(ColumnName = "OldDispatchTimeMax")]
        public int? OldDispatchTimeMax { get; set; }
        [SugarColumn(ColumnName = "NewDispatchTimeMax")]
        public int? NewDispatchTimeMax { get; set; }
        [SugarColumn(ColumnName = "OldReturnsWithinOption")]
        public string OldReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "NewReturnsWithinOption")]
        public string NewReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "OldRefundOption")]
        public string OldRefundOption { get; set; }
        [SugarColumn(ColumnName = "NewRefundOption")]
        public string NewRefundOption { get; set; }
        [SugarColumn(ColumnName = "OldLocation")]
        public string OldLocation { get; set; }
        [SugarColumn(ColumnName = "NewLocation")]
        public string NewLocation { get; set; }
        [SugarColumn(ColumnName = "OldExcludeShipToLocation")]
        public string OldExcludeShipToLocation { get; set; }
        [SugarColumn(ColumnName = "NewExcludeShipToLocation")]
        public string NewExcludeShipToLocation { get; set; }
        [SugarColumn(ColumnName = "OldPayPalEmailAddress")]
        public string OldPayPalEmailAddress { get; set; }
        [SugarColumn(ColumnName = "NewPayPalEmailAddress")]
        public string NewPayPalEmailAddress { get; set; }
        /// <summary>
        /// ErrorMessage and ErrorDate are nullable like the rest, so a row can hold values with no
        /// error, or an error with no values.
        /// </summary>
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }
        [SugarColumn(ColumnName = "ErrorDate")]
        public DateTime? ErrorDate { get; set; }
    }
}
