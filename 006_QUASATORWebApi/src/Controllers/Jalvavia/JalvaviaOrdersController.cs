/*
 * Exposes HTTP endpoints that list, export, inspect and update Jalvavia orders for the caller
 * named by the request token. Each action first resolves the token through authBussiness and
 * throws TokenException when no user comes back. It then builds a fresh JalvaviaOrdersBussiness
 * for that user and hands the work to it. Queries come back in ReturnResponse envelopes, and list
 * results carry a Total and a List. The three export actions turn a DataTable into an .xls stream
 * through NPOIHelper and return it as a download. Status changes run asynchronously and report
 * business failures as MessageCode 2001.
 */
using Newtonsoft.Json;
using QUASATOR.Business.Jalvavia;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Jalvavia.Orders;
using QUASATOR.Model.Jalvavia.Orders.Request;
using QUASATOR.Model.Jalvavia.Orders.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using QUASATOR.WebApi.Models.Request.Walmat;
using QUASATOR.WebApi.Models.Request.Walmat.Request;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Collections.Generic;
using System.IO;
using QUASATOR.Common.Excel;
using QUASATOR.Common;
using System;
using Jalvavia.Domain.Response.Order;


namespace QUASATOR.WebApi.Controllers.Jalvavia
{
    [RoutePrefix("api/jalvaviaorders")]
    public class JalvaviaOrdersController : BaseController
    {

        /// <summary>
        /// Returns one page of orders that match the filters, together with the total number of
        /// matches.
        /// </summary>
        [Route("list")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "402501")]
        public IHttpActionResult List(QueryJalvaviaOrdersRequest request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            // A missing body falls back to page 1 with 20 rows. Non-positive paging values are
            // clamped the same way, so PageNum 0 with PageSize -5 becomes page 1 with 20 rows.
            request = request ?? new QueryJalvaviaOrdersRequest()
            {
                PageNum = 1,
                PageSize = 20
            };

            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            ReturnResponse<DataListResponse<JalvaviaOrdersQueryResponse>> response = new
                  ReturnResponse<DataListResponse<JalvaviaOrdersQueryResponse>>();

            // Unlike the other actions, this one catches any exception from the query. It reports
            // the exception message inside the envelope as MessageCode 2001 instead of letting it
            // propagate.
            try
            {

                int total = 0;

                // total is filled through ref with the match count across all pages, while data
                // holds only the requested page.
                var data = new JalvaviaOrdersBussiness(user).QueryJalvaviaOrderListByPage(request.Delivery
                    , request.SellerIDList
                    , request.MarketplaceName, request.OrderId
                     , request.SKU, request.ProductType, request.Brand, request.Status
                    , request.ItemId, request.ProductName, request.OrderDateFrom, request.OrderDateEnd
                    , ref total, request.PageNum, request.PageSize);

                response.Data = new DataListResponse<JalvaviaOrdersQueryResponse>();

                response.Data.Total = total;
                response.Data.List = data;

                return response.GetResponse();
            }
            catch (Exception ex)
            {
                response.MessageCode = 2001;
                response.MessageContent = ex.Message;

                return response.GetResponse();
            }
        }
        /// <summary>
        /// Builds the spreadsheet from the same paged query as List, so the file holds only the
        /// rows of the requested page, not every match.
        /// </summary>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "402503")]
        public HttpResponseMessage Export(QueryJalvaviaOrdersRequest request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            request = request ?? new QueryJalvaviaOrdersRequest()
            {
                PageNum = 1,
                PageSize = 20
            };

            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;

            int total = 0;

            var list = new JalvaviaOrdersBussiness(user).QueryJalvaviaOrderListByPage(request.Delivery
                    , request.SellerIDList, request.MarketplaceName, request.OrderId
                     , request.SKU, request.ProductType, request.Brand, request.Status
                    , request.ItemId, request.ProductName, request.OrderDateFrom, request.OrderDateEnd
                    , ref total, request.PageNum, request.PageSize);

            // When the query finds no rows, the action returns null rather than an empty workbook.
            if (list == null || list.Count == 0) return null;

            //生成Excel 表
            DataTable dt = DataTableEntityConvert<JalvaviaOrdersQueryResponse>.FillDataTable(list);

            // These columns are dropped before the renames. DataColumnCollection.Remove throws
            // when a named column is absent, so each name must match a property of
            // JalvaviaOrdersQueryResponse.
            dt.Columns.Remove("ID");
            dt.Columns.Remove("CustomerOrderId");
            dt.Columns.Remove("ShipNode_Type");
            dt.Columns.Remove("ProductPriceCurrency");
            dt.Columns.Remove("Mart");

            // Renames go by the property names of JalvaviaOrdersQueryResponse, so renaming a
            // property there breaks this lookup with a null reference.
            dt.Columns["SellerID"].ColumnName = "店铺";
            dt.Columns["PurchaseOrderId"].ColumnName = "订单编号";
            dt.Columns["CustomerEmailId"].ColumnName = "邮箱";
            dt.Columns["OrderDate"].ColumnName = "下单时间";
            dt.Columns["ShippingName"].ColumnName = "店铺名称";
            dt.Columns["ShippingAddress1"].ColumnName = "街道1";
            dt.Columns["ShippingAddress2"].ColumnName = "街道2";
            dt.Columns["ShippingCity"].ColumnName = "城市";
            dt.Columns["ShippingState"].ColumnName = "州";
            dt.Columns["ShippingPostalCode"].ColumnName = "邮编";
            dt.Columns["ShippingCountry"].ColumnName = "国家";
            dt.Columns["ShipNodeTypeText"].ColumnName = "发货类型";
            dt.Columns["ProductName"].ColumnName = "产品名称";
            dt.Columns["OrderStatusText"].ColumnName = "订单状态描述";
            dt.Columns["Sku"].ColumnName = "SKU";
            dt.Columns["OrderStatus"].ColumnName = "状态";
            dt.Columns["Brand"].ColumnName = "品牌";
            dt.Columns["ProductType"].ColumnName = "类别";
            dt.Columns["MarketplaceName"].ColumnName = "市场";
            dt.Columns["OrderDetailCount"].ColumnName = "订单明细数量";
            dt.Columns["TrackingNumber"].ColumnName = "跟踪号";
            dt.Columns["ImageURL"].ColumnName = "产品图片地址";
            dt.Columns["OrderAmount"].ColumnName = "订单金额";
            dt.Columns["OrderShippingAmount"].ColumnName = "订单运费";
            dt.Columns["OrderTaxAmount"].ColumnName = "税";
            dt.Columns["EstimatedShipDate"].ColumnName = "发货日期";
            dt.Columns["ProductPrice"].ColumnName = "产品价格";

            // The timestamp uses the server's local time to the second, so two exports within the
            // same second get the same file name.
            var fileName = "JalvaviaOrders_" + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            // The third argument is passed as true to NPOIHelper.ExcelStream.
            Stream fileStream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Without this header, a cross-origin browser client cannot read Content-Disposition
            // and so cannot see the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// Exports only the rows whose keys the client selected. The business layer shapes the
        /// DataTable, so no columns are removed or renamed here.
        /// </summary>
        [Route("exportbykeys")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "402503")]
        public HttpResponseMessage ExportBySelectKeys(OperationtRequest<QueryJalvaviaOrdersRequest> request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            //生成Excel 表
            DataTable dt = new JalvaviaOrdersBussiness(user).QueryExportDataByIDList(request.SelectedRowKeys);

            var fileName = "JalvaviaOrders_" + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            Stream fileStream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// Exports every row that matches the filters, with no paging. Unlike the paged query, this
        /// call passes the caller's IsRegister flag and UserID explicitly.
        /// </summary>
        [Route("exportbysearch")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "402503")]
        public HttpResponseMessage ExportBySearch(QueryJalvaviaOrdersRequest request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new Common.Method.TokenException("");

            //生成Excel 表
            DataTable dt = new JalvaviaOrdersBussiness(user).QueryExportDataBySearch(request.Delivery
                     , request.SellerIDList
                    , request.MarketplaceName, request.OrderId
                     , request.SKU, request.ProductType, request.Brand, request.Status
                    , request.ItemId, request.ProductName, request.OrderDateFrom, request.OrderDateEnd, user.IsRegister, user.UserID);

            var fileName = "JalvaviaOrders_" + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            Stream fileStream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// Page values come straight from the query string with defaults of 1 and 20. Unlike List,
        /// this action does not clamp them when they are zero or negative.
        /// </summary>
        [Route("getorderitems/{purchaseOrderId}")]
        [HttpGet]
        public IHttpActionResult GetOrderItems(string purchaseOrderId, int pageNum = 1, int pageSize = 20)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            ReturnResponse<DataListResponse<JalvaviaOrderItemsResponse>> response = new
                 ReturnResponse<DataListResponse<JalvaviaOrderItemsResponse>>();

            // Set through ref by GetJalvaviaOrderItems to the total item count for the order.
            int totalCount = 0;
            //获取数据
            var data = new JalvaviaOrdersBussiness(user).GetJalvaviaOrderItems(purchaseOrderId, ref totalCount, pageNum, pageSize);

            response.Data = new DataListResponse<JalvaviaOrderItemsResponse>();

            response.Data.Total = totalCount;
            response.Data.List = data;

            return response.GetResponse();
            
        }

        /// <summary>
        /// Returns the buyer details of one purchase order as a single object, with no paging or
        /// total.
        /// </summary>
        [Route("getorderbuyerinfo/{purchaseOrderId}")]
        [HttpGet]
        public IHttpActionResult GetOrderBuyerInfo(string purchaseOrderId)
        {

            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            ReturnResponse<JalvaviaOrderBuyerInfoResponse> response = new
                 ReturnResponse<JalvaviaOrderBuyerInfoResponse>();
            //获取数据
            var data = new JalvaviaOrdersBussiness(user).GetOrderBuyerInfo(purchaseOrderId);

            response.Data = data;

            return response.GetResponse();
        }

        /// <summary>
        /// Returns the price details of one purchase order as a single OrderItemPriceResponse in
        /// the envelope.
        /// </summary>
        [Route("getorderpriceinfo/{purchaseOrderId}")]
        [HttpGet]
        public IHttpActionResult GetOrderpriceInfo(string purchaseOrderId)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");

            ReturnResponse<OrderItemPriceResponse> response = new
                 ReturnResponse<OrderItemPriceResponse>();

            //获取数据
            var data = new JalvaviaOrdersBussiness(user).GetOrderPriceInfo(purchaseOrderId);

            response.Data = data;

            return response.GetResponse();
        }
        #region 更新订单状态
        /// <summary>
        /// Sends the requested status change to the business layer. A Fail result becomes
        /// MessageCode 2001 with the business message, and on success the envelope goes back with
        /// no message set.
        /// </summary>
        [Route("updateorderstatus")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "4025,402502")]
        public async Task<IHttpActionResult> UpdateOrderStatus(UpdateOrderStatusRequest request)
        {
            var response = new ReturnResponse<string>();
            var user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");


            var result = await new JalvaviaOrdersBussiness(user).UpdateOrderStatus(request);
            if (result.Status == EnumStatus.Fail)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.Msg;
                return response.GetResponse();
            }
            return response.GetResponse();

        }

        #endregion

        /// <summary>
        /// 订单确认
        /// </summary>
        /// <param name="purchaseOrderId"></param>
        /// <returns></returns>
        [Route("{purchaseOrderId}/acknowledge")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "4025,402502")]
        public async Task<IHttpActionResult> UpdateOrderAcknowledge(string purchaseOrderId)
        {
            var response = new ReturnResponse<string>();
            var user = authBussiness.GetTokenResponse(Token());

            if (user == null)
                throw new Common.Method.TokenException("");


            // Acknowledges a single order by its id from the route, with no request body.
            var result = await new JalvaviaOrdersBussiness(user).UpdateOrderStatusAcknowledge(purchaseOrderId);
            if (result.Status == EnumStatus.Fail)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.Msg;

                return response.GetResponse();
            }

            // On success the content is set to "ok", which UpdateOrderStatus does not do.
            response.MessageContent = "ok";
            return response.GetResponse();

        }
    }
}
