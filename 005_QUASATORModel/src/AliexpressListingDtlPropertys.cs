/*
 * Maps one attribute of a listed product (a name ID and name paired with a value ID and value)
 * onto the AliExpress_ListingDtl_Propertys table, keyed by ProductID.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Same columns as AliexpressListingDraftsPropertys without TaskID. ID is database-assigned, so
    /// a product with five attributes is stored as five rows that share one ProductID.
    /// </summary>
    [SugarTable("AliExpress_ListingDtl_Propertys")]
    public class AliexpressListingdtlPropertys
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
