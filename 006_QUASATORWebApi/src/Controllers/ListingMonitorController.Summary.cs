using NPOI.SS.Formula.Functions;
using QUASATOR.Business;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using SqlSugar;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// amazone, ebay, jalvavia监控
    /// </summary>
    public partial class ListingMonitorController : BaseController
    {
    }
}
