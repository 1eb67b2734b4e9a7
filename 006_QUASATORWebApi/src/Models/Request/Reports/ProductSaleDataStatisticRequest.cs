using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 产品销售数据统计报表
    /// </summary>
    public class ProductSaleDataStatisticRequest: PageBaseRequest
    {
        /// <summary>
        /// 站点账户
        /// </summary>
        public List<string> MarketPlaceNameList { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 父ASIN
        /// </summary>
        public string PASIN { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品中文名
        /// </summary>
        public string ProductCName { get; set; }

        /// <summary>
        /// 品名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 标记
        /// </summary>
        public List<string> FlagCodes { get; set; }

        /// <summary>
        /// 开发员ID
        /// </summary>
        public List<string> devpValue { get; set; }

        /// <summary>
        /// 刊登人ID
        /// </summary>
        public List<string> listerValue { get; set; }

        /// <summary>
        ///  品牌
        /// </summary>
        public string ProductBrand { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public List<string> ProductType { get; set; }


        /// <summary>
        /// 发货属性
        /// </summary>
        public string Fulfillment { get; set; }

        /// <summary>
        /// 是否汇总
        /// </summary>
        public bool IsSum { get; set; }


        /// <summary>
        /// 是否包括Pending的报告
        /// </summary>
        public bool IncludePending { get; set; }

        /// <summary>
        /// 是否包括Refunded的订单
        /// </summary>
        public bool IncludeRefunded { get; set; }

        /// <summary>
        /// 天统计(day)或月统计(month)
        /// </summary>
        public string DayOrMonth { get; set; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { get; set; }

        /// <summary>
        /// 输入开始搜索时间
        /// </summary>
        public string InputDateFrom { get; set; }
        /// <summary>
        /// 输入结束搜索时间
        /// </summary>
        public string InputDateTo { get; set; }
    }
}
