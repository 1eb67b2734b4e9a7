/*
 * Serves the purchase detail report as a paged list and an Excel export. Both endpoints resolve
 * the token and then validate the order-date range. Validation appends day-boundary times to
 * InputDateFrom and InputDateTo in place and limits the range to 90 days. The list endpoint then
 * sets each row's OnRoadDays: the days from the input date to the earliest in-store date, or to
 * the current time when nothing has arrived yet. The export hands the validated request to
 * PurchaseDetailBussiness and streams the returned DataTable as an .xls attachment.
 */
using QUASATOR.Business.Reports.PurchaseReport;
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
    /// 采购明细
    /// </summary> 
    [RoutePrefix("api/Reports/PurchaseDetail")]
    public class PurchaseDetailController : BaseController
    {

        /// <summary>
        /// 列表查询--采购明细
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns>响应请求</returns>
        [Route("list")]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        [HttpPost]
        public IHttpActionResult GetPurchaseDetailList(QueryPurchaseDetailRequest request)
        {

            // A null token response stops the request with a TokenException before any query.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // Rewrites the request's date strings to full-day timestamps. The whole request
            // object, with its other filter fields, then goes to the business layer unchanged.
            QueryParameterValid(request);

           

            ReturnResponse<DataResponse<PurchaseDetailSum, PurchaseDetailResponse>> returnResult = new ReturnResponse<DataResponse<PurchaseDetailSum, PurchaseDetailResponse>>();
            DataResponse<PurchaseDetailSum, PurchaseDetailResponse> response = new PurchaseDetailBussiness(tokenResponse).GetPurchaseDetailList(request);

            returnResult.Data = new DataResponse<PurchaseDetailSum, PurchaseDetailResponse>();
            returnResult.Data.Total = response.Total;

            foreach (var item in response.List)
            {
                // A null or blank MinInStoreDate means no goods have been stored in yet. That
                // row's count then runs to the current time instead of to an arrival date.
                if (item.MinInStoreDate != null && item.MinInStoreDate.Trim() != string.Empty)
                {
                   
                    // InputDate must be a non-null, parseable date string; otherwise the
                    // conversion throws and the whole request fails.
                    DateTime today = Convert.ToDateTime(item.InputDate.Trim());
                    DateTime begin = Convert.ToDateTime(item.MinInStoreDate.Trim());
                    // Days drops partial days. An input at 10:00 followed by a first in-store at
                    // 09:00 the next day is 23 hours, giving "0"; an in-store date before the
                    // input date gives a negative count.
                    TimeSpan ts1 = begin - today;
                    item.OnRoadDays = ts1.Days.ToString().Trim();
                   
                }
                else
                {
                    DateTime today = Convert.ToDateTime(item.InputDate.Trim());
                    // DateTime.Now is the server's local time, so for rows still on the road the
                    // value grows with each call.
                    TimeSpan ts2 = DateTime.Now-today;
                    item.OnRoadDays = ts2.Days.ToString().Trim();
                }
            }

            // The list is assigned after the loop, so every returned row carries its OnRoadDays.
            returnResult.Data.List = response.List;
            returnResult.Data.TotalData = response.TotalData;
            return returnResult.GetResponse();
        }

        /// <summary>
        /// 导出提交
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        public HttpResponseMessage Export(QueryPurchaseDetailRequest request)
        {

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            QueryParameterValid(request);
            // No per-row computation is applied to the DataTable in this controller; it is written
            // as the business layer returns it.
            DataTable dataResult = new PurchaseDetailBussiness(tokenResponse).ExportPurchaseDetail(request);
            // The name is built from the server's local time to the second, in the form
            // PurchaseDetailReport + yyyy-MM-dd-HH-mm-ss + ".xls".
            string fileName = "PurchaseDetailReport" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            Stream stream = NPOIHelper.ExcelStream(dataResult, "Sheet1", true); //列是否需要自动范围
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // This exposes Content-Disposition so a cross-origin browser client can read the file
            // name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
       

        /// <summary>
        /// 查询参数验证
        /// </summary>
        /// <param name="request">查询请求</param>
        private void QueryParameterValid(QueryPurchaseDetailRequest request)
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

                // Days drops partial days. A start of day D and an end of D+90 at 23:59:59 gives
                // Days 90 and passes, which covers 91 calendar days; an end of D+91 gives 91 and
                // is rejected.
                TimeSpan aDate = endTime - startTime;
                if (aDate.Days > 90)
                {
                    throw new ArgumentException("订单日期时间间隔不能超过90天");
                }

            }

          
        }

    }
}
