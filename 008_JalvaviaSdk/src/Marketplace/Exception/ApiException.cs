/*
 * Exception built from an unsuccessful API response, keeping the raw body and the whole response
 * for inspection.
 */
using RestSharp;
using Jalvavia.Sdk.Http.Exception; 

namespace Jalvavia.Sdk.Marketplace.Exception
{
    public class ApiException : BaseException
    {        
        public string Details { get; private set; }

        public IRestResponse Response { get; private set; }

        protected ApiException(string message) : base(message)
        {
        }

        /// <summary>
        /// The constructor is protected, so this Factory is the public way to build one.
        /// </summary>
        public static ApiException Factory(IRestResponse restResponse)
        {
            // Status 400 with no ErrorMessage gives "API Error Occured [400 ]", and the body is
            // then appended directly after it.
            var message = $"API Error Occured [{((int)(restResponse.StatusCode)).ToString()} {restResponse.ErrorMessage}]";
            message += restResponse.Content;
            var exception = new ApiException(message)
            {
                Details = restResponse.Content,
                Response = restResponse
            };
            return exception;
        }
    }
}
