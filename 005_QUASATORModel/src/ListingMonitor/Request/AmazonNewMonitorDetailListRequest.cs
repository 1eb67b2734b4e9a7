using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 亚马逊新品监控列表
    /// </summary>
    public class AmazonNewMonitorDetailListRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// PRecordID
        /// </summary>
        public string PRecordID { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public List<string> BrandList { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public List<string> AmazonCategoryList { get; set; }

        /// <summary>
        /// #上架人
        /// </summary>
        public List<string> InputUserIDList { get; set; }


        /// <summary> 市场名称</summary>
        public List<string> MarketplaceNameList { get; set; }

        /// <summary>是否导出Excel</summary>
        public bool IsExcel { get; set; }

        /// <summary>
        /// 是否时新品
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 评分最小值
        /// </summary>
        public int RatingMin { get; set; }
        /// <summary>
        /// 评分最大值
        /// </summary>
        public int RatingMax { get; set; }
        /// <summary>
        /// 价格最小值
        /// </summary>
        public int PriceMin { get; set; }
        /// <summary>
        /// 价格最大值
        /// </summary>
        public int PriceMax { get; set; }



    }
}
