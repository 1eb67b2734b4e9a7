using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 新建广告活动
    /// </summary>
    public class CreateCampaignRequest : AdvertBaseRequest
    {
        /// <summary>
        /// Nullable, so an omitted portfolio stays null instead of binding to 0.
        /// </summary>
        public  long? portfolioId { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public  string name { get; set; }
        /// <summary>
        /// 定向方式
        /// </summary>
        public TargetingTypeEnum targetingType { get; set; }

        /// <summary>
        /// 广告活动状态
        /// </summary>
        public  StatusEnum state { get; set; }

        /// <summary>
        /// 每日预算
        /// </summary>
        public decimal  dailyBudget { get; set; }

        /// <summary>
        /// 开始日
        /// </summary>
        public string  startDate { get; set; }
        /// <summary>
        /// End date is plain text like startDate; this class checks neither its format nor that it
        /// follows startDate.
        /// </summary>
        public string  endDate { get; set; }


        /// <summary>
        /// 竞价策略
        /// </summary>
        public CampaignBidStrategyEnum strategy { get; set; }

        /// <summary>
        /// 主页
        /// </summary>
        public int  percentagehome { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public int  percentage { get; set; }

    }

    /// <summary>
    /// 新建广告活动
    /// </summary>
    public class AppCreateCampaignRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// Same as CreateCampaignRequest but built on AppAdvertBaseRequest, which requires a single
        /// ProfileId; keep both classes in step.
        /// </summary>
        public  long? portfolioId { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public  string name { get; set; }
        /// <summary>
        /// 定向方式
        /// </summary>
        public TargetingTypeEnum targetingType { get; set; }

        /// <summary>
        /// 广告活动状态
        /// </summary>
        public  StatusEnum state { get; set; }

        /// <summary>
        /// 每日预算
        /// </summary>
        public decimal  dailyBudget { get; set; }

        /// <summary>
        /// 开始日
        /// </summary>
        public string  startDate { get; set; }
        /// <summary>
        /// End date is plain text; this class checks neither its format nor its order relative to
        /// startDate.
        /// </summary>
        public string  endDate { get; set; }


        /// <summary>
        /// 竞价策略
        /// </summary>
        public CampaignBidStrategyEnum strategy { get; set; }

        /// <summary>
        /// 主页
        /// </summary>
        public int  percentagehome { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public int  percentage { get; set; }

    }
}
