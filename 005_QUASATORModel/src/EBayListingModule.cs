/*
 * Maps a row of the eBayListingModule table: a named, reusable block of listing content for a
 * seller and site, with audit columns and text flags. Rows are keyed by a string the caller
 * supplies, and the class has no behavior.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayListingModule")]
    public class EBayListingModule
    {
        /// <summary>
        /// Not an identity column, so the caller must set a unique RecordID before insert.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "ModuleName")]
        public string ModuleName { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        [SugarColumn(ColumnName = "Module")]
        public string Module { get; set; }
        [SugarColumn(ColumnName = "ModuleContent")]
        public string ModuleContent { get; set; }
        /// <summary>
        /// IsDefault and IsValid are strings, not bool, and nothing here limits a seller and site
        /// to one default row.
        /// </summary>
        [SugarColumn(ColumnName = "IsDefault")]
        public string IsDefault { get; set; }
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
    }
}
