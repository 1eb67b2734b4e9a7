using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one buyer conversation, per seller and channel, to AliExpress_Message. It holds only a
    /// summary of the latest message: its ID, content and whether the seller sent it. The full
    /// message history is in AliExpress_MessageDetail, linked by SellerID and ChannelId, with no
    /// key declared here. UnreadCount is nullable, so readers must treat null as unknown rather
    /// than zero. MessageType, ReadStat, DealStat, Rank and IsValid are all strings, so filters
    /// have to match the exact stored text.
    /// </summary>
    [SugarTable("AliExpress_Message")]
    public class AliexpressMessage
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
        /// 未读消息数量
        /// </summary>
        [SugarColumn(ColumnName = "UnreadCount")]
        public int? UnreadCount { get; set; }
        /// <summary>
        /// 频道ID
        /// </summary>
        [SugarColumn(ColumnName = "ChannelId")]
        public string ChannelId { get; set; }
        /// <summary>
        /// 最后接受的消息ID
        /// </summary>
        [SugarColumn(ColumnName = "LastMessageId")]
        public string LastMessageId { get; set; }
        /// <summary>
        /// 读取状态
        /// </summary>
        [SugarColumn(ColumnName = "ReadStat")]
        public string ReadStat { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        [SugarColumn(ColumnName = "LastMessageContent")]
        public string LastMessageContent { get; set; }
        /// <summary>
        /// 是否是自己发送的
        /// </summary>
        [SugarColumn(ColumnName = "LastMessageIsOwn")]
        public bool? LastMessageIsOwn { get; set; }
        /// <summary>
        /// 沟通人名称
        /// </summary>
        [SugarColumn(ColumnName = "ChildName")]
        public string ChildName { get; set; }
        /// <summary>
        /// 沟通时间
        /// </summary>
        [SugarColumn(ColumnName = "MessageTime")]
        public DateTime? MessageTime { get; set; }
        /// <summary>
        /// 子账户ID
        /// </summary>
        [SugarColumn(ColumnName = "ChildId")]
        public string ChildId { get; set; }
        /// <summary>
        /// 对方名称
        /// </summary>
        [SugarColumn(ColumnName = "OtherName")]
        public string OtherName { get; set; }
        /// <summary>
        /// 对方登陆名
        /// </summary>
        [SugarColumn(ColumnName = "OtherLoginId")]
        public string OtherLoginId { get; set; }
        /// <summary>
        /// 完成状态
        /// </summary>
        [SugarColumn(ColumnName = "DealStat")]
        public string DealStat { get; set; }
        /// <summary>
        /// 星标状态
        /// </summary>
        [SugarColumn(ColumnName = "Rank")]
        public string Rank { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 输入人员ID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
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
        /// 数据有效性
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
        /// <summary>
        /// 消息类型（0 产品咨询 1 下单通知 2 支付通知 3 发货通知 4 退款通知 5 结束通知）
        /// </summary>
        [SugarColumn(ColumnName = "MessageType")]
        public string MessageType { get; set; }

    }
}
