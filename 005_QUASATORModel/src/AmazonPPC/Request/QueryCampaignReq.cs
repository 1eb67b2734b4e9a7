using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Campaign list filter. Each enum filter left at its default is 0: None for CompareField and
    /// Compare, but sp for CampaignType and the zero member of the other enums.
    /// </summary>
    public class QueryCampaignReq : AdvertPageBaseReq
    {
        /// <summary>
        /// 广告活动状态（Amazon：enabled启用  paused暂停   archived 归档 空为全部）
        /// </summary>
        public StatusEnum Status { get; set; }
        /// <summary>
        /// 定位类型（Amazon： 手动：manual，自动：auto ）
        /// </summary>
        public TargetingTypeEnum TargetingType { get; set; }
        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }
        /// <summary>
        /// 筛选字段
        /// </summary>
        public CompareFieldEnum CompareField { get; set; }
        /// <summary>
        /// 比较规则
        /// </summary>
        public CompareEnum Compare { get; set; }
        /// <summary>
        /// 比较值
        /// </summary>
        public string CompareValue { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDateFrom { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDateTo { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDateFrom { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDateTo { get; set; }
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; }
        /// <summary>
        /// 统计开始时间
        /// </summary>
        public string StartStatisticsTime { get; set; }
        /// <summary>
        /// 统计结束时间
        /// </summary>
        public string EndStatisticsTime { get; set; }
        /// <summary>
        /// Flag for ACoAS output, kept separate from the ACOS compare field.
        /// </summary>
        public bool IsACoAS { get; set; }
    }
}
