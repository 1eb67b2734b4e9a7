using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.App
{    
    /// <summary>
    /// App查询广告全局统计
    /// </summary>
    public class AppQueryAdvertStatisticsRequest : AppBaseRequest  
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 卖家ID集合
        /// </summary>
        public List<string> SellerIDList { get; set; }

        /// <summary>
        /// 货币
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 是否刷新 默认false不刷新 默认读缓存 true刷新 重新读取数据库数据
        /// </summary>
        public bool IsRefresh { get; set; }

        /// <summary>
        /// 统计时间类型 默认总计
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;
    }
}
