namespace QUASATOR.Model
{
    /// <summary>
    /// 保存导入数据异常信息
    /// </summary>
    public class ExcelVerifyErrorInfo
    {
        /// <summary>
        /// 行数
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 列名
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Every field is set here, and there is no parameterless constructor, so a serializer that
        /// needs one cannot build this type.
        /// </summary>
        public ExcelVerifyErrorInfo(int row, string column, string msg)
        {
            this.Row = row;
            this.Column = column;
            this.Msg = msg;
        }
    }
}
