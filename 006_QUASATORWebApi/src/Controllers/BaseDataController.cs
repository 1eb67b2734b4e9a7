/*
 * Serves purchase cost base data under api/web/basedata through a paged list and an Excel export,
 * each gated by ModulePrivilegeAuthorize with its own module ID. Both actions derive the same
 * report window from MonthOfStatistics and add it, with the product and input-date filters, to a
 * parameter dictionary. That dictionary goes to a BizProductItemCostBussiness built from the
 * caller's token. The export renames the columns to Chinese headers with TableConvert before
 * NPOIHelper turns the table into a stream.
 */
using QUASATOR.Business.BaseData;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// 基础数据
    /// </summary>
    [RoutePrefix("api/web/basedata")]
    public class BaseDataController : BaseController
    {
        /// <summary>
        /// 采购成本列表页
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("querybizproductitemcostlist")]
        [ModulePrivilegeAuthorize(ModulesID = "101401")]
        [HttpPost]
        public IHttpActionResult GetBizProductItemCostList(BizProductItemCostRequest request)
        {
            ReturnResponse<DataListResponse<BizProductItemCostResponse>> returnResponse = new ReturnResponse<DataListResponse<BizProductItemCostResponse>>();
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }
            // Defaults to the first day of the current month; because it is built from
            // DateTime.Now rather than its Date, it keeps the current time of day.
            DateTime firstDate = DateTime.Now.AddDays(1 - DateTime.Now.Day);
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.MonthOfStatistics)))
            {
                DateTime mounthDate = Convert.ToDateTime(StringHelper.NullToString(request.MonthOfStatistics));
                // A month later than today is ignored and the default is kept. Otherwise the
                // parsed value is used as given, so a mid-month value starts the window on that
                // day rather than the 1st. Convert.ToDateTime throws on text it cannot parse.
                firstDate = mounthDate > DateTime.Now.Date ? firstDate : Convert.ToDateTime(StringHelper.NullToString(request.MonthOfStatistics));
            }

            // The window ends on the last day of firstDate's month unless that day is after today,
            // in which case it ends two days before today. Example: for the current month the end
            // is today minus 2. For a past month given as its first day, AddMonths(1).AddDays(-1)
            // lands on that month's last day, such as the 30th of a 30-day month.
            DateTime lastDate = firstDate.AddMonths(1).AddDays(-1) > DateTime.Now.Date
                                ? (DateTime.Now.Date.AddDays(-2))
                                : (firstDate.AddMonths(1).AddDays(-1));
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("PageSize", request.PageSize);
            parameters.Add("PageIndex", request.PageNum);
            parameters.Add("ProductCode", StringHelper.NullToString(request.ProductCode));
            parameters.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
            parameters.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            parameters.Add("ReportStartDate", firstDate);
            parameters.Add("ReportEndDate", lastDate);

            string sortfield = request.SortField;
            string sorttype = request.SortType;
            // Only an identifier with at most one dotted prefix can enter the sort clause;
            // anything else is replaced by InputDateTime. The sort type falls back to desc unless
            // it is asc or desc in any case.
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                sortfield = "InputDateTime";
            }
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sorttype, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sorttype = "desc";
            }
            parameters.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            DataListResponse<BizProductItemCostResponse> dlist = new BizProductItemCostBussiness(token).GetBizProductItemCostList(parameters);

            //转换类型
            returnResponse.Data = new DataListResponse<BizProductItemCostResponse>();
            returnResponse.Data.Total = dlist.Total;
            returnResponse.Data.List = dlist.List;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 导出成本
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportBizProductItemCost")]
        [ModulePrivilegeAuthorize(ModulesID = "101404")]
        [HttpPost]
        public HttpResponseMessage ExportBizProductItemCost(BizProductItemCostRequest request)
        {
            ReturnResponse<DataListResponse<BizProductItemCostResponse>> returnResponse = new ReturnResponse<DataListResponse<BizProductItemCostResponse>>();
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            DateTime firstDate = DateTime.Now.AddDays(1 - DateTime.Now.Day);
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.MonthOfStatistics)))
            {
                DateTime mounthDate = Convert.ToDateTime(StringHelper.NullToString(request.MonthOfStatistics));
                firstDate = mounthDate > DateTime.Now.Date ? firstDate : Convert.ToDateTime(StringHelper.NullToString(request.MonthOfStatistics));
            }

            DateTime lastDate = firstDate.AddMonths(1).AddDays(-1) > DateTime.Now.Date
                                ? (DateTime.Now.Date.AddDays(-2))
                                : (firstDate.AddMonths(1).AddDays(-1));
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("ProductCode", StringHelper.NullToString(request.ProductCode));
            parameters.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
            parameters.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            parameters.Add("ReportStartDate", firstDate);
            parameters.Add("ReportEndDate", lastDate);
            // The export always sorts by InputDateTime descending and adds no PageSize or
            // PageIndex keys to the dictionary.
            parameters.Add("DataSort", string.Format(" {0} {1} ", "InputDateTime", "desc"));
            var dvgrj = new BizProductItemCostBussiness(token).ExportBizProductItemCostList(parameters);
            // The renames are made in place on the returned table, so the table handed to
            // ExcelStream carries the Chinese column names.
            TableConvert(dvgrj);

            DateTime DT = DateTime.Now;
            // The name is year-month-day_hour_minute_ with unpadded parts, then the same moment as
            // yyyyMMddHHmm, then the seconds unpadded, read again from DateTime.Now rather than
            // from DT.
            string fileName = "BizProductItemcost(ERP)_" + DT.Year + "-" + DT.Month + "-" + DT.Day + "_" + DT.Hour + "_" + DT.Minute + "_" + DT.ToString("yyyyMMddHHmm") + DateTime.Now.Second + ".xls";
            try
            {
                stream = NPOIHelper.ExcelStream(dvgrj, "Sheet1", true);
            }
            catch (Exception ex)
            {
                // A failure while building the spreadsheet returns HTTP 500 with the exception
                // message instead of letting the exception propagate.
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Lists Content-Disposition in Access-Control-Expose-Headers so browser script on
            // another origin can read the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 列名转换
        /// </summary>
        /// <param name="table"></param>
        private void TableConvert(DataTable table)
        {
            // All seven of these columns must be present: Columns[name] returns null for a missing
            // name, and setting ColumnName on null throws a NullReferenceException.
            table.Columns["ProductCode"].ColumnName = "产品编码";
            table.Columns["BuyPrice"].ColumnName = "销售价";
            table.Columns["PurchasePriceRMB"].ColumnName = "采购价(RMB)";
            table.Columns["OtherCost"].ColumnName = "其他成本";
            table.Columns["ReportStartDate"].ColumnName = "报表开始日期";
            table.Columns["ReportEndDate"].ColumnName = "报表结束日期";
            table.Columns["InputDateTime"].ColumnName = "添加时间";

            // The num column is optional; it is removed when the table has it, so it never reaches
            // the export.
            if (table.Columns.Contains("num"))
            {
                table.Columns.Remove("num");
            }
        }
    }
}
