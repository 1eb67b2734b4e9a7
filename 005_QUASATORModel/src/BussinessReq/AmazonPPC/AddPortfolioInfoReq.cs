using QUASATOR.Model.Enum.App;
using System;

namespace QUASATOR.Model.BussinessReq.AmazonPPC
{
    /// <summary>
    /// 创建广告组合
    /// </summary>
    public class AddPortfolioInfoReq
    {
        /// <summary>
        /// The advertising profile the new portfolio is created under.
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// 广告组合ID
        /// </summary>
        public long? PortfolioId { get; set; }

        /// <summary>
        /// 广告组合名
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 预算策略[enum]
        /// [ monthly*, daily ]
        /// </summary>
        public string Policy { get; set; }

        /// <summary>
        /// 预算金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }

        /// <summary>
        /// Nullable like StartDate, so either date can be left unset. Amount is not nullable and
        /// reads 0 when omitted.
        /// </summary>
        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public OperPlatformTypeEnum platformType { get; set; }
    }
}
