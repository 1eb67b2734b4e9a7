using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// 国家时差表实体类
    /// </summary>
    [SugarTable("eBayTimeZone")]
    public class EBayTimeZone
    {
        /// <summary>
        /// id
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 国家编号
        /// </summary>
        [SugarColumn(ColumnName = "site")]
        public string Site { get; set; }
        /// <summary>
        /// 时差值
        /// </summary>
        [SugarColumn(ColumnName = "time_zone")]
        public int TimeZone { get; set; }
        /// <summary>
        /// 修改人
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
