using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 请求-亚马逊自定义资金交易导出
    /// </summary>
    public class AmazonCustomTransactionExportRequest: PageBaseRequest
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public string RecordID { get; set; }
    }
}
