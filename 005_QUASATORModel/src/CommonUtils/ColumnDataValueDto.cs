namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// Column descriptor with sort order and joined value, all kept as strings.
    /// </summary>
    public class ColumnDataValueDto
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public string SortValue { get; set; }

        /// <summary>
        /// join的数据
        /// </summary>
        public string JoinValue { get; set; }
    }
}
