using SqlSugar;

namespace QUASATOR.Model
{
    //产品属性
    [SugarTable("AliExpress_Listing_Drafts_Propertys")]
    public class AliexpressListingDraftsPropertys
    {
        /// <summary>
        /// 编号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public string TaskID { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        [SugarColumn(ColumnName = "ProductID")]
        public string ProductID { get; set; }
        /// <summary>
        /// 属性名ID
        /// </summary>
        [SugarColumn(ColumnName = "AttrNameId")]
        public string AttrNameId { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        [SugarColumn(ColumnName = "AttrName")]
        public string AttrName { get; set; }
        /// <summary>
        /// 属性值ID
        /// </summary>
        [SugarColumn(ColumnName = "AttrValueId")]
        public string AttrValueId { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        [SugarColumn(ColumnName = "AttrValue")]
        public string AttrValue { get; set; }


    }
}
