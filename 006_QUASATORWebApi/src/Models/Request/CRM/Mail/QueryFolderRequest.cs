using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 获取文件夹列表
    /// </summary>
    public class QueryFolderRequest : BaseRequest
    {
        /// <summary>
        /// 查询类型
        /// 1:只显示常用文件夹
        /// 2:只显示自定义文件夹
        /// 3:只显示系统文件夹
        /// 0:查询所有文件夹
        /// </summary>
        public int QueryType { get; set; }
    }
}
