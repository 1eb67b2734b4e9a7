/*
 * Maps a row of K3ReturnStockV2, identified by a string RecordID. Each row holds a seller, an
 * order date, an order id and number, a Status code, timestamps and soft-delete fields.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3ReturnStockV2")]
    public class K3ReturnStockV2
    {
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderDate")]
        public DateTime OrderDate { get; set; }

        /// <summary>
        /// OrderID is a nullable long, so a row at Status 1 can be stored before any order id is
        /// known. K3SALCustMatMapping declares its OrderID as a non-nullable long.
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")]
        public long? OrderID { get; set; }

        [SugarColumn(ColumnName = "OrderNumber")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// 状态（1-初始，2-订单生成成功，3-订单生成失败，4-盘盈单生成成功，5-盘盈单生成失败）
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "DelTime")]
        public DateTime? DelTime { get; set; }

        [SugarColumn(ColumnName = "DelUser")]
        public string DelUser { get; set; }

        /// <summary>
        /// Three-state flag: true, false or null.
        /// </summary>
        [SugarColumn(ColumnName = "IsDel")]
        public bool? IsDel { get; set; }
    }
}
