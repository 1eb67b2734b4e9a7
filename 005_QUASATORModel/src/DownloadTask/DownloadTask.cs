using System;

namespace QUASATOR.Model.DownloadTask
{
    /// <summary>
    /// a_download_task
    /// </summary>
    public class DownloadTask
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskID { get; set; }

        /// <summary>
        /// 任务类型;
        /// ExportFBABalance导出F库存可用和B出货
        /// ExportStockwarningrulesModel导出预警规则
        /// AmazonListingExport导出Amazon listing
        /// AmazonOrderExport导出Amazon Order
        /// ExportPickingModel导出捡货单
        /// ExportExpressModel导出快递单
        /// ExportReplenishmentModel导出调拨补货单
        /// </summary>
        public string TaskType { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName { get; set; }

        /// <summary>
        /// 任务限定条件，Json格式
        /// </summary>
        public string TaskCondition { get; set; }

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
        /// 添加时间
        /// </summary>
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime? CompleteTime { get; set; }

        /// <summary>
        /// 是否已通知用户
        /// </summary>
        public bool IsNoticed { get; set; }

        /// <summary>
        /// 通知时间
        /// </summary>
        public DateTime? NoticeTime { get; set; }

        /// <summary>
        /// 成功失败描述
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 下载文件URL
        /// </summary>
        public string FileUrl { get; set; }

        /// <summary>
        /// 是否有返回文件
        /// 导出类执行完成导出数据返回True，工具类执行完返回导出文件返回False
        /// </summary>
        public bool HasReturnFile { get; set; }
    }
}
