/*
 * Maps one row of the AbnormalitySalesStatistics table through SqlSugar attributes. Each row pairs
 * a SellerID and ASIN with an earlier sales quantity and average and a current one, so the two
 * periods can be compared side by side.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 异常销售统计表
    /// </summary>
    [SugarTable("AbnormalitySalesStatistics")]
    public class AbnormalitySalesStatistics
    {

        /// <summary>
        /// IsIdentity marks ID as generated by the database, so SqlSugar leaves it out of inserts
        /// and the new value comes from the table.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }
        /// <summary>
        /// The quantity and average columns are nullable, so a row can lack either period's
        /// figures.
        /// </summary>
        [SugarColumn(ColumnName = "OldSalesQty")]
        public int? OldSalesQty { get; set; }
        [SugarColumn(ColumnName = "OldAvgSalesQty")]
        public decimal? OldAvgSalesQty { get; set; }
        [SugarColumn(ColumnName = "SalesQty")]
        public int? SalesQty { get; set; }
        [SugarColumn(ColumnName = "AvgSaleQty")]
        public decimal? AvgSaleQty { get; set; }
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        [SugarColumn(ColumnName = "LastUpdateUserID")]
        public string LastUpdateUserID { get; set; }
        [SugarColumn(ColumnName = "DataType")]
        public string DataType { get; set; }
    }
}
