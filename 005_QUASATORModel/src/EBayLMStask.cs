/*
 * Maps one row of the eBayLMStask table for SqlSugar, with each property bound to its named
 * column. Each row carries a Jobid together with SiteId and SellerId, the same column names used
 * on eBayLMSJob, along with per-item values.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// ID is database-generated. StartPrice and Quantity are nullable, so an unset value is stored
    /// as NULL rather than zero. Status is a string here, unlike the int Status on the job entity.
    /// </summary>
    [SugarTable("eBayLMStask")]
    public class EBayLMStask
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName="ID",IsIdentity=true)]
        public int ID { get; set; }

        /// <summary>
        /// SiteId
        /// </summary>
        [SugarColumn(ColumnName="SiteId")]
        public string SiteId { get; set; }

        /// <summary>
        /// SellerId
        /// </summary>
        [SugarColumn(ColumnName="SellerId")]
        public string SellerId { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [SugarColumn(ColumnName="Status")]
        public string Status { get; set; }

        /// <summary>
        /// Jobid
        /// </summary>
        [SugarColumn(ColumnName="Jobid")]
        public string Jobid { get; set; }

        /// <summary>
        /// ItemID
        /// </summary>
        [SugarColumn(ColumnName="ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// StartPrice
        /// </summary>
        [SugarColumn(ColumnName="StartPrice")]
        public decimal? StartPrice { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [SugarColumn(ColumnName="Quantity")]
        public int? Quantity { get; set; }

        /// <summary>
        /// ErrorMessage
        /// </summary>
        [SugarColumn(ColumnName="ErrorMessage")]
        public string ErrorMessage { get; set; }
    }
}
