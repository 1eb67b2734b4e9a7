/*
 * Four string fields, ticket, sceneId, openid and unionid, that start as null and have no checks.
 */
namespace QUASATOR.Model
{
    //获取微信二维码参数
    public class wx_Qrcode
    {
        public string ticket { get; set; }
        public string sceneId { get; set; }
        public string openid { get; set; }
        public string unionid { get; set; }
    }
}
