/*
 * Maps one row of Amazon_PreventFollowSellList to a SqlSugar entity keyed by a database-generated
 * id. Each row holds seller, sku and asin strings along with offer count, fee, currency and update
 * details.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_PreventFollowSellList")]
    public class AmazonPreventfollowselllist
    {
        /// <summary>
        /// The ColumnName strings keep the table's own casing, such as id, sellerID and
        /// lastUpdateTime, while the properties are Pascal-cased.
        /// </summary>
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "sellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }

        [SugarColumn(ColumnName = "offercount")]
        public int Offercount { get; set; }

        [SugarColumn(ColumnName = "fba")]
        public string Fba { get; set; }

        [SugarColumn(ColumnName = "SellingVenue")]
        public string SellingVenue { get; set; }

        /// <summary>
        /// Shippingfee and LastUpdateTime are nullable, so a row may lack them, whereas Offercount
        /// is a plain int that stays 0 on a new object until set.
        /// </summary>
        [SugarColumn(ColumnName = "Shippingfee")]
        public decimal? Shippingfee { get; set; }

        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }

        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }

        [SugarColumn(ColumnName = "lastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
    }
}
