using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    ///     分数指标评级请求
    /// </summary>
   public class Amazon_ScoreIndexAdjustRequest: PageBaseRequest
    {
        /// <summary>
        /// 评分值
        /// </summary>
        public decimal RatingStartValue { get; set; }

        /// <summary>
        /// 操作费用值
        /// </summary>
        public decimal OperateFeeValue { get; set; }
    }
}
