/*
 * Maps a single SKU property assignment of a listed product onto
 * AliExpress_ListingDtl_SKUProperty, one property and value per row.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("AliExpress_ListingDtl_SKUProperty")]
    public class AliexpressListingdtlSkuproperty
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        [SugarColumn(ColumnName = "ProductID")]
        public string ProductID { get; set; }
        /// <summary>
        /// Unlike the numbered columns of AliexpressListingdtlSku, a SKU with three properties
        /// takes three rows here, sharing ProductID and Sku.
        /// </summary>
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }
        [SugarColumn(ColumnName = "PropertyId")]
        public string PropertyId { get; set; }
        [SugarColumn(ColumnName = "PropertyValueId")]
        public string PropertyValueId { get; set; }
        [SugarColumn(ColumnName = "PropertyValueDefinitionName")]
        public string PropertyValueDefinitionName { get; set; }
        [SugarColumn(ColumnName = "ImageURL")]
        public string ImageURL { get; set; }

    }
}
