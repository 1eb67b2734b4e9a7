/*
 * Maps the TrackingNumberImport table, whose rows describe an import: the seller, when and by
 * which user it was done, the file name, a total count, an order type and a memo. Its key is a
 * Guid, the same type as ImportedRecordID on TrackingNumber, so tracking rows can be grouped back
 * to their import by that value.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("TrackingNumberImport")]
    public partial class TrackingNumberImport
    {
           /// <summary>
           /// Empty constructor; RecordID is not generated here and every other property starts
           /// null.
           /// </summary>
           public TrackingNumberImport(){


           }

        /// <summary>
        /// RecordID is the primary key but not an identity, so SqlSugar writes whatever value the
        /// object holds; the caller must assign a new unique Guid, for example with Guid.NewGuid(),
        /// before inserting, and a reused value makes the insert fail on the key.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public Guid RecordID { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 导入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 操作用户
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 导入总数量
        /// </summary>
        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }
        /// <summary>
        /// 导入文件名
        /// </summary>
        [SugarColumn(ColumnName = "FileName")]
        public string FileName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Memo")]
        public string Memo { get; set; }
        /// <summary>
        /// OrderType
        /// </summary>
        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }





    }
}
