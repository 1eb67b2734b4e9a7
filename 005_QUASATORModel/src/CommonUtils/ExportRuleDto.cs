using System.Collections.Generic;

namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// Styling rule over a cell range; bounds are ints and rows or columns can be taken whole
    /// through the flags.
    /// </summary>
    public class ExportRuleDto
    {
        /// <summary>
        /// 行开始
        /// </summary>
        public int RowStart { get; set; }

        /// <summary>
        /// 行结束
        /// </summary>
        public int RowEnd { get; set; }

        /// <summary>
        /// 是否整行
        /// </summary>
        public bool IsRowRule { get; set; }

        /// <summary>
        /// 列开始
        /// </summary>
        public int ColumnStart { get; set; }

        /// <summary>
        /// 列结束
        /// </summary>
        public int ColumnEnd { get; set; }

        /// <summary>
        /// 是否整列
        /// </summary>
        public bool IsColumnRule { get; set; }

        /// <summary>
        /// 条件
        /// </summary>
        public List<WhereDto> WhereList { get; set; }

        /// <summary>
        /// 是否需要引用其他列
        /// </summary>
        public bool HasReferenceColumn { get; set; }

        /// <summary>
        /// 引用的本列
        /// </summary>
        public List<string> ThisColumnNameList { get; set; }

        /// <summary>
        /// 单元格样式
        /// </summary>
        public string CellStyleType { get; set; }

        /// <summary>
        /// 引用的其他列
        /// </summary>
        public string ReferenceColumnName { get; set; }

        /// <summary>
        /// 引用的单元格样式集合
        /// </summary>
        public Dictionary<string, string> CellStyleTypeDictionary { get; set; }
    }
}
