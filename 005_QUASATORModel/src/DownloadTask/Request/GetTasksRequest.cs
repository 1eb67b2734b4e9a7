namespace QUASATOR.Model.DownloadTask.Request
{
    /// <summary>
    /// 查找任务请求对象
    /// </summary>
    public class GetTasksRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 任务类型
        /// </summary>
        public string TaskType { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// 任务状态;0初始化，1处理中，2成功，3失败
        /// </summary>
        public string TaskStatus { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>
        public string AddUser { get; set; }

        /// <summary>
        /// 添加时间起始
        /// </summary>
        public string AddTimeFrom { get; set; }

        /// <summary>
        /// 添加时间截至
        /// </summary>
        public string AddTimeTo { get; set; }

        /// <summary>
        /// 完成时间起始
        /// </summary>
        public string CompleteTimeFrom { get; set; }

        /// <summary>
        /// 完成时间截至
        /// </summary>
        public string CompleteTimeTo { get; set; }

        /// <summary>
        /// 是否有返回文件
        /// 导出类执行完成导出数据返回True，工具类执行完返回导出文件返回False
        /// </summary>
        public bool? HasReturnFile { get; set; }
    }
}
