/*
 * Serves purchase vendor statistics: a summary list and export across vendors, and a per-product
 * list and export for one vendor. Every action resolves the user from the request token, then runs
 * a validator that both checks and rewrites the date range in place, appending a start-of-day time
 * to InputDateFrom and an end-of-day time to InputDateTo. The rewritten request goes to
 * PurchaseVendorBussiness. Its paged result is copied into a DataResponse, or its DataTable
 * becomes an .xls stream through NPOIHelper returned as a download.
 */
using QUASATOR.Business.Reports.PurchaseReport;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Reports.PurchaseReport
{
    /// <summary>
    /// The four actions share one module privilege, so access to the list also grants the exports
    /// and the detail views.
    /// </summary>
    [RoutePrefix("api/Reports/PurchaseVendor")]
    public class PurchaseVendorController : BaseController
    {
        /// <summary>
        /// 采购供应商统计查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("list"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "6015")]
        public IHttpActionResult GetPurchaseVendorList(QueryPurchaseVendorRequest request)
        {
            #region 验证
            // When no user matches the token a TokenException ends the call before the request is
            // validated or changed.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }
            // Validation changes request itself, so the business layer sees the full-day bounds
            // rather than the raw dates.
            QueryParameterValid(request);
            #endregion

            ReturnResponse<DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorResponse>> back = new ReturnResponse<DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorResponse>>();
            // The business result already holds the page rows, their total count and the summary;
            // only these three members are moved into the response.
            var list = new PurchaseVendorBussiness(user).GetPurchaseVendorList(request);

            back.Data = new DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorResponse>();
            back.Data.Total = list.Total;
            back.Data.List = list.List;
            back.Data.TotalData = list.TotalData;//统计数据
            return back.GetResponse();
        }

        /// <summary>
        /// 查询参数验证
        /// </summary>
        /// <param name="request"></param>
        private void QueryParameterValid(QueryPurchaseVendorRequest request)
        {
            //订单开始时间检验
            if (!string.IsNullOrEmpty(request.InputDateFrom))
            {
                // The start is extended to the first second of the day, so callers send only the
                // date part: yyyy-MM-dd becomes yyyy-MM-dd 00:00:00, while a value that already
                // has a time gets a second one appended before parsing.
                request.InputDateFrom = request.InputDateFrom + " " + "00:00:00";
                DateTime dt = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateFrom, out dt))
                {
                    throw new ArgumentException("订单日期开始时间无效");
                }
            }
            else
            {
                // A missing start date is rejected outright; there is no default range.
                throw new ArgumentException("订单日期开始时间必填");
            }
            //订单结束时间检验
            if (!string.IsNullOrEmpty(request.InputDateTo))
            {
                // The end is pushed to 23:59:59 so rows from any time on the last day fall in
                // range.
                request.InputDateTo = request.InputDateTo + " " + "23:59:59";
                DateTime dt = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateTo, out dt))
                {
                    throw new ArgumentException("订单日期结束时间无效");
                }
            }
            else
            {
                throw new ArgumentException("订单日期结束时间必填");
            }

            //时间检验
            if (!string.IsNullOrEmpty(request.InputDateTo) && !string.IsNullOrEmpty(request.InputDateFrom))
            {
                // Both strings are non-empty and parse by this point, since each branch above
                // throws otherwise; equal dates pass because 00:00:00 comes before 23:59:59 on the
                // same day.
                DateTime StartTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateFrom, out StartTime);
                DateTime EndTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateTo, out EndTime);
                if (StartTime > EndTime)
                {
                    throw new ArgumentException("订单日期开始时间不能大于结束时间");
                }
            }
        }

        /// <summary>
        /// 采购供应商统计导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("export"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "6015")]
        public HttpResponseMessage Export(QueryPurchaseVendorRequest request)
        {
            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }
            QueryParameterValid(request);
            #endregion

            // Validation has already rewritten the dates, so the export covers the same full-day
            // range as the list.
            DataTable dt = new PurchaseVendorBussiness(user).ExportPurchaseVendor(request);
            // The file name carries the time of the request to the second and the .xls extension.
            string title = "VendorAchievementsStatistics" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            Stream stream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets cross-origin browser scripts read the file name
            // from the response.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = title;

            return result;
        }

        /// <summary>
        /// 采购供应商产品统计查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("detaillist"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "6015")]
        public IHttpActionResult GetPurchaseVendorDetailList(QueryPurchaseVendorDetailRequest request)
        {
            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }
            QueryDetailParameterValid(request);
            #endregion

            ReturnResponse<DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorDetailResponse>> back = new ReturnResponse<DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorDetailResponse>>();
            // Same copying pattern as the summary list, but rows are per product of the vendor in
            // VendorID.
            var list = new PurchaseVendorBussiness(user).GetPurchaseVendorDetailList(request);

            back.Data = new DataResponse<Model.Reports.Response.PurchaseVendorSum, Model.Reports.Response.PurchaseVendorDetailResponse>();
            back.Data.Total = list.Total;
            back.Data.List = list.List;
            back.Data.TotalData = list.TotalData;//统计数据
            return back.GetResponse();
        }

        /// <summary>
        /// 查询参数验证
        /// </summary>
        /// <param name="request"></param>
        private void QueryDetailParameterValid(QueryPurchaseVendorDetailRequest request)
        {
            //订单开始时间检验
            if (!string.IsNullOrEmpty(request.InputDateFrom))
            {
                // These date rules repeat those of QueryParameterValid, so a change to one needs
                // the same change in the other.
                request.InputDateFrom = request.InputDateFrom + " " + "00:00:00";
                DateTime dt = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateFrom, out dt))
                {
                    throw new ArgumentException("订单日期开始时间无效");
                }
            }
            else
            {
                throw new ArgumentException("订单日期开始时间必填");
            }
            //订单结束时间检验
            if (!string.IsNullOrEmpty(request.InputDateTo))
            {
                request.InputDateTo = request.InputDateTo + " " + "23:59:59";
                DateTime dt = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateTo, out dt))
                {
                    throw new ArgumentException("订单日期结束时间无效");
                }
            }
            else
            {
                throw new ArgumentException("订单日期结束时间必填");
            }

            //时间检验
            if (!string.IsNullOrEmpty(request.InputDateTo) && !string.IsNullOrEmpty(request.InputDateFrom))
            {
                DateTime StartTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateFrom, out StartTime);
                DateTime EndTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateTo, out EndTime);
                if (StartTime > EndTime)
                {
                    throw new ArgumentException("订单日期开始时间不能大于结束时间");
                }
            }
            // The vendor check runs last, so a request with both a bad date and no vendor reports
            // the date error.
            if (string.IsNullOrEmpty(request.VendorID))
            {
                throw new ArgumentException("供应商信息缺失");
            }
        }

        /// <summary>
        /// 采购供应商产品统计导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("exportdetail"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "6015")]
        public HttpResponseMessage ExportDetail(QueryPurchaseVendorDetailRequest request)
        {
            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }
            QueryDetailParameterValid(request);
            #endregion

            // Rows come from the detail export for the single vendor in VendorID, whose presence
            // was checked above.
            DataTable dt = new PurchaseVendorBussiness(user).ExportPurchaseVendorDetail(request);
            string title = "VendorProductAchievementsStatistics" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            // The detail export uses the same sheet name and stream settings as the summary
            // export.
            Stream stream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = title;

            return result;
        }
    }
}
