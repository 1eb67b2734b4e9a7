using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps each message of a conversation to AliExpress_MessageDetail, linked to its conversation
    /// by SellerID and ChannelId. MessageID is a plain string column, not the key, so writing the
    /// same message twice creates two rows unless the caller checks first. MessageType here adds
    /// codes 8 and 9, for text only and with an image, which the conversation table does not use.
    /// TypeId tells plain text apart from product cards, and the product URL fields apply only to
    /// product cards. The input user column is named InputUseID, and the mapping has to keep that
    /// exact spelling.
    /// </summary>
    [SugarTable("AliExpress_MessageDetail")]
    public class AliexpressMessagedetail
    {
        /// <summary>
        /// 编号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 频道ID
        /// </summary>
        [SugarColumn(ColumnName = "ChannelId")]
        public string ChannelId { get; set; }
        /// <summary>
        /// 消息ID
        /// </summary>
        [SugarColumn(ColumnName = "MessageID")]
        public string MessageID { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [SugarColumn(ColumnName = "GmtCreate")]
        public DateTime? GmtCreate { get; set; }
        /// <summary>
        /// 发送人名称
        /// </summary>
        [SugarColumn(ColumnName = "SenderName")]
        public string SenderName { get; set; }
        /// <summary>
        /// 消息类型（0 产品咨询 1 下单通知 2 支付通知 3 发货通知 4 退款通知 5 结束通知，8无图片，9有图片）
        /// </summary>
        [SugarColumn(ColumnName = "MessageType")]
        public string MessageType { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [SugarColumn(ColumnName = "MsgContent")]
        public string MsgContent { get; set; }
        /// <summary>
        /// 附件路径
        /// </summary>
        [SugarColumn(ColumnName = "filePath")]
        public string FilePath { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 输入人员ID
        /// </summary>
        [SugarColumn(ColumnName = "InputUseID")]
        public string InputUseID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// 修改人员ID
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 消息体类型，TEXT/PRODUCT_CARD
        /// </summary>
        [SugarColumn(ColumnName = "TypeId")]
        public string TypeId { get; set; }
        /// <summary>
        /// 接收人名称
        /// </summary>
        [SugarColumn(ColumnName = "ReceiverName")]
        public string ReceiverName { get; set; }
        /// <summary>
        /// 订单链接
        /// </summary>
        [SugarColumn(ColumnName = "OrderUrl")]
        public string OrderUrl { get; set; }
        /// <summary>
        /// 消息详情链接
        /// </summary>
        [SugarColumn(ColumnName = "ProductDetailUrl")]
        public string ProductDetailUrl { get; set; }
        /// <summary>
        /// 消息图片链接
        /// </summary>
        [SugarColumn(ColumnName = "ProductImageUrl")]
        public string ProductImageUrl { get; set; }
        /// <summary>
        /// 产品标题
        /// </summary>
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }

    }
}
