/*
 * SqlSugar entity for the Wish_Selling table. Each property is tied to a snake_case column through
 * SugarColumn, so renaming a property leaves the SQL unchanged, while changing ColumnName changes
 * which column is used.
 */
using System;
using SqlSugar;
namespace QUASATOR.Model
{
    [SugarTable("Wish_Selling")]
    public class WishSelling
    {
        /// <summary>
        /// Marked as identity but not as the key, so SqlSugar treats it as database-generated and
        /// leaves it out of inserts. Updates and deletes by entity are keyed on ProductId instead.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// A string primary key, so the caller must supply it before inserting; nothing here
        /// generates it.
        /// </summary>
        [SugarColumn(ColumnName = "product_id", IsPrimaryKey = true)]
        public string ProductId { get; set; }
        [SugarColumn(ColumnName = "parent_sku")]
        public string ParentSku { get; set; }
        [SugarColumn(ColumnName = "product_name")]
        public string ProductName { get; set; }
        [SugarColumn(ColumnName = "review_status")]
        public string ReviewStatus { get; set; }
        [SugarColumn(ColumnName = "main_image")]
        public string MainImage { get; set; }
        /// <summary>
        /// ExtraImages is a single string column; the code that writes it decides any list format
        /// inside it.
        /// </summary>
        [SugarColumn(ColumnName = "extra_images")]
        public string ExtraImages { get; set; }
        [SugarColumn(ColumnName = "description")]
        public string Description { get; set; }
        [SugarColumn(ColumnName = "number_saves")]
        public int? NumberSaves { get; set; }
        [SugarColumn(ColumnName = "number_sold")]
        public int? NumberSold { get; set; }
        [SugarColumn(ColumnName = "upc")]
        public string Upc { get; set; }
        [SugarColumn(ColumnName = "landing_page_url")]
        public string LandingPageUrl { get; set; }
        [SugarColumn(ColumnName = "is_promoted")]
        public bool? IsPromoted { get; set; }
        [SugarColumn(ColumnName = "brand")]
        public string Brand { get; set; }
        [SugarColumn(ColumnName = "add_user")]
        public string AddUser { get; set; }
        [SugarColumn(ColumnName = "add_time")]
        public DateTime? AddTime { get; set; }
        [SugarColumn(ColumnName = "sync_time")]
        public DateTime? SyncTime { get; set; }
        [SugarColumn(ColumnName = "update_user")]
        public string UpdateUser { get; set; }
        [SugarColumn(ColumnName = "update_time")]
        public DateTime? UpdateTime { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

    }
}
