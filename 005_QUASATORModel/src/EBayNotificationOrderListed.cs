using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay通知订单列表
    /// </summary>
    [SugarTable("eBayNotificationOrderListed")]
    public class EBayNotificationOrderListed
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }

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
        [SugarColumn(ColumnName="ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName="SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// Qty
        /// </summary>
        [SugarColumn(ColumnName="Qty")]
        public int Qty { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [SugarColumn(ColumnName="Status")]
        public string Status { get; set; }

        /// <summary>
        /// TranTime
        /// </summary>
        [SugarColumn(ColumnName="TranTime")]
        public DateTime? TranTime { get; set; }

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
