/*
 * Maps Sa_OutDtl rows through SqlSugar. Each row holds a product code, a lot, quantities, prices
 * and amounts, plus scan check and scan account stamps. Rows are keyed by a string ID and an
 * integer line number together, and the database generates neither of them.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    [SugarTable("Sa_OutDtl")]
    public class SaOutdtl
    {
        /// <summary>
        /// Both dtlID and dtlNbr carry IsPrimaryKey, forming a composite key, so SqlSugar matches
        /// on both when updating or deleting by entity. Two rows that share one dtlID therefore
        /// need distinct dtlNbr values.
        /// </summary>
        [SugarColumn(ColumnName = "dtlID", IsPrimaryKey = true)]
        public string DtlID { get; set; }

        [SugarColumn(ColumnName = "dtlNbr", IsPrimaryKey = true)]
        public int DtlNbr { get; set; }

        [SugarColumn(ColumnName = "Productcode")]
        public string Productcode { get; set; }

        [SugarColumn(ColumnName = "LotNO")]
        public string LotNO { get; set; }

        /// <summary>
        /// Qty is a non-nullable int, so an unset quantity is 0. FOCQty, by contrast, is nullable
        /// and may be null.
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int Qty { get; set; }

        [SugarColumn(ColumnName = "FOCQty")]
        public int? FOCQty { get; set; }

        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }

        [SugarColumn(ColumnName = "FreeRate")]
        public decimal? FreeRate { get; set; }

        [SugarColumn(ColumnName = "SourceAmt")]
        public decimal? SourceAmt { get; set; }

        [SugarColumn(ColumnName = "StdAmt")]
        public decimal? StdAmt { get; set; }

        [SugarColumn(ColumnName = "SourceID")]
        public string SourceID { get; set; }

        [SugarColumn(ColumnName = "SourceNbr")]
        public int? SourceNbr { get; set; }

        [SugarColumn(ColumnName = "Note")]
        public string Note { get; set; }

        [SugarColumn(ColumnName = "Email_Status")]
        public int? EmailStatus { get; set; }

        [SugarColumn(ColumnName = "SortNO")]
        public int? SortNO { get; set; }

        [SugarColumn(ColumnName = "PickingSign")]
        public int? PickingSign { get; set; }

        [SugarColumn(ColumnName = "stdSalePrice")]
        public decimal? StdSalePrice { get; set; }

        [SugarColumn(ColumnName = "CurrentBuyPrice")]
        public decimal? CurrentBuyPrice { get; set; }

        [SugarColumn(ColumnName = "CurrentStorePrice")]
        public decimal? CurrentStorePrice { get; set; }

        [SugarColumn(ColumnName = "ScanChecker")]
        public string ScanChecker { get; set; }

        /// <summary>
        /// The scan dates are nullable DateTime values, unlike the string date fields in Sa_Out.
        /// </summary>
        [SugarColumn(ColumnName = "ScanCheckDate")]
        public DateTime? ScanCheckDate { get; set; }

        [SugarColumn(ColumnName = "ScanAccounter")]
        public string ScanAccounter { get; set; }

        [SugarColumn(ColumnName = "ScanAccountDate")]
        public DateTime? ScanAccountDate { get; set; }
    }
}
