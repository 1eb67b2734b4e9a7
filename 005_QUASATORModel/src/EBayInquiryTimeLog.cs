/*
 * Maps eBayInquiryTimeLog, which pairs a SellerID with a nullable LastDownTime under a
 * database-generated ID; it has the same shape as eBayDisputeTimeLog but is a separate table.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayInquiryTimeLog")]
    public class EBayInquiryTimeLog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "LastDownTime")]
        public DateTime? LastDownTime { get; set; }
    }
}
