/*
 * Maps one SKU row of a listing draft onto the AliExpress_Listing_Drafts_SKU table through
 * SqlSugar attributes and holds no logic of its own. Each row carries a price, a code, a stock
 * flag, a stock count, an image and up to three property triples (property ID, value ID, value
 * name) laid out in numbered columns. The row is tied to its draft by TaskID and ProductID. Its
 * columns match AliexpressListingdtlSku except for TaskID, so the two can be mapped field by
 * field.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// SqlSugar takes the table name from SugarTable and each column name from ColumnName, so
    /// renaming a property changes no SQL, but editing one of these strings does; for example,
    /// IpmSkuStock is read from and written to ipmSkuStock. ID is an identity key that the database
    /// assigns on insert. The nullable value types (decimal?, bool?, int?, DateTime?) let empty
    /// columns read back as null. A SKU with only one property leaves the 2 and 3 columns null, and
    /// this shape has no place for a fourth property. SkuStock is only a yes/no flag; the count
    /// sits in IpmSkuStock.
    /// </summary>
    [SugarTable("AliExpress_Listing_Drafts_SKU")]
    public class AliexpressListingDraftsSku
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
        /// SKU价格
        /// </summary>
        [SugarColumn(ColumnName = "SkuPrice")]
        public decimal? SkuPrice { get; set; }
        /// <summary>
        /// SKU编码
        /// </summary>
        [SugarColumn(ColumnName = "SkuCode")]
        public string SkuCode { get; set; }
        /// <summary>
        /// SKU库存
        /// </summary>
        [SugarColumn(ColumnName = "SkuStock")]
        public bool? SkuStock { get; set; }
        /// <summary>
        /// 属性ID1
        /// </summary>
        [SugarColumn(ColumnName = "PropertyId1")]
        public string PropertyId1 { get; set; }
        /// <summary>
        /// 属性值ID1
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueId1")]
        public string PropertyValueId1 { get; set; }
        /// <summary>
        /// 属性值1
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueDefinitionName1")]
        public string PropertyValueDefinitionName1 { get; set; }
        /// <summary>
        /// 属性ID2
        /// </summary>
        [SugarColumn(ColumnName = "PropertyId2")]
        public string PropertyId2 { get; set; }
        /// <summary>
        /// 属性值ID2
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueId2")]
        public string PropertyValueId2 { get; set; }
        /// <summary>
        /// 属性值2
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueDefinitionName2")]
        public string PropertyValueDefinitionName2 { get; set; }
        /// <summary>
        /// 属性ID3
        /// </summary>
        [SugarColumn(ColumnName = "PropertyId3")]
        public string PropertyId3 { get; set; }
        /// <summary>
        /// 属性值ID3
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueId3")]
        public string PropertyValueId3 { get; set; }
        /// <summary>
        /// 属性值3
        /// </summary>
        [SugarColumn(ColumnName = "PropertyValueDefinitionName3")]
        public string PropertyValueDefinitionName3 { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 创建人员ID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// 修改人员ID
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 临时SKuID 编辑的时候使用
        /// </summary>
        [SugarColumn(ColumnName = "SkuId")]
        public string SkuId { get; set; }
        /// <summary>
        /// 缺省SKU库存
        /// </summary>
        [SugarColumn(ColumnName = "ipmSkuStock")]
        public int? IpmSkuStock { get; set; }
        /// <summary>
        /// 属性图片
        /// </summary>
        [SugarColumn(ColumnName = "ImageURL")]
        public string ImageURL { get; set; }
    }
}
