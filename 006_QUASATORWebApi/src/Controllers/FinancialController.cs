/*
 * Declares a controller with no actions, so it has only what BaseController provides: the
 * VerifyRequest filter and the shared helpers.
 */
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class FinancialController : BaseController
    {

    }
}
