/*
 * Declares an empty Web API controller on BaseController; it exposes no actions and keeps no
 * state.
 */
using QUASATOR.Business.Purchase;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class PublishController : BaseController
    {
    }
}
