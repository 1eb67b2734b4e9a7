using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.WebApi.Models.Request.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.App
{
    /// <summary>
    /// 查询位置广告报表
    /// </summary>
    public class AppQueryPlacementsRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; }

        /// <summary>
        /// 搜索开始日期
        /// </summary>
        public string StartStatisticsTime { get; set; }

        /// <summary>
        /// 搜索结束日期
        /// </summary>
        public string EndStatisticsTime { get; set; }

        /// <summary>
        /// 比较字段
        /// </summary>
        public CompareFieldEnum CompareField { get; set; }

        /// <summary>
        /// 比较方式
        /// </summary>
        public CompareEnum Compare { get; set; }

        /// <summary>
        /// 比较值
        /// </summary>
        public string CompareValue { get; set; }
    }
}
