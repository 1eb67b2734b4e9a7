namespace QUASATOR.Model
{
    /// <summary>
    /// Returned to the client. RecordID lets a later call ask about the same sign-in attempt.
    /// </summary>
    public class Qrcode
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 二维码图片
        /// </summary>
        public string qrcodeurl { get; set; }
        /// <summary>
        /// 记录唯一号
        /// </summary>
        public string RecordID { get; set; }
    }
}
