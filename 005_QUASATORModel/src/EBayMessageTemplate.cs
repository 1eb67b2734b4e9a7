using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay消息模板
    /// </summary>
    [SugarTable("eBayMessageTemplate")]
    public class EBayMessageTemplate
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        [SugarColumn(ColumnName = "TemplateName")]
        public string TemplateName { get; set; }
        /// <summary>
        /// 模板内容
        /// </summary>
        [SugarColumn(ColumnName = "TemplateContent")]
        public string TemplateContent { get; set; }
        /// <summary>
        /// 模板类型
        /// </summary>
        [SugarColumn(ColumnName = "Type")]
        public string Type { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [SugarColumn(ColumnName = "SortNo")]
        public int? SortNo { get; set; }
        /// <summary>
        /// 添加用户
        /// </summary>
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 更新用户
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUser")]
        public string UpdateUser { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
