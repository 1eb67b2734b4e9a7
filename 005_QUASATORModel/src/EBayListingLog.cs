/*
 * Maps a row of the eBayListingLog table, recording one action on an eBay item. Each row holds
 * before and after values for prices and quantities, the user, the client's IP, MAC and host name,
 * and the time. Every change becomes a new row keyed by a string the caller supplies, and the
 * class has no behavior of its own.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace QUASATOR.Model
{
    [SugarTable("eBayListingLog")]
    public class EBayListingLog
    {
        /// <summary>
        /// Not an identity column, so the caller must assign a unique RecordID before insert; a
        /// duplicate or null key breaks the primary key.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }
        [SugarColumn(ColumnName = "ActionType")]
        public string ActionType { get; set; }
        /// <summary>
        /// Old and new values sit side by side so a change can be read from one row. Any of them
        /// may be null, and nothing here requires a pair to be filled together.
        /// </summary>
        [SugarColumn(ColumnName = "OldStartPrice")]
        public decimal? OldStartPrice { get; set; }
        [SugarColumn(ColumnName = "NewStartPrice")]
        public decimal? NewStartPrice { get; set; }
        [SugarColumn(ColumnName = "OldBuyItNowPrice")]
        public decimal? OldBuyItNowPrice { get; set; }
        [SugarColumn(ColumnName = "NewBuyItNowPrice")]
        public decimal? NewBuyItNowPrice { get; set; }
        [SugarColumn(ColumnName = "OldQuantityAvailable")]
        public int? OldQuantityAvailable { get; set; }
        [SugarColumn(ColumnName = "NewQuantityAvailable")]
        public int? NewQuantityAvailable { get; set; }
        [SugarColumn(ColumnName = "OldQuantity")]
        public int? OldQuantity { get; set; }
        [SugarColumn(ColumnName = "NewQuantity")]
        public int? NewQuantity { get; set; }
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }
        /// <summary>
        /// Nullable, so a log row can exist without a recorded time; nothing here stamps it
        /// automatically.
        /// </summary>
        [SugarColumn(ColumnName = "ActionTime")]
        public DateTime? ActionTime { get; set; }
        [SugarColumn(ColumnName = "IP")]
        public string IP { get; set; }
        [SugarColumn(ColumnName = "MAC")]
        public string MAC { get; set; }
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        [SugarColumn(ColumnName = "ReasonName")]
        public string ReasonName { get; set; }
        /// <summary>
        /// Nullable int of the same type as EBayListingModifyTask.ID, though no relation between
        /// the tables is declared here.
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public int? TaskID { get; set; }
        [SugarColumn(ColumnName = "UserHostName")]
        public string UserHostName { get; set; }
        //销售价施加增值之前的价格
        [SugarColumn(ColumnName = "MarkPrice")]
        public string MarkPrice { get; set; }
    }
}
