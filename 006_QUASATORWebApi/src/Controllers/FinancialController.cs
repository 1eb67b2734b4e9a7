using QUASATOR.Business.FinanceReport;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.FinanceReport.Request;
using QUASATOR.Model.FinanceReport.Response;
using QUASATOR.Model.PurchaseOrder.Request;
using QUASATOR.Model.PurchaseOrder.Response;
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
