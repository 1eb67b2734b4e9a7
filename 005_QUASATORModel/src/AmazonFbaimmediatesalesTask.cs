using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one summary row of Amazon_FBAImmediateSales_Task for a seller and a sale date. The
    /// averages are stored as their own columns and are not recomputed here. For example, QtyToday
    /// of 12 over QtyOrder of 4 would give an AvgQtyPerOrder of 3, but only if the writer sets it.
    /// Whoever computes them must guard against a zero or null divisor. Note that the property
    /// names AvgQtyPerOrder and AvgAmountPerSku map to the lowercase-first columns avgQtyPerOrder
    /// and avgAmountPerSku.
    /// </summary>
    [SugarTable("Amazon_FBAImmediateSales_Task")]
    public class AmazonFbaimmediatesalesTask
    {
        /// <summary>
        ///ID
        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///卖家编号
        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        ///销售日期
        /// </summary>           
        [SugarColumn(ColumnName="PurchaseDate")]
        public DateTime? PurchaseDate { get; set; }

        /// <summary>
        ///QtyOrder
        /// </summary>           
        [SugarColumn(ColumnName="QtyOrder")]
        public int? QtyOrder { get; set; }

        /// <summary>
        ///QtyToday
        /// </summary>           
        [SugarColumn(ColumnName="QtyToday")]
        public int? QtyToday { get; set; }

        /// <summary>
        ///avgQtyPerOrder
        /// </summary>           
        [SugarColumn(ColumnName="avgQtyPerOrder")]
        public decimal? AvgQtyPerOrder { get; set; }

        /// <summary>
        ///AmountToday
        /// </summary>           
        [SugarColumn(ColumnName="AmountToday")]
        public decimal? AmountToday { get; set; }

        /// <summary>
        ///avgAmountPerSku
        /// </summary>           
        [SugarColumn(ColumnName="avgAmountPerSku")]
        public decimal? AvgAmountPerSku { get; set; }

    }
}
