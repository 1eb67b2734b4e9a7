/*
 * Maps the MailAfterSaleServiceTemplate table through SqlSugar: a named mail template with
 * subject, body and attachment, plus three extra text columns for bad-feedback, review and
 * buyer-message content. SellerIDs packs several seller IDs into one comma-separated string, so
 * finding the templates for one seller means matching inside that string rather than joining on a
 * column.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    ///售后模板
    /// </summary>
    [SugarTable("MailAfterSaleServiceTemplate")]
    public class MailAfterSaleServiceTemplate
    {
        /// <summary>
        /// Identity key generated by the database. SqlSugar leaves it out of inserts and uses it to
        /// locate the row for updates and deletes.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 模版名称
        /// </summary>  
        [SugarColumn(ColumnName = "templateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// 邮件标题
        /// </summary>  
        [SugarColumn(ColumnName = "Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 模版内容
        /// </summary>  
        [SugarColumn(ColumnName = "templateContent")]
        public string TemplateContent { get; set; }

        /// <summary>
        /// 适合的卖家ID多个用,分隔
        /// </summary>  
        [SugarColumn(ColumnName = "SellerIDs")]
        public string SellerIDs { get; set; }

        /// <summary>
        /// 附件
        /// </summary>  
        [SugarColumn(ColumnName = "Attachment")]
        public string Attachment { get; set; }

        /// <summary>
        /// 创建用户ID
        /// </summary>  
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 差评反馈
        /// </summary>  
        [SugarColumn(ColumnName = "ExBadFeedBack")]
        public string ExBadFeedBack { get; set; }

        /// <summary>
        /// 差评威胁
        /// </summary>  
        [SugarColumn(ColumnName = "ExReview")]
        public string ExReview { get; set; }

        /// <summary>
        /// 消息（MESSAGES）是邮件中的消息内容
        /// </summary>  
        [SugarColumn(ColumnName = "ExBuyerMessage")]
        public string ExBuyerMessage { get; set; }

    }
}
