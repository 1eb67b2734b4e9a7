using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA首次转入库存表
    /// </summary>
    [SugarTable("FBAFirstTranToStore")]
    public class FBAFirstTranToStore
    {
        /// <summary>
        /// 主键 
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 规则：F +  年  + 月 + 日 + 8位数序号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// 父出库单号
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }
        /// <summary>
        /// 父出库明细RecordID
        /// </summary>
        [SugarColumn(ColumnName = "IODtlRecordID")]
        public string IODtlRecordID { get; set; }
        /// <summary>
        /// 库位号
        /// </summary>
        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }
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
        /// 产品编码-- picking账户产品编码
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 首次转入总价
        /// </summary>
        [SugarColumn(ColumnName = "FirstPrice")]
        public decimal FirstPrice { get; set; }
        /// <summary>
        /// 产品首次转入价格（库位表价格除以库位表数量）
        /// </summary>
        [SugarColumn(ColumnName = "FirstProductPrice")]
        public decimal? FirstProductPrice { get; set; }
        /// <summary>
        /// 首次转入产品平均价（取出库明细价格的平均值）
        /// </summary>
        [SugarColumn(ColumnName = "AvgPrice")]
        public decimal? AvgPrice { get; set; }
        /// <summary>
        /// 当前剩余FNSKU数量
        /// </summary>
        [SugarColumn(ColumnName = "CurQty")]
        public int CurQty { get; set; }
        /// <summary>
        /// 当前剩余产品数量（打包库位有区别）
        /// </summary>
        [SugarColumn(ColumnName = "CurProductQty")]
        public int CurProductQty { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 是否完成剩余数量为0时标记该RecordID已无剩余可用，不再需要
        /// </summary>
        [SugarColumn(ColumnName = "IsComplete")]
        public int IsComplete { get; set; }
        /// <summary>
        /// 来源：0=手动添加，1=亚马逊预约出库时入库，2=海外仓拆箱时入库
        /// </summary>
        [SugarColumn(ColumnName = "SourceID")]
        public string SourceID { get; set; }
    }
}
