/*
 * Returns a paged list of FBA shipping detail rows restricted to the sellers that SystemBussiness
 * returns for the calling user. GetOrderListNew first resolves the token and narrows the seller
 * list. It then splits the SKU filter and passes a FBAStoreOutShippingDetailRequest to
 * FBAStoreOutBussiness. Each returned row then gets storage, transit and total day counts as text
 * ending in 天, and a forecast receive date, when present, replaces FBAStoreReceivedTime.
 */
using QUASATOR.Business;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.StoreManage;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.StoreManage
{
    [RoutePrefix("api/web/StoreManage")]
    public class FBAInventoryListController : BaseController
    {
        #region FBA入库
        /// <summary>
        /// 获取所有FBA预约入库单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetOrderListNew")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<FBAStoreOutShippingDetailResponse>>))]
        public IHttpActionResult GetOrderListNew(FBAInventoryListRequest request)
        {
            var result = new ReturnResponse<DataListResponse<FBAStoreOutShippingDetailResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            // A token that resolves to no user throws TokenException with an empty message.
            if (tokenResponse == null) { throw new TokenException(""); }
            List<string> listSellerID = new List<string>();
            List<SellerIDResponse> lc = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            // An empty SellerID queries every seller returned for the user.
            if (string.IsNullOrEmpty(request.SellerID))
            {
                foreach (SellerIDResponse d in lc)
                {
                    listSellerID.Add(d.SellerID);
                }
            }
            else if (lc != null && lc.Exists(d => d.SellerID == request.SellerID))
            {
                listSellerID.Add(request.SellerID);
            }
            else
            {
                result.Data = new DataListResponse<FBAStoreOutShippingDetailResponse>();
                result.Data.List = new List<FBAStoreOutShippingDetailResponse>();
                return result.GetResponse();
            }

            List<string> listSellerSKU = new List<string>();
            if (!string.IsNullOrEmpty(request.SellerSKU))
            {
                // SKUs are split on commas, blank entries are dropped and the rest are trimmed, so
                // ' A1, ,B2 ' gives A1 and B2.
                foreach (string sku in request.SellerSKU.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrWhiteSpace(sku))
                    {
                        listSellerSKU.Add(sku.Trim());
                    }
                }
            }

            Model.StoreManage.Request.FBAStoreOutShippingDetailRequest fBAStoreOutShippingDetailRequest = new Model.StoreManage.Request.FBAStoreOutShippingDetailRequest();
            fBAStoreOutShippingDetailRequest.PageNum = request.PageNum;
            fBAStoreOutShippingDetailRequest.PageSize = request.PageSize;
            fBAStoreOutShippingDetailRequest.SellerIDList = listSellerID;
            fBAStoreOutShippingDetailRequest.SellerSKU = listSellerSKU;
            fBAStoreOutShippingDetailRequest.Status = request.StatusCodeList;

            var res = new FBAStoreOutBussiness(tokenResponse).GetFBAStoreOutShippingDetailList(fBAStoreOutShippingDetailRequest); //调用FBAStore方法

            if (res.List != null && res.List.Count > 0)
            {
                foreach (FBAStoreOutShippingDetailResponse f in res.List)
                {
                    if (f.LastOutStoreDate != null)
                    {
                        // StockTime is the whole days from InputDate to LastOutStoreDate,
                        // truncated toward zero; a gap of 1 day 20 hours gives '1天'.
                        DateTime dt2 = System.DateTime.Parse(f.InputDate.ToString());
                        DateTime dt3 = System.DateTime.Parse(f.LastOutStoreDate.ToString());
                        f.StockTime = (dt3 - dt2).Days.ToString() + "天";                               //仓储
                    }
                    if (f.FBAStoreReceivedTime != null)
                    {
                        if (f.LastOutStoreDate != null)
                        {
                            // TransTime is the whole days from the last out-store time to the
                            // received time.
                            DateTime dt2 = System.DateTime.Parse(f.FBAStoreReceivedTime.ToString());
                            DateTime dt3 = System.DateTime.Parse(f.LastOutStoreDate.ToString());
                            f.TransTime = (dt2 - dt3).Days.ToString() + "天";
                        }

                    }
                    if (!string.IsNullOrEmpty(f.StockTime) && !string.IsNullOrEmpty(f.TransTime))
                    {
                        // The 天 suffix is stripped from both texts before they are added, so '3天'
                        // and '5天' give '8天'.
                        f.TotalTime = (int.Parse(f.StockTime.Replace("天", "")) + int.Parse(f.TransTime.Replace("天", ""))).ToString() + "天";//总时效
                    }

                    if (f.FBAStoreReceivedTimeForecast != null)
                    {
                        // This replaces FBAStoreReceivedTime with the forecast date in yyyy-MM-dd
                        // form; because it runs after the transit calculation, TransTime still
                        // uses the original received time.
                        f.FBAStoreReceivedTime = DataConvert.ToDateTime(f.FBAStoreReceivedTimeForecast).ToString("yyyy-MM-dd");
                    }

                }
            }

            // Total and List are copied from the business result, with the day fields already
            // filled in.
            result.Data = new DataListResponse<FBAStoreOutShippingDetailResponse>();
            result.Data.Total = res.Total;
            result.Data.List = res.List;
            return result.GetResponse();
        }

        #endregion
    }
}
