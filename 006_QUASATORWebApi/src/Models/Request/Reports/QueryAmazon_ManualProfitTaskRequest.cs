/*
 * Paged task list request that adds nothing to the inherited paging fields.
 */
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 任务管理列表
    /// </summary>
    public class QueryAmazon_ManualProfitTaskRequest : PageBaseRequest
    {
        public QueryAmazon_ManualProfitTaskRequest() { }
    }
}
