using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Shared paging and filter request; empty filters are strings, so null and "" are both
    /// possible and callers must treat both as no filter.
    /// </summary>
    public class AdvertPageBaseReq
    {
        /// <summary>
        /// 平台类型
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 排序类型 主要用于前端排序功能
        /// 传输指行排序，ORDER BY 
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        /// 排序字段 主要用于前端排序功能
        /// 传输指行排序，ORDER BY 
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// profileid
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// ProfileIdList
        /// </summary>
        public List<string>  ProfileIdList { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// Portfolio名
        /// </summary>
        public string PortfolioName { get; set; }

        /// <summary>
        /// 广告活动编号
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告活动名
        /// </summary>
        public string CampaginName { get; set; }

        /// <summary>
        /// 活动位置名/投放位置
        /// </summary>
        public string PredicateName { get; set; }

        /// <summary>
        /// 广告组编码
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 广告组标题
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 单个商品推广/推广SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 关键词编号
        /// </summary>
        public string keywordid { get; set; }

        /// <summary>
        /// 关键词文本
        /// </summary>
        public string KeywordText { get; set; }

        /// <summary>
        /// 商品定位
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 时间段 起始时间
        /// </summary>
        public string DateFrom { get; set; }

        /// <summary>
        /// 时间段 结束时间
        /// </summary>
        public string DateTo { get; set; }

    }
}
