/*
 * Two POST endpoints for scheduled Amazon listings: one deletes the selected rows, and the other
 * returns the details for a single ID. Both resolve the caller's token first and throw a token
 * exception when it is missing. Each then builds a ListingBussiness with that token and wraps the
 * result in a ReturnResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        [Route("DelAmazonListingScheduledList")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30150404")]
        public IHttpActionResult DelAmazonListingScheduledList(DelAmazonAddNewProductRequest request)
        {
            ReturnResponse<long> rr = new ReturnResponse<long>();
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }
            // A null or empty selection is rejected with a parameter-error code before any
            // conversion or business call.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                rr.MessageCode = (int)ReturnCode.TheParameterIsWrong;
                return rr.GetResponse();
            }
            // Keys go through Convert.ToInt32, so a non-numeric key throws instead of being
            // skipped; for example, "12" becomes 12.
            List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            // The user ID and client host address are passed along with the IDs, and the returned
            // row count decides the outcome.
            int effectRow = new ListingBussiness(token).DelAmazonListingScheduledList(ids, token.UserID, System.Web.HttpContext.Current.Request.UserHostAddress);
            // Zero affected rows, such as IDs that match nothing, is reported as a parameter error
            // with a failure message.
            if (effectRow > 0)
            {
                rr.MessageCode = (int)ReturnCode.Success;
            }
            else
            {
                rr.MessageCode = (int)ReturnCode.TheParameterIsWrong;
                rr.MessageContent = "删除失败";
            }
            return rr.GetResponse();
        }

        [Route("QueryAmazonListingScheduledInfo")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30100101")]
        public IHttpActionResult QueryAmazonListingScheduledInfo(Dictionary<string, string> dic)
        {
            ReturnResponse<QUASATOR.Model.Listing.Response.AmazonAddNewProductInfoResponse> rr = new ReturnResponse<QUASATOR.Model.Listing.Response.AmazonAddNewProductInfoResponse>();

            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // The "ID" entry must exist, because the dictionary indexer throws
            // KeyNotFoundException when it is missing, and a non-numeric value fails in
            // Convert.ToInt32.
            var re = new ListingBussiness(token).QueryAmazonListingScheduledInfo(Convert.ToInt32(dic["ID"]));

            rr.Data = re;

            return rr.GetResponse();
        }
    }
}
