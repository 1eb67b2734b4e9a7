using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.App.Mail
{
    /// <summary>
    /// app 邮件列表细切  起因是将文件夹ID直接传到邮件ID下面，造成现实的数据无法清理，这里将传值重新到BoxID里面
    /// 避免不同版本造成人工维护成本的问题
    /// </summary>
    public class AppOperateMailBoxRequest : AppBaseRequest
    {
        /// <summary>
        /// 邮件ID
        /// </summary>
        [Required(ErrorMessage = "邮件ID不能为空!")]
        public string ID { get; set; }

        /// <summary>
        /// 目录ID
        /// </summary>
        [Required(ErrorMessage = "目录ID不能为空!")]
        public int BoxID { get; set; }
    }
}
