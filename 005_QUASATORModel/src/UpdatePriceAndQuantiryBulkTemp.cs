using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("UpdatePriceAndQuantiryBulkTemp")]
    public partial class UpdatePriceAndQuantiryBulkTemp
    {
        /// <summary>
        /// Itemid
        /// </summary>
        [SugarColumn(ColumnName = "Itemid")]
        public string Itemid { get; set; }
        /// <summary>
        /// Quantity
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// Price
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
    }
}
