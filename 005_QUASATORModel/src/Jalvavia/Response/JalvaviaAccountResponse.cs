using System;

namespace QUASATOR.Model.Jalvavia.Response
{
    /// <summary>
    /// 沃尔玛账号
    /// </summary>
    public class JalvaviaAccountResponse
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketplaceName { get; set; }
        /// <summary>
        /// 卖家编号
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string InputUser { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime Inputdate { get; set; }
        /// <summary>
        /// 状态文本
        /// </summary>
        public string StatusText { get; set; }
        /// <summary>
        /// 授权ClientId
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// 授权ClientId密钥
        /// </summary>
        public string ClientSecret { get; set; }
        /// <summary>
        /// 消费者id
        /// </summary>
        public string ConsumerID { get; set; }
        /// <summary>
        /// The channel type has no comment; it is passed through as text.
        /// </summary>
        public string ChannelType { get; set; }
        /// <summary>
        /// 消费者密钥
        /// </summary>
        public string PrivateKey { get; set; }
        /// <summary>
		/// 市场中文名
		/// </summary>
		public string CnMarketplaceName { get; set; }
        /// <summary>
        /// 授权是否有效
        /// 0:无效
        /// 1：有效
        /// </summary>
        public string IsValid { get; set; }
    }
}
