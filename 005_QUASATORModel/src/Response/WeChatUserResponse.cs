// 必须加载以下命名空间
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 老板的WeChatID
    /// </summary>
    public class WeChatUserResponse 
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

    }
}
