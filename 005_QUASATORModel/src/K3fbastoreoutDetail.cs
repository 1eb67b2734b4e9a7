/*
 * Maps K3FBAStoreOut_Detail with an int identity ID. Each line sits under a string PRecordID and
 * carries SKU, FNSKU, ASIN, product code, several quantity figures, a price and remarks.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("K3FBAStoreOut_Detail")]
    public class K3fbastoreoutDetail
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }

        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }

        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// OriginalQty, Qty, ReceivedQty and OutQty are separate nullable counts, and nothing in
        /// this type keeps them consistent with each other.
        /// </summary>
        [SugarColumn(ColumnName = "OriginalQty")]
        public int? OriginalQty { get; set; }

        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }

        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        [SugarColumn(ColumnName = "ReceivedQty")]
        public int? ReceivedQty { get; set; }

        [SugarColumn(ColumnName = "OutQty")]
        public int? OutQty { get; set; }

        /// <summary>
        /// A non-nullable int not marked identity, so SqlSugar includes it on insert, and an
        /// unassigned value is written as 0.
        /// </summary>
        [SugarColumn(ColumnName = "AutoGrowID")]
        public int AutoGrowID { get; set; }

        [SugarColumn(ColumnName = "Remarks")]
        public string Remarks { get; set; }
    }
}
