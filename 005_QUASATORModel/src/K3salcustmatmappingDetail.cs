/*
 * Maps one row of K3SALCustMatMapping_Detail through SqlSugar attributes, each property bound to a
 * column of the same name. The rows of one mapping share a PRecordID. Every column except the key
 * is a string or a nullable int, so any of them may be left empty.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Lines of a customer material mapping, linked to K3SALCustMatMapping by PRecordID.
    /// </summary>
    [SugarTable("K3SALCustMatMapping_Detail")]
    public class K3salcustmatmappingDetail
    {
        /// <summary>
        /// The string key is not an identity column, so the caller must supply RecordID before
        /// inserting.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        /// <summary>
        /// Holds the parent mapping's key; querying on it returns all lines of one mapping.
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// Both nullable, so a line may carry no quantity or flag value.
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "CName")]
        public string CName { get; set; }

        [SugarColumn(ColumnName = "Flagged")]
        public int? Flagged { get; set; }

        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }

        /// <summary>
        /// The F_ fields are free strings stored as given, with no length or format rule in this
        /// class.
        /// </summary>
        [SugarColumn(ColumnName = "F_ZDY_MULBASE1")]
        public string F_ZDY_MULBASE1 { get; set; }

        [SugarColumn(ColumnName = "F_ZDY_MULBASE2")]
        public string F_ZDY_MULBASE2 { get; set; }

        [SugarColumn(ColumnName = "F_ZDY_MULBASE3")]
        public string F_ZDY_MULBASE3 { get; set; }

        [SugarColumn(ColumnName = "F_ZDY_MULBASE4")]
        public string F_ZDY_MULBASE4 { get; set; }

        [SugarColumn(ColumnName = "F_ZDY_DZ")]
        public string F_ZDY_DZ { get; set; }

        [SugarColumn(ColumnName = "F_ZDY_DZ_Unit")]
        public string F_ZDY_DZ_Unit { get; set; }

        [SugarColumn(ColumnName = "F_RZUM_Text1")]
        public string F_RZUM_Text1 { get; set; }

        [SugarColumn(ColumnName = "F_RZUM_Text2")]
        public string F_RZUM_Text2 { get; set; }
    }
}
