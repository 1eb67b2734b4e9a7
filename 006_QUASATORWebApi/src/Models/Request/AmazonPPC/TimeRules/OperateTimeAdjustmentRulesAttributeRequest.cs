using QUASATOR.Model.Enum.AmazonPPC.TimeRules;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC.TimeRules
{
    /// <summary>
    /// 操作规则属性实体
    /// </summary>
    public class OperateTimeAdjustmentRulesAttributeRequest : BaseRequest
    {
        /// <summary>
        /// 操作规则属性类型
        /// </summary>
        public OperateRulesAttributeEnum operateRulesAttribute { get; set; }

        /// <summary>
        /// 规则ID集合
        /// </summary>
        public List<string>  RuleIDList { get; set; }
    }
}
