/*
 * Carries a review's integer ID and a free-text ReviewName used for order matching.
 */
namespace QUASATOR.Model.CRM.Request
{
    public class matchOrderRequest
    {
        public int ReviewID { get; set; }

        /// <summary>
        /// 搜索评论ID 或者手动输入用户名
        /// </summary>
        public string ReviewName { get; set; }
    }
}
