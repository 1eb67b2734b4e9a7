using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one import batch in the Amazon_FBAFulfilledShipmentsImport table. ID is the
    /// database-assigned identity key, and RecordID is a separate string identifier. Shipment rows
    /// refer to a batch through their own string ImportRecordID, not through this ID. TotalCount,
    /// StartDateTime and EndDateTime are nullable, so a batch can be stored before these values are
    /// known. IsValid is a free string documented as Y, N or R; no other value is blocked here.
    /// </summary>
    [SugarTable("Amazon_FBAFulfilledShipmentsImport")]
    public class AmazonFbafulfilledshipmentsimport
    {
        /// <summary>
        ///主键ID(自增)
        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///唯一ID
        /// </summary>           
        [SugarColumn(ColumnName="RecordID")]
        public string RecordID { get; set; }

        /// <summary>
        ///卖家ID
        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        ///录入日期
        /// </summary>           
        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        ///录入人
        /// </summary>           
        [SugarColumn(ColumnName="InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        ///TotalCount
        /// </summary>           
        [SugarColumn(ColumnName="TotalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        ///FileName
        /// </summary>           
        [SugarColumn(ColumnName="FileName")]
        public string FileName { get; set; }

        /// <summary>
        ///Memo
        /// </summary>           
        [SugarColumn(ColumnName="Memo")]
        public string Memo { get; set; }

        /// <summary>
        ///StartDateTime
        /// </summary>           
        [SugarColumn(ColumnName="StartDateTime")]
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        ///EndDateTime
        /// </summary>           
        [SugarColumn(ColumnName="EndDateTime")]
        public DateTime? EndDateTime { get; set; }

        /// <summary>
        ///UpdateUserID
        /// </summary>           
        [SugarColumn(ColumnName="UpdateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        ///UpdateTime
        /// </summary>           
        [SugarColumn(ColumnName="UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        ///Y/N/R
        /// </summary>           
        [SugarColumn(ColumnName="IsValid")]
        public string IsValid { get; set; }

    }
}
