using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of Amazon_FBAImmediateSales_Report, holding sales per ASIN and SellerSKU for
    /// three periods (today, yesterday, last week). Each period has a quantity, an amount and a
    /// price, and every figure is nullable. A missing figure is kept as null rather than zero, so
    /// totals or comparisons across periods must handle null explicitly. Price is stored as its own
    /// column and is not worked out from amount and quantity in this class. If it is meant to
    /// match, for example an amount of 30.00 over a quantity of 3 giving 10.00, that has to be kept
    /// true by the code that writes the row. Working, Inbound, Fulfillable, Receiving and Reserved
    /// are nullable stock counts held alongside the sales figures. TaskID is int?, the same type as
    /// the identity ID of AmazonFbaimmediatesalesTask, so a row can be stored with no task. The
    /// property Inbound maps to the lowercase column "inbound", and ID is assigned by the database.
    /// </summary>
    [SugarTable("Amazon_FBAImmediateSales_Report")]
    public class AmazonFbaimmediatesalesReport
    {
        /// <summary>
        ///主键ID
        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///卖家ID
        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        ///ASIN
        /// </summary>           
        [SugarColumn(ColumnName="ASIN")]
        public string ASIN { get; set; }

        /// <summary>
        ///PASIN
        /// </summary>           
        [SugarColumn(ColumnName="PASIN")]
        public string PASIN { get; set; }

        /// <summary>
        ///SmallImageUrl
        /// </summary>           
        [SugarColumn(ColumnName="SmallImageUrl")]
        public string SmallImageUrl { get; set; }

        /// <summary>
        ///ItemName
        /// </summary>           
        [SugarColumn(ColumnName="ItemName")]
        public string ItemName { get; set; }

        /// <summary>
        ///SellerSKU
        /// </summary>           
        [SugarColumn(ColumnName="SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>
        ///QtyToday
        /// </summary>           
        [SugarColumn(ColumnName="QtyToday")]
        public int? QtyToday { get; set; }

        /// <summary>
        ///AmountToday
        /// </summary>           
        [SugarColumn(ColumnName="AmountToday")]
        public decimal? AmountToday { get; set; }

        /// <summary>
        ///PriceToday
        /// </summary>           
        [SugarColumn(ColumnName="PriceToday")]
        public decimal? PriceToday { get; set; }

        /// <summary>
        ///QtyYesterday
        /// </summary>           
        [SugarColumn(ColumnName="QtyYesterday")]
        public int? QtyYesterday { get; set; }

        /// <summary>
        ///AmountYesterday
        /// </summary>           
        [SugarColumn(ColumnName="AmountYesterday")]
        public decimal? AmountYesterday { get; set; }

        /// <summary>
        ///PriceYesterday
        /// </summary>           
        [SugarColumn(ColumnName="PriceYesterday")]
        public decimal? PriceYesterday { get; set; }

        /// <summary>
        ///QtylastWeek
        /// </summary>           
        [SugarColumn(ColumnName="QtylastWeek")]
        public int? QtylastWeek { get; set; }

        /// <summary>
        ///AmountlastWeek
        /// </summary>           
        [SugarColumn(ColumnName="AmountlastWeek")]
        public decimal? AmountlastWeek { get; set; }

        /// <summary>
        ///PricelastWeek
        /// </summary>           
        [SugarColumn(ColumnName="PricelastWeek")]
        public decimal? PricelastWeek { get; set; }

        /// <summary>
        ///Working
        /// </summary>           
        [SugarColumn(ColumnName="Working")]
        public int? Working { get; set; }

        /// <summary>
        ///inbound
        /// </summary>           
        [SugarColumn(ColumnName="inbound")]
        public int? Inbound { get; set; }

        /// <summary>
        ///Fulfillable
        /// </summary>           
        [SugarColumn(ColumnName="Fulfillable")]
        public int? Fulfillable { get; set; }

        /// <summary>
        ///Receiving
        /// </summary>           
        [SugarColumn(ColumnName="Receiving")]
        public int? Receiving { get; set; }

        /// <summary>
        ///Reserved
        /// </summary>           
        [SugarColumn(ColumnName="Reserved")]
        public int? Reserved { get; set; }

        /// <summary>
        ///MarketplaceName
        /// </summary>           
        [SugarColumn(ColumnName="MarketplaceName")]
        public string MarketplaceName { get; set; }

        /// <summary>
        ///MarketplaceId
        /// </summary>           
        [SugarColumn(ColumnName="MarketplaceId")]
        public string MarketplaceId { get; set; }

        /// <summary>
        ///任务ID
        /// </summary>           
        [SugarColumn(ColumnName="TaskID")]
        public int? TaskID { get; set; }

    }
}
