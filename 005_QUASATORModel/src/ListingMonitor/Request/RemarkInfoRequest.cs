using System;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 保存/修改备注信息
    /// </summary>
    public class RemarkInfoRequest
    {
        /// <summary>
        /// key值记录您当前需要备注的那一条数据的主键
        /// </summary>
        public string KeyValue { get; set; }

        /// <summary>
        /// Type值区分您当前在哪个界面操作修改/备注
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; }
    }
}
