/*
 * Maps the Amazon_FBAReimbursements table for SqlSugar, one object per row. Most column names are
 * lowercase behind capitalised properties, so only the ColumnName strings must match the database.
 * Each row carries the seller and merchant identity, the reimbursement and case numbers, the item
 * concerned, money amounts and quantities, and also ReportID and two timestamps. No logic lives
 * here, and data moves in and out only through the attribute mappings.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAReimbursements")]
    public class AmazonFbareimbursements
    {
        public AmazonFbareimbursements(){

        }

        /// <summary>
        /// ID is the identity key the database generates. Reimbursementid is a separate column and
        /// is not the key.
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="approvaldate")]
        public DateTime? Approvaldate {get;set;}

        /// <summary>
        /// Reimbursementid, Caseid and Originalreimbursementid are long?, giving 64-bit range. A
        /// value above 2,147,483,647 fits here but would overflow an int.
        /// </summary>
        [SugarColumn(ColumnName="reimbursementid")]
        public long? Reimbursementid {get;set;}

        [SugarColumn(ColumnName="caseid")]
        public long? Caseid {get;set;}

        [SugarColumn(ColumnName="amazonorderid")]
        public string Amazonorderid {get;set;}

        [SugarColumn(ColumnName="reason")]
        public string Reason {get;set;}

        [SugarColumn(ColumnName="sku")]
        public string Sku {get;set;}

        [SugarColumn(ColumnName="fnsku")]
        public string Fnsku {get;set;}

        [SugarColumn(ColumnName="asin")]
        public string Asin {get;set;}

        [SugarColumn(ColumnName="productname")]
        public string Productname {get;set;}

        [SugarColumn(ColumnName="condition")]
        public string Condition {get;set;}

        [SugarColumn(ColumnName="currencyunit")]
        public string Currencyunit {get;set;}

        [SugarColumn(ColumnName="amountperunit")]
        public decimal? Amountperunit {get;set;}

        [SugarColumn(ColumnName="amounttotal")]
        public decimal? Amounttotal {get;set;}

        /// <summary>
        /// The three quantity columns are stored independently. Nothing here keeps
        /// Quantityreimbursedtotal equal to the cash quantity plus the inventory quantity.
        /// </summary>
        [SugarColumn(ColumnName="quantityreimbursedcash")]
        public int? Quantityreimbursedcash {get;set;}

        [SugarColumn(ColumnName="quantityreimbursedinventory")]
        public int? Quantityreimbursedinventory {get;set;}

        [SugarColumn(ColumnName="quantityreimbursedtotal")]
        public int? Quantityreimbursedtotal {get;set;}

        [SugarColumn(ColumnName="originalreimbursementid")]
        public long? Originalreimbursementid {get;set;}

        [SugarColumn(ColumnName="originalreimbursementtype")]
        public string Originalreimbursementtype {get;set;}

        /// <summary>
        /// LastUpdateTime and InputDate are distinct nullable columns, and neither is filled
        /// automatically by this class.
        /// </summary>
        [SugarColumn(ColumnName="LastUpdateTime")]
        public DateTime? LastUpdateTime {get;set;}

        [SugarColumn(ColumnName="ReportID")]
        public string ReportID {get;set;}

        [SugarColumn(ColumnName="MerchantId")]
        public string MerchantId {get;set;}

        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate {get;set;}
    }
}
