using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Web.Http;
using static QUASATOR.Model.FinanceReport.Response.AmazonFinanceReportResponse;

namespace QUASATOR.WebApi.Controllers
{
    public class FinancialController : BaseController
    {

    }
}
