using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Placement list filter. It uses the same single CompareField, Compare and CompareValue triple
    /// as the group filter.
    /// </summary>
    public class QueryPlacementsReq : AdvertPageBaseReq
    {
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
        /// Flag for showing CoAS figures in the placement result.
        /// </summary>
        public bool IsShowCoAs { get; set; }
    }
}
