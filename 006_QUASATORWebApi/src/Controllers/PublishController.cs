using QUASATOR.Business.ElasticSearch;
using QUASATOR.Business.Logistics;
using QUASATOR.Business.Purchase;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.AppResult;
using QUASATOR.Model.ElasticSearch;
using QUASATOR.Model.Logistics;
using QUASATOR.Model.Logistics.Request;
using QUASATOR.Model.Logistics.Response;
using QUASATOR.Model.Privilege.RequestBase;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Request.Logistics;
using QUASATOR.Model.RequestBase;
using QUASATOR.Model.Response;
using QUASATOR.Model.Sap.Response;
using QUASATOR.Model.Sys;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Controller for publish actions; it currently exposes no endpoints.
    /// </summary>
    public class PublishController : BaseController
    {
    }
}
