namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 邮箱存档
    /// </summary>
    public class QueryMailBoxRequest:BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
    }
}
