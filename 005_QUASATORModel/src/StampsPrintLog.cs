using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Stamps打印日志表:StampsPrintLog
    /// </summary>
    [SugarTable("StampsPrintLog")]
    public class StampsPrintLog
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 集成商交易ID
        /// </summary>
        [SugarColumn(ColumnName = "IntegratorTxID")]
        public string IntegratorTxID { get; set; }
        /// <summary>
        /// Stamps交易ID
        /// </summary>
        [SugarColumn(ColumnName = "StampsTxID")]
        public string StampsTxID { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }
        /// <summary>
        /// 快递追踪单号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 重量磅
        /// </summary>
        [SugarColumn(ColumnName = "WeightLb")]
        public decimal? WeightLb { get; set; }
        /// <summary>
        /// 重量盎司
        /// </summary>
        [SugarColumn(ColumnName = "WeightOz")]
        public decimal? WeightOz { get; set; }
        /// <summary>
        /// 快递费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }
        /// <summary>
        /// 打印URL
        /// </summary>
        [SugarColumn(ColumnName = "PrintUrl")]
        public string PrintUrl { get; set; }
        /// <summary>
        /// 打印日期
        /// </summary>
        [SugarColumn(ColumnName = "PrintDate")]
        public DateTime? PrintDate { get; set; }
        /// <summary>
        /// 打印员工编号
        /// </summary>
        [SugarColumn(ColumnName = "PrintLogUserID")]
        public string PrintLogUserID { get; set; }
        /// <summary>
        /// 获取打印URL状态  0-失败  1-成功
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
    }
}
