namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// One condition: column, value and comparison kind, with IsNum choosing numeric over text
    /// comparison.
    /// </summary>
    public class WhereDto
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 条件值
        /// </summary>
        public string ColumnValue { get; set; }

        /// <summary>
        /// 等于类型
        /// </summary>
        public string EqualType { get; set; }

        /// <summary>
        /// 是否是数值
        /// </summary>
        public bool IsNum { get; set; }
    }
}
