using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.Listing
{
    /// <summary>
    /// 查询 listing 违禁词-不允许词-侵权/品牌词库
    /// </summary>
    public class QueryListingProductBlackRequest : ListingPageBaseRequest
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 创建开始时间
        /// </summary>
        public string CreationDateFrom { get; set; }

        /// <summary>
        /// 创建结束时间
        /// </summary>
        public string CreationDateTo { get; set; }

        /// <summary>
        /// 违禁级别
        /// </summary>
        public List<string> Prohibit { get; set; }
    }
}
