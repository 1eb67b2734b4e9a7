/*
 * Maps one row of Amazon_ReimbursementNeeded, keyed by a database-generated ID, for a merchant's
 * sku over an optional date range. Quantities for damaged, lost, misplaced, found and transferred
 * units are separate nullable ints, as are the reimbursement counts and the quantities still
 * needing reimbursement. The class computes none of these from the others. The case fields record
 * whether and when a case was opened, its long id and who opened it.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_ReimbursementNeeded")]
    public class AmazonReimbursementneeded
    {

        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }

        [SugarColumn(ColumnName = "startDate")]
        public DateTime? StartDate { get; set; }

        [SugarColumn(ColumnName = "endDate")]
        public DateTime? EndDate { get; set; }

        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        [SugarColumn(ColumnName = "fnsku")]
        public string Fnsku { get; set; }

        [SugarColumn(ColumnName = "productname")]
        public string Productname { get; set; }

        [SugarColumn(ColumnName = "DamagedQty")]
        public int? DamagedQty { get; set; }

        [SugarColumn(ColumnName = "LostQty")]
        public int? LostQty { get; set; }

        [SugarColumn(ColumnName = "MisplacedQty")]
        public int? MisplacedQty { get; set; }

        [SugarColumn(ColumnName = "FoundQty")]
        public int? FoundQty { get; set; }

        [SugarColumn(ColumnName = "TransferfromQty")]
        public int? TransferfromQty { get; set; }

        /// <summary>
        /// LostReimbursement and DamagedReimbursement are int?, not decimals, while Amountperunit
        /// is a decimal? with Currencyunit as a separate string. The class does not multiply or
        /// combine any of them.
        /// </summary>
        [SugarColumn(ColumnName = "LostReimbursement")]
        public int? LostReimbursement { get; set; }

        [SugarColumn(ColumnName = "DamagedReimbursement")]
        public int? DamagedReimbursement { get; set; }

        [SugarColumn(ColumnName = "LostQtyNeedReimbursement")]
        public int? LostQtyNeedReimbursement { get; set; }

        [SugarColumn(ColumnName = "DamagedQtyNeedReimbursement")]
        public int? DamagedQtyNeedReimbursement { get; set; }

        [SugarColumn(ColumnName = "amountperunit")]
        public decimal? Amountperunit { get; set; }

        [SugarColumn(ColumnName = "currencyunit")]
        public string Currencyunit { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// IsOpenCase, OpenCaseTime, Caseid and CaseOpener are independent nullable columns.
        /// Nothing here keeps them consistent, so a row may say IsOpenCase is true while Caseid is
        /// null.
        /// </summary>
        [SugarColumn(ColumnName = "IsOpenCase")]
        public bool? IsOpenCase { get; set; }

        [SugarColumn(ColumnName = "OpenCaseTime")]
        public DateTime? OpenCaseTime { get; set; }

        [SugarColumn(ColumnName = "caseid")]
        public long? Caseid { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        [SugarColumn(ColumnName = "CaseOpener")]
        public string CaseOpener { get; set; }

    }
}
