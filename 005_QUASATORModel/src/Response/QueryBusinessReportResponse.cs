using System;

// 必须加载以下命名空间
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// Excel 导入【广告费用统计表】
    /// </summary> 
    public class QueryBusinessReportResponse
    {
        /// <summary>
        /// ASIN
        /// </summary> 
        public string ASIN { get; set; }
        /// <summary>
        /// 父ASIN
        /// </summary> 
        public string ParentASIN { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary> 
        public string SellerID { get; set; }
        /// <summary>
        /// 统计日
        /// </summary> 
        public DateTime ReportDate { get; set; }
        /// <summary>
        /// 商品名
        /// </summary> 
        public string Title { get; set; }
        /// <summary>
        /// Sessions
        /// </summary> 
        public int Sessions { get; set; }
        /// <summary>
        /// CTR-Sessions百分比
        /// </summary> 
        public decimal CTR { get; set; }
        /// <summary>
        /// Session Percentage
        /// </summary> 
        public decimal Session_Percentage { get; set; }
        /// <summary>
        /// Buy_Box_Percentage
        /// </summary> 
        public decimal Buy_Box_Percentage { get; set; }
        /// <summary>
        /// Page Views
        /// </summary> 
        public int Page_Views { get; set; }
        /// <summary>
        /// Page Views Percentage
        /// </summary> 
        public decimal Page_Views_Percentage { get; set; }
        /// <summary>
        /// Small_Image_URL
        /// </summary> 
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// 点击
        /// </summary> 
        public int clicks { get; set; }
        /// <summary>
        /// Counts are non-nullable ints, so a missing value in the import becomes 0.
        /// </summary>
        public int Units_Ordered { get; set; }
        /// <summary>
        /// Percentages and money are non-nullable decimals, so a missing value reads as 0, not as
        /// unknown.
        /// </summary>
        public decimal CPC_Clicks_Percentage { get; set; }
        /// <summary>
        /// Conversions attributed within one day; attributedSales1d is the matching sales amount.
        /// </summary>
        public int attributedConversions1d { get; set; }

        /// <summary>
        /// 实物总单数
        /// </summary> 
        public int physicCount { get; set; }
        /// <summary>
        /// 销售转化率
        /// </summary> 
        public decimal Unit_Session_Percentage { get; set; }

        /// <summary>
        /// 实物销售率
        /// </summary> 
        public decimal Physic_Session_Percentage { get; set; }
        /// <summary>
        /// Sales amount ordered, alongside the attributed advertising sales.
        /// </summary>
        public decimal Ordered_Product_Sales { get; set; }
        public decimal attributedSales1d { get; set; }

        /// <summary>
        /// 实物销售额
        /// </summary> 
        public decimal PhysicSales { get; set; }
        /// <summary>
        /// CPC Sales Percentage
        /// </summary> 
        public decimal CPC_Sales_Percentage { get; set; }
        /// <summary>
        /// cost is advertising spend; CPCAcos relates that spend to attributed sales.
        /// </summary>
        public decimal cost { get; set; }
        public decimal CPCAcos { get; set; }
        /// <summary>
        /// CPC Cost Percentage
        /// </summary> 
        public decimal CPC_Cost_Percentage { get; set; }
        /// <summary>
        /// Total Order Items
        /// </summary> 
        public int Total_Order_Items { get; set; }
        /// <summary>
        /// URL
        /// </summary> 
        public string Url { get; set; }
        /// <summary>
        /// 浏览量
        /// </summary> 
        public int impressions { get; set; }
        /// <summary>
        /// 统计起始日期
        /// </summary> 
        public DateTime ReportDateStart { get; set; }
        /// <summary>
        /// 统计截止日期
        /// </summary> 
        public DateTime ReportDateEnd { get; set; }

        #region Model
        /// <summary>
        /// ID defaults to 0; Remark and Lister are null until set.
        /// </summary>
        private int _id;
        private string _remark;
        // 最后修改人
        private string _lister;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 备注
        /// </summary> 
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 最后修改人
        /// </summary> 
        public string Lister
        {
            get { return _lister; }
            set { _lister = value; }
        }

        #endregion Model
    }
}
