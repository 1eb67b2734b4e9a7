using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of a long-term storage fee report in Amazon_LongTermStorageFee. The ID is a
    /// long identity, so it must not be narrowed to int. The column names are the report's headers
    /// with the hyphens removed, for example "qty-charged-6mo-long-term-storage-fee" becomes
    /// "qtycharged6molongtermstoragefee". The twelve-month fee column is shortened to
    /// "twmolongtermstoragefee". Snapshotmonth is kept as text, so it sorts as a string and not as
    /// a date. Fee amounts are in Currency. Perunitvolume is in Volumeunit, and it is only
    /// comparable between rows that share the same unit. ReportID ties a row to the report it came
    /// from, so a report that is loaded twice can be spotted by its ID.
    /// </summary>
    [SugarTable("Amazon_LongTermStorageFee")]
    public class AmazonLongtermstoragefee {
        /// <summary>
        /// Desc:记录ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }
        /// <summary>
        /// Desc:SellerID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Desc:snapshot-date
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "snapshotdate")]
        public DateTime? Snapshotdate { get; set; }
        /// <summary>
        /// Desc:snapshot-time
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "snapshottime")]
        public DateTime? Snapshottime { get; set; }
        /// <summary>
        /// Desc:snapshot-month
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "snapshotmonth")]
        public string Snapshotmonth { get; set; }
        /// <summary>
        /// Desc:sku
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }
        /// <summary>
        /// Desc:fnsku
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fnsku")]
        public string Fnsku { get; set; }
        /// <summary>
        /// Desc:asin
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }
        /// <summary>
        /// Desc:product-name
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productname")]
        public string Productname { get; set; }
        /// <summary>
        /// Desc:condition
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "condition")]
        public string Condition { get; set; }
        /// <summary>
        /// Desc:qty-charged-6mo-long-term-storage-fee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "qtycharged6molongtermstoragefee")]
        public int? Qtycharged6molongtermstoragefee { get; set; }
        /// <summary>
        /// Desc:qty-charged-12mo-long-term-storage-fee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "qtycharged12molongtermstoragefee")]
        public int? Qtycharged12molongtermstoragefee { get; set; }
        /// <summary>
        /// Desc:per-unit-volume
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "perunitvolume")]
        public decimal? Perunitvolume { get; set; }
        /// <summary>
        /// Desc:currency
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Desc:six-mo-long-term-storage-fee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sixmolongtermstoragefee")]
        public decimal? Sixmolongtermstoragefee { get; set; }
        /// <summary>
        /// Desc:twelve-mo-long-term-storage-fee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "twmolongtermstoragefee")]
        public decimal? Twmolongtermstoragefee { get; set; }
        /// <summary>
        /// Desc:volume-unit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "volumeunit")]
        public string Volumeunit { get; set; }
        /// <summary>
        /// Desc:country
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "country")]
        public string Country { get; set; }
        /// <summary>
        /// Desc:enrolled-in-small-and-light
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "issmallandlight")]
        public string Issmallandlight { get; set; }
        /// <summary>
        /// Desc:LastUpdateTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// Desc:ReportID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// Desc:MerchantId
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
    }
}
