namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics
{
    /// <summary>
    /// 报表详情页接受的参数
    /// </summary>
    public class DetailPageInputDto : InputDto
    {
        /// <summary>
        /// 行列统计字段名名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// 报表点击搜索的内容
        /// </summary>
        public string DataClickSearchContent { get; set; }
        /// <summary>
        /// 是否为统计信息列
        /// </summary>
        public bool IsDetailRow { get; set; }
        /// <summary>
        /// 是否为统计特殊列
        /// </summary>
        public bool IsSumRow { get; set; }
    }
}
