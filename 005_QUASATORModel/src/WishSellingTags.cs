/*
 * SqlSugar entity for Wish_Selling_Tags, with one tag row per Id. It uses the same product_id and
 * parent_sku column names as Wish_Selling.
 */
using SqlSugar;
namespace QUASATOR.Model
{
    [SugarTable("Wish_Selling_Tags")]
    public class WishSellingTags
    {
        /// <summary>
        /// Both key and identity here, so the database assigns it and SqlSugar leaves it out of
        /// inserts.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [SugarColumn(ColumnName = "product_id")]
        public string ProductId { get; set; }
        [SugarColumn(ColumnName = "tag_id")]
        public string TagId { get; set; }
        [SugarColumn(ColumnName = "tag_name")]
        public string TagName { get; set; }
        [SugarColumn(ColumnName = "is_auto_tag")]
        public bool? IsAutoTag { get; set; }
        [SugarColumn(ColumnName = "parent_sku")]
        public string ParentSku { get; set; }

    }
}
