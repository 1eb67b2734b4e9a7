/*
 * Provides two endpoints for FBA outbound shipments. One returns a fixed set of shipment status
 * codes as Text/Value pairs for a picker. The other limits the query to the stores the current
 * user can access and turns the comma-separated SKU text into a filter list. It then loads one
 * page of shipping records through FBAStoreOutBussiness and fills in day counts for stock, transit
 * and total time on each row before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Http;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.Business.StoreManage;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage.Response;
using QUASATOR.WebApi.Models.Request.StoreManage;
using System.Web.Http.Description;
using QUASATOR.Business.StoreManage;
using Newtonsoft.Json;
using System.Net.Http;
using FastReport;
using QUASATOR.WebApi.Filters;
using System.Web;

namespace QUASATOR.WebApi.StoreManage
{
    /// <summary>
    /// FBA出库控制器
    /// </summary>
    [RoutePrefix("api/web/StoreManage")]
    public class FBAStoreOutController : BaseController
    {
      

        /// <summary>
        /// 获取FBA出库发货状态列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetFBAStoreOutShipmentStatusList")]
        [HttpPost]
        public IHttpActionResult GetFBAStoreOutShipmentStatusList(BaseRequest request)
        {
            // Both endpoints reject a missing or unknown token with TokenException before doing
            // any work.
            ReturnResponse<DataListResponse<Hashtable>> returnResponse = new ReturnResponse<DataListResponse<Hashtable>>();
            TokenResponse currentuser = authBussiness.GetTokenResponse(Token());
            if (currentuser == null)
            {
                throw new TokenException("");
            }

            // 构建FBA出库发货状态列表
            List<Hashtable> tList = new List<Hashtable>();
            // Each code is used as both the Text and the Value of its entry, and the list order
            // shown here is kept.
            List<string> list = new List<string>()
            {
                "WORKING",
                "SHIPPED",
                "IN_TRANSIT",
                "DELIVERED",
                "CHECKED_IN",
                "RECEIVING",
                "CLOSED",
                "CANCELLED",
                "DELETED",
                "ERROR",
            };
            foreach (string v in list)
            {
                Hashtable table = new Hashtable();
                table.Add("Text", v);
                table.Add("Value", v);
                tList.Add(table);
            }

            returnResponse.Data = new DataListResponse<Hashtable>();
            returnResponse.Data.List = tList;

            //返回数据
            return returnResponse.GetResponse();

        }


        /// <summary>
        /// 获取发货记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetFBAStoreOutShippingDetailList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<FBAStoreOutShippingDetailResponse>>))]
        public IHttpActionResult GetFBAStoreOutShippingDetailList(FBAStoreOutShippingDetailRequest request)
        {
            //声明返回对象
            ReturnResponse<DataListResponse<FBAStoreOutShippingDetailResponse>> returnResponse 
                = new ReturnResponse<DataListResponse<FBAStoreOutShippingDetailResponse>>();
            TokenResponse currentuser = authBussiness.GetTokenResponse(Token());
            if (currentuser == null)
            {
                throw new TokenException("");
            }

            // The seller IDs that limit the query; this list is empty only if the user has no
            // accessible stores.
            List<string> storeList = new List<string>();

            // 国家账号切分
            if (string.IsNullOrEmpty(request.SellerID))
            {
                // When no SellerID is given, the query covers every store the user can access.
                List<SellerIDResponse> listStore = new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID);
                foreach (SellerIDResponse tempModel in listStore)
                {
                    storeList.Add(tempModel.SellerID);
                }
            }
            else
            {
                List<SellerIDResponse> ownStore = new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID);
                // A store the user does not own gets an empty list back with Total left at its
                // default, not an error.
                if (!ownStore.Exists(s => s.SellerID == request.SellerID))
                {
                    returnResponse.Data = new DataListResponse<FBAStoreOutShippingDetailResponse>();
                    returnResponse.Data.List = new List<FBAStoreOutShippingDetailResponse>();
                    return returnResponse.GetResponse();
                }
                storeList.Add(request.SellerID);
            }

            // 产品线切分
            string SellerSKU = request.SellerSKU;
            List<string> skuFilter = new List<string>();
            if (!string.IsNullOrEmpty(SellerSKU))
            {
                // The SKU text is split on commas, empty pieces are dropped and nothing is
                // trimmed: "A,,B, C" gives ["A", "B", " C"].
                string[] skuFilterList = SellerSKU.Split(',');
                for (int i = 0; i < skuFilterList.Length; i++)
                {
                    string temp = skuFilterList[i];
                    if (!string.IsNullOrEmpty(temp))
                    {
                        skuFilter.Add(temp);
                    }
                }
            }

            // The web request is mapped onto the business-layer request. Status codes are passed
            // through unchecked.
            QUASATOR.Model.StoreManage.Request.FBAStoreOutShippingDetailRequest searchRecord = new QUASATOR.Model.StoreManage.Request.FBAStoreOutShippingDetailRequest
            {
                PageNum = request.PageNum,
                PageSize = request.PageSize,
                SellerIDList = storeList,
                SellerSKU = skuFilter,
                Status = request.StatusCodeList
            };

            //调用分页方法
            DataListResponse<FBAStoreOutShippingDetailResponse> result
                = new FBAStoreOutBussiness(currentuser).GetFBAStoreOutShippingDetailList(searchRecord);

            if (result.List != null && result.List.Count > 0)
            {
                foreach (FBAStoreOutShippingDetailResponse temp in result.List)
                {
                    //计算库存时间
                    if (temp.LastOutStoreDate != null)
                    {
                        // The stock time is the whole days between InputDate and LastOutStoreDate,
                        // found by parsing each value's string form, with the 天 suffix added.
                        // TimeSpan.Days drops any partial day, so a gap of 10 days and 20 hours
                        // gives "10天".
                        temp.StockTime = (DateTime.Parse(temp.LastOutStoreDate.ToString()) - DateTime.Parse(temp.InputDate.ToString())).Days + "天";
                    }

                    // 计算运输时间
                    if (temp.FBAStoreReceivedTime != null)
                    {

                        if (temp.LastOutStoreDate != null)
                        {
                            // The transit time is only computed when both the received and
                            // last-outbound dates exist, measured from the outbound date to the
                            // received date.
                            temp.TransTime = (DateTime.Parse(temp.FBAStoreReceivedTime.ToString()) - DateTime.Parse(temp.LastOutStoreDate.ToString())).Days + "天";
                        }
                    }

                    //计算总时间
                    if ((!string.IsNullOrEmpty(temp.StockTime)) && (!string.IsNullOrEmpty(temp.TransTime)))
                    {
                        // The total is rebuilt by stripping the suffix from both strings and
                        // adding the numbers: "10天" and "5天" give "15天".
                        temp.TotalTime =
                            (int.Parse(temp.StockTime.Replace("天", "")) + int.Parse(temp.TransTime.Replace("天", ""))).ToString() + "天";
                    }

                    //如果有日期预测时间就显示日期预测时间
                    if (temp.FBAStoreReceivedTimeForecast != null)
                    {
                        // This runs after the transit time has been computed, so TransTime uses
                        // the received value from before this line, while the displayed received
                        // date is replaced by the forecast in yyyy-MM-dd form.
                        temp.FBAStoreReceivedTime = DataConvert.ToDateTime(temp.FBAStoreReceivedTimeForecast).ToString("yyyy-MM-dd");
                    }
                }
            }

            // Total comes from the business result, so paging reflects the whole matching set and
            // not just the rows returned.
            returnResponse.Data = new DataListResponse<FBAStoreOutShippingDetailResponse>();
            returnResponse.Data.Total = result.Total;
            returnResponse.Data.List = result.List;

            //返回数据
            return returnResponse.GetResponse();
        }
    }
}
