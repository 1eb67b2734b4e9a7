/*
 * Serves the per-order purchase summary as a paged list and an Excel export. Both endpoints
 * resolve the token and validate the order-date range, which is capped at 180 days. That
 * validation rewrites the date strings in place to full-day timestamps before
 * PurchaseSummaryBussiness is called. After the query, each purchaser ID is replaced with the user
 * name from the company user table where a match exists. The list does this on the response
 * objects; the export does it on the DataTable's purchaser column before rendering the workbook.
 */
using QUASATOR.Business.Reports.PurchaseReport;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Reports.PurchaseReport
{
    /// <summary>
    /// 采购按单汇总
    /// </summary> 
    [RoutePrefix("api/Reports/PurchaseSummary")]
    public class PurchaseSummaryController : BaseController
    {

        /// <summary>
        /// 列表查询--采购按单汇总
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns>响应请求</returns>
        [Route("list")]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        [HttpPost]
        public IHttpActionResult GetPurchaseSummaryList(QueryPurchaseSummaryRequest request)
        {

            // A null token response stops the request with a TokenException before any query.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // Appends day-boundary times to InputDateFrom and InputDateTo, so the business layer
            // receives a full-day range.
            QueryParameterValid(request);

           

            ReturnResponse<DataResponse<PurchaseSummarySum, PurchaseSummaryResponse>> returnResult = new ReturnResponse<DataResponse<PurchaseSummarySum, PurchaseSummaryResponse>>();
            DataResponse<PurchaseSummarySum, PurchaseSummaryResponse> response = new PurchaseSummaryBussiness(tokenResponse).GetPurchaseSummaryList(request);

            returnResult.Data = new DataResponse<PurchaseSummarySum, PurchaseSummaryResponse>();
            returnResult.Data.Total = response.Total;
            // The company's users are loaded once per request; each row is then matched in memory
            // by UserID.
            DataTable users = new InStoreListBussiness().GetCompanyUserList(tokenResponse.CompanyID);
            foreach (var item in response.List)
            {
                // Single quotes are doubled to keep the filter literal valid, and a null purchaser
                // is matched as an empty string.
                DataRow[] rows = users.Select("UserID='" + (item.Purchaser ?? "").Replace("'", "''") + "'");
                if (rows.Length > 0)
                {
                    // The ID is overwritten with the name, so the response no longer carries the
                    // ID. Unmatched IDs are left as they were.
                    item.Purchaser = rows[0]["UserName"].ToString().Trim();
                }
                
            }
            returnResult.Data.List = response.List;

            // The summary row is copied unchanged; no name mapping applies to it.
            returnResult.Data.TotalData= response.TotalData;
            return returnResult.GetResponse();
        }

        /// <summary>
        /// 查询参数验证
        /// </summary>
        /// <param name="request">查询请求</param>
        private void QueryParameterValid(QueryPurchaseSummaryRequest request)
        {
            // A missing start date is rejected. " 00:00:00" is appended before parsing, so only a
            // date part is expected.
            if (!String.IsNullOrEmpty(request.InputDateFrom))
            {
                request.InputDateFrom = request.InputDateFrom + " " + "00:00:00";
                DateTime startTime = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateFrom, out startTime))
                {
                    throw new ArgumentException("订单日期开始时间无效");
                }

            }
            else
            {
                throw new ArgumentException("订单日期开始时间必填");
            }

            if (!String.IsNullOrEmpty(request.InputDateTo))
            {
                request.InputDateTo = request.InputDateTo + " " + "23:59:59";
                DateTime endTime = DateTime.MaxValue;
                if (!DateTime.TryParse(request.InputDateTo, out endTime))
                {
                    throw new ArgumentException("订单日期结束时间无效");
                }

            }
            else
            {
                throw new ArgumentException("订单日期结束时间必填");
            }

            // Both dates are non-empty and have already parsed here, so these TryParse calls
            // succeed.
            if (!String.IsNullOrEmpty(request.InputDateTo) && !String.IsNullOrEmpty(request.InputDateFrom))
            {
                DateTime startTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateFrom, out startTime);
                DateTime endTime = DateTime.MaxValue;
                DateTime.TryParse(request.InputDateTo, out endTime);
                if (startTime > endTime)
                {
                    throw new ArgumentException("订单日期开始时间不能大于结束时间");
                }

                // Days drops partial days. A start of day D and an end of D+180 at 23:59:59 gives
                // Days 180 and passes, which covers 181 calendar days; an end of D+181 is
                // rejected.
                TimeSpan aDate = endTime - startTime;
                if (aDate.Days > 180)
                {
                    throw new ArgumentException("订单日期时间间隔不能超过180天");
                }

            }

          
        }

        /// <summary>
        /// 导出提交
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        public HttpResponseMessage Export(QueryPurchaseSummaryRequest request)
        {

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            QueryParameterValid(request);
            // No page arguments are passed, so every row in the validated range is exported.
            DataTable dataResult = new PurchaseSummaryBussiness(tokenResponse).ExportPurchaseSummary(request);

            DataTable users = new InStoreListBussiness().GetCompanyUserList(tokenResponse.CompanyID);

            foreach (DataRow item in dataResult.Rows)
            {
                // The column value is trimmed before lookup, and a DBNull converts to an empty
                // string. Quotes are doubled as in the list endpoint.
                DataRow[] rows = users.Select("UserID='" + item["采购员"].ToString().Trim().Replace("'", "''") + "'");
                if (rows.Length > 0)
                {
                    // The name replaces the ID in the same column the sheet shows; unmatched rows
                    // keep the raw ID.
                    item["采购员"] = rows[0]["UserName"].ToString().Trim();
                }

            }

            // The name is built from the server's local time to the second, in the form
            // PurchaseSummaryReport + yyyy-MM-dd-HH-mm-ss + ".xls".
            string fileName = "PurchaseSummaryReport" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            Stream stream = NPOIHelper.ExcelStream(dataResult, "Sheet1", true); //列是否需要自动范围
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // This exposes Content-Disposition so a cross-origin browser client can read the
            // download's file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
    }
}
