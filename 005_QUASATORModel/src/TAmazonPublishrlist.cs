/*
 * Maps T_Amazon_PublishRlist rows, one per submitted feed, holding its type, returned id, store,
 * status, processing outcome, result document id, covered ids and times. Status and Addtime are
 * non-nullable, so an unset Status is saved as 0 and an unset Addtime as DateTime.MinValue.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊_提交FeedId记录表:T_Amazon_PublishRlist
    /// </summary>
    [SugarTable("T_Amazon_PublishRlist")]
    public class TAmazonPublishrlist
    {
        /// <summary>
        /// The database generates this on insert, and SqlSugar omits it from the INSERT.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 处理类型
        /// </summary>
        [SugarColumn(ColumnName = "FeedType")]
        public string FeedType { get; set; }
        /// <summary>
        /// 返回数据ID
        /// </summary>
        [SugarColumn(ColumnName = "FeedsubmissionID")]
        public string FeedsubmissionID { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        [SugarColumn(ColumnName = "DataType")]
        public string DataType { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// Last_Up_Time:最后一次更新时间
        /// </summary>
        [SugarColumn(ColumnName = "Last_Up_Time")]
        public DateTime? LastUpTime { get; set; }
        /// <summary>
        /// 属性ID列表
        /// </summary>
        [SugarColumn(ColumnName = "IDList")]
        public string IDList { get; set; }
        /// <summary>
        /// 最终处理情况
        /// </summary>
        [SugarColumn(ColumnName = "FeedProcessingStatus")]
        public string FeedProcessingStatus { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "Addtime")]
        public DateTime Addtime { get; set; }
        /// <summary>
        /// The column name starts in lowercase while the property is PascalCase, and ColumnName
        /// keeps them bound. As a string it stays null until a result document id is written.
        /// </summary>
        [SugarColumn(ColumnName = "resultFeedDocumentId")]
        public string ResultFeedDocumentId { get; set; }
    }
}
