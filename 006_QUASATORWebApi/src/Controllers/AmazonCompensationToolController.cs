/*
 * Serves inventory adjustment records through two POST actions: a paged, sortable query and an
 * Excel export. Each action resolves the caller's session from the Token header through
 * authBussiness and stops with a TokenException when none is found. It then collects the request
 * filters into a parameter dictionary and hands it to an AmazonInventoryAdjustmentsBussiness built
 * with that token. The query adds paging and a checked sort clause and wraps the result in a
 * ReturnResponse. The export sends no paging or sort keys and streams the returned DataTable as an
 * .xls attachment.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.AmazonCompensationTool;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.AmazonCompensationTool.Request;
using QUASATOR.Model.AmazonCompensationTool.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class AmazonCompensationToolController : BaseController
    {
        /// <summary>
        /// 查询亚马逊库存调整(瑕疵品)数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonInventoryAdjustments(QueryAmazonInventoryAdjustmentsRequest request)
        {
            ReturnResponse<DataListResponse<QueryAmazonInventoryAdjustmentsResponse>> returnResponse = new ReturnResponse<DataListResponse<QueryAmazonInventoryAdjustmentsResponse>>();
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());
            // A null token means the Token header did not map to a session, so the action aborts
            // with a TokenException carrying an empty message and runs no query.
            if (token == null)
            {
                throw new TokenException("");
            }
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("PageSize", request.PageSize);
            // Paging is passed as PageSize and PageIndex, and PageIndex takes its value from the
            // request's PageNum.
            parameters.Add("PageIndex", request.PageNum);
            parameters.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
            parameters.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            parameters.Add("SellerID", StringHelper.NullToString(request.SellerID));
            parameters.Add("SearchColumns", StringHelper.NullToString(request.SearchColumns));
            parameters.Add("SearchWords", StringHelper.NullToString(request.SearchWords));

            string sortfield = request.SortField;
            string sorttype = request.SortType;
            // The sort field is written into a text sort clause, so it must be an identifier,
            // optionally with one dotted prefix such as a.adjusteddate; an empty value or anything
            // else falls back to adjusteddate.
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                sortfield = "adjusteddate";
            }
            // Only asc or desc, in any case, is kept; null or any other value becomes desc, and an
            // accepted value keeps its original casing.
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sorttype, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sorttype = "desc";
            }
            // Example: SortField "adjusteddate" with SortType "ASC" yields " adjusteddate ASC ",
            // padded with a space on both sides.
            parameters.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));

            DataListResponse<QueryAmazonInventoryAdjustmentsResponse> list = new AmazonInventoryAdjustmentsBussiness(token).GetAmazonInventoryAdjustmentsData(parameters);

            returnResponse.Data = new DataListResponse<QueryAmazonInventoryAdjustmentsResponse>();
            returnResponse.Data.Total = list.Total;
            returnResponse.Data.List = list.List;

            return returnResponse.GetResponse();
        }

        [HttpPost]
        public HttpResponseMessage ExportData(QueryAmazonInventoryAdjustmentsRequest request)
        {
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            string fileName = string.Empty;
            // The timestamp has one-second resolution, so two exports in the same second get the
            // same name; the .xls extension matches the application/vnd.ms-excel type set below.
            fileName = "AmazonInventoryAdjustments" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
            parameters.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            parameters.Add("SellerID", StringHelper.NullToString(request.SellerID));
            parameters.Add("SearchColumns", StringHelper.NullToString(request.SearchColumns));
            parameters.Add("SearchWords", StringHelper.NullToString(request.SearchWords));

            DataTable data = new AmazonInventoryAdjustmentsBussiness(token).ExportAmazonInventoryAdjustmentsData(parameters);

            stream = NPOIHelper.ExcelStream(data, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Browser script on another origin cannot read Content-Disposition unless it is listed
            // in Access-Control-Expose-Headers, so this header lets such a client see the file
            // name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
    }
}
