using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊批次出库表
    /// </summary>
    [SugarTable("FBABatchOutStore")]
    public class FBABatchOutStore
    {
        /// <summary>
        /// 主键，规则：O + 年  + 月 + 日 + 8位数序号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 父単号（出库取消出库单日期时用：与主表一致）
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }
        /// <summary>
        /// 库存物流表主键
        /// </summary>
        [SugarColumn(ColumnName = "IORecordID")]
        public string IORecordID { get; set; }
        /// <summary>
        /// 取出日期（从亚马逊库存物流表读取）
        /// </summary>
        [SugarColumn(ColumnName = "OutStoreDate")]
        public DateTime OutStoreDate { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// FNSKU
        /// </summary>
        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }
        /// <summary>
        ///经手人修改首次转入价
        /// </summary>
        [SugarColumn(ColumnName = "FirstPrice")]
        public decimal? FirstPrice { get; set; }
        /// <summary>
        /// 修改首次转入价时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateFirstTranPriceTime")]
        public DateTime? UpdateFirstTranPriceTime { get; set; }
        /// <summary>
        /// 修改首次转入价操作人
        /// </summary>
        [SugarColumn(ColumnName = "UpdateFirstTranPriceUserID")]
        public string UpdateFirstTranPriceUserID { get; set; }
        /// <summary>
        /// 数量（从亚马逊库存物流表读取）
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int Qty { get; set; }
        /// <summary>
        /// 已分配数量
        /// </summary>
        [SugarColumn(ColumnName = "ReceivedQty")]
        public int? ReceivedQty { get; set; }
        /// <summary>
        /// 已使用数量（出货成功后+1）
        /// </summary>
        [SugarColumn(ColumnName = "UsedQty")]
        public int? UsedQty { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 是否有效 0=出库单取消
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
        /// <summary>
        /// 批次号（一个出库单保存时自动生成一个批次号BYYYYMMDDHHmmSS）
        /// </summary>
        [SugarColumn(ColumnName = "BatchID")]
        public string BatchID { get; set; }
        /// <summary>
        /// 是否完成申报
        /// </summary>
        [SugarColumn(ColumnName = "IsDeclared")]
        public int? IsDeclared { get; set; }
        /// <summary>
        /// 库存分配时间记录
        /// </summary>
        [SugarColumn(ColumnName = "AllotTime")]
        public DateTime? AllotTime { get; set; }
    }
}
