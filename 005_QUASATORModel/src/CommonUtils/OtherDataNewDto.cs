using System;
using System.Collections.Generic;

namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// 其他数据
    /// </summary>
    public class OtherDataNewDto
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 动态列
        /// </summary>
        public List<DynamicColumnDto> DynamicColumns { get; set; }
        /// <summary>
        /// 合计列
        /// </summary>
        public List<FooterSumColumnDto> FooterColumns { get; set; }

    }
    /// <summary>
    /// 动态列
    /// </summary>
    public class DynamicColumnDto
    {
        /// <summary>
        /// title
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// dataIndex
        /// </summary>
        public string dataIndex { get; set; }
        /// <summary>
        /// 插槽
        /// </summary>
        public string slotName { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sorter { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string tips { get; set; }

        /// <summary>
        /// 表头插槽
        /// </summary>
        public string slotTitleName { get { return "customHeader"; } set { } }
        /// <summary>
        /// 宽度
        /// </summary>
        public decimal width { get; set; }
        /// <summary>
        /// 固定在哪一边
        /// </summary>
        public string @fixed { get; set; }
    }
    /// <summary>
    /// 合计列
    /// </summary>
    public class FooterSumColumnDto
    {
        /// <summary>
        /// ColumnName
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// 固定值
        /// </summary>
        public string SumValue { get; set; }

        /// <summary>
        /// 其他人计算的值
        /// </summary>
        public string OtherSumValue { get; set; }

        /// <summary>
        /// 币种符号
        /// </summary>
        public string Currency { get; set; }
    }
}
