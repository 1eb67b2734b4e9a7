using System;

namespace QUASATOR.Model.CustomerDefinedColumn
{
    /// <summary>
    /// Formula is the display form and FormulaSql the SQL form. DisplayType: 1 normal, 2 percent, 3
    /// currency. DecimalPlaces gives the number of decimal places.
    /// </summary>
    public class PageCustomerDefinedColumn
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 页面Url
        /// </summary>
        public string PageUrl { get; set; }
        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageCName { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnCName { get; set; }
        /// <summary>
        /// 列英文名称
        /// </summary>
        public string ColumnEName { get; set; }
        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// 公式Sql
        /// </summary>
        public string FormulaSql { get; set; }
        /// <summary>
        /// 展示方式(1-正常,2-百分比,3-货币)
        /// </summary>
        public int DisplayType { get; set; }
        /// <summary>
        /// 是否是默认列
        /// </summary>
        public bool IsDefaultDisplay { get; set; }
        /// <summary>
        /// 小数位
        /// </summary>
        public int DecimalPlaces { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string Updater { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 删除人
        /// </summary>
        public string Deleter { get; set; }
        /// <summary>
        /// 设置人名称
        /// </summary>
        public string SetUserName { get; set; }
        /// <summary>
        /// 设置时间
        /// </summary>
        public DateTime SetTime { get; set; }
    }

    /// <summary>
    /// A named parameter per page, stored with its own FormulaSql.
    /// </summary>
    public class PageCustomerDefinedColumnParameter
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 页面Url
        /// </summary>
        public string PageUrl { get; set; }
        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageCName { get; set; }
        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParameterName { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public string ParameterValue { get; set; }
        /// <summary>
        /// 公式Sql
        /// </summary>
        public string FormulaSql { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
