using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// One product found under a category monitor. IsValid is a string holding "0" or "1", not a
    /// bool.
    /// </summary>
    public class SearchCategoryMonitoringASINListResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// RecordID
        /// </summary>
        public string PRecordID { get; set; }

        /// <summary>
        /// 产品类目导航栏列表所属的父级ID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 产品主图
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 产品URL
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 评论数
        /// </summary>
        public int Ratings { get; set; }

        /// <summary>
        /// 产品评分
        /// </summary>
        public decimal ShowStar { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public int Ranking { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 产品抓取时间
        /// </summary>
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 产品抓取时间，包含时分秒的
        /// </summary>
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 产品是否是有效，0是无效，1是有效
        /// </summary>
        public string IsValid { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdateUserID { get; set; }

        /// <summary>
        ///更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        ///分类名称
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }


        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 错误信息时间
        /// </summary>
        public string ErrorDateTime { get; set; }

        /// <summary>
        ///市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 抓取地址
        /// </summary>
        public string GatherUrl { get; set; }

        /// <summary>
        /// 判断字段，展示到页面显示是否需要走
        /// </summary>
        public string Ranking2 { get; set; }

    }
}
