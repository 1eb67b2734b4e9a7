using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///请求评论模版(与任务关联)
    ///</summary>
    [SugarTable("RequestReviewTemplate")]
    public  class RequestReviewTemplate
    {
        /// <summary>
        /// Desc:ID
        /// Default:
        /// Nullable:False
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:RecordID
        /// Default:
        /// Nullable:False
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// Desc:销售商ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:当前销售商名下的SKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>
        /// Desc:模版名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TemplateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// Desc:录入日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// Desc:录入人
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="InputUserID")]
        public string InputUserID {get;set;}

        /// <summary>
        /// Desc:更新日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="UpdateDate")]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Desc:更新人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="UpdateUserID")]
        public string UpdateUserID {get;set;}

           /// <summary>
           /// Desc:状态
           /// Default:1-启用0-禁用
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
        public int Status { get; set; }

        /// <summary>
        /// Desc:是否删除
        /// Default:Y-删除，N-未删除
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="IsValid")]
        public string IsValid {get;set;}

           /// <summary>
           /// Desc:邮件模板类型,GLOBAL-全局邮件模版_Cross-本土跨境
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MailTempType")]
        public string MailTempType { get; set; }

        /// <summary>
        /// Desc:适用订单，All-所有，FBA-FBA订单，FBM-FBM订单
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="OrderType")]
        public string OrderType {get;set;}

        /// <summary>
        /// Desc:该选项排除差评订单 0-不排除，1-排除
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="ExOrInBadFeedback")]
        public string ExOrInBadFeedback {get;set;}

           /// <summary>
           /// Desc:销售通知买家邮件退信 0-不排除1 - 排
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExOrInBuyerMessage")]
        public string ExOrInBuyerMessage { get; set; }

           /// <summary>
           /// Desc:排除or包含指定ASIN或FnSKU订单(all asin) 0-不排除 1-排除   2-指定
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExOrInSKUOrAsin")]
        public string ExOrInSKUOrAsin { get; set; }

           /// <summary>
           /// Desc:黑名单邮箱不发送请求邮件 Y-排除,N-不排除
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExBlackEmail")]
        public string ExBlackEmail { get; set; }

        /// <summary>
        /// Desc:SKUOrAsin的类型asin-更新排除或包含ASIN，MSKU-更新排除或包含MSKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SKUOrAsinType")]
        public string SKUOrAsinType {get;set;}

           /// <summary>
           /// Desc:订单日期范围Start:以这个日期为开始选择订单，这个订单向前推几个月
           /// Default:1900-01-01
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderDateRangeStart")]
        public DateTime? OrderDateRangeStart { get; set; }

        /// <summary>
        /// Desc:订单日期范围End:以这个日期为结束选择订单，这个订单向后推几个月
        /// Default:1900-01-01
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="OrderDateRangeEnd")]
        public DateTime? OrderDateRangeEnd {get;set;}

        /// <summary>
        /// Desc:订单日期范围Past:以生成日期向前推算的天数，所选订单必须在这个日期之前,另一个是：订单日期范围Start和订单日期范围End两个字段记录都为空
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="OrderDatePastDays")]
        public int? OrderDatePastDays {get;set;}
        /// <summary>
        /// Desc:发货类型（all,date,days)
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="AutoSendTimeTypeFBA")]
        public string AutoSendTimeTypeFBA {get;set;}

           /// <summary>
           /// Desc:FBA订单逢发几日发送
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AutoSendAfterDaysFBA")]
        public int? AutoSendAfterDaysFBA { get; set; }

           /// <summary>
           /// Desc:发货类型:郑重声明:1、当前类型为day,单发时对应的map到类型必须为fixedTimeEachDay 2、当前类型为day,一次性发送时对应的map到类型必须为FixedTime)
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AutoSendTimeTypeFBM")]
        public string AutoSendTimeTypeFBM { get; set; }

           /// <summary>
           /// Desc:郑重声明:当 一次常用发送类型为空时为0,当 单发类型不为空时按照约定格式存储（格式：1,2,3:1038,2:1030 ）
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AutoSendAfterDaysFBM")]
        public int? AutoSendAfterDaysFBM { get; set; }

           /// <summary>
           /// Desc:发送时间（发送时间：默认为08:30-16:30，当开始时间=结束时间时代表固定发送时间）
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SendTime")]
        public string SendTime {get;set;}

        /// <summary>
        /// Desc:当前符合订单模版规则的订单中最新日期的时间，通过计算生成任务的，start后面一个记录从这个时间开始再查询订单
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="CurMaxOrderTimeFBA")]
        public DateTime? CurMaxOrderTimeFBA { get; set; }

           /// <summary>
           /// Desc:当前符合订单模版规则的订单中最新日期的时间，通过计算生成任务的，start后面一个记录从这个时间开始再查询订单
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CurMaxOrderTimeFBM")]
        public DateTime? CurMaxOrderTimeFBM { get; set; }

        /// <summary>
        /// Desc:发送时间是否由模版中 FBA的发送天数计算出来的 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeFBAUpdateTime")]
        public DateTime? SendTimeFBAUpdateTime { get; set; }

        /// <summary>
        /// Desc:发送时间是否由模版中 FBM的发送天数计算出来的 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeFBMUpdateTime")]
        public DateTime? SendTimeFBMUpdateTime { get; set; }

        /// <summary>
        /// Desc:发送时间是否手动设置 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeUpdateTime")]
        public DateTime? SendTimeUpdateTime { get; set; }

        /// <summary>
        /// Desc:SKUOrAsin是否由手动设置(产品名或Asin数据来源由主表RuntimeProdOffILSFnSKU更新为主表SKUOrAsinType)
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SKUOrAsinUpdateTime")]
        public DateTime? SKUOrAsinUpdateTime { get; set; }

        /// <summary>
        /// Desc:国家
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="Country")]
        public string Country {get;set;}

        /// <summary>
        /// Desc:时区
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TimeZone")]
        public long? TimeZone {get;set;}

           /// <summary>
           /// Desc:每卖几件产品只发一封请求评论的邮件 默认为 1
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InXDaysSendOne")]
        public int? InXDaysSendOne { get; set; }

        /// <summary>
        /// Desc:当前符合订单模版规则的订单中最新日期的时间，通过计算生成任务的，start后面一个记录从这个时间开始再查询订单
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="CurMaxFeedBackTime")]
        public DateTime? CurMaxFeedBackTime { get; set; }

        /// <summary>
        /// Desc:录入模板时最后模板对应的版本
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TemplateVer")]
        public string TemplateVer {get;set;}

        /// <summary>
        /// Desc:排除邮件方式请求评论 0-不排除，1-排除
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="ExIsReviewEmail")]
        public bool? ExIsReviewEmail { get; set; }
    }
}
