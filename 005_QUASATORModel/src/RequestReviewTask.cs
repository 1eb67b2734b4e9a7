using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 请求评论任务表(Error、SendOK、Ready)
    ///</summary>
    [SugarTable("RequestReviewTask")]
    public  class RequestReviewTask
    {
        /// <summary>
        /// Desc:任务ID
        /// Default:
        /// Nullable:False
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:发送ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="SendID")]
        public Guid SendID {get;set;}

           /// <summary>
           /// Desc:销售商ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:订单号
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName="OrderID")]
        public string OrderID {get;set;}

        /// <summary>
        /// Desc:买家Email
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="BuyerEmail")]
        public string BuyerEmail {get;set;}

        /// <summary>
        /// Desc:ReqReReviewTemplate表记录ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SourceID")]
        public Guid SourceID {get;set;}

        /// <summary>
        /// Desc:当前任务生成日期时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="InputlDate")]
        public DateTime? InputlDate { get; set; }

        /// <summary>
        /// Desc:录入人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

           /// <summary>
           /// Desc:任务的状态：Ready-准备发送，SendOK-发送成功，Error-发送出错
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
        public int? Status { get; set; }

        /// <summary>
        /// Desc:发送客
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendMan")]
        public string SendMan { get; set; }

        /// <summary>
        /// Desc:发送时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="sysSendDate")]
        public DateTime? SysSendDate { get; set; }

        /// <summary>
        /// Desc:系统日志
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SysLog")]
        public string SysLog { get; set; }

           /// <summary>
           /// Desc:触发事件：手动请求评论（Manual）BuyerMessage邮件退信销售通知（ExBuyerMessage），自动请求评论（Auto），黑名单邮箱不发送（ExBlackEmail）
           /// 差评的订单（ExBadFeedback）、B2C排除掉ExInSKUOrAsin,包含InSKUOrAsin
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActionType")]
        public string ActionType { get; set; }

        /// <summary>
        /// Desc:TaskID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TaskID")]
        public int? TaskID {get;set;}

           /// <summary>
           /// Desc:期望发送时间,自动计算
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExpectedSendTime")]
        public DateTime? ExpectedSendTime { get; set; }

        /// <summary>
        /// Desc:发送时间是否由模版中 FBA的发送天数计算出来的 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeFBAUpdateTime")]
        public DateTime? SendTimeFBAUpdateTime {get;set;}

        /// <summary>
        /// Desc:发送时间是否由模版中 FBM的发送天数计算出来的 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeFBMUpdateTime")]
        public DateTime? SendTimeFBMUpdateTime {get;set;}

        /// <summary>
        /// Desc:发送时间是否手动设置 0-否，1-是
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SendTimeUpdateTime")]
        public DateTime? SendTimeUpdateTime {get;set;}

        /// <summary>
        /// Desc:SKUOrAsin是否由手动设置(产品名或Asin数据来源由主表RuntimeProdOffILSFnSKU更新为主表SKUOrAsinType)
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SKUOrAsinUpdateTime")]
        public DateTime? SKUOrAsinUpdateTime {get;set;}

        /// <summary>
        /// Desc:模板版本
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="TemplateVer")]
        public string TemplateVer {get;set;}

        /// <summary>
        /// Desc:上次修改数据时间
        /// Default:
        ///  Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="LastUpdateTime")]
        public DateTime? LastUpdateTime {get;set;}
    }
}
