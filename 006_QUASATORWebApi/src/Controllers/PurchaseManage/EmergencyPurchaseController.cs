/*
 * Serves the emergency stock purchase screens over Web API: listing with paging, Excel export,
 * sales and in-transit order details, turning selected rows into purchase orders, and 1688 account
 * and address lookups. Every action first resolves the caller's token through authBussiness and
 * throws TokenException when none is found. Each business call then uses a fresh
 * EmergencyPurchaseBussiness built from that token response. The list action gets the full result
 * from the business layer, filters it by purchaser in memory, then passes it to
 * AnalysisPurchasePlanList, which cuts out one page and fills in product image, price and vendor
 * name only for the rows on that page.
 */
using QUASATOR.Business.Purchase;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.PurchaseManage;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using QUASATOR.WebApi.Models.Request.PurchaseManage;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System;

namespace QUASATOR.WebApi.Controllers.PurchaseManage
{
    /// <summary>
    /// Keeps no state of its own; all data lives in the request, the token response and the
    /// business objects each action creates.
    /// </summary>
    public class EmergencyPurchaseController : BaseController
    {
        /// <summary>
        /// 紧急备货单列表查询
        /// </summary>
        /// <returns>请求结果</returns>
        [HttpPost]
        public IHttpActionResult GetEmergencyPurchaselist(QueryEmergencyPurchaseRequest request)
        {
            var result = new ReturnResponse<DataListResponse<EmergencyPurchase>>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            #region 调整
            // These two values are overwritten whatever the client sent, so the query always runs
            // with IsSafeStock true and as the token's user.
            request.IsSafeStock = true;
            request.UserID = tokenRsp.UserID;
            #endregion
            // Mapping happens after the overrides above, so the mapped query carries them.
            QueryEmergencyPurchase queryitem = request.EntityMapper<QueryEmergencyPurchase, QueryEmergencyPurchaseRequest>();
            DataListResponse<EmergencyPurchase> emergencyPurchaselist = new EmergencyPurchaseBussiness(tokenRsp).GetEmergencyPurchaselist(queryitem);
            List<EmergencyPurchase> plan = emergencyPurchaselist.List;
            // The Purchaser filter runs in memory on the rows the business layer already returned,
            // not in the query.
            if (!string.IsNullOrEmpty(request.Purchaser))
            {
                plan = plan.Where(a => a.Purchaser == request.Purchaser).ToList();
            }
            //分页
            List<EmergencyPurchase> Purchaselist = AnalysisPurchasePlanList(request.PageNum, request.PageSize, plan);
            result.Data = new DataListResponse<EmergencyPurchase>();
            // Total is the size of the whole filtered list, not of the page, so the client can
            // work out the page count.
            result.Data.Total = plan.Count;
            result.Data.List = Purchaselist;
            return result.GetResponse();
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="EmergencyPurchaselist"></param>
        /// <returns></returns>
        [NonAction]
        public List<EmergencyPurchase> AnalysisPurchasePlanList(int pageIndex, int pageSize, List<EmergencyPurchase> EmergencyPurchaselist)
        {
            // The token is resolved again because each lookup below needs its own business object
            // built from it.
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            //一页显示的条数大于总条数，将页面大小定义为总条数
            if (EmergencyPurchaselist.Count < pageSize)
            {
                // Clamping keeps paging inside short lists: with 5 rows and pageSize 20, pageSize
                // becomes 5, page 1 covers indexes 0 to 4 and page 2 starts at 5 and returns
                // nothing. An empty list makes pageSize 0, so the loop never runs.
                pageSize = EmergencyPurchaselist.Count;
            }
            List<EmergencyPurchase> newPurchaselist = new List<EmergencyPurchase>();
            //i为每页数据的起始条数起点
            for (int i = (pageIndex - 1) * pageSize; i < pageIndex * pageSize && i < EmergencyPurchaselist.Count; i++)
            {
                // The loop runs from (pageIndex - 1) * pageSize and stops at the page end or the
                // list end. For example, 25 rows with pageIndex 3 and pageSize 10 give indexes 20
                // to 24.
                var item = EmergencyPurchaselist[i];
                // Each row on the page costs a product lookup and a vendor lookup, so rows off the
                // page are never enriched. Only the first returned row is read.
                DataTable dt = new EmergencyPurchaseBussiness(tokenRsp).GetProductItemRecordId(item.ProductCode);
                if (dt.Rows.Count > 0)
                {
                    // The item is changed in place, so the same object in the caller's filtered
                    // list changes too. A DBNull cell becomes an empty string through ToString.
                    item.ImageUrl1 = dt.Rows[0]["ImageUrl1"].ToString();
                    item.PurchasePriceRMB = dt.Rows[0]["PurchasePriceRMB"].ToString();
                }
                DataTable dtt = new EmergencyPurchaseBussiness(tokenRsp).GetVenderRecordId(item.VendorID);
                if (dtt.Rows.Count > 0)
                {
                    // When the vendor lookup returns no rows, VendorName keeps whatever the
                    // business layer set.
                    item.VendorName = dtt.Rows[0]["Name"].ToString();
                }
                newPurchaselist.Add(item);
            }
            return newPurchaselist;
        }
        /// <summary>
        /// 导出紧急备货数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage ExportEmergencyPurchase(QueryEmergencyPurchaseRequest request)
        {
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            string fileName = string.Empty;
            // The name uses server local time to the second and an .xls extension to match the
            // content type set below.
            fileName = "EmergencyPurchase_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            // The request is mapped as sent. IsSafeStock and UserID are not overridden here as
            // they are in the list action, and no Purchaser filter is applied.
            QueryEmergencyPurchase queryitem = request.EntityMapper<QueryEmergencyPurchase, QueryEmergencyPurchaseRequest>();
            DataTable list = new EmergencyPurchaseBussiness(tokenRsp).ExportEmergencyPurchase(queryitem);
            // The table must contain every column named below. The indexer returns null for a
            // missing name, which fails on .ColumnName, and Remove throws for a missing column.
            // The Chinese names become the sheet headers.
            list.Columns["StoreID"].ColumnName = "仓库";
            list.Columns["ProductCode"].ColumnName = "产品编号";
            list.Columns.Remove("VendorSKU");
            list.Columns.Remove("VendorPdtLink");
            list.Columns["ProductNameEN"].ColumnName = "英文名称";
            list.Columns["ProductName"].ColumnName = "中文名称";
            list.Columns["Style1"].ColumnName = "款式1";
            list.Columns["Style2"].ColumnName = "款式2";
            list.Columns["Style3"].ColumnName = "款式3";
            list.Columns["VendorID"].ColumnName = "供应商编号";
            list.Columns["VendorName"].ColumnName = "供应商名称";
            list.Columns["Purchaser"].ColumnName = "采购员";
            list.Columns["SaQty"].ColumnName = "销售数量";
            list.Columns["StockQty"].ColumnName = "库存数量";
            list.Columns.Remove("SafetyStock");
            list.Columns["POQty"].ColumnName = "采购在途";
            list.Columns["OutOfStockQty"].ColumnName = "缺货数量";
            foreach (DataRow dr in list.Rows)
            {
                // The loop reads and writes by the renamed column names, so it has to come after
                // the renaming. The vendor ID is trimmed before the lookup. Rows with no match
                // keep their original vendor name.
                DataTable dt = new EmergencyPurchaseBussiness(tokenRsp).GetVenderRecordId(dr["供应商编号"].ToString().Trim());
                if (dt.Rows.Count > 0)
                {
                    dr["供应商名称"] = dt.Rows[0]["Name"].ToString().Trim();
                }
            }
            // The renamed table becomes a stream holding a single sheet named Sheet1.
            stream = NPOIHelper.ExcelStream(list, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            // This is the legacy Excel MIME type, matching the .xls file name.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            //NPOI
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition"); // 必须添加，否则浏览器拿不到Content-Disposition
            // FileName is set only after ContentDisposition exists, because it is a property of
            // that header object.
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
        /// <summary>
        ///产品的销售订单详情
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ShowSaleOrderDetail(Dictionary<string, string> dic)
        {
            var result = new ReturnResponse<DataListResponse<Sa_OrderDtl>>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // The dictionary indexer throws KeyNotFoundException if ProductCode or StoreID is
            // missing from the body. Only List is copied, so Total keeps its default.
            DataListResponse<Sa_OrderDtl> OrderInfoDatas = new EmergencyPurchaseBussiness(tokenRsp).ShowSaleOrderDetail(dic["ProductCode"], dic["StoreID"]);
            result.Data = new DataListResponse<Sa_OrderDtl>();
            result.Data.List = OrderInfoDatas.List;
            return result.GetResponse();
        }
        /// <summary>
        /// 紧急备货采购在途详情
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetPurchaseOrderDetail(Dictionary<string, string> dic)
        {
            var result = new ReturnResponse<DataListResponse<BizOrderDetail>>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // Takes the same two keys as ShowSaleOrderDetail and has the same KeyNotFoundException
            // behaviour. Only the returned List is passed on.
            DataListResponse<BizOrderDetail> OrderInfoDatas = new EmergencyPurchaseBussiness(tokenRsp).GetPurchaseOrderDetail(dic["ProductCode"], dic["StoreID"]);
            result.Data = new DataListResponse<BizOrderDetail>();
            result.Data.List = OrderInfoDatas.List;
            return result.GetResponse();
        }
        /// <summary>
        /// 批量转采购单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult BatchTurnPurchase(OperationtRequest<EmergencyPurchase> request)
        {
            var result = new ReturnResponse<long>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // An empty or missing selection returns code 4002 at once, and the business layer is
            // never called.
            if (request.SelectedRows == null || request.SelectedRows.Count == 0)
            {
                result.MessageCode = 4002;
                return result.GetResponse();
            }
           
            // The token's user ID is passed along, so the operation is recorded against the caller
            // and not against any ID in the request.
            ReturnResponse res = new EmergencyPurchaseBussiness(tokenRsp).OperationtBatchTurnPurchase(request.SelectedRows, tokenRsp.UserID);

            if (!res.IsSuccess)
            {
                // A failure is reported as code 2001 with the business layer's message text. Data
                // stays at its default of 0 whether the call succeeds or fails.
                result.MessageCode = 2001;
                result.MessageContent = res.MessageData.ToString();
            }
            return result.GetResponse();
        }
        /// <summary>
        /// 1688账号列表查询
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult Get688Account()
        {
            var result = new ReturnResponse<DataListResponse<Ali1688_Account>>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // All accounts come back in one response with no paging, so Total always equals the
            // list length.
            List<Ali1688_Account> allaccount = new EmergencyPurchaseBussiness(tokenRsp).Get688Account();
            result.Data = new DataListResponse<Ali1688_Account>();
            result.Data.Total = allaccount.Count;
            result.Data.List = allaccount;
            return result.GetResponse();
        }
        /// <summary>
        /// 1688账号对应的收货地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAli1688AccountAddress(QueryEmergencyPurchaseRequest request)
        {
            var result = new ReturnResponse<DataListResponse<Ali1688_AccountAddress>>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // p1688Account from the request chooses which account's addresses are returned. Total
            // is the full count of those addresses.
            List<Ali1688_AccountAddress> allaccount = new EmergencyPurchaseBussiness(tokenRsp).GetAli1688AccountAddress(request.p1688Account);
            result.Data = new DataListResponse<Ali1688_AccountAddress>();
            result.Data.Total = allaccount.Count;
            result.Data.List = allaccount;
            return result.GetResponse();
        }
        /// <summary>
        /// 数据转采购单(紧急备货)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveSync1688Address(SaveEmergencyPurchase request)
        {
            var result = new ReturnResponse<long>();
            var tokenRsp = authBussiness.GetTokenResponse(Token());
            if (tokenRsp == null)
            {
                throw new TokenException("");
            }
            // Both 1688 fields are checked before any business call. Each check returns code 2001
            // with its own message.
            if (string.IsNullOrEmpty(request.p1688Account))
            {
                result.MessageCode = 2001;
                result.MessageContent = "1688账号不能为空！";
                return result.GetResponse();
            }
            if (string.IsNullOrEmpty(request.p1688Address))
            {
                result.MessageCode = 2001;
                result.MessageContent = "收货地址不能为空！";
                return result.GetResponse();
            }
            string p1688Account = request.p1688Account;
            string p1688Address = request.p1688Address;
            // request.AccountAddress must be non-null here. Only its SellerAddress is used.
            string sellerAddress = request.AccountAddress.SellerAddress;
            DataTable selectedRow = new DataTable();
            ReturnResponse res = new EmergencyPurchaseBussiness(tokenRsp).Turn1688OrderOfEP(selectedRow, p1688Account,p1688Address,sellerAddress, tokenRsp.UserID);

            // Failures map to code 2001 with the business message, in the same way as
            // BatchTurnPurchase.
            if (!res.IsSuccess)
            {
                result.MessageCode = 2001;
                result.MessageContent = res.MessageData.ToString();
            }
            return result.GetResponse();
        }
    }
}
