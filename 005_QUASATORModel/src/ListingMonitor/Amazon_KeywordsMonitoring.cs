using System;
using QUASATOR.Model.EntitySaveHelper;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 关键词排名监测
    /// </summary>	
    public class Amazon_KeywordsMonitoring
    {
        #region Model

        /// <summary>
        /// 自动编号
        /// </summary>
        [AutoGrow]
        public int ID { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 监测记录
        /// </summary>
        [Key]
        public string RecordID { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// Asin
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdateUserID { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// 处理状态
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 有效性
        /// </summary>
        public string IsValid { get; set; }

        /// <summary>
        /// 搜索词
        /// </summary>
        public string SearchKeywords { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime? LastUpdateRankTime { get; set; }

        /// <summary>
        /// 自然位
        /// </summary>
        public int? LastRank { get; set; }

        /// <summary>
        /// 广告位
        /// </summary>
        public int IsPPC { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 监测对象
        /// </summary>
        public string Lister { get; set; }
        #endregion Model
    }
}
