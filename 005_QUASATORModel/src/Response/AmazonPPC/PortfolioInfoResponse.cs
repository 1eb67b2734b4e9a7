using System;

namespace QUASATOR.Model.Response.AmazonPPC
{
    /// <summary>
    /// 广告组合信息
    /// </summary>
    public class PortfolioInfoResponse : QUASATOR.Model.AmazonPPC.Response.ProfileIdResponse
    {
        /// <summary>
        /// 广告组合ID
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// 广告组合名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 状态[enum]
        /// [ ENABLED*, PAUSED, ENDED ]
        /// </summary>
        public string ServingStatus { get; set; }

        /// <summary>
        /// Amount is a string here, while AddPortfolioInfoReq sends a decimal, so parse it when
        /// converting.
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// Policy holds the same budget policy values as the request's Policy.
        /// </summary>
        public string Policy { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }


        public Nullable<DateTime> EndDate { get; set; }
    }
}
