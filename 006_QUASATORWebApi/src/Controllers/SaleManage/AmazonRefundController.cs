/*
 * Serves the Amazon order refund screens and saves refund requests as adjustment records, each
 * with one header and per-item detail rows. Every action first resolves the caller's token through
 * authBussiness and throws TokenException when none is found. The three Get actions fill a
 * full-refund or partial-refund form, either from an existing adjustment (request.KeyValue set) or
 * for a new refund on request.OrderID. The two Submit actions rebuild the header and details from
 * the per-item amounts still refundable, check the totals against what the form sent, and then
 * call Modify for an existing record or Add for a new one. Two private helpers sum the remaining
 * amounts and build the over-limit error text.
 */
using Newtonsoft.Json.Linq;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.Model.SaleManage;
using QUASATOR.Model.SaleManage.Request;
using QUASATOR.Model.SaleManage.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Http;
using QUASATOR.Business;
using QUASATOR.Business.SaleManage;

namespace QUASATOR.WebApi.Controllers.SaleManage
{
    /// <summary>
    /// Token() and authBussiness are not declared here, so they come from BaseController; each
    /// action creates its own business objects from the resolved token and keeps no state between
    /// requests.
    /// </summary>
    public class AmazonRefundController : BaseController
    {
        #region 获取订单信息
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonRefundMain(GetAmazonRefundRequest request)
        {
            // Checks whether the order's item amounts allow a refund, and refreshes the items once
            // if they do not; the form uses IsCanRefund to decide whether to offer a refund.
            ReturnResponse<GetAmazonRefundMainResponse> result = new ReturnResponse<GetAmazonRefundMainResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            // A missing token ends the request with an exception instead of a MessageCode, unlike
            // the validation failures in the Submit actions.
            if (tokenResponse == null) throw new TokenException("");
            GetAmazonRefundMainResponse response = new GetAmazonRefundMainResponse();
            Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
            // Filled by reference by CheckOrderIsCanRefund and then passed on to
            // ListOrderItemsByOrderID, so the refresh call receives whatever the check reported
            // about existing order items.
            bool exsitOrderItem = false;
            // With a record key, the order and refund type come from the stored adjustment and
            // request.OrderID is ignored; otherwise only the request's OrderID is used and
            // RefundType stays unset.
            if (!string.IsNullOrEmpty(request.KeyValue))
            {
                Amazon_OrderAdjustment model = businessModel.GetModelByRecordID(request.KeyValue);
                response.OrderID = model.OrderID;
                response.RefundType = model.RefundedType;
            }
            else
                response.OrderID = request.OrderID;
            #region 检查订单项是否异常
            response.IsCanRefund = businessModel.CheckOrderIsCanRefund(response.OrderID, ref exsitOrderItem);
            // When the first check fails, the order's items are fetched again through the order
            // service for the order's Amazon account, and the check runs one more time; there is
            // no further retry.
            if (!response.IsCanRefund)
            {
                #region 重新获取订单项数据
                Amazon_OrderBusiness orderBusiness = new Amazon_OrderBusiness(tokenResponse);
                Amazon_Account account = orderBusiness.GetAmazonAccountByOrderID(response.OrderID);
                orderBusiness.ListOrderItemsByOrderID(Amazon_OrderBusiness.GetOrderService(account), account, response.OrderID, exsitOrderItem);
                #endregion
                response.IsCanRefund = businessModel.CheckOrderIsCanRefund(response.OrderID, ref exsitOrderItem);
            }
            // The message is set only when the check still fails after the refresh, so a
            // successful refresh leaves Message empty.
            if (!response.IsCanRefund)
            {
                response.Message = "该订单明细金额异常不能退款！";
            }
            #endregion
            result.Data = response;
            return result.GetResponse();
        }
        #endregion
        #region 获取整单退款数据
        /// <summary>
        /// 获取整单退款数据
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonFullRefundData(GetAmazonRefundRequest request)
        {
            ReturnResponse<AmazonFullRefundInfo> result = new ReturnResponse<AmazonFullRefundInfo>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException("");
            AmazonFullRefundInfo response = new AmazonFullRefundInfo();
            #region 编辑整单退款信息
            // Editing an existing full refund: the stored amounts fill the form, and the order row
            // supplies the buyer, order total, prior refunds and currency.
            if (!string.IsNullOrEmpty(request.KeyValue))
            {
                Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
                Amazon_OrderAdjustment model = businessModel.GetModelByRecordID(request.KeyValue);
                response.KeyValue = request.KeyValue;
                response.OrderID = model.OrderID;
                response.TotalRefundAmount = model.Amount;
                // The base amount is the stored total minus the goodwill and return-shipping
                // extras, e.g. Amount 50, Goodwill 5, ReturnShipping 3 gives 42; SubmitFullRefund
                // later compares this figure against its own recomputed base.
                response.BaseRefundAmount = model.Amount - model.GoodwillAmount - model.ReturnShippingAmount;
                response.Memo = model.Memo;
                response.Status = model.Status;
                // The record key is passed as the second argument here, while the new-refund
                // branch passes an empty string; the second table of the returned set supplies the
                // refund totals read below.
                DataSet dsOrder = businessModel.GetAmazonOrderByOrderID(model.OrderID, request.KeyValue);
                if (dsOrder.Tables[0] != null && dsOrder.Tables[0].Rows.Count > 0)
                {
                    // Every field in this block comes from the first row only, and nothing is
                    // filled when the first table has no rows.
                    response.BuyerName = dsOrder.Tables[0].Rows[0]["BuyerName"].ToString().Trim();
                    response.OrderAmount = decimal.Parse(dsOrder.Tables[0].Rows[0]["OrderAmount"].ToString().Trim());
                    response.PriorRefundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["refundAmount"].ToString());
                    response.CurrencyID = dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim();
                    response.CurrecySymbol = Amazon_OrderAdjustmentBusiness.GetCurrencySymboByCurrencyID(dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim());
                }
            }
            #endregion
            else
            #region 编辑订单整单退款信息
            {
                Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
                DataSet dsOrder = businessModel.GetAmazonOrderByOrderID(request.OrderID, "");
                response.OrderID = request.OrderID;
                // A new refund starts as UnCheck, the same status the Submit actions write on
                // every save.
                response.Status = "UnCheck";
                if (dsOrder.Tables[0] != null && dsOrder.Tables[0].Rows.Count > 0)
                {
                    response.BuyerName = dsOrder.Tables[0].Rows[0]["BuyerName"].ToString().Trim();
                    response.OrderAmount = decimal.Parse(dsOrder.Tables[0].Rows[0]["OrderAmount"].ToString().Trim());
                    response.PriorRefundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["refundAmount"].ToString());
                    // For a new full refund both base and total default to what is left on the
                    // order, e.g. OrderAmount 100 and prior refunds 30 give 70 for each.
                    response.BaseRefundAmount = response.OrderAmount - response.PriorRefundAmount;
                    response.TotalRefundAmount = response.OrderAmount - response.PriorRefundAmount;
                    response.CurrencyID = dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim();
                    response.CurrecySymbol = Amazon_OrderAdjustmentBusiness.GetCurrencySymboByCurrencyID(dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim());
                }
            }
            #endregion
            result.Data = response;
            return result.GetResponse();
        }
        #endregion
        #region 获取部分退款数据
        /// <summary>
        /// 获取部分退款数据
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonPartialRefundData(GetAmazonRefundRequest request)
        {
            ReturnResponse<AmazonPartialRefundInfo> result = new ReturnResponse<AmazonPartialRefundInfo>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException("");
            Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
            AmazonPartialRefundInfo response = new AmazonPartialRefundInfo();
            #region 编辑部分退款信息
            // Only the header fields differ between editing and new; the order totals and per-item
            // rows below are loaded the same way for both, keyed on response.OrderID.
            if (!string.IsNullOrEmpty(request.KeyValue))
            {
                Amazon_OrderAdjustment model = businessModel.GetModelByRecordID(request.KeyValue);
                response.KeyValue = request.KeyValue;
                response.OrderID = model.OrderID;
                response.TotalRefundAmount = model.Amount;
                response.Memo = model.Memo;
                response.Status = model.Status;
            }
            else
            #region 编辑订单部分退款信息
            {
                response.OrderID = request.OrderID;
                response.Status = "UnCheck";
            }
            #endregion
            // response.OrderID is set by both branches above, so this lookup uses the stored
            // record's order when editing and the request's order otherwise.
            DataSet dsOrder = businessModel.GetAmazonOrderByOrderID(response.OrderID, request.KeyValue);
            if (dsOrder.Tables[0] != null && dsOrder.Tables[0].Rows.Count > 0)
            {
                decimal orderAmount = decimal.Parse(dsOrder.Tables[0].Rows[0]["OrderAmount"].ToString().Trim());
                // Two prior-refund figures are read: refundAmount becomes PriorRefundAmount for
                // display, while baseRefundAmount is subtracted from the order total to give the
                // base still refundable.
                decimal refundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["refundAmount"].ToString());
                decimal baseRefundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["baseRefundAmount"].ToString());
                response.BuyerName = dsOrder.Tables[0].Rows[0]["BuyerName"].ToString().Trim();
                response.PriorRefundAmount = refundAmount;
                // For example, OrderAmount 100 and a baseRefundAmount of 40 give a
                // BaseRefundAmount of 60, whatever refundAmount holds.
                response.BaseRefundAmount = orderAmount - baseRefundAmount;
                response.CurrencyID = dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim();
                response.CurrecySymbol = Amazon_OrderAdjustmentBusiness.GetCurrencySymboByCurrencyID(dsOrder.Tables[0].Rows[0]["OrderCurrency"].ToString().Trim());
            }
            // Returns one row per order item with its remaining refundable amounts;
            // DataTableEntityConvert maps the columns onto PartialRefundDataDetail objects by
            // matching names.
            DataTable dtPartialRefundDetails = businessModel.GetLeftRefundByAdjustmentRecordIDOrOrderID(response.OrderID, request.KeyValue);
            response.PartialRefundDataDetails = DataTableEntityConvert<PartialRefundDataDetail>.FillModel(dtPartialRefundDetails);
            #endregion
            foreach (PartialRefundDataDetail itemInfo in response.PartialRefundDataDetails)
            {
                // SubTotalAmount adds the seven original charge components; the prior-refund
                // subtotal also adds the return-shipping and goodwill refunds, which have no
                // original charge, so the two subtotals can differ even when an item is fully
                // refunded.
                itemInfo.SubTotalAmount = itemInfo.Principal + itemInfo.Shipping + itemInfo.Tax
                    + itemInfo.ShippingTax + itemInfo.GiftWrap + itemInfo.GiftWrapTax + itemInfo.COD;
                itemInfo.SubTotalPriorRefundAmount = itemInfo.MPrincipal + itemInfo.MShipping + itemInfo.MTax
                    + itemInfo.MShippingTax + itemInfo.MGiftWrap + itemInfo.MGiftWrapTax + itemInfo.MCOD + itemInfo.MReturnShipping + itemInfo.MGoodwill;
                // Only when editing is each line prefilled with the amounts stored on this
                // adjustment; a new partial refund leaves the Cur fields at their defaults for the
                // user to enter.
                if (!string.IsNullOrEmpty(request.KeyValue))
                {
                    // Lines without a stored detail row for this record get a null model and keep
                    // their default Cur values and empty reason.
                    Amazon_OrderAdjustmentDetail model = businessModel.GetModelByPRecordIDAndOrderItemID(request.KeyValue, response.OrderID, itemInfo.OrderItemId);
                    if (model != null)
                    {
                        itemInfo.CurPrincipal = model.Principal;
                        // Nullable stored components map to 0, so the form always receives
                        // numbers; Principal is copied directly.
                        itemInfo.CurShipping = model.Shipping.HasValue ? model.Shipping.Value : 0;
                        itemInfo.CurTax = model.Tax.HasValue ? model.Tax.Value : 0;
                        itemInfo.CurShippingTax = model.ShippingTax.HasValue ? model.ShippingTax.Value : 0;
                        itemInfo.CurGiftWrap = model.GiftWrap.HasValue ? model.GiftWrap.Value : 0;
                        itemInfo.CurGiftWrapTax = model.GiftWrapTax.HasValue ? model.GiftWrapTax.Value : 0;
                        itemInfo.CurCOD = model.COD.HasValue ? model.COD.Value : 0;
                        itemInfo.CurGoodwill = model.Goodwill.HasValue ? model.Goodwill.Value : 0;
                        itemInfo.CurReturnShipping = model.ReturnShipping.HasValue ? model.ReturnShipping.Value : 0;
                        // All nine current components are summed, e.g. principal 10, tax 1,
                        // goodwill 2 and zeros elsewhere give 13.
                        itemInfo.SubTotalRefundAmount = itemInfo.CurPrincipal + itemInfo.CurShipping + itemInfo.CurTax
                            + itemInfo.CurShippingTax + itemInfo.CurGiftWrap + itemInfo.CurGiftWrapTax + itemInfo.CurCOD + itemInfo.CurGoodwill + itemInfo.CurReturnShipping;
                        itemInfo.AdjustmentReason = model.AdjustmentReason;
                    }
                }
            }
            result.Data = response;
            return result.GetResponse();
        }
        #endregion
        #region 提交整单退款信息
        /// <summary>
        /// 提交整单退款信息
        /// </summary>
        /// <param name="amazonFullRefundInfo"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SubmitFullRefund(AmazonFullRefundInfo amazonFullRefundInfo)
        {
            ReturnResponse<BaseResponse> result = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException("");
            try
            {
                // Zero or negative totals are rejected before anything is loaded, even though the
                // message speaks only of less than 0.
                if (amazonFullRefundInfo.TotalRefundAmount <= 0)
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "Refund amount can't be less than 0.";
                    return result.GetResponse();
                }
                Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
                // The remaining-refund rows drive the whole full refund, so the amounts the client
                // sends for items are never used here, only its totals.
                DataTable dtOrderItem = null;
                Amazon_OrderAdjustment adjustmentModel = new Amazon_OrderAdjustment();
                // When editing, the stored record's OrderID is used for the lookup instead of the
                // one sent by the client.
                if (!string.IsNullOrEmpty(amazonFullRefundInfo.KeyValue))
                {
                    adjustmentModel = businessModel.GetModelByRecordID(amazonFullRefundInfo.KeyValue);
                    dtOrderItem = businessModel.GetLeftRefundByAdjustmentRecordIDOrOrderID(adjustmentModel.OrderID, amazonFullRefundInfo.KeyValue);
                }
                else
                    dtOrderItem = businessModel.GetLeftRefundByAdjustmentRecordIDOrOrderID(amazonFullRefundInfo.OrderID, amazonFullRefundInfo.KeyValue);
                if (dtOrderItem != null && dtOrderItem.Rows.Count > 0)
                {
                    // An edit keeps the record's id and creation fields, stamps the updating user
                    // and time, and clears any earlier ErrorMessage; a new record gets a fresh
                    // GUID, with seller and order taken from the first remaining row.
                    if (!string.IsNullOrEmpty(amazonFullRefundInfo.KeyValue))
                    {
                        adjustmentModel.UpdateUser = tokenResponse.UserID;
                        adjustmentModel.UpdateUserTime = DateTime.Now;
                        adjustmentModel.ErrorMessage = "";
                    }
                    else
                    {
                        adjustmentModel.RecordID = DefaultFunction.GetGuid();
                        adjustmentModel.SellerID = dtOrderItem.Rows[0]["SellerID"].ToString().Trim();
                        adjustmentModel.OrderID = dtOrderItem.Rows[0]["OrderID"].ToString().Trim();
                        adjustmentModel.AddTime = DateTime.Now;
                        adjustmentModel.AddUser = tokenResponse.UserID;
                    }
                    adjustmentModel.AdjustmentReason = amazonFullRefundInfo.AdjustmentReason;
                    adjustmentModel.Amount = amazonFullRefundInfo.TotalRefundAmount;
                    adjustmentModel.ReturnShippingAmount = amazonFullRefundInfo.ReturnShipping;
                    adjustmentModel.GoodwillAmount = amazonFullRefundInfo.Goodwill;
                    adjustmentModel.CurrencyID = amazonFullRefundInfo.CurrencyID;
                    adjustmentModel.Memo = amazonFullRefundInfo.Memo;
                    // Every save, including an edit, marks the record as a full refund, resets its
                    // status to UnCheck and sets IsValid to "1".
                    adjustmentModel.RefundedType = "full";
                    adjustmentModel.Status = "UnCheck";
                    adjustmentModel.IsValid = "1";
                    List<Amazon_OrderAdjustmentDetail> dicAdjustmentItemList = new List<Amazon_OrderAdjustmentDetail>();
                    // Running total of the base amount being refunded, built from the remaining
                    // amounts of every item as the rows are read.
                    decimal curBaseRefundAmount = 0;
                    foreach (DataRow row in dtOrderItem.Rows)
                    {
                        Amazon_OrderAdjustmentDetail adjustItemModel = new Amazon_OrderAdjustmentDetail();
                        adjustItemModel.RecordID = DefaultFunction.GetGuid();
                        adjustItemModel.PRecordID = adjustmentModel.RecordID;
                        adjustItemModel.OrderID = adjustmentModel.OrderID;
                        adjustItemModel.AdjustmentReason = adjustmentModel.AdjustmentReason;
                        adjustItemModel.AmazonOrderItemCode = row["OrderItemId"].ToString().Trim();
                        adjustItemModel.SellerSKU = row["SellerSKU"].ToString().Trim();
                        // Principal is always parsed and added, while the other components go
                        // through GetLeftValue and stay null unless positive; e.g. LPrincipal 20,
                        // LShipping 5, LTax 0 give Principal 20, Shipping 5, Tax null and a
                        // running total of 25.
                        adjustItemModel.Principal = decimal.Parse(row["LPrincipal"].ToString());
                        curBaseRefundAmount += adjustItemModel.Principal;
                        adjustItemModel.Shipping = GetLeftValue(row["LShipping"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.Tax = GetLeftValue(row["LTax"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.ShippingTax = GetLeftValue(row["LShippingTax"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.GiftWrap = GetLeftValue(row["LGiftWrap"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.GiftWrapTax = GetLeftValue(row["LGiftWrapTax"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.COD = GetLeftValue(row["LCOD"].ToString().Trim(), ref curBaseRefundAmount);
                        adjustItemModel.CurrencyID = adjustmentModel.CurrencyID;
                        dicAdjustmentItemList.Add(adjustItemModel);
                    }
                    // Goodwill and return shipping are order-level amounts, so they are put
                    // entirely on the first item's detail; the row-count check above ensures index
                    // 0 exists.
                    dicAdjustmentItemList[0].Goodwill = adjustmentModel.GoodwillAmount;
                    dicAdjustmentItemList[0].ReturnShipping = adjustmentModel.ReturnShippingAmount;
                    #region 验证金额
                    decimal baseTotalRefundAmount = 0;
                    DataSet dsOrder = businessModel.GetAmazonOrderByOrderID(amazonFullRefundInfo.OrderID, amazonFullRefundInfo.KeyValue);
                    if (dsOrder.Tables[0] != null && dsOrder.Tables[0].Rows.Count > 0)
                    {
                        decimal orderAmount = decimal.Parse(dsOrder.Tables[0].Rows[0]["OrderAmount"].ToString().Trim());
                        decimal baseRefundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["baseRefundAmount"].ToString());
                        baseTotalRefundAmount = orderAmount - (baseRefundAmount > 0 ? baseRefundAmount : 0);
                    }
                    // Two checks: the base the form showed must equal the base recomputed now, and
                    // base plus goodwill plus return shipping must equal Amount. For example, a
                    // base of 25 with goodwill 2 and return shipping 3 requires a total of 30; any
                    // change in the remaining amounts since the page loaded rejects the save.
                    if (amazonFullRefundInfo.BaseRefundAmount != curBaseRefundAmount || curBaseRefundAmount + adjustmentModel.GoodwillAmount + adjustmentModel.ReturnShippingAmount != adjustmentModel.Amount)
                    {
                        result.MessageCode = 4002;
                        result.MessageContent = "Refund amount had changed! Please refresh the page and refund again!";
                        return result.GetResponse();
                    }
                    #endregion
                    // Modify when editing, Add when a new refund names an order; the adjustment
                    // header and its detail list are passed together.
                    if (!string.IsNullOrEmpty(amazonFullRefundInfo.KeyValue))
                    {
                        businessModel.AmazonOrderAdjustmentModify(adjustmentModel, dicAdjustmentItemList);
                    }
                    else if (!string.IsNullOrEmpty(amazonFullRefundInfo.OrderID))
                    {
                        businessModel.AmazonOrderAdjustmentAdd(adjustmentModel, dicAdjustmentItemList);
                    }
                    // The success code is set here, after the Modify or Add branch.
                    result.MessageCode = 2000;
                }
                else
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "Refund failed! No Record to Refund!";
                }
            }
            catch (Exception ex)
            {
                result.MessageCode = 4002;
                result.MessageContent = "Refund failed! " + ex.Message;
            }
            return result.GetResponse();
        }
        #endregion
        #region 提交部分退款信息
        /// <summary>
        ///提交部分退款信息
        /// </summary>
        /// <param name="amazonPartialRefundInfo"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SubmitPartialRefund(AmazonPartialRefundInfo amazonPartialRefundInfo)
        {
            ReturnResponse<BaseResponse> result = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException("");
            try
            {
                // Same guard as the full refund: the form total must be positive.
                if (amazonPartialRefundInfo.TotalRefundAmount <= 0)
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "Refund amount can not be less than 0.";
                    return result.GetResponse();
                }
                Amazon_OrderAdjustmentBusiness businessModel = new Amazon_OrderAdjustmentBusiness(tokenResponse);
                DataTable dtOrderItem = null;
                Amazon_OrderAdjustment adjustmentModel = new Amazon_OrderAdjustment();
                // Loads the remaining refundable amounts per item, using the stored record's
                // OrderID when editing; these rows are used only to cap the amounts the client
                // sends.
                if (!string.IsNullOrEmpty(amazonPartialRefundInfo.KeyValue))
                {
                    adjustmentModel = businessModel.GetModelByRecordID(amazonPartialRefundInfo.KeyValue);
                    dtOrderItem = businessModel.GetLeftRefundByAdjustmentRecordIDOrOrderID(adjustmentModel.OrderID, amazonPartialRefundInfo.KeyValue);
                }
                else
                    dtOrderItem = businessModel.GetLeftRefundByAdjustmentRecordIDOrOrderID(amazonPartialRefundInfo.OrderID, amazonPartialRefundInfo.KeyValue);
                if (dtOrderItem != null && dtOrderItem.Rows.Count > 0)
                {
                    // Audit fields and id assignment match SubmitFullRefund: edits keep the
                    // record's id, new records get a GUID plus seller and order from the first
                    // row.
                    if (!string.IsNullOrEmpty(amazonPartialRefundInfo.KeyValue))
                    {
                        adjustmentModel.UpdateUser = tokenResponse.UserID;
                        adjustmentModel.UpdateUserTime = DateTime.Now;
                        adjustmentModel.ErrorMessage = "";
                    }
                    else
                    {
                        adjustmentModel.RecordID = DefaultFunction.GetGuid();
                        adjustmentModel.SellerID = dtOrderItem.Rows[0]["SellerID"].ToString().Trim();
                        adjustmentModel.OrderID = dtOrderItem.Rows[0]["OrderID"].ToString().Trim();
                        adjustmentModel.AddTime = DateTime.Now;
                        adjustmentModel.AddUser = tokenResponse.UserID;
                    }
                    adjustmentModel.AdjustmentReason = "";  //重新退款，要清空原因，否则重新退款后不是最新原因
                    adjustmentModel.Amount = amazonPartialRefundInfo.TotalRefundAmount;
                    adjustmentModel.CurrencyID = amazonPartialRefundInfo.CurrencyID;
                    adjustmentModel.Memo = amazonPartialRefundInfo.Memo;
                    // Every save marks the record as partial with status UnCheck and IsValid "1".
                    adjustmentModel.RefundedType = "partial";
                    adjustmentModel.Status = "UnCheck";
                    adjustmentModel.IsValid = "1";
                    List<Amazon_OrderAdjustmentDetail> dicAdjustmentItemList = new List<Amazon_OrderAdjustmentDetail>();
                    decimal curBaseRefundAmount = 0;
                    decimal curGoodwillAmount = 0;
                    decimal curReturnShippingAmount = 0;
                    List<string> returnMsg = new List<string>();
                    // Unlike the full refund, the detail amounts come from the client's lines, one
                    // detail per line, and each line carries its own reason, currency, goodwill
                    // and return shipping.
                    foreach (PartialRefundDataDetail itemInfo in amazonPartialRefundInfo.PartialRefundDataDetails)
                    {
                        Amazon_OrderAdjustmentDetail adjustItemModel = new Amazon_OrderAdjustmentDetail();
                        adjustItemModel.RecordID = DefaultFunction.GetGuid();
                        adjustItemModel.PRecordID = adjustmentModel.RecordID;
                        adjustItemModel.OrderID = adjustmentModel.OrderID;
                        adjustItemModel.AdjustmentReason = itemInfo.AdjustmentReason;
                        adjustItemModel.AmazonOrderItemCode = itemInfo.OrderItemId;
                        adjustItemModel.SellerSKU = itemInfo.SellerSKU;
                        adjustItemModel.CurrencyID = itemInfo.Currency;
                        adjustItemModel.Principal = itemInfo.CurPrincipal;
                        adjustItemModel.Shipping = itemInfo.CurShipping;
                        adjustItemModel.Tax = itemInfo.CurTax;
                        adjustItemModel.ShippingTax = itemInfo.CurShippingTax;
                        adjustItemModel.GiftWrap = itemInfo.CurGiftWrap;
                        adjustItemModel.GiftWrapTax = itemInfo.CurGiftWrapTax;
                        adjustItemModel.COD = itemInfo.CurCOD;
                        // The base subtotal leaves out goodwill and return shipping, which are
                        // totalled separately below.
                        decimal subTotalCurBaseRefundAmount = itemInfo.CurPrincipal + itemInfo.CurTax + itemInfo.CurShipping
                            + itemInfo.CurShippingTax + itemInfo.CurGiftWrap + itemInfo.CurGiftWrapTax + itemInfo.CurCOD;
                        // Finds this line's remaining-amount row by item id; single quotes are
                        // doubled so an id containing one cannot break the DataTable filter
                        // expression, and a null id is matched as an empty string.
                        DataRow[] dataRow = dtOrderItem.Select("OrderItemId='" + (adjustItemModel.AmazonOrderItemCode ?? "").Replace("'", "''") + "'");
                        // A line whose item is not among the remaining rows skips the cap checks
                        // but still counts toward the totals.
                        if (dataRow.Length > 0)
                        {
                            string errMsg = "";
                            // Each component is checked against its remaining amount and the
                            // messages are joined, so one response lists every exceeded component
                            // of the first failing line; nothing is saved when this returns.
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.Principal, dataRow[0]["LPrincipal"].ToString(), "Product Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.Tax, dataRow[0]["LTax"].ToString(), "Tax Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.Shipping, dataRow[0]["LShipping"].ToString(), "Shipping Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.ShippingTax, dataRow[0]["LShippingTax"].ToString(), "ShippingTax Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.GiftWrap, dataRow[0]["LGiftWrap"].ToString(), "GiftWrap Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.GiftWrapTax, dataRow[0]["LGiftWrapTax"].ToString(), "GiftWrapTax Amount to refund");
                            errMsg += this.CheckIsGreaterThanMaxValue(adjustItemModel.COD, dataRow[0]["LCOD"].ToString(), "COD Amount to refund");
                            if (errMsg != "")
                            {
                                result.MessageCode = 4002;
                                result.MessageContent = errMsg;
                                return result.GetResponse();
                            }
                        }
                        adjustItemModel.Goodwill = itemInfo.CurGoodwill;
                        adjustItemModel.ReturnShipping = itemInfo.CurReturnShipping;
                        curBaseRefundAmount += subTotalCurBaseRefundAmount;
                        curGoodwillAmount += itemInfo.CurGoodwill;
                        curReturnShippingAmount += itemInfo.CurReturnShipping;
                        // Only lines with a positive total are stored, e.g. a line left at all
                        // zeros is dropped, yet every line is added to the running totals above.
                        if (subTotalCurBaseRefundAmount + itemInfo.CurGoodwill + itemInfo.CurReturnShipping > 0)
                        {
                            dicAdjustmentItemList.Add(adjustItemModel);
                        }
                    }
                    // The header's goodwill and return shipping are the sums over all lines,
                    // unlike the full refund, where the client sends them at order level.
                    adjustmentModel.ReturnShippingAmount = curReturnShippingAmount;
                    adjustmentModel.GoodwillAmount = curGoodwillAmount;
                    #region 验证金额
                    // The base still refundable on the order: order total minus prior base
                    // refunds, with a negative prior figure treated as zero, e.g. 100 and 40 give
                    // 60, while 100 and -5 give 100.
                    decimal baseTotalRefundAmount = 0;
                    DataSet dsOrder = businessModel.GetAmazonOrderByOrderID(amazonPartialRefundInfo.OrderID, amazonPartialRefundInfo.KeyValue);
                    if (dsOrder.Tables[0] != null && dsOrder.Tables[0].Rows.Count > 0)
                    {
                        decimal orderAmount = decimal.Parse(dsOrder.Tables[0].Rows[0]["OrderAmount"].ToString().Trim());
                        decimal baseRefundAmount = decimal.Parse(dsOrder.Tables[1].Rows[0]["baseRefundAmount"].ToString());
                        baseTotalRefundAmount = orderAmount - (baseRefundAmount > 0 ? baseRefundAmount : 0);
                    }
                    // A base above what is left on the order means the order changed after the
                    // page loaded, so the save is refused.
                    if (curBaseRefundAmount > baseTotalRefundAmount)
                    {
                        result.MessageCode = 4002;
                        result.MessageContent = "Refund info had changed! Please refresh the page and refund again!";
                        return result.GetResponse();
                    }
                    // The line sums must match the form total exactly, e.g. base 13, goodwill 2
                    // and return shipping 0 require a TotalRefundAmount of 15.
                    if (curBaseRefundAmount + curGoodwillAmount + curReturnShippingAmount != amazonPartialRefundInfo.TotalRefundAmount)
                    {
                        result.MessageCode = 4002;
                        result.MessageContent = "Refund info had changed! Please refresh the page and refund again!";
                        return result.GetResponse();
                    }
                    #endregion
                    // Saved with Modify when editing or Add for a new order refund, as in
                    // SubmitFullRefund; the filtered detail list goes with the header.
                    if (!string.IsNullOrEmpty(amazonPartialRefundInfo.KeyValue))
                    {
                        businessModel.AmazonOrderAdjustmentModify(adjustmentModel, dicAdjustmentItemList);
                    }
                    else if (!string.IsNullOrEmpty(amazonPartialRefundInfo.OrderID))
                    {
                        businessModel.AmazonOrderAdjustmentAdd(adjustmentModel, dicAdjustmentItemList);
                    }
                }
                else
                {
                    // Without remaining rows for the order there is nothing to refund, so the
                    // action returns at once with 4002.
                    result.MessageCode = 4002;
                    result.MessageContent = "Refund failed! No Record to Refund!";
                    return result.GetResponse();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including parse failures on row values or a failing save, becomes
                // 4002 with its message appended.
                result.MessageCode = 4002;
                result.MessageContent = "Refund failed!" + ex.Message;
            }
            return result.GetResponse();
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Returns an error line only when a positive value exceeds a non-empty maximum; null, zero
        /// or negative values and empty maxima return "", so callers can join the results and test
        /// for "". For example, 12 against "10.00" gives the field name, the text and the maximum,
        /// ending in a newline.
        /// </summary>
        private string CheckIsGreaterThanMaxValue(decimal? value, string valueMax, string filedName)
        {
            if (value.HasValue && value.Value > 0 && !string.IsNullOrEmpty(valueMax.Trim()))
            {
                if (value.Value > decimal.Parse(valueMax))
                {
                    return filedName + "can not bigger than" + valueMax + Environment.NewLine;
                }
            }
            return "";
        }
        /// <summary>
        /// 获取基础金额
        /// </summary>
        /// <param name="value"></param>
        /// <param name="baseRefundAmount"></param>
        /// <returns></returns>
        private decimal? GetLeftValue(string value, ref decimal baseRefundAmount)
        {
            // Zero, negative or empty inputs return null and leave the total unchanged; a positive
            // value is added to the caller's running total and returned, e.g. "5.50" adds 5.50 and
            // returns 5.50, while "0" returns null. A non-numeric string makes decimal.Parse
            // throw.
            if (!string.IsNullOrEmpty(value) && decimal.Parse(value) > 0)
            {
                baseRefundAmount += decimal.Parse(value);
                return decimal.Parse(value);
            }
            return null;
        }
        #endregion
    }
}
