/*
 * Exposes a GET action that fetches a Jalvavia access token for a client id and secret and returns
 * it in the envelope.
 */
using QUASATOR.Business.Jalvavia;
using QUASATOR.WebApi.Models;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Jalvavia
{
    [RoutePrefix("api/JalvaviaTest")]
    [AllowAnonymous]
    public class JalvaviaTestController : BaseController
    {
        /// <summary>
        /// 获取token
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        [HttpGet]
        public async System.Threading.Tasks.Task<IHttpActionResult> GetAccesToken(string clientId, string clientSecret)
        {
            var response = new ReturnResponse<string>();
            // The class is AllowAnonymous, yet this action still needs a valid token and throws
            // without one.
            var user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new Common.Method.TokenException("");

            var result = await new JalvaviaAccountsBussiness(user).GetAccessTokenInfo(clientId, clientSecret);

            // The token goes into MessageContent and the result code into MessageCode, leaving
            // Data unset.
            response.MessageContent = result.Data.AccessToken;
            response.MessageCode = result.Code;

            return response.GetResponse();
        }

    }
}
