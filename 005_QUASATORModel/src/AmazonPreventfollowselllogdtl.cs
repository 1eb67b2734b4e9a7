/*
 * Maps one row of Amazon_PreventFollowSellLogDtl, which records per-sku offer details for a
 * seller. These include the buy box price, offer counts, a remark, and stored offer HTML and URL
 * strings.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_PreventFollowSellLogDtl")]
    public class AmazonPreventfollowselllogdtl
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        /// <summary>
        /// LogID is a long, the same type as AmazonPreventfollowselllog.ID. The class declares no
        /// relation or navigation between the two, so any link between them is kept by the code
        /// that fills it.
        /// </summary>
        [SugarColumn(ColumnName = "LogID")]
        public long LogID { get; set; }

        [SugarColumn(ColumnName = "sellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }

        [SugarColumn(ColumnName = "buyboxprice")]
        public decimal? Buyboxprice { get; set; }

        /// <summary>
        /// BelongsToRequester is bool?, which gives three states: true, false, or null when it is
        /// not set.
        /// </summary>
        [SugarColumn(ColumnName = "belongsToRequester")]
        public bool? BelongsToRequester { get; set; }

        [SugarColumn(ColumnName = "offerCount")]
        public int? OfferCount { get; set; }

        [SugarColumn(ColumnName = "remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "warningOfferCount")]
        public int? WarningOfferCount { get; set; }

        [SugarColumn(ColumnName = "OfferHtml")]
        public string OfferHtml { get; set; }

        [SugarColumn(ColumnName = "OfferUrl")]
        public string OfferUrl { get; set; }
    }
}
