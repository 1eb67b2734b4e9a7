/*
 * Serves the K3 settings, customer–material mapping, sales order and sales order relation
 * endpoints under api/web/k3cloud. Each action first resolves the caller's token through
 * authBussiness and throws TokenException when no token model comes back. It then builds a
 * K3CloudBussiness bound to that token model, runs one query and wraps the result in a
 * ReturnResponse. Setting queries DES-encrypt the stored K3Password with the configured key before
 * returning it. The mapping and sales order queries first narrow the requested seller IDs to those
 * the user is allowed to see.
 */
using QUASATOR.Business;
using QUASATOR.Business.K3Cloud;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.K3Cloud.Request;
using QUASATOR.Model.K3Cloud.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.K3Cloud;
using QUASATOR.WebApi.Models.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// k3Cloud云之家设置控制器
    /// </summary>
    [RoutePrefix("api/web/k3cloud")]
    public class K3CloudController:BaseController
    {
        private static string ProjectName = "k3cloud/K3CloudController/";

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetK3SettingPage")]
        [ModulePrivilegeAuthorize(ModulesID = "411001")]
        [HttpPost]
        public IHttpActionResult GetK3SettingPage(K3SettingRequest request)
        {
            ReturnResponse<DataListResponse<K3SettingResponse>> AjaxData = new ReturnResponse<DataListResponse<K3SettingResponse>>();
            // The token model drives both the null check and every business object built below, so
            // every other step here depends on it.
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            // A new business object is created per request and carries the token model.
            K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
            DataListResponse<K3SettingResponse> k3SettingList = k3CloudBusiness.GetK3SettingPage(request);
            // The null-and-count guard skips encryption for an empty page. ForEach changes the
            // returned items in place, so the list copied below already holds encrypted passwords.
            if(k3SettingList.List!=null && k3SettingList.List.Count > 0)
            {
                k3SettingList.List.ForEach(x =>
                {
                    // The key comes from the "ScretKey" setting and is read again for each item.
                    // The password is encrypted as stored, without trimming.
                    x.K3Password = DefaultFunction.DESEncrypt(x.K3Password, SettingConfigHelper.GetSettingConfig("ScretKey"));
                });
            }
            // Only Total and List are copied into a new DataListResponse rather than returning the
            // business result object itself.
            AjaxData.Data = new DataListResponse<K3SettingResponse>();
            AjaxData.Data.Total = k3SettingList.Total;
            AjaxData.Data.List = k3SettingList.List;
            return AjaxData.GetResponse();
        }
        /// <summary>
        /// 获取云之家设置实体
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetK3SettingModel")]
        [ModulePrivilegeAuthorize(ModulesID = "411001")]
        [HttpPost]
        public IHttpActionResult GetK3SettingModel(QueryK3SettingRequest request)
        {
            ReturnResponse<K3Setting> AjaxData = new ReturnResponse<K3Setting>();
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
            // The record is looked up by request.ID alone.
            K3Setting model = k3CloudBusiness.GetK3SettingModel(request.ID);
            // Unlike the page query, this trims the stored password before encrypting it, so
            // surrounding whitespace never reaches the cipher.
            model.K3Password = DefaultFunction.DESEncrypt(model.K3Password.Trim(),SettingConfigHelper.GetSettingConfig("ScretKey"));
            AjaxData.Data = model;
            return AjaxData.GetResponse();
        }
        /// <summary>
        /// 保存云之家设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("AddK3Setting")]
        [ModulePrivilegeAuthorize(ModulesID = "411001")]
        [HttpPost]
        public IHttpActionResult AddK3Setting(QueryK3SettingRequest request)
        {
            ReturnResponse<object> AjaxData = new ReturnResponse<object>();
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            K3Setting model = new K3Setting();
            // An ID of 0 means no existing record, so the blank K3Setting stays. Any other ID
            // loads the stored record into model.
            if (request.ID != 0)
            {
                K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
                model = k3CloudBusiness.GetK3SettingModel(request.ID);
            }
            return AjaxData.GetResponse();
        }


        [Route("GetK3SALCustMatMappingPage")]
        [ModulePrivilegeAuthorize(ModulesID = "4120")]
        [HttpPost]
        public IHttpActionResult GetK3SALCustMatMappingPage(QueryK3SALCustMatMappingRequest request)
        {
            // Same token check, then seller ID scoping, then the business query, as the sales
            // order page below.
            ReturnResponse<DataListResponse<K3SALCustMatMappingResponse>> AjaxData = new ReturnResponse<DataListResponse<K3SALCustMatMappingResponse>>();
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            List<string> sellerIDList = new List<string>();
            //先取sellerid，做权限控制
            List<SellerIDResponse> response = new SystemBussiness(tokenModel).GetAllSellerID(tokenModel.IsRegister, tokenModel.UserID);
            // A null permission result becomes an empty list, so the Contains filter below never
            // runs against null.
            var allowedSellerIDs = response != null ? response.Select(s => s.SellerID).ToList() : new List<string>();
            // An empty or missing request list falls back to all allowed IDs. If the user has
            // none, the list stays as sent. Otherwise it is intersected in request order. For
            // example, a request of ["A","X"] with allowed ["A","B"] becomes ["A"], and a request
            // of ["X"] becomes empty.
            if (request.SellerIDList == null || request.SellerIDList.Count <= 0)
            {
                if (allowedSellerIDs.Count > 0)
                {
                    request.SellerIDList = allowedSellerIDs;
                }
            }
            else
            {
                request.SellerIDList = request.SellerIDList.Where(id => allowedSellerIDs.Contains(id)).ToList();
            }


            K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
            // The business layer receives the request object itself, with SellerIDList already
            // narrowed.
            DataListResponse<K3SALCustMatMappingResponse> dataList = k3CloudBusiness.GetK3SALCustMatMappingPage(request);
            AjaxData.Data = new DataListResponse<K3SALCustMatMappingResponse>();
            AjaxData.Data.Total = dataList.Total;
            AjaxData.Data.List = dataList.List;
            return AjaxData.GetResponse();

        }

        #region XX云之家销售订单


        /// <summary>
        /// 获取xx云之家销售订单(总表)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetK3SalesOrderPage")]
        [ModulePrivilegeAuthorize(ModulesID = "4111")]
        [HttpPost]
        public IHttpActionResult GetK3SalesOrderPage(QueryK3SalesOrderRequest request)
        {
            // Unlike the mapping page, this query is sent to the business layer as a name/value
            // dictionary instead of the request object.
            ReturnResponse<DataListResponse<K3SalesOrderResponse>> AjaxData = new ReturnResponse<DataListResponse<K3SalesOrderResponse>>();
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            List<string> sellerIDList = new List<string>();
            //先取sellerid，做权限控制
            List<SellerIDResponse> response = new SystemBussiness(tokenModel).GetAllSellerID(tokenModel.IsRegister, tokenModel.UserID);
            // A null permission result becomes an empty list, exactly as in the mapping page.
            var allowedSellerIDs = response != null ? response.Select(s => s.SellerID).ToList() : new List<string>();
            if (request.SellerIDList == null || request.SellerIDList.Count <= 0)
            {
                if (allowedSellerIDs.Count > 0)
                {
                    request.SellerIDList = allowedSellerIDs;
                }
            }
            else
            {
                request.SellerIDList = request.SellerIDList.Where(id => allowedSellerIDs.Contains(id)).ToList();
            }

            // The dictionary keys are the parameter names the business query reads. PageNum is
            // passed under the key "PageIndex".
            IDictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("PageSize", request.PageSize);
            dictionary.Add("PageIndex", request.PageNum);
            // The narrowed seller IDs are sent as one comma-joined string. For example, ["A","B"]
            // becomes "A,B" and an empty list becomes "".
            dictionary.Add("SellerID", string.Join(",", request.SellerIDList.ToArray()));
            // Every optional text filter goes through StringHelper.NullToString before it is
            // added.
            dictionary.Add("OrderNumber", StringHelper.NullToString(request.OrderNumber));
            // The input date range is passed under the ReportDateStart and ReportDateEnd keys.
            dictionary.Add("ReportDateStart", StringHelper.NullToString(request.InputDateFrom));
            dictionary.Add("ReportDateEnd", StringHelper.NullToString(request.InputDateTo));
            dictionary.Add("stype", StringHelper.NullToString(request.stype));
            dictionary.Add("ProductCode", StringHelper.NullToString(request.ProductCode));
            dictionary.Add("ProductSKU", StringHelper.NullToString(request.ProductSKU));
            dictionary.Add("IsGenOutBill", StringHelper.NullToString(request.IsGenOutBill));
            dictionary.Add("Status", StringHelper.NullToString(request.Status));
            dictionary.Add("AmazonOrderId", StringHelper.NullToString(request.AmazonOrderId));
            dictionary.Add("FulfillmentChannel", StringHelper.NullToString(request.FulfillmentChannel));
            //排序
            string fieldSort = request.SortField;
            string fieldSortType = request.SortType;
            // The sort field must start with a letter or underscore and then contain only letters,
            // digits, underscores or dots. For example, "o.OrderDate" is kept, while "Order Date"
            // or an empty value falls back to "OrderDate".
            if (string.IsNullOrEmpty(fieldSort) || !Regex.IsMatch(fieldSort, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                fieldSort = "OrderDate";
            }
            // Only asc or desc, in any letter case, is kept as sent. Anything else, including
            // null, becomes desc.
            if (string.IsNullOrEmpty(fieldSortType) || !(fieldSortType.Equals("asc", StringComparison.OrdinalIgnoreCase) || fieldSortType.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                fieldSortType = "desc";
            }
            // Field and direction are formatted with surrounding spaces. For example, the defaults
            // give " OrderDate desc ".
            dictionary.Add("DataSort", string.Format(" {0} {1} ", fieldSort, fieldSortType));

            K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
            DataListResponse<K3SalesOrderResponse> dataList = k3CloudBusiness.GetK3SalesOrderPage(dictionary);
            AjaxData.Data = new DataListResponse<K3SalesOrderResponse>();
            AjaxData.Data.Total = dataList.Total;
            AjaxData.Data.List = dataList.List;
            return AjaxData.GetResponse();
        }



        /// <summary>
        /// 获取销售订单订单下的单据关联
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetSubDetailInfo")]
        [ModulePrivilegeAuthorize(ModulesID = "4111")]
        [HttpPost]
        public IHttpActionResult GetSubDetailInfo(QuarySubDetailInfoRequest request)
        {
            ReturnResponse<DataListResponse<K3SalesOrderRelationResponse>> AjaxData = new ReturnResponse<DataListResponse<K3SalesOrderRelationResponse>>();
            TokenResponse tokenModel = authBussiness.GetTokenResponse(Token());
            if (tokenModel == null)
            {
                throw new TokenException("");
            }
            K3CloudBussiness k3CloudBusiness = new K3CloudBussiness(tokenModel);
            // Relation rows are looked up from the whole request object.
            DataListResponse<K3SalesOrderRelationResponse> dataList = k3CloudBusiness.GetK3SalesOrderDetailByRecordId(request);
            AjaxData.Data = new DataListResponse<K3SalesOrderRelationResponse>();
            // Only List is copied, so Total keeps the default of a new DataListResponse.
            AjaxData.Data.List = dataList.List;
            return AjaxData.GetResponse();
        }
        #endregion


    }
}
