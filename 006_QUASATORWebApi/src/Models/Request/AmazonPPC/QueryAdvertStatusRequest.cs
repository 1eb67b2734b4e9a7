using QUASATOR.Common;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 公共授权请求基类
    /// </summary>
    public class AdvertBaseRequest : BaseRequest
    {
        /// <summary>
        /// 多广告店铺id
        /// </summary>
        public List<string> ProfileIdList { get; set; }

    }

    /// <summary>
    /// 公共授权请求基类
    /// </summary>
    public class AppAdvertBaseRequest : AppBaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        [Required(ErrorMessage = "广告店铺ID不能为空!")]
        public string ProfileId { get; set; }
    }

    /// <summary>
    /// 增删改 广告组信息
    /// </summary>
    public class OperateGroupRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 广告活动id
        /// </summary>
        public string  CampaignId { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum campaignType { get; set; }
        /// <summary>
        /// 操作类型  增删改
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }


        /// <summary>
        /// 广告组信息
        /// </summary>
        public AdGroupsReq adGroupInfo { get; set; }

    }

    /// <summary>
    /// 增删改 广告组信息
    /// </summary>
    public class AppOperateGroupRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 广告活动id
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum campaignType { get; set; }
        /// <summary>
        /// 操作类型  增删改
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }


        /// <summary>
        /// 广告组信息
        /// </summary>
        public AdGroupsReq adGroupInfo { get; set; }

    }

    /// <summary>
    /// 操作所有版位 更新版位出价比例
    /// </summary>
    public class OperatePlacementsRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 广告活动ID
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string  CampaignId { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; } 
        /// <summary>
        /// 更新版位竞价调整比例结果集
        /// </summary>
        [Required(ErrorMessage = "predicate不能为空!")]
        public string predicate { get; set; }

        /// <summary>
        /// 更改值
        /// </summary>
        [Required(ErrorMessage = "percentage不能为空!")]
        public string percentage { get; set; }
    }

    /// <summary>
    /// 操作所有版位 更新版位出价比例
    /// </summary>
    public class AppOperatePlacementsRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 广告活动ID
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string  CampaignId { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; } 
        /// <summary>
        /// 更新版位竞价调整比例结果集
        /// </summary>
        [Required(ErrorMessage = "predicate不能为空!")]
        public string predicate { get; set; }

        /// <summary>
        /// 更改值
        /// </summary>
        [Required(ErrorMessage = "percentage不能为空!")]
        public string percentage { get; set; }
    }

    /// <summary>
    /// 增删改目标
    /// </summary>
    public class OperateTargetsRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 活动id
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告组id
        /// </summary>
        public string  adGroupId { get; set; }

        /// <summary>
        /// 目标id
        /// </summary>
        [Required(ErrorMessage = "关键字ID不能为空!")]
        public string  keywordId { get; set; }

        /// <summary>
        /// 更新内容
        /// </summary>
        public TargetsReq Targets { get; set; }

    }

    /// <summary>
    /// 增删改目标
    /// </summary>
    public class AppOperateTargetsRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 活动id
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告组id
        /// </summary>
        public string  adGroupId { get; set; }

        /// <summary>
        /// 目标id
        /// </summary>
        [Required(ErrorMessage = "关键字ID不能为空!")]
        public string  keywordId { get; set; }

        /// <summary>
        /// 更新内容
        /// </summary>
        public TargetsReq Targets { get; set; }

    }

    /// <summary>
    /// 广告历史日志查询
    /// </summary>
    public class QueryAdvertHistoryLogRequest : AdvertPageBaseRequest
    {
    }

    /// <summary>
    /// 广告历史日志查询
    /// </summary>
    public class AppQueryAdvertHistoryLogRequest : AppAdvertPageBaseRequest
    {
    }


    /// <summary>
    /// 广告日志列表查询
    /// </summary>
    public class QueryAdvertLogRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 操作人id
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 规则查询名称
        /// </summary>
        public string RulesName { get; set; }
        /// <summary>
        /// 模块类型
        /// </summary>
        public AdvertApiTypeEnum AdvertType { get; set; }


        /// <summary>
        /// 操作时间开始
        /// </summary>
        public string  OperateDateFrom { get; set; }

        /// <summary>
        /// 操作时间截至
        /// </summary>
        public string  OperateDateTo { get; set; }

        /// <summary>
        /// 模块类型
        /// </summary>
        public  AdvertModuleTypeEnum  advertModuleType { get; set; }

        /// <summary>
        /// 模块类型ID
        /// </summary>
        public string  AdvertModuleTypeID { get; set; }
    }

    /// <summary>
    /// 广告日志列表查询
    /// </summary>
    public class AppQueryAdvertLogRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 操作人id
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 规则查询名称
        /// </summary>
        public string RulesName { get; set; }
        /// <summary>
        /// 模块类型
        /// </summary>
        public AdvertApiTypeEnum AdvertType { get; set; }


        /// <summary>
        /// 操作时间开始
        /// </summary>
        public string  OperateDateFrom { get; set; }

        /// <summary>
        /// 操作时间截至
        /// </summary>
        public string  OperateDateTo { get; set; }

        /// <summary>
        /// 模块类型
        /// </summary>
        public  AdvertModuleTypeEnum  advertModuleType { get; set; }

        /// <summary>
        /// 模块类型ID
        /// </summary>
        public string  AdvertModuleTypeID { get; set; }
    }

    /// <summary>
    /// 查询广告历史报告记录
    /// </summary>
    public class QueryAdvertReportThendRequest : BaseRequest
    {
        /// <summary>
        /// 广告类型
        /// </summary>
        public AdvertApiTypeEnum advertApiTypeEnum { get; set; } = AdvertApiTypeEnum.campaigns;
        /// <summary>
        /// 报告ID
        /// </summary>
        public string KeyID { get; set; }
        /// <summary>
        /// 店铺id
        /// </summary>
        public string ProfileId { get; set; }
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; }
    }

    /// <summary>
    /// 查询广告历史报告记录
    /// </summary>
    public class AppQueryAdvertReportThendRequest : AppBaseRequest
    {
        /// <summary>
        /// 广告类型
        /// </summary>
        public AdvertApiTypeEnum advertApiTypeEnum { get; set; } = AdvertApiTypeEnum.campaigns;
        /// <summary>
        /// 报告ID
        /// </summary>
        public string KeyID { get; set; }

        /// <summary>
        /// 店铺id
        /// </summary>
        public string  ProfileId { get; set; }
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; }
    }

    /// <summary>
    /// 查询广告系统报表统计
    /// </summary>
    public class QueryAdvertStatisticsRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 币种
        /// </summary>
        [Required(ErrorMessage = "币种不能为空")]
        public string Currency { get; set; }

        /// <summary>
        /// 报告开始日期
        /// </summary>
        [Required(ErrorMessage = "报告开始日期不能为空")]
        public string StartReportDate { get; set; }
        /// <summary>
        /// 报告结束日期
        /// </summary>
        [Required(ErrorMessage = "报告结束日期不能为空")]
        public string EndReportDate { get; set; }
        /// <summary>
        /// 是否在线统计
        /// </summary>
        public bool IsRefresh { get; set; }
    }


    /// <summary>
    /// 广告活动报表查询
    /// </summary>
    public class QueryCampaignRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;
        /// <summary>
        /// 广告类型ASIN搜索
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public  StatusEnum Status { get; set; } = StatusEnum.enabled;

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }
    
    }

    /// <summary>
    /// 广告活动报表查询
    /// </summary>
    public class AppQueryCampaignRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;
        /// <summary>
        /// 广告类型ASIN搜索
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public  StatusEnum Status { get; set; } = StatusEnum.enabled;

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }
    
    }

    /// <summary>
    /// 广告组报表查询
    /// </summary>
    public class QueryGroupRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }


        /// <summary>
        /// 搜索状态
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public CompareFieldEnum CompareField { get; set; }
        /// <summary>
        /// 规则
        /// </summary>
        public CompareEnum Compare { get; set; }
        /// <summary>
        /// 比较值
        /// </summary>
        public string  CompareValue { get; set; }
    
    }

    /// <summary>
    /// 广告组报表查询
    /// </summary>
    public class AppQueryGroupRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }


        /// <summary>
        /// 搜索状态
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public CompareFieldEnum CompareField { get; set; }
        /// <summary>
        /// 规则
        /// </summary>
        public CompareEnum Compare { get; set; }
        /// <summary>
        /// 比较值
        /// </summary>
        public string  CompareValue { get; set; }
    
    }

    /// <summary>
    /// 查询ST请求
    /// </summary>
    public class QuerySearchTermRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.Last30Days;
  
        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }

        /// <summary>
        /// An omitted TargetingType binds to the enum's zero member. This class defaults
        /// StatisticsTimeType to Last30Days, unlike the report queries here that default to None.
        /// </summary>
        public TargetingTypeEnum TargetingType { get; set; }
        /// <summary>
        /// Null when the client sends no filters; an empty list and null both mean no column filter
        /// was given.
        /// </summary>
        public List<ReportFieldScreen>  reportFieldScreens { get; set; }

        /// <summary>
        /// An omitted match type binds to the enum's zero member, not to null.
        /// </summary>
        public ColumnMatchTypeEnum  columnMatchTypeEnum { get; set; }
    }

    /// <summary>
    /// 查询ST请求
    /// </summary>
    public class AppQuerySearchTermRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.Last30Days;
  
        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }

        /// <summary>
        /// Keep in step with QuerySearchTermRequest; an omitted TargetingType binds to the enum's
        /// zero member, and the time type defaults to Last30Days.
        /// </summary>
        public TargetingTypeEnum TargetingType { get; set; }
        /// <summary>
        /// Null when no filters are sent.
        /// </summary>
        public List<ReportFieldScreen>  reportFieldScreens { get; set; }

        /// <summary>
        /// An omitted match type binds to the enum's zero member.
        /// </summary>
        public ColumnMatchTypeEnum  columnMatchTypeEnum { get; set; }
    }

    /// <summary>
    /// 分时调整规则列表查询
    /// </summary>
    public class QueryTimeAdjustmentRulesListRequest : AdvertPageBaseRequest
    {

        /// <summary>
        /// 规则查询id
        /// </summary>
        public string RuleID { get; set; }
        /// <summary>
        /// 规则查询类型
        /// </summary>
        public AdverRulesTypeEnum RulesType { get; set; }

        /// <summary>
        /// 规则查询类型别名
        /// </summary>
        public string RulesTypeSearchText { get; set; }

        /// <summary>
        /// 规则查询名称
        /// </summary>
        public string RulesName { get; set; }

        /// <summary>
        /// 规则查询状态
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// 操作人id
        /// </summary>
        public string  InputUserID { get; set; }
        /// <summary>
        /// 是否排除已删除数据
        /// </summary>
        public  string  ActionType { get; set; }
    }

    /// <summary>
    /// 目标定位报表
    /// </summary>
    public class QueryTargetsRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;

        /// <summary>
        /// 搜索状态
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }


        /// <summary>
        /// 筛选条件
        /// </summary>
        public List<ReportFieldScreen>  reportFieldScreens { get; set; }

    
    }

    /// <summary>
    /// 目标定位报表
    /// </summary>
    public class AppQueryTargetsRequest : AppAdvertPageBaseRequest
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.None;

        /// <summary>
        /// 搜索状态
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// 开始统计时间
        /// </summary>
        public  string  StartStatisticsTime { get; set; }

        /// <summary>
        /// 结束统计时间
        /// </summary>
        public  string  EndStatisticsTime { get; set; }


        /// <summary>
        /// 筛选条件
        /// </summary>
        public List<ReportFieldScreen>  reportFieldScreens { get; set; }

    
    }

    /// <summary>
    /// 查询组合
    /// </summary>
    public class SearchPortfolioRequest: AdvertBaseRequest
    {
        /// <summary>
        /// 组合ID
        /// </summary>
        public string PortfolioId { get; set; }
    }

    /// <summary>
    /// 查询组合
    /// </summary>
    public class AppSearchPortfolioRequest: AppAdvertBaseRequest
    {
        /// <summary>
        /// 组合ID
        /// </summary>
        public string PortfolioId { get; set; }
    }

    /// <summary>
    /// Unlike the other requests here, this class has no base request, so it carries none of
    /// BaseRequest's fields. CompanyID binds to 0 and LastUpdateAccessTokenTime to
    /// DateTime.MinValue when omitted, because neither is nullable.
    /// </summary>
    public class UpdateAdAccountRequest
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 商家Id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public string MarketplaceId { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime LastUpdateAccessTokenTime { get; set; }
    }
}
