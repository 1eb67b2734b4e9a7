namespace QUASATOR.Model.DownloadTask.Request
{
    /// <summary>
    /// 创建任务请求对象
    /// </summary>
    public class CreateTaskRequest
    {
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
        /// 是否有返回文件
        /// 导出类执行完成导出数据返回True，工具类执行完返回导出文件返回False
        /// </summary>
        public bool HasReturnFile { get; set; }
    }
}
