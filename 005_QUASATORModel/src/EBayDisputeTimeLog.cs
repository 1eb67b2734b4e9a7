/*
 * Maps eBayDisputeTimeLog, which pairs a SellerID with a nullable LastDownTime under a
 * database-generated ID; its shape is identical to eBayInquiryTimeLog.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayDisputeTimeLog")]
    public class EBayDisputeTimeLog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "LastDownTime")]
        public DateTime? LastDownTime { get; set; }
    }
}
