/*
 * Maps the MailAutoSendTemplateHistory table through SqlSugar with the same properties, column
 * names and types as MailAutoSendTemplate. A template row can therefore be copied into a history
 * row property by property, and any column added to one class has to be added to the other for
 * such a copy to stay complete. The history row has its own identity ID, assigned by the database
 * on insert, so the source template's ID cannot be carried over; the template a row came from is
 * identified through RecordID instead. Nothing here marks RecordID as a key, so several history
 * rows may share one RecordID. As in the template table, AutoSendTimeTypeFBM = "Hour" with
 * AutoSendAfterDaysFBM = 2 reads as a two-hour delay, in the chosen unit rather than in days.
 * InputDate, UpdateDate and Status are non-nullable and hold DateTime.MinValue and 0 until set.
 * The scheduling and condition rules described in the column comments are not enforced by this
 * class.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    ///自动发送邮件模版
    /// </summary>
    [SugarTable("MailAutoSendTemplateHistory")]
    public class MailAutoSendTemplateHistory
    {
        /// <summary>
        /// Identity key generated by the database and ignored by SqlSugar on insert. It numbers
        /// history rows only and has no relation to the ID column of MailAutoSendTemplate, even
        /// when every other value was copied from a template row.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 记录ID
        /// </summary>  
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }

        /// <summary>
        /// 基础模板ID(无基础模板时为空)
        /// </summary>  
        [SugarColumn(ColumnName = "BaseTemplateRecordID")]
        public Guid? BaseTemplateRecordID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>  
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>  
        [SugarColumn(ColumnName = "SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>
        /// 模版名称
        /// </summary>  
        [SugarColumn(ColumnName = "TemplateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// 邮件标题
        /// </summary>  
        [SugarColumn(ColumnName = "Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 模版内容
        /// </summary>  
        [SugarColumn(ColumnName = "TemplateContent")]
        public string TemplateContent { get; set; }

        /// <summary>
        /// 附件
        /// </summary>  
        [SugarColumn(ColumnName = "Attachment")]
        public string Attachment { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>  
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>  
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        /// 启用标志1-启用2不启用
        /// </summary>  
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        /// <summary>
        /// 记录是否有效
        /// </summary>  
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>  
        [SugarColumn(ColumnName = "MailTempType")]
        public string MailTempType { get; set; }

        /// <summary>
        /// 订单类型FBA、FBM、FBA&FBM
        /// </summary>  
        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }

        /// <summary>
        /// EX-售后条件、差评及订单反馈条件下，IN-营销条件下 没有条件时为NULL
        /// </summary>  
        [SugarColumn(ColumnName = "ExOrInReview")]
        public string ExOrInReview { get; set; }

        /// <summary>
        /// Undocumented here, as in the template table. It sits in the ExOrIn group of string
        /// columns; per the ExOrInReview comment, that group relates to EX (after-sale, bad review
        /// and feedback) and IN (marketing) conditions. The class places no limit on its content
        /// and leaves it null when unset, so a copied history row keeps whatever string the
        /// template held.
        /// </summary>
        [SugarColumn(ColumnName = "ExOrInGoodReview")]
        public string ExOrInGoodReview { get; set; }

        /// <summary>
        /// 营销-差评时的威胁模板，售后-差评模板
        /// </summary>  
        [SugarColumn(ColumnName = "ExOrInBadReview")]
        public string ExOrInBadReview { get; set; }

        /// <summary>
        /// Also undocumented. By name it pairs with ExOrInBadFeedback, as ExOrInGoodReview pairs
        /// with ExOrInBadReview. It is a free nullable string like the rest of the ExOrIn group, so
        /// its meaning comes from the code that writes it, and a copy from the template table
        /// preserves it unchanged.
        /// </summary>
        [SugarColumn(ColumnName = "ExOrInGoodFeedback")]
        public string ExOrInGoodFeedback { get; set; }

        /// <summary>
        /// 营销。----目前仅英国站使用，每天，如果前一天有差评时量增加问候消息
        /// </summary>  
        [SugarColumn(ColumnName = "ExOrInBadFeedback")]
        public string ExOrInBadFeedback { get; set; }

        /// <summary>
        /// 售后，----  消息（MESSAGES）是邮件中的消息内容
        /// </summary>  
        [SugarColumn(ColumnName = "ExOrInBuyerMessage")]
        public string ExOrInBuyerMessage { get; set; }

        /// <summary>
        /// SKU或Asin
        /// </summary>  
        [SugarColumn(ColumnName = "ExOrInSKUOrAsin")]
        public string ExOrInSKUOrAsin { get; set; }

        /// <summary>
        /// SKU或Asin or ALL
        /// </summary>  
        [SugarColumn(ColumnName = "SKUOrAsinType")]
        public string SKUOrAsinType { get; set; }

        /// <summary>
        /// 订单时间段最小
        /// </summary>  
        [SugarColumn(ColumnName = "OrderDateRangeStart")]
        public DateTime? OrderDateRangeStart { get; set; }

        /// <summary>
        /// 订单时间段最大
        /// </summary>  
        [SugarColumn(ColumnName = "OrderDateRangeEnd")]
        public DateTime? OrderDateRangeEnd { get; set; }

        /// <summary>
        /// 订单下单过去多少天a--b
        /// </summary>  
        [SugarColumn(ColumnName = "OrderDatePastDays")]
        public int? OrderDatePastDays { get; set; }

        /// <summary>
        /// FBA发送方式，Minute/Hour/Day/Week
        /// </summary>  
        [SugarColumn(ColumnName = "AutoSendTimeTypeFBA")]
        public string AutoSendTimeTypeFBA { get; set; }

        /// <summary>
        /// 发送延时时间
        /// </summary>  
        [SugarColumn(ColumnName = "AutoSendAfterDaysFBA")]
        public int? AutoSendAfterDaysFBA { get; set; }

        /// <summary>
        /// FBM发送方式，Minute/Hour/Day/Week
        /// </summary>  
        [SugarColumn(ColumnName = "AutoSendTimeTypeFBM")]
        public string AutoSendTimeTypeFBM { get; set; }

        /// <summary>
        /// 发送延时时间
        /// </summary>  
        [SugarColumn(ColumnName = "AutoSendAfterDaysFBM")]
        public int? AutoSendAfterDaysFBM { get; set; }

        /// <summary>
        /// 设置发送时间，如：02:30
        /// </summary>  
        [SugarColumn(ColumnName = "SendTime")]
        public string SendTime { get; set; }

        /// <summary>
        /// FBA店铺当前最大订单时间
        /// </summary>  
        [SugarColumn(ColumnName = "CurMaxOrderTimeFBA")]
        public DateTime? CurMaxOrderTimeFBA { get; set; }

        /// <summary>
        /// FBM店铺当前最大订单时间
        /// </summary>  
        [SugarColumn(ColumnName = "CurMaxOrderTimeFBM")]
        public DateTime? CurMaxOrderTimeFBM { get; set; }

        /// <summary>
        /// 附件名
        /// </summary>  
        [SugarColumn(ColumnName = "AttachmentName")]
        public string AttachmentName { get; set; }

        /// <summary>
        /// FBA发送方式修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "SendTimeFBAUpdateTime")]
        public DateTime? SendTimeFBAUpdateTime { get; set; }

        /// <summary>
        /// FBM发送方式修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "SendTimeFBMUpdateTime")]
        public DateTime? SendTimeFBMUpdateTime { get; set; }

        /// <summary>
        /// 发送时间修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "SendTimeUpdateTime")]
        public DateTime? SendTimeUpdateTime { get; set; }

        /// <summary>
        /// SKU或ASIN修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "SKUOrAsinUpdateTime")]
        public DateTime? SKUOrAsinUpdateTime { get; set; }

        /// <summary>
        /// 国家
        /// </summary>  
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// 时区
        /// </summary>  
        [SugarColumn(ColumnName = "TimeZone")]
        public long? TimeZone { get; set; }

        /// <summary>
        /// 多少天内发送一次
        /// </summary>  
        [SugarColumn(ColumnName = "InXDaysSendOne")]
        public int? InXDaysSendOne { get; set; }

        /// <summary>
        /// 店铺当前最大好评时间
        /// </summary>  
        [SugarColumn(ColumnName = "CurMaxFeedBackTime")]
        public DateTime? CurMaxFeedBackTime { get; set; }

        /// <summary>
        /// 模板版本，0:表示自动按条件发送给Amazon订单信息，1:表示早期feed类型，2:订单索评方式
        /// </summary>  
        [SugarColumn(ColumnName = "TemplateVer")]
        public string TemplateVer { get; set; }

        /// <summary>
        /// IsLeaveReviewTem-0:无3:邮件索评，勾选后，“适合的订单类型FBA”里的，条件会被禁用掉，正在使用==hidenDelivered == hidenSold == hidenCondition == hidenCondition == hidenAsin == hidenOtherchk == hidenOtherTextViewChk，只添加条件：已发货==已售出。邮件类型：电商平台大客户和大客户 会翻译英文模版
        /// </summary>  
        [SugarColumn(ColumnName = "IsLeaveReviewTem")]
        public int? IsLeaveReviewTem { get; set; }

        /// <summary>
        /// 0:false、1：true，勾选上绑定的模版是发送的索评邮箱 ，IsLeaveReviewTem必须是0、3，AutoSendTempType_FBA_FBM必须勾选
        /// </summary>  
        [SugarColumn(ColumnName = "ExIsRequestReview")]
        public bool? ExIsRequestReview { get; set; }

        /// <summary>
        /// 模版类型1：SMTP；2：亚马逊系统；3：平台邮箱(迁移过来的邮箱如果有买家消息，则使用SES系统发送)；4:Ebay系统
        /// </summary>  
        [SugarColumn(ColumnName = "SendByType")]
        public int? SendByType { get; set; }
    }
}
