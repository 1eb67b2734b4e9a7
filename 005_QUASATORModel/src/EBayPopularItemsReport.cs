using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// eBay热门产品报告
    /// </summary>
    [SugarTable("eBayPopularItemsReport")]
    public class EBayPopularItemsReport
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }

        /// <summary>
        /// ReportID
        /// </summary>
        [SugarColumn(ColumnName="ReportID")]
        public int? ReportID { get; set; }

        /// <summary>
        /// SellerID
        /// </summary>
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// ItemID
        /// </summary>
        [SugarColumn(ColumnName="ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        [SugarColumn(ColumnName="Title")]
        public string Title { get; set; }

        /// <summary>
        /// CategoryID
        /// </summary>
        [SugarColumn(ColumnName="CategoryID")]
        public string CategoryID { get; set; }

        /// <summary>
        /// CategoryName
        /// </summary>
        [SugarColumn(ColumnName="CategoryName")]
        public string CategoryName { get; set; }

        /// <summary>
        /// ImageURL
        /// </summary>
        [SugarColumn(ColumnName="ImageURL")]
        public string ImageURL { get; set; }

        /// <summary>
        /// BuyItNowPrice
        /// </summary>
        [SugarColumn(ColumnName="BuyItNowPrice")]
        public decimal? BuyItNowPrice { get; set; }

        /// <summary>
        /// Shippingfee
        /// </summary>
        [SugarColumn(ColumnName="Shippingfee")]
        public decimal? Shippingfee { get; set; }

        /// <summary>
        /// Currency
        /// </summary>
        [SugarColumn(ColumnName="Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Location
        /// </summary>
        [SugarColumn(ColumnName="Location")]
        public string Location { get; set; }

        /// <summary>
        /// ListStatus
        /// </summary>
        [SugarColumn(ColumnName="ListStatus")]
        public string ListStatus { get; set; }

        /// <summary>
        /// Sold
        /// </summary>
        [SugarColumn(ColumnName="Sold")]
        public int? Sold { get; set; }

        /// <summary>
        /// DownloadStatus
        /// </summary>
        [SugarColumn(ColumnName="DownloadStatus")]
        public string DownloadStatus { get; set; }

        /// <summary>
        /// AddTime
        /// </summary>
        [SugarColumn(ColumnName="AddTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// UpdateTime
        /// </summary>
        [SugarColumn(ColumnName="UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
