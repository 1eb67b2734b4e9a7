using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.Listing
{
    /// <summary>
    /// 创建或者编辑 listing 违禁词-不允许词-侵权/品牌词库
    /// </summary>
    public class ListingProductBlackRequest : BaseRequest
    {
        /// <summary>
        /// 违禁级别
        /// </summary>
        public List<string> Prohibit { get; set; }

        /// <summary>
        /// 词库
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
