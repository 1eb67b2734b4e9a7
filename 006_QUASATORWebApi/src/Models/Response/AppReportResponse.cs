/*
 * Response shapes for the app's no-secret login and for an input user ID; AppNoSecretResponse
 * wraps the lower-case code, success and phone number fields in Data.
 */
namespace QUASATOR.WebApi.Models.Response
{
    public class AppNoSecretDataResponse
    {
        public int code { get; set; }

        public bool success { get; set; }

        public string phoneNumber { get; set; }
    }

    public class AppNoSecretResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int MessageCode { get; set; }

        public AppNoSecretDataResponse Data { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string MessageContent { get; set; }
    }

    public class InputUserIDResponse
    {
        public string InputUserID { get; set; }
    }
}
