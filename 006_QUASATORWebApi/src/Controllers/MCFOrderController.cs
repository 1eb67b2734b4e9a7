/*
 * Serves multi-channel fulfillment orders through POST actions: saving an order inside one SQL
 * transaction, paging inventory SKUs to pick from, paging existing orders with their detail and
 * tracking rows attached, and exporting the order list as an Excel download. Every action first
 * resolves the request token and throws a token exception when that yields nothing. The query
 * actions fill a name-to-value dictionary that the business layer consumes. When no seller is
 * given, the caller's seller IDs are joined into one value. Sort field and direction are checked
 * and replaced by defaults when they do not fit.
 */
using QUASATOR.Business;
using QUASATOR.Business.SaleManage;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.SaleManage;
using QUASATOR.Model.SaleManage.Request;
using QUASATOR.Model.SaleManage.Response;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class MCFOrderController : BaseController
    {

        [HttpPost]
        public IHttpActionResult SaveMCFOrder(PostMultipleForm<MCFOrder, MCFDetailList> request)
        {
            var response = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }
            //创建MCF订单事物
            using (SqlConnection conn = new SqlConnection(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)))
            {
                conn.Open();
                // The connection and transaction are both handed to AddMCFOrder, so its writes
                // share one transaction. If it throws, Commit is skipped, and disposing the
                // connection at the end of the using block rolls the open transaction back.
                SqlTransaction tran = conn.BeginTransaction();
                MFCOrderBusiness mFCOrderBusiness = new MFCOrderBusiness(tokenResponse);
                mFCOrderBusiness.AddMCFOrder(request, tokenResponse.UserID, conn, tran);
                tran.Commit();
            }
            // Only the success code is set here; a failure leaves as an exception, not as a
            // message code.
            response.MessageCode = 2000;
            return response.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult GetChooseSKU(GetChooseMCFSKURequest request)
        {
            var response = new ReturnResponse<DataListResponse<GetChooseMCFSKUResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }
            IDictionary<string, object> sqlParams = new Dictionary<string, object>();
            sqlParams.Add("PageSize", request.PageSize);
            sqlParams.Add("PageIndex", request.PageNum);
            sqlParams.Add("MerchantSKU", QUASATOR.Common.StringHelper.NullToString(request.MerchantSKU));
            sqlParams.Add("ASIN", QUASATOR.Common.StringHelper.NullToString(request.ASIN));
            // 先为空，那么取此卖家的账户下的VGD 号 
            if (QUASATOR.Common.StringHelper.NullToString(request.SellerID) == "")
            {
                // Only the SellerID of each item returned for this user and registration state is
                // kept.
                string[] SellID = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID)?.Select(n => n.SellerID).ToArray();
                // The separator holds doubled single quotes, so sellers A1 and B2 become
                // A1'',''B2. An empty seller list gives an empty string.
                string SellerID = string.Join("'',''", SellID);
                sqlParams.Add("SellerID", SellerID);
            }
            else
            {
                sqlParams.Add("SellerID", QUASATOR.Common.StringHelper.NullToString(request.SellerID));
            }

            sqlParams.Add("Title", QUASATOR.Common.StringHelper.NullToString(request.Title));
            var sortField = request.SortField;
            var sortType = request.SortType;
            // The field may contain only letters, digits, underscores, commas and dots.
            // "SellerID,Sku" passes, but "Price desc" (it has a space) or an empty value falls
            // back to SellerID,Sku.
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_,\.]+$"))
            {
                sortField = "SellerID,Sku";
            }
            // Direction accepts asc or desc in any letter case; anything else becomes asc.
            if (string.IsNullOrEmpty(sortType) || !(sortType.Equals("asc", StringComparison.OrdinalIgnoreCase) || sortType.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                sortType = "asc";
            }
            // Sent with surrounding spaces, for example " SellerID,Sku asc ".
            sqlParams.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));

            var data = new MFCOrderBusiness(tokenResponse).GetFBAInventoryList(sqlParams);

            response.Data = new DataListResponse<GetChooseMCFSKUResponse>();
            response.Data.Total = data.Total;
            response.Data.List = data.List;

            return response.GetResponse();
        }


        [HttpPost]
        public IHttpActionResult GetMCFOrderList(QueryMCFOrderListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<QueryMCFOrderListResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }
            IDictionary<string, object> sqlParams = new Dictionary<string, object>();
            sqlParams.Add("PageSize", request.PageSize);
            sqlParams.Add("PageIndex", request.PageNum);
            // A non-empty Period wins, and the InputDateFrom/InputDateTo range is then not added
            // at all, so only one of the two filters reaches the query.
            if (!string.IsNullOrEmpty(request.Period))
            {
                sqlParams.Add("Period", QUASATOR.Common.StringHelper.NullToString(request.Period));
            }
            else
            {
                sqlParams.Add("InputDateFrom", QUASATOR.Common.StringHelper.NullToString(request.InputDateFrom));
                sqlParams.Add("InputDateTo", QUASATOR.Common.StringHelper.NullToString(request.InputDateTo));
            }
            sqlParams.Add("OrderType", "MCF");
            sqlParams.Add("Status", QUASATOR.Common.StringHelper.NullToString(request.Status));
            // The key is added first and then overwritten with the joined seller list when the
            // request gives no seller, so SellerID is always present exactly once.
            sqlParams.Add("SellerID", QUASATOR.Common.StringHelper.NullToString(request.SellerID));
            if (QUASATOR.Common.StringHelper.NullToString(request.SellerID) == "")
            {
                var lst = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                var SellerIDs = string.Join("'',''", lst?.Select(n => n.SellerID).ToArray());
                sqlParams["SellerID"] = SellerIDs;
            }
            sqlParams.Add("SearchMode", QUASATOR.Common.StringHelper.NullToString(request.SearchColumns));
            sqlParams.Add("SearchWords", QUASATOR.Common.StringHelper.NullToString(request.SearchWords));
            // IsHoldOrder chooses between the Hold and Ship fulfillment actions.
            sqlParams.Add("MFCFulfillmentAction", request.IsHoldOrder ? "Hold" : "Ship");
            var sortField = request.SortField;
            var sortType = request.SortType;
            // Same character check as in GetChooseSKU, but the fallback is order_date descending.
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_,\.]+$"))
            {
                sortField = "order_date";
            }
            if (string.IsNullOrEmpty(sortType) || !(sortType.Equals("asc", StringComparison.OrdinalIgnoreCase) || sortType.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                sortType = "desc";
            }
            sqlParams.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));

            var data = new MFCOrderBusiness(tokenResponse).GetMCFOrders(sqlParams);

            response.Data = new DataListResponse<QueryMCFOrderListResponse>();
            // Attachments are fetched only when the page has a list. With a null list, Total and
            // the null List are still copied below.
            if(data.List != null)
            {
               
                List<string> orderIds = data.List.Select(n => n.Order_ID).ToList();
                // One call covers every order ID on the page. Table 0 holds detail rows matched on
                // order_id, and table 1 holds tracking rows matched on MFCOrderID.
                var iDataSet = new MFCOrderBusiness(tokenResponse).GetOrderAttackInfo(orderIds);

                foreach (QueryMCFOrderListResponse res in data.List)
                {
                    // Both tables are converted in full for each order and filtered by trimmed ID.
                    // IDs that differ only in surrounding whitespace therefore still match.
                    var mfcDetails = iDataSet.Tables[0].ToDataList<MfcDetail>()
                                    .Where(n => n.order_id.Trim() == res.Order_ID.Trim())
                                    .ToList();
                    var mfcTrackings = iDataSet.Tables[1].ToDataList<MfcTracking>()
                                    .Where(n => n.MFCOrderID.Trim() == res.Order_ID.Trim())
                                    .ToList();
                    foreach (MfcTracking mfc in mfcTrackings)
                    {
                        // Every tracking row of an order gets the same flag, computed from that
                        // order's Oorder_type.
                        mfc.IsNeedConfirm = new MFCOrderBusiness(tokenResponse).GetIsNeedCheck(res.Oorder_type);
                    }

                    res.MfcDetails = mfcDetails;
                    res.MfcTrackings = mfcTrackings;
                }
            }


            response.Data.Total = data.Total;
            response.Data.List = data.List;

            return response.GetResponse();
        }


        /// <summary>
        /// 导出数据 EXCEL
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ExportData(QueryMCFOrderListRequest request)
        {
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }
            Stream ms = null;
            string name = string.Empty;
            // The name carries the local time as year-month-day-hour-minute-second joined by
            // hyphens, so exports started in different seconds get different names.
            name = "AmazonInventoryAdjustments" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            // Uses the same filters as GetMCFOrderList but adds no page size, page index or sort,
            // so every matching row goes to the file.
            IDictionary<string, object> sqlParams = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(request.Period))
            {
                sqlParams.Add("Period", QUASATOR.Common.StringHelper.NullToString(request.Period));
            }
            else
            {
                sqlParams.Add("InputDateFrom", QUASATOR.Common.StringHelper.NullToString(request.InputDateFrom));
                sqlParams.Add("InputDateTo", QUASATOR.Common.StringHelper.NullToString(request.InputDateTo));
            }
            sqlParams.Add("Status", QUASATOR.Common.StringHelper.NullToString(request.Status));
            sqlParams.Add("OrderType", "MCF");

            sqlParams.Add("SellerID", QUASATOR.Common.StringHelper.NullToString(request.SellerID));
            if (QUASATOR.Common.StringHelper.NullToString(request.SellerID) == "")
            {
                var lst = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                var SellerIDs = string.Join("'',''", lst?.Select(n => n.SellerID).ToArray());
                sqlParams["SellerID"] = SellerIDs;
            }
            // Search columns are sent under the key SearchColumns here.
            sqlParams.Add("SearchColumns", QUASATOR.Common.StringHelper.NullToString(request.SearchColumns));
            sqlParams.Add("SearchWords", QUASATOR.Common.StringHelper.NullToString(request.SearchWords));
            sqlParams.Add("MFCFulfillmentAction", request.IsHoldOrder ? "Hold" : "Ship");



            // The returned table is written as one sheet named Sheet1, and the resulting stream
            // becomes the response body.
            var dataTable = new MFCOrderBusiness(tokenResponse).ExportMCFOrders(sqlParams);
            ms = NPOIHelper.ExcelStream(dataTable, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(ms);
            // The body is sent as an .xls download with an attachment disposition.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Listing Content-Disposition as an exposed header lets browser script on another
            // origin read the file name set below.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = name;

            return result;

        }
    }
}
