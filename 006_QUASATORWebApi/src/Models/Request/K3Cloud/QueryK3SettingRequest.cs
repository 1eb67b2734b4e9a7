using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.K3Cloud
{
    /// <summary>
    /// 获取K3账号请求参数
    /// </summary>
    public class QueryK3SettingRequest
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long ID { get; set; }
    }
}
