/*
 * Maps one currency's exchange rate to a row of the Exchange_Rate table through SqlSugar, with
 * audit fields for who last changed it and when.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// The table and columns use snake_case names while the properties are PascalCase; the
    /// ColumnName values carry the mapping, so queries written against the properties reach the
    /// right columns. Rate and AddTime are non-nullable, so an AddTime left unset holds
    /// DateTime.MinValue.
    /// </summary>
    [SugarTable("Exchange_Rate")]
    public class ExchangeRate
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 币种名称
        /// </summary>
        [SugarColumn(ColumnName = "currency_name")]
        public string CurrencyName { get; set; }
        /// <summary>
        /// 币种代码
        /// </summary>
        [SugarColumn(ColumnName = "currency")]
        public string Currency { get; set; }
        /// <summary>
        /// 汇率，小数点保留5位
        /// </summary>
        [SugarColumn(ColumnName = "rate")]
        public decimal Rate { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "add_time")]
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 修改人ID
        /// </summary>
        [SugarColumn(ColumnName = "update_user")]
        public string UpdateUser { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "update_time")]
        public DateTime? UpdateTime { get; set; }
    }
}
