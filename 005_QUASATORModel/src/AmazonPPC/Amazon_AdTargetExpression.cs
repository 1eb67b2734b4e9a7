namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 商品定向
    /// </summary>
    public class Amazon_AdTargetExpression
    {
        /// <summary>
        /// 唯一标识Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// ProfileId
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// 广告活动编号
        /// </summary>
        public long? CampaignId { get; set; }


        /// <summary>
        /// ADGroupId
        /// </summary>
        public long? AdGroupId { get; set; }

        /// <summary>
        /// 商品定向Id
        /// </summary>
        public long targetId { get; set; }
        /// <summary>
        /// //可选字段，指定谓词的类别
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 必需的字段
        /// 值[谓词类别]
        /// </summary>
        public string value { get; set; }


        /// <summary>
        /// 指定谓词的类别
        /// </summary>
        public string resolvedtype { get; set; }

        /// <summary>
        /// 值[谓词类别]
        /// </summary>
        public string resolvedvalue { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public string adtype { get; set; }

        /// <summary>
        /// pyType
        /// </summary>
        public string pyType { get; set; }
    }
}
