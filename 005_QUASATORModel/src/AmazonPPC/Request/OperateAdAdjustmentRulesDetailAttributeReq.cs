using QUASATOR.Model.Enum;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 批量操作调价规则详情角色(包含广告活动，关键词，搜索词等)
    /// </summary>
    public class OperateAdAdjustmentRulesDetailAttributeReq: BussinessBaseRequest
    {
        /// <summary>
        /// 操作类型
        /// 1恢复 2暂停 3删除 4开关
        /// </summary>
        public BaseOperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 调价规则ID集合
        /// </summary>
        public List<string> RuleDetailIDList { get; set; }
    }
}
