/*
 * Holds named attribute values and units for a template, keyed by Pid together with AttrName. It
 * has the same shape as the publish attribute table.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :T_Amazon_Template_Attr
    /// </summary>
    [SugarTable("T_Amazon_Template_Attr")]
    public class TAmazonTemplateAttr
    {
        /// <summary>
        /// 所属模板ID
        /// </summary>
        [SugarColumn(ColumnName = "Pid", IsPrimaryKey = true)]
        public int Pid { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        [SugarColumn(ColumnName = "Attr_Name", IsPrimaryKey = true)]
        public string AttrName { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        [SugarColumn(ColumnName = "Attr_Value")]
        public string AttrValue { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [SugarColumn(ColumnName = "Attr_Unit")]
        public string AttrUnit { get; set; }
        /// <summary>
        /// Route is free text outside the key, so updates or deletes that work by key never use it
        /// to tell rows apart.
        /// </summary>
        [SugarColumn(ColumnName = "Route")]
        public string Route { get; set; }
    }
}
