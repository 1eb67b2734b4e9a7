/*
 * Paged request for the custom transaction import list, with no filters beyond the inherited
 * paging fields.
 */
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 自定义交易导入列表
    /// </summary>
    public class QueryAmazonCustomTransactionImportListRequest : PageBaseRequest
    {
        public QueryAmazonCustomTransactionImportListRequest() { }
    }
}
