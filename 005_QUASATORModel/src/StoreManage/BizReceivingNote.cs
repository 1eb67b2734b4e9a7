/*
 * Maps receiving-note data to three SqlSugar tables: a header row in BizReceivingNote, per-seller
 * FNSKU quantity rows in BizReceivingNoteDetail, and product rows with a relative quantity in
 * BizReceivingNoteProduct. Each table is keyed by its own string RecordID. Detail and product rows
 * carry a PRecordID string, and nothing in these classes checks that it matches a header.
 * BizReceivingNoteResponseModel has no table mapping. It flattens a header, one detail line's
 * fields and a product list into one object for output.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    [SqlSugar.SugarTable("BizReceivingNote")]
    public class BizReceivingNote
    {
        [SqlSugar.SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "RNNumber")]
        public string RNNumber { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// InputDate and UpdateDate are non-nullable, so a note built without them carries
        /// DateTime.MinValue. CheckDate and AccountDate are nullable and stay null until set.
        /// </summary>
        [SqlSugar.SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "UpdateDate")]
        public DateTime UpdateDate { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "CheckUserID")]
        public string CheckUserID { get; set; }


        [SqlSugar.SugarColumn(ColumnName = "CheckDate")]
        public DateTime? CheckDate { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "AccountUserID")]
        public string AccountUserID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "AccountDate")]
        public DateTime? AccountDate { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
       
    }

    [SqlSugar.SugarTable("BizReceivingNoteDetail")]
    public class BizReceivingNoteDetail
    {
        [SqlSugar.SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// The property is named Fnsku but the column is FNSKU. SqlSugar lambda queries use the
        /// property name, while raw SQL text must use the column name.
        /// </summary>
        [SqlSugar.SugarColumn(ColumnName = "FNSKU")]
        public string Fnsku { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "Qty")]
        public int Qty { get; set; }

    }

    [SqlSugar.SugarTable("BizReceivingNoteProduct")]
    public class BizReceivingNoteProduct
    {
        [SqlSugar.SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        [SqlSugar.SugarColumn(ColumnName = "RelativeQty")]
        public int RelativeQty { get; set; }
        /// <summary>
        /// ImageUrl has no SugarColumn attribute, so SqlSugar maps it by its own name like any
        /// other public property. If the table has no such column, it needs IsIgnore.
        /// </summary>
        public string ImageUrl { get; set; }
    }

    public class BizReceivingNoteResponseModel
    {
        public string RecordID { get; set; }
        public string RNNumber { get; set; }
        public string StoreID { get; set; }
        public string InputUserID { get; set; }
        public DateTime InputDate { get; set; }
        public string UpdateUserID { get; set; }
        public DateTime UpdateDate { get; set; }
        public string CheckUserID { get; set; }
        public DateTime? CheckDate { get; set; }
        public string AccountUserID { get; set; }
        public DateTime? AccountDate { get; set; }
        public string Remark { get; set; }
        public string DetailRecordID { get; set; }
        public string SellerID { get; set; }
        /// <summary>
        /// Spelled FNSKU here but Fnsku on the detail entity, so a case-sensitive mapper that
        /// copies by property name will not pair the two.
        /// </summary>
        public string FNSKU { get; set; }
        public string Subject { get; set; }
        public string ImageUrl { get; set; }
        public int Qty { get; set; }
        public List<BizReceivingNoteProduct> Products { get; set; }
        public string AccountUserName { get; set; }
        public string IsCanceled { get; set; }
    }
}
