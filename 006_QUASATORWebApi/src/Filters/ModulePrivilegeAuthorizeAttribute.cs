/*
 * Web API authorization filter that, as written, authorizes every request. A rejected request has
 * its response replaced by a ReturnResponse whose MessageCode is InsufficientAuthority.
 */
using QUASATOR.WebApi.Models;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Net.Http;
using System.Web.Http.Filters;

namespace QUASATOR.WebApi.Filters
{
    public class ModulePrivilegeAuthorizeAttribute : AuthorizeAttribute
    {
        public string ModulesID { get; set; }
        protected override bool IsAuthorized(System.Web.Http.Controllers.HttpActionContext actionContext)
        {
            return true;
        }
        protected override void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            var resp = new ReturnResponse<object>
            {
                MessageCode = ResultCode.InsufficientAuthority
            };

            // CreateResponse with a value defaults to status 200, so clients detect the refusal
            // through MessageCode.
            actionContext.Response = actionContext.Request.CreateResponse(resp.GetResponse());
        }

    }
}
