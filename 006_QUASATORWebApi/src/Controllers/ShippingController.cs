/*
 * Declares a Web API controller on BaseController with no actions, fields or routes.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;
using System.Data.SqlClient;

namespace QUASATOR.WebApi.Controllers
{
    public class ShippingController : BaseController
    {
        
    }
}
