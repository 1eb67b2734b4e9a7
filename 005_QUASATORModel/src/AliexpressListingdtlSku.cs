/*
 * Maps one SKU of a listed product onto the AliExpress_ListingDtl_SKU table through SqlSugar
 * attributes. Each row records price, code, a stock flag, a stock count, an image and up to three
 * property triples (property ID, value ID, display name) held in fixed numbered columns. Rows are
 * grouped per product by ProductID, with input and update stamps for who changed the row and when.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Apart from lacking TaskID, the columns match AliexpressListingDraftsSku one for one,
    /// including the ipmSkuStock column name with its lower-case start. ID is an identity key
    /// filled by the database, so a new object's ID stays 0 until it is inserted. A product with
    /// two SKUs that differ by color and size fills PropertyId1/PropertyValueId1 for one and
    /// PropertyId2/PropertyValueId2 for the other, leaving the 3 columns null. SkuId is a plain
    /// string with no key or uniqueness attribute, so nothing here stops two rows from sharing it.
    /// </summary>
    [SugarTable("AliExpress_ListingDtl_SKU")]
    public class AliexpressListingdtlSku
    {
        /// <summary>
        /// 编号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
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
