using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// FBA发货任务日志
    /// </summary>
    [SugarTable("FBAShipmentTaskLog")]
    public class FBAShipmentTaskLog
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// FBA发货任务ID
        /// </summary>
        [SugarColumn(ColumnName = "FBAShipmentTaskID")]
        public int FBAShipmentTaskID { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public System.DateTime AddTime { get; set; }
        /// <summary>
        /// 选中的发出仓库
        /// </summary>
        [SugarColumn(ColumnName = "GetStore")]
        public string GetStore { get; set; }
        /// <summary>
        /// 目标仓库
        /// </summary>
        [SugarColumn(ColumnName = "TargetStore")]
        public string TargetStore { get; set; }
        /// <summary>
        ///  目标仓库可用库存是否足够
        ///- 0  不足
        ///- 1  足够
        /// </summary>
        [SugarColumn(ColumnName = "TargetState")]
        public int TargetState { get; set; }

        /// <summary>
        /// 发货单编号
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentIDList")]
        public string ShipmentIDList { get; set; }

        /// <summary>
        /// 日志内容
        /// </summary>
        [SugarColumn(ColumnName = "Content")]
        public string Content { get; set; }
    }
}
