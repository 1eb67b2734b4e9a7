using SqlSugar;
using System;

namespace QUASATOR.Model
{
    ///<summary>
    /// 该表存储手动发送邮件的生成任务，（所有的邮件都是从该表的生成任务中生成的，包括手动和自动）
    ///</summary>
    [SugarTable("MailSendGenerate")]
    public class MailSendGenerate
    {
        /// <summary>
        /// 自动编号
        /// </summary>  
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 卖家ID，多个以逗号隔开,不选卖家时为NULL
        /// </summary>  
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 订单事件起始，为了方便统一订单最后的时间，开始时间从00：00：00 开始到 23：59：59，起始时间为空，表示一个月内所有订单，为NULL则不限制时间
        /// </summary>  
        [SugarColumn(ColumnName = "OrderFrom")]
        public DateTime? OrderFrom { get; set; }

        /// <summary>
        /// 订单事件结束，为了方便统一订单最后的时间，开始时间从00：00：00 开始到 23：59：59，截止时间为空，表示一个月内所有订单，为NULL则不限制时间
        /// </summary>  
        [SugarColumn(ColumnName = "OrderTo")]
        public DateTime? OrderTo { get; set; }

        /// <summary>
        /// 操作类型：营销、
        /// </summary>  
        [SugarColumn(ColumnName = "ActionType")]
        public string ActionType { get; set; }

        /// <summary>
        /// 生成日期
        /// </summary>  
        [SugarColumn(ColumnName = "GenerateDate")]
        public DateTime? GenerateDate { get; set; }

        /// <summary>
        /// 订单类型FBA、FBM、FBA&FBM
        /// </summary>  
        [SugarColumn(ColumnName = "FulfillmentChannel")]
        public string FulfillmentChannel { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>  
        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>  
        [SugarColumn(ColumnName = "TemplateID")]
        public int? TemplateID { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>  
        [SugarColumn(ColumnName = "OrderedTimes")]
        public int? OrderedTimes { get; set; }

        /// <summary>
        /// 总数
        /// </summary>  
        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// 状态
        /// </summary>  
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// 创建用户ID
        /// </summary>  
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }
    }
}
