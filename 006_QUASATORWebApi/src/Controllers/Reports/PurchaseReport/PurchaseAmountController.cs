/*
 * Serves the purchase amount report: a paged list, an Excel export and a per-product detail list.
 * The list and export endpoints first resolve the caller's token and then run QueryParameterValid.
 * That method rejects bad input and also rewrites DateFrom and DateTo in place into full-day
 * timestamps, so it runs once per request, before the business call. The list endpoint picks one
 * PurchaseAmountBussines query from the date type and the dimension, then copies its total, page
 * rows and summary row into the response envelope. The detail endpoint maps a currency name to a
 * code, fetches the rows and fills each row's input user name from the company user table.
 */
using QUASATOR.Business.Reports.PurchaseReport;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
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
using System.Web.Http;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Business.StoreManage;

namespace QUASATOR.WebApi.Controllers.Reports.PurchaseReport
{
    /// <summary>
    /// 采购汇总
    /// </summary>
    [RoutePrefix("api/Reports/PurchaseAmount")]
    public class PurchaseAmountController : BaseController
    {
        /// <summary>
        /// 查询采购汇总统计到货:列表
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns>响应请求</returns>
        [Route("list")]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        [HttpPost]
        public IHttpActionResult GetPurchaseAmountList(QueryPurchaseAmountRequest request)
        {

            // Fallback response, returned only when none of the branches below returns; validation
            // has already limited DateType and Dimension to the values those branches test.
            ReturnResponse<long> responseResult = new ReturnResponse<long>();
            // A null token response means the caller could not be resolved, so a TokenException is
            // thrown before any validation or query runs.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // Besides throwing on bad input, this appends " 00:00:00" to DateFrom and " 23:59:59"
            // to DateTo, so the business query below receives a whole-day range.
            QueryParameterValid(request);

            // Comparisons trim and lower-case, so " InputDate " matches. Any other date type can
            // only be accountdate here, which goes to the else branch.
            if (request.DateType.Trim().ToLower() == "inputdate")
            {
                if (request.Dimension.Trim().ToLower() == "productcode")
                {
                    ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate>> returnResult = new ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate>>();
                    // The result carries Total (the row count across all pages), List (the
                    // requested page) and TotalData (a single PurchaseReportSum summary row).
                    DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate> response = new PurchaseAmountBussines(tokenResponse).GetPurchaseReportByProductInputDateList(request.DateFrom, request.DateTo,
                        request.PageNum, request.PageSize);

                    // Fields are copied into a new DataResponse of the same type. The three
                    // branches below repeat this shape and differ only in the row type and the
                    // business method.
                    returnResult.Data = new DataResponse<PurchaseReportSum, PurchaseReportByProductInputDate>();
                    returnResult.Data.Total = response.Total;
                    returnResult.Data.List = response.List;
                    returnResult.Data.TotalData = response.TotalData;
                    return returnResult.GetResponse();
                }
                else if (request.Dimension.Trim().ToLower() == "purchaser")
                {

                    ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByPurchaser>> returnResult = new ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByPurchaser>>();
                    DataResponse<PurchaseReportSum, PurchaseReportByPurchaser> response = new PurchaseAmountBussines(tokenResponse).GetPurchaseReportByPurchaserList(request.DateFrom, request.DateTo,
                        request.PageNum, request.PageSize);

                    returnResult.Data = new DataResponse<PurchaseReportSum, PurchaseReportByPurchaser>();
                    returnResult.Data.Total = response.Total;
                    returnResult.Data.List = response.List;
                    returnResult.Data.TotalData = response.TotalData;
                    return returnResult.GetResponse();
                }
                else if (request.Dimension.Trim().ToLower() == "vendor")
                {

                    ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByVendor>> returnResult = new ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByVendor>>();
                    DataResponse<PurchaseReportSum, PurchaseReportByVendor> response = new PurchaseAmountBussines(tokenResponse).GetPurchaseReportByVendorList(request.DateFrom, request.DateTo,
                        request.PageNum, request.PageSize);

                    returnResult.Data = new DataResponse<PurchaseReportSum, PurchaseReportByVendor>();
                    returnResult.Data.Total = response.Total;
                    returnResult.Data.List = response.List;
                    returnResult.Data.TotalData = response.TotalData;
                    return returnResult.GetResponse();
                }
                else if (request.Dimension.Trim().ToLower() == "ponumber")
                {
                    ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByPONumber>> returnResult = new ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByPONumber>>();
                    DataResponse<PurchaseReportSum, PurchaseReportByPONumber> response = new PurchaseAmountBussines(tokenResponse).GetPurchaseReportByPONumberList(request.DateFrom, request.DateTo,
                        request.PageNum, request.PageSize);

                    returnResult.Data = new DataResponse<PurchaseReportSum, PurchaseReportByPONumber>();
                    returnResult.Data.Total = response.Total;
                    returnResult.Data.List = response.List;
                    returnResult.Data.TotalData = response.TotalData;
                    return returnResult.GetResponse();
                }
            }
            else
            {

                // Account-date case. Validation allows accountdate only with the productcode
                // dimension, so no dimension test is needed here.
                ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate>> returnResult = new ReturnResponse<DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate>>();
                DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate> response = new PurchaseAmountBussines(tokenResponse).GetPurchaseReportByProductAccountList(request.DateFrom, request.DateTo,
                        request.PageNum, request.PageSize);

                returnResult.Data = new DataResponse<PurchaseReportSum, PurchaseReportByProductAccountDate>();
                returnResult.Data.Total = response.Total;
                returnResult.Data.List = response.List;
                returnResult.Data.TotalData = response.TotalData;
                return returnResult.GetResponse();
            }

            // Error code 2001 with the message "parameter error", sent in the normal response
            // envelope rather than as an exception.
            responseResult.MessageCode = 2001;
            responseResult.MessageContent = "参数错误";
            return responseResult.GetResponse();
        }

        /// <summary>
        /// 导出提交
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        public HttpResponseMessage Export(QueryPurchaseAmountRequest request)
        {

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            QueryParameterValid(request);

            // Unlike the list endpoint, the raw DateType and Dimension are passed on and the
            // business layer picks the query. No page arguments are passed, so the export covers
            // the whole validated date range.
            DataTable dataResult = new PurchaseAmountBussines(tokenResponse).ExportPurchaseReport(request.DateType, request.Dimension, request.DateFrom, request.DateTo);

            // The name is built from the server's local time to the second, in the form
            // PurchaseStatistics + yyyy-MM-dd-HH-mm-ss + ".xls".
            string fileName = "PurchaseStatistics" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            Stream stream = NPOIHelper.ExcelStream(dataResult, "Sheet1", true); //列是否需要自动范围
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            // The Excel MIME type matches the .xls extension in the file name.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Without this header a cross-origin browser client cannot read Content-Disposition,
            // and so cannot see the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 采购统计详情：列表
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns>响应请求</returns>
        [Route("details")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "6015")]
        public IHttpActionResult GetPurchaseAmountDetailList(QueryPurchaseAmountDetailRequest request)
        {

            ReturnResponse<DataListResponse<PurchaseReportDetail>> responseResult = new ReturnResponse<DataListResponse<PurchaseReportDetail>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // The match is exact and case-sensitive. Only "RMB" and "USD" are mapped to the codes
            // the business query expects; any other value, including null, throws.
            if (request.Currency == "RMB")
            {
                request.Currency = "003";
            }
            else if (request.Currency == "USD")
            {
                request.Currency = "004";
            }
            else
            {
                throw new ArgumentException("币别信息异常");
            }

            // QueryParameterValid is not called here, so DateFrom and DateTo reach the query as
            // sent, with no appended times and no range checks.
            DataListResponse<PurchaseReportDetail> response = new PurchaseAmountBussines(tokenResponse).
                GetPurchaseAmountDetailList(request.ProductCode, request.Currency,request.DateFrom,request.DateTo);

            responseResult.Data = new DataListResponse<PurchaseReportDetail>();
            // The company's users are loaded once per request. Each row below is then matched in
            // memory through DataTable.Select instead of one lookup query per row.
            DataTable users= new InStoreListBussiness().GetCompanyUserList(tokenResponse.CompanyID);

            foreach (var item in response.List)
            {
                // Single quotes are doubled so the ID stays a valid filter literal; for example
                // O'Neil becomes UserID='O''Neil'. A null ID is treated as an empty string.
                DataRow[] drs = users.Select("UserID='" + (item.InputUserID ?? "").Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    item.InputUserName = drs[0]["UserName"].ToString().Trim();
                }
                else
                {
                    // With no matching user, the raw ID is shown in place of a name. A null ID
                    // passes this test, so the name becomes null; an empty ID leaves the name
                    // unchanged.
                    if (item.InputUserID != "")
                    {
                        item.InputUserName = item.InputUserID;
                    }
                }
            }

            // Only the list is copied into the response; the envelope's other fields stay at their
            // defaults.
            responseResult.Data.List = response.List;

            return responseResult.GetResponse();

        }

        /// <summary>
        /// 查询参数验证
        /// </summary>
        /// <param name="request">查询请求</param>
        private void QueryParameterValid(QueryPurchaseAmountRequest request)
        {
            // A null or empty start date is rejected. A time is always appended, so the value is
            // expected to carry only a date part.
            if (!String.IsNullOrEmpty(request.DateFrom))
            {
                request.DateFrom = request.DateFrom + " " + "00:00:00";
                // The MaxValue seed is overwritten by TryParse; the parsed value itself is not
                // used here.
                DateTime startTime = DateTime.MaxValue;
                if (!DateTime.TryParse(request.DateFrom, out startTime))
                {
                    throw new ArgumentException("查询开始时间无效");
                }

            }
            else
            {
                throw new ArgumentException("查询开始时间必填");
            }

            if (!String.IsNullOrEmpty(request.DateTo))
            {
                request.DateTo = request.DateTo + " " + "23:59:59";
                DateTime endTime = DateTime.MaxValue;
                if (!DateTime.TryParse(request.DateTo, out endTime))
                {
                    throw new ArgumentException("查询结束时间无效");
                }

            }
            else
            {
                throw new ArgumentException("查询结束时间必填");
            }

            // By this point both dates are non-empty and have parsed once with their appended
            // times, so the repeated TryParse calls succeed.
            if (!String.IsNullOrEmpty(request.DateFrom) && !String.IsNullOrEmpty(request.DateTo))
            {
                DateTime startTime = DateTime.MaxValue;
                DateTime.TryParse(request.DateFrom, out startTime);
                DateTime endTime = DateTime.MaxValue;
                DateTime.TryParse(request.DateTo, out endTime);
                if (startTime > endTime)
                {
                    throw new ArgumentException("查询开始时间不能大于结束时间");
                }

                // Days counts whole days and drops the rest. A start of day D at 00:00:00 and an
                // end of D+365 at 23:59:59 gives 365 days 23:59:59, so Days is 365 and 366
                // calendar days pass. An end of D+366 gives 366 and is rejected.
                TimeSpan aDate = endTime - startTime;
                if (aDate.Days > 365)
                {
                    throw new ArgumentException("查询时间间隔不能超过365天");
                }

            }

            // The dimension is checked before the date type, so the accountdate rule further down
            // can call Dimension.Trim() without a null check.
            if (!String.IsNullOrEmpty(request.Dimension))
            {
                if (request.Dimension.Trim().ToLower() != "productcode"
                   && request.Dimension.Trim().ToLower() != "purchaser"
                   && request.Dimension.Trim().ToLower() != "vendor"
                   && request.Dimension.Trim().ToLower() != "ponumber")
                {
                    throw new ArgumentException("统计维度只能是按产品编号，按采购员，按供应商，按采购订单");
                }
            }
            else
            {
                throw new ArgumentException("请选择统计维度");
            }

            if (!String.IsNullOrEmpty(request.DateType))
            {
                if (request.DateType.Trim().ToLower() != "inputdate" && request.DateType.Trim().ToLower() != "accountdate")
                {
                    throw new ArgumentException("查询时间类型只能为下单时间或入库时间");
                }


                // Account date is allowed only with the productcode dimension; the list endpoint's
                // else branch depends on this.
                if (request.DateType.Trim().ToLower() == "accountdate" && request.Dimension.Trim().ToLower() != "productcode")
                {
                    throw new ArgumentException("查询时间类型为入库时间时只能按产品编号维度统计");
                }
            }
            else
            {
                throw new ArgumentException("请选择查询时间类型");
            }

        }
    }
}
