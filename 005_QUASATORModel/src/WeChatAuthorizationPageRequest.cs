/*
 * Request body that holds only a RecordID string and applies no checks.
 */
namespace QUASATOR.Model
{
   public class WeChatAuthorizationPageRequest
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
    }
}
