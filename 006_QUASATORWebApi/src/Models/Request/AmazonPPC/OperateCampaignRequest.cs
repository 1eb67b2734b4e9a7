using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 操作广告活动
    /// </summary>
    public class OperateCampaignRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 组合ID
        /// </summary>
        public string  PortfolioId { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        public  string SellerID { get; set; }
        /// <summary>
        /// 广告活动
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
        /// 绑定 或 删除 请求报文
        /// </summary>
        public List<BindCampaignReq> campaignIdList { get; set; }
        /// <summary>
        /// 更新广告活动信息
        /// </summary>
        public CampaignReq campaignInfo { get; set; }
    }

    /// <summary>
    /// 操作广告活动
    /// </summary>
    public class AppOperateCampaignRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 组合ID
        /// </summary>
        public string  PortfolioId { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        public  string SellerID { get; set; }
        /// <summary>
        /// 广告活动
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
        /// 绑定 或 删除 请求报文
        /// </summary>
        public List<BindCampaignReq> campaignIdList { get; set; }
        /// <summary>
        /// 更新广告活动信息
        /// </summary>
        public CampaignReq campaignInfo { get; set; }
    }
}
