namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// FBA补货计划 响应模型
    /// </summary>
    public class SearchFBAPrePlanResponse : FBAPrePlan
    {

        /// <summary>
        /// 货件编码
        /// </summary>
        public string ShipmentIDs { get; set; }
        /// <summary>
        /// 子单
        /// </summary>
        public int ChildCount { get; set; }
        /// <summary>
        /// 更改或缺货子单
        /// </summary>
        public int ChaCount { get; set; }

    }
}
