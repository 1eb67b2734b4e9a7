using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 系统参数:SystemParameter
    /// </summary>
    [SugarTable("SystemParameter")]
    public class SystemParameter
    {
        /// <summary>
        /// 记录ID，主键
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 分组ID
        /// </summary>
        [SugarColumn(ColumnName = "GropID")]
        public string GropID { get; set; }
        /// <summary>
        /// 参数ID
        /// </summary>
        [SugarColumn(ColumnName = "ParaID")]
        public string ParaID { get; set; }
        /// <summary>
        /// 参数名称
        /// </summary>
        [SugarColumn(ColumnName = "ParaName")]
        public string ParaName { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        [SugarColumn(ColumnName = "ParaValue")]
        public string ParaValue { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        [SugarColumn(ColumnName = "IsShow")]
        public bool? IsShow { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// 修改员
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        [SugarColumn(ColumnName = "DataType")]
        public string DataType { get; set; }
        /// <summary>
        /// 范围
        /// </summary>
        [SugarColumn(ColumnName = "Scope")]
        public string Scope { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 录入员
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        [SugarColumn(ColumnName = "ControlType")]
        public string ControlType { get; set; }
    }
}
