/*
 * Shapes JSON error and authorization replies. ErrorInfo holds one error with a description,
 * ResponseErrors holds a list of code, message and details entries, and
 * GetAuthorizationCodeResponse holds a payload with the authorization code plus any errors.
 * Property names are lowercase, like the JSON members they bind to.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.SystemManage.Response
{
    public class ErrorInfo
    {
        public string error_description { set; get; }
        public string error { set; get; }
    }

   
    public class ResponseErrors
    {
        public List<ResponseErrorInfo> errors { set; get; }
    }
    public class ResponseErrorInfo
    {
        public string code { set; get; }

        public string message { set; get; }

        public string details { set; get; }
    }

    public class GetAuthorizationCodeResponse
    {
        public GetAuthorizationCodeResponseInfo payload { get; set; }

        public List<ResponseErrorInfo> errors { get; set; }
    
    }

    public class GetAuthorizationCodeResponseInfo
    {
        public string authorizationCode { set; get; }
    }
}
