namespace QUASATOR.Models.StoreManage.Request
{
    /// <summary>
    /// Paging comes from PageBaseModelRequest. Warehouse here matches the response's OutStore
    /// field.
    /// </summary>
    public class AutoCreateFBAShipmentRequest : QUASATOR.Model.PageBaseModelRequest
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int ID
        {
            get; set;
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName
        {
            get; set;
        }

        /// <summary>
        /// 发货仓库
        /// </summary>
        public string Warehouse
        {
            get; set;
        }

        /// <summary>
        /// 任务状态0暂停1启用
        /// </summary>
        public string RunState
        {
            get; set;
        }

        /// <summary>
        /// 任务创建起始时间
        /// </summary>
        public string CreateDateFrom { get; set; }

        /// <summary>
        /// 任务创建结束时间
        /// </summary>
        public string CreateDateTo { get; set; }
    }


    /// <summary>
    /// ID is commented as the updater but holds the task to filter logs by; it is a string here but
    /// an int on the task itself.
    /// </summary>
    public class AutoCreateFBAShipmentLogRequest : QUASATOR.Model.PageBaseModelRequest
    {
        /// <summary>
        /// 更新人
        /// </summary>
        public string ID
        {
            get; set;
        }

        /// <summary>
        /// 更新任务状态
        /// </summary>
        public string TargetState { get; set; }

        /// <summary>
        /// 操作日期起
        /// </summary>
        public string OperatingTimeFrom { get; set; }

        /// <summary>
        /// 操作日期止
        /// </summary>
        public string OperatingTimeTo { get; set; }
    }


}
