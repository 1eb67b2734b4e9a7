using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 通知-ItemListed
    /// </summary>
    [SugarTable("eBayNotificationItemListed")]
    public class EBayNotificationItemListed
    {
        /// <summary>
        /// SellerID
        /// </summary>
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Site
        /// </summary>
        [SugarColumn(ColumnName="Site")]
        public string Site { get; set; }

        /// <summary>
        /// ItemID
        /// </summary>
        [SugarColumn(ColumnName="ItemID",IsPrimaryKey=true)]
        public string ItemID { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [SugarColumn(ColumnName="Status")]
        public int? Status { get; set; }

        /// <summary>
        /// AddDate
        /// </summary>
        [SugarColumn(ColumnName="AddDate")]
        public DateTime? AddDate { get; set; }

        /// <summary>
        /// UpdateDate
        /// </summary>
        [SugarColumn(ColumnName="UpdateDate")]
        public DateTime? UpdateDate { get; set; }
    }
}
