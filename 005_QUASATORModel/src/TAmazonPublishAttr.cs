/*
 * Holds a name, value and unit for an attribute. Pid and AttrName together form the key, so one
 * Pid can own many differently named attributes.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :T_Amazon_Publish_Attr
    /// </summary>
    [SugarTable("T_Amazon_Publish_Attr")]
    public class TAmazonPublishAttr
    {
        /// <summary>
        /// 所属记录ID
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
