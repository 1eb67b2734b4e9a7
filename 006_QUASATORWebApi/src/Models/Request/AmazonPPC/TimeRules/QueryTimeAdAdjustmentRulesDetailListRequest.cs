using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC.TimeRules
{
    /// <summary>
    /// 分时调整规则明细列表查询
    /// </summary>
    public class QueryTimeAdAdjustmentRulesDetailListRequest : AdvertPageBaseRequest
    {
        /// <summary>
        /// 规则id
        /// </summary>
        [Required(ErrorMessage = "规则id不能为空")]
        public string RuleID { get; set; }
    }
}
