/*
 * Serves purchase-order queries plus lookup lists of vendors, PO companies and order states. Each
 * action resolves the token to a user, throws TokenException when none is found, asks a business
 * class for data and wraps it in a ReturnResponse. The order list action is the involved one: it
 * turns the request into a condition dictionary with sort text from BuildDataSort, then enriches
 * each returned order with user names, vendor masking, in-store records and pay status from
 * further queries keyed by the order rows' record IDs.
 */
using QUASATOR.Business.Purchase;
using QUASATOR.Business;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Http;
using QUASATOR.Model.PurchaseManage;
using QUASATOR.Common;
using QUASATOR.WebApi.Models.Request.PurchaseManage;
using System;


namespace QUASATOR.WebApi.Controllers
{
    public class PurchaseController : BaseController
    {
        #region 查询订单

        [ModulePrivilegeAuthorize(ModulesID = "201001")]
        [HttpPost]
        public IHttpActionResult QueryOrderListOfProductShow(QueryPurchaseOrderRequest request)
        {
            ReturnResponse<DataListResponse<PurchaseOrderListResponse>> response = new ReturnResponse<DataListResponse<PurchaseOrderListResponse>>();
            var user = authBussiness.GetTokenResponse(Token());

            if (user == null) { throw new TokenException(""); }

            // Keys mirror the request fields; PageNum is stored under PageIndex, and text fields
            // pass through StringHelper.NullToString before being stored.
            IDictionary<string, object> condition = new Dictionary<string, object>();
            condition.Add("PageSize", request.PageSize);
            condition.Add("PageIndex", request.PageNum);

            condition.Add("PONumber", StringHelper.NullToString(request.PONumber));
            condition.Add("InputDateFrom", StringHelper.NullToString( request.InputDateFrom));
            condition.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            condition.Add("TrackingNumber", StringHelper.NullToString(request.TrackingNumber));
            condition.Add("VendorID", StringHelper.NullToString(request.VendorID));
            condition.Add("ProductCode", StringHelper.NullToString(request.ProductCode));
            condition.Add("ProductCName", StringHelper.NullToString(request.ProductCName));
            condition.Add("ProductEName", StringHelper.NullToString(request.ProductEName));
            condition.Add("OrderState", StringHelper.NullToString(request.OrderState));
            // Store is added only when the list has entries, joined with commas, e.g. ["A", "B"]
            // becomes "A,B"; otherwise the key is absent.
            if (request.Store != null && request.Store.Count > 0)
            {
                condition.Add("Store", string.Join(",", request.Store));
            }
            // A null cbStop becomes "false"; any other value is stored as its lowercased text,
            // such as "true".
            condition.Add("cbStop", request.cbStop?.ToString().ToLower() ?? "false");
            condition.Add("SoNo", StringHelper.NullToString(request.SoNo));
            condition.Add("VendorSKU", StringHelper.NullToString(request.VendorSKU));
            condition.Add("OrderInputUser", StringHelper.NullToString(request.OrderInputUser));
            condition.Add("PayStatus", StringHelper.NullToString(request.PayStatus));
            condition.Add("PaymentModeCode", StringHelper.NullToString(request.PaymentModeCode));
            condition.Add("Purchaser", StringHelper.NullToString(request.Purchaser));
            condition.Add("Developer", StringHelper.NullToString(request.Developer));
            condition.Add("PoCompany", StringHelper.NullToString(request.PoCompany));
            condition.Add("ParentProductCode", StringHelper.NullToString(request.ParentProductCode));

            // Holding privilege 201010 while IsRegister is false adds IsOnlySelf with the caller's
            // UserID; 201102 below does the same for IsOnlySelfVendor.
            if (user.authPrivilege.Contains("201010") && !user.IsRegister)
            {

                condition.Add("IsOnlySelf", user.UserID);

            }
            if (user.authPrivilege.Contains("201102") && !user.IsRegister)
            {

                condition.Add("IsOnlySelfVendor", user.UserID);

            }
            // DataSort is built from validated parts only, so the sort text holds at most a
            // word-style field and asc or desc.
            condition.Add("DataSort", BuildDataSort(StringHelper.NullToString(request.SortField), StringHelper.NullToString(request.SortType)));

            var orders = new PurchaseBussiness(user).GetPurchaseOrderList(condition);

            // All users of the caller's company are loaded once so the IDs on each order can be
            // swapped for names in memory.
            var users = new SystemBussiness().GetAllUserByCompanyID(user.CompanyID);

            // Without privilege 101006 the vendor ID and name are blanked on every order.
            bool hasPrivilege = user.authPrivilege.Contains("101006");
            List<string> listRecordID = new List<string>();
            List<string> orderRecordIDs = new List<string>();
            foreach (PurchaseOrderListResponse order in orders.List)
            {
                // Input user, purchaser and checker IDs are replaced by user names when a match
                // exists; an ID with no matching user is left as it was.
                SalesManResponse tempUser = users.Find(u => u.UserID == order.InputUserID);
                if (tempUser != null)
                {
                    order.InputUserID = tempUser.UserName;
                }
                tempUser = users.Find(u => u.UserID == order.Purchaser);
                if (tempUser != null)
                {
                    order.Purchaser = tempUser.UserName;
                }
                tempUser = users.Find(u => u.UserID == order.CheckUserID);
                if (tempUser != null)
                {
                    order.CheckUserID = tempUser.UserName;
                }
                if (!hasPrivilege)
                {
                    order.VendorID = string.Empty;
                    order.VendorName = string.Empty;
                }
                // Each row's RecordID feeds the in-store lookup; OrderRecordID is collected once
                // per distinct value, since several rows can share one order.
                listRecordID.Add(order.RecordID);
                if (!orderRecordIDs.Contains(order.OrderRecordID))
                {
                    orderRecordIDs.Add(order.OrderRecordID);
                }
            }

            DataTable data = new PurchaseBussiness(user).GetOrderTimeByListRecordID(listRecordID);
            if (data != null && data.Rows.Count > 0)
            {
                // Runs only when the query returned rows; then each order gets a fresh list, empty
                // if no row's trimmed OrderDtlRecordID equals its RecordID.
                foreach (PurchaseOrderListResponse order in orders.List)
                {
                    List<InstoreInfo> infoList = new List<InstoreInfo>();
                    foreach (DataRow row in data.Rows)
                    {
                        if (row["OrderDtlRecordID"].ToString().Trim() == order.RecordID)
                        {
                            InstoreInfo info = new InstoreInfo();
                            // Blank quantity cells count as 0 and the good and bad counts are
                            // summed, e.g. Qty "8" and QtyBad "2" give "10"; a non-empty value
                            // that is not an integer makes int.Parse throw.
                            int qtyBad = !string.IsNullOrEmpty(row["QtyBad"].ToString()) ? int.Parse(row["QtyBad"].ToString()) : 0;
                            int qty = !string.IsNullOrEmpty(row["Qty"].ToString()) ? int.Parse(row["Qty"].ToString()) : 0;
                            info.Qty = (qty + qtyBad).ToString();
                            info.InstoreDate = row["InputDate"].ToString().Trim();
                            infoList.Add(info);
                        }
                    }
                    order.InstoreInfoList = infoList;
                }
            }

            //付款状态
            DataTable payData = new PurchaseBussiness(user).GetPayStatusByRecordIDs(orderRecordIDs);
            if (payData != null && payData.Rows.Count > 0)
            {
                // Orders are matched to pay rows by OrderRecordID; when several rows match, the
                // last one's PayInfo is kept, and orders with no match keep whatever PayInfo they
                // had.
                foreach (PurchaseOrderListResponse order in orders.List)
                {
                    foreach (DataRow row in payData.Rows)
                    {
                        if (row["PORecordID"].ToString().Trim() == order.OrderRecordID)
                        {
                            PayInfo info = new PayInfo();
                            info.AppliedAdvance = row["AppliedAdvance"].ToString().Trim();
                            info.AppliedGoodsAmt = row["AppliedGoodsAmt"].ToString().Trim();
                            info.PayedAmt = row["PayedAmt"].ToString().Trim();
                            order.PayInfo = info;
                        }
                    }
                }
            }

            // The response gets a new list wrapper carrying the query's total and the enriched
            // orders.
            response.Data = new DataListResponse<PurchaseOrderListResponse>();
            response.Data.Total = orders.Total;
            response.Data.List = orders.List;
            return response.GetResponse();
        }

        /// <summary>
        /// Builds the sort fragment from the client's field and direction. The field must be one or
        /// more word-character names joined by dots, or both parts are dropped; the direction must
        /// be asc or desc in any letter case. For example "o.InputDate" and "DESC" give "
        /// o.InputDate DESC ", "Name" and "up" give " Name  ", and "a;b" gives three spaces.
        /// </summary>
        private static string BuildDataSort(string sortField, string sortType)
        {
            string field = (sortField ?? string.Empty).Trim();
            string type = (sortType ?? string.Empty).Trim();
            if (!Regex.IsMatch(field, @"^\w+(\.\w+)*$"))
            {
                field = string.Empty;
                type = string.Empty;
            }
            if (!string.Equals(type, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(type, "desc", StringComparison.OrdinalIgnoreCase))
            {
                type = string.Empty;
            }
            return string.Format(" {0} {1} ", field, type);
        }

        #endregion

        #region 查询供应商列表
        /// <summary>
        /// 查询供应商列表
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryVendorList(BaseResponse request)
        {
            ReturnResponse<DataListResponse<VendorResponse>> response = new ReturnResponse<DataListResponse<VendorResponse>>();

            var user = authBussiness.GetTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }

            // The vendor list comes from VendorBussiness for the caller and is copied into a new
            // list wrapper with its total.
            var result = new VendorBussiness(user).GetUserVendorList();

            response.Data = new DataListResponse<VendorResponse>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
        #endregion

        #region 查询PO公司列表
        /// <summary>
        /// 查询PO公司列表
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryPoCompanyList(BaseResponse request)
        {
            ReturnResponse<DataListResponse<CodePoCompanyResponse>> response = new ReturnResponse<DataListResponse<CodePoCompanyResponse>>();

            var user = authBussiness.GetTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }

            // PO companies here and order states below follow the same copy-into-wrapper pattern
            // through PurchaseBussiness.
            var result = new PurchaseBussiness(user).GetCodePoCompanyList();

            response.Data = new DataListResponse<CodePoCompanyResponse>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
        #endregion

        #region 查询订单状态列表
        /// <summary>
        /// 查询订单状态列表
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryOrderStateList(BaseResponse request)
        {
            ReturnResponse<DataListResponse<OrderStateResponse>> response = new ReturnResponse<DataListResponse<OrderStateResponse>>();

            var user = authBussiness.GetTokenResponse(Token());

            if (user == null) { throw new TokenException(""); }

            var result = new PurchaseBussiness(user).GetOrderStateList();

            response.Data = new DataListResponse<OrderStateResponse>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
        #endregion
    }
}
