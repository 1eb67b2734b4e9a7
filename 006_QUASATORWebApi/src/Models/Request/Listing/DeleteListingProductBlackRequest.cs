/*
 * Lists the keys of the prohibited-word entries to delete.
 */
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.Listing
{
    /// <summary>
    /// 删除 listing 违禁词-不允许词-侵权/品牌词库
    /// </summary>
    public class DeleteListingProductBlackRequest : BaseRequest
    {
        /// <summary>
        /// No attribute requires this list, so it may be null or empty.
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
    }
}
