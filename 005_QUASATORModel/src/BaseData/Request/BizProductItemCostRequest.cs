using System.Collections.Generic;

// 必须加载以下命名空间

namespace QUASATOR.Model.BaseData.Request
{
    /// <summary>
    /// 产品档案信息
    /// </summary>
    public class BizProductItemCostRequest : PageBaseModelRequest
    {
        /// <summary>
        /// Product code filter; paging is inherited.
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 审核开始日期
        /// </summary>
        public string InputDateFrom { get; set; }
        /// <summary>
        /// 审核结束日期
        /// </summary>
        public string InputDateTo { get; set; }
        /// <summary>
        /// 勾选的记录
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
        /// <summary>
        /// 统计月份
        /// </summary>
        public string MonthOfStatistics { get; set; }
    }
}
