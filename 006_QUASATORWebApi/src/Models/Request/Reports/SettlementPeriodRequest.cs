/*
 * Paged settlement period request that has only the inherited paging fields.
 */
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 账单期次
    /// </summary>
    public class SettlementPeriodRequest : PageBaseRequest
    {
        public SettlementPeriodRequest() { }
    }
}
