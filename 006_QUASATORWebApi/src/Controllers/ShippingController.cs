using Newtonsoft.Json;
using QUASATOR.Business.Customers;
using QUASATOR.Business.Excel;
using QUASATOR.Business.Sale;
using QUASATOR.Business;
using QUASATOR.Common.Method;
using QUASATOR.Model.AppResult;
using QUASATOR.Model.Bll.RequestModel;
using QUASATOR.Model.Customers;
using QUASATOR.Model.Response;
using QUASATOR.Model.Sale;
using QUASATOR.Model.Sale.Request;
using QUASATOR.Model.Sale.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;
using System.Data.SqlClient;
using QUASATOR.Business.CusStorage;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Controller for shipping actions; it currently exposes no endpoints.
    /// </summary>
    public class ShippingController : BaseController
    {
        
    }
}
