using System.Collections.Generic;
using QUASATOR.Model.Enum;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    ///     FBA即时销售统计报表
    /// </summary>
    public class AmazonFBAImmediateSalesReportRequest : PageBaseRequest
    {
        /// <summary>
        ///     站点账户
        /// </summary>
        public List<string> MarketPlaceNameList { get; set; }

        /// <summary>
        ///     ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        ///     父ASIN
        /// </summary>
        public string PASIN { get; set; }

        /// <summary>
        ///     SKU
        /// </summary>
        public string Sku { get; set; }

        /// <summary>
        ///     产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        ///     产品中文名
        /// </summary>
        public string ProductCName { get; set; }

        /// <summary>
        ///     品名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        ///     刊登人
        /// </summary>
        public List<string> Listers { get; set; }

        /// <summary>
        ///     标记
        /// </summary>
        public List<string> FlagCodes { get; set; }

        /// <summary>
        ///     产品类型(新品,正常)
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        ///     产品类型(FBA/FBM)
        /// </summary>
        public string Fulfillment { get; set; }

        /// <summary>
        ///     搜索类型
        /// </summary>
        public string SearchType { get; set; }

        /// <summary>
        ///     是否汇总
        /// </summary>
        public bool IsSum { get; set; }
    }
}
