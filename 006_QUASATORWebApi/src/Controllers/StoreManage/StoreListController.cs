/*
 * Declares StoreListController, derived from BaseController, with an empty body, so it adds no
 * actions beyond what it inherits.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Excel;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using QUASATOR.Common.Method;
using QUASATOR.Business;

namespace QUASATOR.WebApi.Controllers.StoreManage
{
    public class StoreListController : BaseController
    {

    }
}
