using QUASATOR.Model.AmazonPPC.APIEntity.Response;

namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// PortfoliosResponse
    /// </summary>
    public class PortfoliosResponse : APIResponseBase
    {
        /// <summary>
        /// 组合Id
        /// </summary>
        public long portfolioId { get; set; }

    }
}
