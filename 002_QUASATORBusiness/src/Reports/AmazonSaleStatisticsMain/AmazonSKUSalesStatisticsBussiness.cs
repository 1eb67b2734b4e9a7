/*
 * Sets up the inherited token in two ways: the parameterless constructor points its connection
 * string at MainDBConn, while the other constructor uses a token supplied by the caller.
 */
using QUASATOR.Business;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    public partial class AmazonSKUSalesStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public AmazonSKUSalesStatisticsBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }


        /// <summary>
        /// 有参构造函数，初始化Token
        /// </summary>
        /// <param name="token"></param>
        public AmazonSKUSalesStatisticsBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            // The whole token is replaced, so the connection string comes from the caller rather
            // than from MainDBConn.
            this.tokenResponse = token;
        }

    }
}
