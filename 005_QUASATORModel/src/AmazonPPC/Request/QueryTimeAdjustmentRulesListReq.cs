using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Time-adjustment rule list filter. ActionType must be "ReCover" when cancelling rule
    /// execution.
    /// </summary>
    public class QueryTimeAdjustmentRulesListReq : AdvertPageBaseReq
    {
        /// <summary>
        /// 规则ID
        /// </summary>
        public string RuleID { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public AdverRulesTypeEnum RulesType { get; set; }
        /// <summary>
        /// 类型搜索值
        /// </summary>
        public string RulesTypeSearchText { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        public string RulesName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public StatusEnum Status { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// User who last changed the rule, next to InputUserID, the creator.
        /// </summary>
        public string LastUserID { get; set; }
        /// <summary>
        /// 操作类型（ 取消规则接口执行，该字段必传ReCover）
        /// </summary>
        public string ActionType { get; set; }
    }
}
