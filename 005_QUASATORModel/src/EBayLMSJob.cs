/*
 * Maps one row of the eBayLMSJob table for the SqlSugar ORM, with each property bound to the
 * column named in its SugarColumn attribute. The class holds no logic, only data. Jobid, SiteId
 * and SellerId are also columns on the eBayLMStask entity, so rows of the two tables can be
 * matched on those values.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// ID is an identity column, so the database assigns it and SqlSugar leaves it out of inserts.
    /// Status is a nullable int and Jobstatus is a string, and they are two separate columns, so
    /// setting one does not change the other.
    /// </summary>
    [SugarTable("eBayLMSJob")]
    public class EBayLMSJob
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName="ID",IsIdentity=true)]
        public int ID { get; set; }

        /// <summary>
        /// Jobid
        /// </summary>
        [SugarColumn(ColumnName="Jobid")]
        public string Jobid { get; set; }

        /// <summary>
        /// ActionStep
        /// </summary>
        [SugarColumn(ColumnName="ActionStep")]
        public string ActionStep { get; set; }

        /// <summary>
        /// InputfileRefID
        /// </summary>
        [SugarColumn(ColumnName="InputfileRefID")]
        public string InputfileRefID { get; set; }

        /// <summary>
        /// Jobtype
        /// </summary>
        [SugarColumn(ColumnName="Jobtype")]
        public string Jobtype { get; set; }

        /// <summary>
        /// Jobstatus
        /// </summary>
        [SugarColumn(ColumnName="Jobstatus")]
        public string Jobstatus { get; set; }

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
        /// OutputfileRefID
        /// </summary>
        [SugarColumn(ColumnName="OutputfileRefID")]
        public string OutputfileRefID { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [SugarColumn(ColumnName="Status")]
        public int? Status { get; set; }
    }
}
