/*
 * Describes one custom transaction import record: its keys, the seller, the uploading user, the
 * row count, the file name, a memo and the period it covers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace QUASATOR.Model.Reports.Response
{
    public class Amazon_CustomTransactionImportResponse
    {
        public int ID { get; set; }
        public string RecordID { get; set; }
        public string SellerID { get; set; }
        /// <summary>
        /// InputDate, TotalCount and both period bounds are nullable, so readers must handle null
        /// instead of assuming a default.
        /// </summary>
        public DateTime? InputDate { get; set; }
        public string InputUserID { get; set; }
        public int? TotalCount { get; set; }
        public string FileName { get; set; }
        public string Memo { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }


    }
}
