using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay消息
    /// </summary>
    [SugarTable("eBayMessages")]
    public class EBayMessages
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }

        /// <summary>
        /// 卖家
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// item ID
        /// </summary>
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// 时间限制
        /// </summary>
        [SugarColumn(ColumnName = "TimeLeft")]
        public string TimeLeft { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// 消息 ID
        /// </summary>
        [SugarColumn(ColumnName = "MessageID")]
        public string MessageID { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        [SugarColumn(ColumnName = "MessageType")]
        public string MessageType { get; set; }

        /// <summary>
        /// 问题类型
        /// </summary>
        [SugarColumn(ColumnName = "QuestionType")]
        public string QuestionType { get; set; }

        /// <summary>
        /// 发送者ID
        /// </summary>
        [SugarColumn(ColumnName = "SenderID")]
        public string SenderID { get; set; }

        /// <summary>
        /// 发送者邮件
        /// </summary>
        [SugarColumn(ColumnName = "SenderEmail")]
        public string SenderEmail { get; set; }

        /// <summary>
        /// 主题
        /// </summary>
        [SugarColumn(ColumnName = "Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [SugarColumn(ColumnName = "BodyContent")]
        public string BodyContent { get; set; }

        /// <summary>
        /// 消息状态
        /// </summary>
        [SugarColumn(ColumnName = "MessageStatus")]
        public string MessageStatus { get; set; }

        /// <summary>
        /// 创作日期
        /// </summary>
        [SugarColumn(ColumnName = "CreationDate")]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// 最后修改日期
        /// </summary>
        [SugarColumn(ColumnName = "LastModifiedDate")]
        public DateTime? LastModifiedDate { get; set; }

        /// <summary>
        /// 发送用户ID
        /// </summary>
        [SugarColumn(ColumnName = "SendUserID")]
        public string SendUserID { get; set; }

        /// <summary>
        /// 发送日期
        /// </summary>
        [SugarColumn(ColumnName = "SendDate")]
        public DateTime? SendDate { get; set; }

        /// <summary>
        /// 回复消息
        /// </summary>
        [SugarColumn(ColumnName = "ReplyMessage")]
        public string ReplyMessage { get; set; }

        /// <summary>
        /// 消息父ID
        /// </summary>
        [SugarColumn(ColumnName = "ParentMessageID")]
        public string ParentMessageID { get; set; }

        /// <summary>
        /// 接受者ID
        /// </summary>
        [SugarColumn(ColumnName = "RecipientID")]
        public string RecipientID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>
        [SugarColumn(ColumnName = "IsRead")]
        public string IsRead { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Text")]
        public string Text { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [SugarColumn(ColumnName = "Content")]
        public string Content { get; set; }

        /// <summary>
        /// 回复?
        /// </summary>
        [SugarColumn(ColumnName = "Replied")]
        public byte? Replied { get; set; }

        /// <summary>
        /// 高优先级?
        /// </summary>
        [SugarColumn(ColumnName = "HighPriority")]
        public byte? HighPriority { get; set; }

        /// <summary>
        /// 过期日期
        /// </summary>
        [SugarColumn(ColumnName = "ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// 接收日期
        /// </summary>
        [SugarColumn(ColumnName = "ReceiveDate")]
        public DateTime? ReceiveDate { get; set; }

        /// <summary>
        /// Flagged has no summary, unlike its neighbours. Like Replied and HighPriority it is a
        /// nullable byte rather than a bool, so null, zero and any non-zero value are all storable
        /// and callers must decide how each is read. IsRead, by contrast, is a string column, so
        /// the read and flag states do not share one representation. Text and Content carry the
        /// same summaries as Title and BodyContent but map to their own columns; writing one pair
        /// never fills the other. TimeLeft is kept as text, not a duration, so it cannot be
        /// compared or summed without parsing. ID is the identity primary key, so inserts let the
        /// database assign it and MessageID, a plain string, is not enforced unique by this
        /// mapping.
        /// </summary>
        [SugarColumn(ColumnName = "Flagged")]
        public byte? Flagged { get; set; }

        /// <summary>
        /// 文件夹ID
        /// </summary>
        [SugarColumn(ColumnName = "FolderID")]
        public string FolderID { get; set; }

        /// <summary>
        /// 其他主题
        /// </summary>
        [SugarColumn(ColumnName = "SubjectOther")]
        public string SubjectOther { get; set; }

        /// <summary>
        /// 消息其他ID
        /// </summary>
        [SugarColumn(ColumnName = "MessageIDOther")]
        public string MessageIDOther { get; set; }

        /// <summary>
        /// 产品类型代码
        /// </summary>
        [SugarColumn(ColumnName = "ProductTypeCode")]
        public string ProductTypeCode { get; set; }
    }
}
