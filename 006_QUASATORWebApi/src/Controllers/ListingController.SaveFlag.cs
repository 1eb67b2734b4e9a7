/*
 * Handles a POST that renames a flag for the caller. It resolves the request token to a session,
 * throws a token exception when none is found, and passes the flag code, name and user ID to the
 * flag business layer. The status it gets back becomes message code 2000 or 2001.
 */
using QUASATOR.Business.Listing;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Routing;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        private static string ProjectName = "Listing/ListingController/";



        /// <summary>
        /// 保存的标识
        /// </summary>
        [Route("SaveFlag")]
        [HttpPost]
        public IHttpActionResult SaveFlag(UpdateFlagNameRequest request)
        {
            var response = new ReturnResponse<long>();

            var tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if(tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }

            var res = new FlagBussiness(tokenResponse).UpdateFlagName(request.FlagCode, QUASATOR.Common.StringHelper.NullToString(request.FlagName), tokenResponse.UserID);
            // A failed update returns 2001 with the business layer's own message text. The long
            // Data payload is left unset in both branches.
            if (!res.Status)
            {
                response.MessageCode = 2001;
                response.MessageContent = res.Msg;
            }
            else
            {
                response.MessageCode = 2000;
                response.MessageContent = "保存成功";
            }
            return response.GetResponse();
        }

    }
}
