using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 广告分页基类请求基类
    /// </summary>
    public class AppAdvertPageBaseRequest : AppBaseRequest
    { 
        /// <summary>
        /// 当前第几页
        /// </summary>
        public int PageNum { get; set; }
        /// <summary>
        /// 每页载入多少行
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 排序方向
        /// </summary>
        public string SortType { get; set; }
        /// <summary>
        /// 排序的字段
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// 广告店铺
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// 组合id
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// 组合名称
        /// </summary>
        public string PortfolioName { get; set; }

        /// <summary>
        /// 组合状态
        /// </summary>
        public string PredicateName { get; set; }

        /// <summary>
        /// 活动id
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string CampaginName { get; set; }

        /// <summary>
        /// 广告组id
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 广告组名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 货件sku
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 搜索关键词
        /// </summary>
        public string keywordid { get; set; }

        /// <summary>
        /// 搜索关键词文本
        /// </summary>
        public string KeywordText { get; set; }

        /// <summary>
        /// Date bounds arrive as strings, and their format is not checked here.
        /// </summary>
        public string DateFrom { get; set; }

        public string DateTo { get; set; }
    }
}
