using QUASATOR.Model.Enum.AmazonPPC.TimeRules;
using QUASATOR.Model.Enum;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 批量操作时间调价规则
    /// </summary>
    public class OperateTimeAdjustmentRulesAttributeReq :BussinessBaseRequest
    {
        /// <summary>
        /// 时间调价规则性质
        /// </summary>
		public OperateRulesAttributeEnum operateRulesAttribute { get; set; }

        /// <summary>
        /// 调价规则ID集合
        /// </summary>
        public List<string> RuleIDList { get; set; }
    }
}
