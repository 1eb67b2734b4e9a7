using QUASATOR.Model.Enum;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC.TimeRules
{
    /// <summary>
    /// 操作分时规则明细实体
    /// </summary>
    public class OperateAdAdjustmentRulesDetailAttributeRequest : BaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public BaseOperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 规则ID集合
        /// </summary>
        public List<string> RuleDetailIDList { get; set; }
    }
}
