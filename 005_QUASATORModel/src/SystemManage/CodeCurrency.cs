namespace QUASATOR.Model.SystemManage
{
    /// <summary>
    /// Each row holds one currency code with its names and its rates to yuan.
    /// </summary>
    public class CodeCurrency
    {
        /// <summary>
        /// 币种编号
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// 币种中文名称
        /// </summary>
        public string CName
        {
            get;
            set;
        }

        /// <summary>
        /// 币种英文名称
        /// </summary>
        public string EName
        {
            get;
            set;
        }

        /// <summary>
        /// 币种转人民币汇率
        /// </summary>
        public decimal Rate
        {
            get;
            set;
        }
        /// <summary>
        /// 币种转换人民币汇率
        /// </summary>
        public decimal ConvertRate
        {
            get;
            set;
        }
    }
}
