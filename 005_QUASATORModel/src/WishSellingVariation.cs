/*
 * SqlSugar entity for Wish_Selling_Variation, with one row per variation Id. It shares the
 * product_id, parent_sku and main_image column names with Wish_Selling.
 */
using SqlSugar;
namespace QUASATOR.Model
{
    [SugarTable("Wish_Selling_Variation")]
    public class WishSellingVariation
    {
        /// <summary>
        /// Key and identity, so the database assigns it on insert.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [SugarColumn(ColumnName = "product_id")]
        public string ProductId { get; set; }
        [SugarColumn(ColumnName = "sub_product_id")]
        public string SubProductId { get; set; }
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }
        /// <summary>
        /// Inventory, Price and Shipping are non-nullable, so an object built in code holds 0 for
        /// each until set. Msrp and the shipping times, by contrast, can stay null.
        /// </summary>
        [SugarColumn(ColumnName = "inventory")]
        public int Inventory { get; set; }
        [SugarColumn(ColumnName = "price")]
        public decimal Price { get; set; }
        [SugarColumn(ColumnName = "shipping")]
        public decimal Shipping { get; set; }
        [SugarColumn(ColumnName = "color")]
        public string Color { get; set; }
        [SugarColumn(ColumnName = "size")]
        public string Size { get; set; }
        [SugarColumn(ColumnName = "enabled")]
        public bool? Enabled { get; set; }
        /// <summary>
        /// AllImages is a single string column; its internal format is not defined here.
        /// </summary>
        [SugarColumn(ColumnName = "all_images")]
        public string AllImages { get; set; }
        [SugarColumn(ColumnName = "min_shipping_time")]
        public int? MinShippingTime { get; set; }
        [SugarColumn(ColumnName = "max_shipping_time")]
        public int? MaxShippingTime { get; set; }
        [SugarColumn(ColumnName = "msrp")]
        public decimal? Msrp { get; set; }
        [SugarColumn(ColumnName = "main_image")]
        public string MainImage { get; set; }
        [SugarColumn(ColumnName = "parent_sku")]
        public string ParentSku { get; set; }

    }
}
