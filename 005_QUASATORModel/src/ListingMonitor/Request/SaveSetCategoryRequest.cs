using System;
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// Applies one category name to every ID in list_ID. DataType says which monitor table the IDs
    /// belong to.
    /// </summary>
    public class SaveSetCategoryRequest
    {
        /// <summary>
        /// 分类名称
        /// </summary>
        public string SetCategoryName { get; set; }

        /// <summary>
        /// ID列表
        /// </summary>
        public List<int> list_ID { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public QUASATOR.Model.Enum.ListingMonitorType DataType { get; set; }
    }
}
