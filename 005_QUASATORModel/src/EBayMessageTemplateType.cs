using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 消息模板类型
    /// </summary>
    [SugarTable("eBayMessageTemplateType")]
    public class EBayMessageTemplateType
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        [SugarColumn(ColumnName = "TypeName")]
        public string TypeName { get; set; }
    }
}
