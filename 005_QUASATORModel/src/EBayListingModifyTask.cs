/*
 * Maps a row of the eBayListingModifyTask table: one change to an item's listing settings, holding
 * the target ItemID, the new values and a Status text under a database-generated key. Its int ID
 * has the same type as the TaskID columns of EBayListingModifyTaskLog and EBayListingLog.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
namespace QUASATOR.Model
{
    [SugarTable("eBayListingModifyTask")]
    public class EBayListingModifyTask
    {
        /// <summary>
        /// Generated by the database on insert, so a new task's ID stays 0 until the row is read
        /// back or its identity is fetched.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }
        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }
        [SugarColumn(ColumnName = "ReturnsWithinOption")]
        public string ReturnsWithinOption { get; set; }
        [SugarColumn(ColumnName = "RefundOption")]
        public string RefundOption { get; set; }
        [SugarColumn(ColumnName = "Location")]
        public string Location { get; set; }
        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public string ExcludeShipToLocation { get; set; }
        [SugarColumn(ColumnName = "PayPalEmailAddress")]
        public string PayPalEmailAddress { get; set; }
        /// <summary>
        /// Status is free text, and no set of allowed values is fixed here.
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// A single text column, whereas EBayLibrary splits shipping details across three
        /// ShippingDetailsID slots.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetails")]
        public string ShippingDetails { get; set; }
        [SugarColumn(ColumnName = "InternationalCost")]
        public decimal? InternationalCost { get; set; }
        [SugarColumn(ColumnName = "Category")]
        public string Category { get; set; }

        [SugarColumn(ColumnName = "GalleryURL")]
        public string GalleryURL { get; set; }
    }
}
