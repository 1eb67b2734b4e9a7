/*
 * Serves the signed-in user's web API calls, all over POST. They cover the profile and menu,
 * per-page column layouts, seller, vendor, warehouse, country, carrier, shipping and currency
 * lists, roles and users, system logs, plugin status and QR-based binding. Most actions first
 * resolve the request token through authBussiness.GetTokenResponse and throw TokenException when
 * it yields null. PersonalInfo answers 2001 instead, and GetMenuList skips everything when no
 * token is sent. The resolved token supplies CompanyID, UserID and IsRegister, which scope each
 * SystemBussiness or platform-business call. Results go into a ReturnResponse, usually a list with
 * its Total, and GetResponse turns that into the reply; the two export actions build .xls streams
 * and return an HttpResponseMessage.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage.Request;
using QUASATOR.Model.SystemManage.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using QUASATOR.WebApi.Models.Request.SystemManage;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public partial class SystemController : BaseController
    {
        #region 获取用户信息
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>

        [HttpPost]
        public IHttpActionResult PersonalInfo()
        {
            // PersonalInfo reports a missing session through MessageCode instead of throwing,
            // unlike most actions in this controller, so the client always gets a normal reply
            // here.
            ReturnResponse<object> ret = new ReturnResponse<object>();

            // A null result is the only case treated as no session; any non-null TokenResponse is
            // trusted as the profile source for the reply.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                ret.MessageCode = 2001;
            }
            else
            {
                ret.MessageCode = 2000;
                // Only the fields listed here reach the client. Tel is blanked when it is exactly
                // 36 characters long. A null Tel gives null from Tel?.Length, which does not equal
                // 36, so null passes through unchanged. MenuIDs is always an empty string; the
                // menu itself comes from GetMenuList.
                ret.Data = new
                {
                    tokenResponse.CompanyID,
                    tokenResponse.UserID,
                    tokenResponse.UserName,
                    Tel = tokenResponse.Tel?.Length == 36 ? "" : tokenResponse.Tel,
                    tokenResponse.Email,
                    tokenResponse.ExpirationTime,
                    tokenResponse.IsRegister,
                    MenuIDs = ""
                };
            }

            return ret.GetResponse();
        }
        #endregion

        #region 2022-08-18 添加获取主页店铺信息 GetlHomePageSellerList(BaseRequest request)

        /// <summary>
        /// 2022-08-18 添加获取主页店铺信息 GetlHomePageSellerList
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetlHomePageSellerList(BaseRequest request)
        {
            // Unlike PersonalInfo, a missing session here throws TokenException rather than
            // returning a code.
            var ret = new ReturnResponse<BaseDataListResponse<HomePageShopResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The shop list is scoped by IsRegister and UserID from the token, so two users of one
            // company can get different lists.
            var listResponse = new SystemBussiness(tokenResponse).GetHomePageShop(tokenResponse.IsRegister, tokenResponse.UserID);
            ret.Data = new BaseDataListResponse<HomePageShopResponse>();
            if (listResponse != null)
            {
                // Each shop is enriched in place. Country name and country code are derived from
                // MarketplaceId, while the currency is derived from MarketPlaceName, a separate
                // field, so the two sources are looked up independently.
                listResponse.ForEach(f =>
                {
                    f.CountryName = CurrencyHelper.GetCountryByMarketplaceId(f.MarketplaceId);
                    f.CountryCode = CurrencyHelper.GetCountryCodeByMarketplaceId(f.MarketplaceId);
                    f.CurrencyCode= CurrencyHelper.GetCurencyByMarketPalceName(f.MarketPlaceName);
                });
            }
            // Total is the full list count; there is no paging, so Total and List.Count always
            // match. No MessageCode is set in this action.
            ret.Data.Total = listResponse.Count;
            ret.Data.List = listResponse;
            return ret.GetResponse();
        }
        #endregion

        #region 2023-8-16 新需求需要接口 设置个性化选择列_ 获得页面自定义显示字段  QueryPageCustomColumnConfig()

        /// <summary>
        /// 表格自定义显示字段
        /// 新版需要自定义显示字段
        /// 2023-8-16
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryPageCustomColumnConfig(QueryPageCustomColumnConfigRequest request)
        {
            var ret = new ReturnResponse<PageCustomColumnConfigResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Only PageID is passed, with no user or company ID. Any per-user or per-company scope
            // can only come from the token handed to the SystemBussiness constructor.
            var response = new SystemBussiness(tokenResponse).GetPageCustomColumnConfig(request.PageID);
            ret.MessageCode = 2000;
            ret.Data = response;
            return ret.GetResponse();
        }
        #endregion

        #region 2023-8-16 新需求需要接口 设置个性化选择列_页面自定义显示一组新增字段 AddPageCustomColumnConfig()
        /// <summary>
        /// 2023-8-16 新需求需要接口
        /// 设置个性化选择列_页面自定义显示一组新增字段 AddPageCustomColumnConfig()
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddPageCustomColumnConfig(AddPageCustomColumnConfigRequest request)
        {
            var ret = new ReturnResponse<bool>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // ColumnJson is passed through exactly as received; this action neither parses nor
            // checks it. The reply carries 2000 once the save call returns without throwing.
            new SystemBussiness(tokenResponse).SetPageCustomColumnConfig(request.PageID, request.ColumnJson);
            ret.MessageCode = 2000;
            return ret.GetResponse();
        }
        #endregion

        #region 2023-8-16 新需求需要接口 设置个性化选择列_页面自定义显示一组新增或修改或删除字段接口 OperatePageCustomColumnConfig()
        /// <summary>
        /// 2023-8-16 新需求需要接口
        /// 设置个性化选择列_页面自定义显示一组新增或修改或删除字段接口 OperatePageCustomColumnConfig()
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult OperatePageCustomColumnConfig(AddPageCustomColumnConfigRequest request)
        {
            var ret = new ReturnResponse<bool>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Add and Edit run the identical SetPageCustomColumnConfig call, so the two behave the
            // same. Del removes the saved layout for PageID and ignores ColumnJson. Any other
            // OperateType falls to default and does nothing, yet the reply below still carries
            // 2000.
            switch (request.OperateType)
            {
                case BaseOperateTypeEnum.Add: //2023-9-20  新增操作也更新设置 2023-9-21 注 因为可能列出现变更  所以添加操作还是保存后端
                    new SystemBussiness(tokenResponse).SetPageCustomColumnConfig(request.PageID, request.ColumnJson);
                    break;
                case BaseOperateTypeEnum.Edit:
                    new SystemBussiness(tokenResponse).SetPageCustomColumnConfig(request.PageID, request.ColumnJson);
                    break;
                case BaseOperateTypeEnum.Del:
                    new SystemBussiness(tokenResponse).DeletePageCustomColumnConfig(request.PageID);
                    break;
                default:
                    break;
            }
            ret.MessageCode = 2000;
            return ret.GetResponse();
        }
        #endregion

        #region 菜单权限 获取当前用户菜单

        /// <summary>
        /// 获取当前用户菜单列表
        /// </summary>
        /// <param name="baseRequest"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetMenuList(BaseRequest baseRequest)
        {
            var ret = new ReturnResponse<DataListResponse<AuthSystemModuleResponse>>();

            // When no token is sent at all, nothing is looked up and the reply leaves Data and
            // MessageCode unset. Only a token that is present but fails to resolve throws
            // TokenException.
            if (!string.IsNullOrEmpty(this.Token()))
            {
                var tokenResponse = authBussiness.GetTokenResponse(this.Token());
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }

                ret.Data = new DataListResponse<AuthSystemModuleResponse>();
                // Total counts the modules carried on the token, not the entries of the list
                // fetched below, so the two numbers come from different sources and need not be
                // equal.
                ret.Data.Total = tokenResponse.authModules.Count;
                // With IsRegister true the menu is requested by CompanyID alone; otherwise UserID
                // is passed as well. These calls use a SystemBussiness built without the token, so
                // all scope comes from these arguments.
                if (tokenResponse.IsRegister)
                {
                    ret.Data.List = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID);
                }
                else
                {
                    ret.Data.List = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID, tokenResponse.UserID);
                }
                ret.MessageCode = 2000;
            }

            return ret.GetResponse();
        }
        #endregion

        #region 页面自定义显示列---获取页面自定义显示列
        /// <summary>
        /// Returns the column catalogue for one module, with IsDefault marking the columns this
        /// user has saved for it. request.ModuleID is trimmed directly before comparison, while
        /// stored ModuleID values go through StringHelper.NullToString first.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetSystemPageColumnsByType(PageColumnsSetupRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SystemPageColumnsSetup>>();
            var tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The catalogue of every module is loaded and then filtered in memory. systemBussiness
            // here is an instance not created in this method, unlike the token-built one on the
            // next line.
            List<SystemPageColumnsSetup> response = systemBussiness.GetSystemPageColumnsAll().Where(u => StringHelper.NullToString(u.ModuleID).Trim() == request.ModuleID.Trim()).ToList();
            var companyPageColumnSetup = new SystemBussiness(tokenResponse).GetCompanyPageColumnsSetupAll(tokenResponse.CompanyID);
            if (companyPageColumnSetup != null && companyPageColumnSetup.Count > 0)
            {
                // Company settings are narrowed to the same module and to rows whose InputUserID
                // equals the caller's UserID, so other users' saved columns in the same company
                // have no effect.
                companyPageColumnSetup = companyPageColumnSetup.Where(u => StringHelper.NullToString(u.ModuleID).Trim() == request.ModuleID.Trim() && u.InputUserID == tokenResponse.UserID).ToList();
                if (companyPageColumnSetup.Count > 0)
                {
                    // Flags are cleared only when the user has at least one saved row for this
                    // module. Example: catalogue A, B and C all default and a saved row for B
                    // gives A=false, B=true, C=false.
                    response.ForEach(f => f.IsDefault = false);
                }
                foreach (var item in companyPageColumnSetup)
                {
                    // IsDefault is cleared once before this loop, and each pass marks its own
                    // match, so every saved column stays marked.
                    // With no saved settings the flags keep the values the query returned.
                    response.ForEach(f =>
                    {
                        // A match needs the same trimmed ModuleID and an exact, case-sensitive
                        // ColumnName. A saved name that differs only in letter case or surrounding
                        // spaces marks nothing.
                        if (StringHelper.NullToString(f.ModuleID).Trim() == StringHelper.NullToString(item.ModuleID).Trim() && f.ColumnName == item.ColumnName)
                        {
                            f.IsDefault = true;
                        }
                    });
                }
            }
            ret.Data = new DataListResponse<SystemPageColumnsSetup>();
            // Total counts every catalogue column of the module, not only the marked ones.
            ret.Data.Total = response.Count;
            ret.Data.List = response;
            ret.MessageCode = 2000;
            return ret.GetResponse();
        }
        #endregion

        #region 获取平台相关人员信息
        /// <summary>
        /// 获取平台相关人员信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetSalesManListByPrivilegeID(SalesManRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SalesManResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // PrivilegeID comes straight from the request, so the caller chooses which privilege's
            // users are listed, always within the token's CompanyID.
            List<SalesManResponse> responses = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, request.PrivilegeID);

            ret.Data = new DataListResponse<SalesManResponse>();
            ret.Data.Total = responses.Count;
            ret.Data.List = responses;

            // No MessageCode is set in this action, so the reply carries whatever ReturnResponse
            // starts with.
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前公司下所有人员
        /// <summary>
        /// 获取当前公司下所有人员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllSalesManList(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SalesManResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Lists every user of the token's CompanyID with no privilege filter, in the same
            // SalesManResponse shape as the privilege lookup above.
            List<SalesManResponse> responses = systemBussiness.GetAllUserByCompanyID(tokenResponse.CompanyID);

            ret.Data = new DataListResponse<SalesManResponse>();
            ret.Data.Total = responses.Count;
            ret.Data.List = responses;

            return ret.GetResponse();
        }
        #endregion


        //2021-12-03 新增获取平台相关销售人员信息 用于新数据统计报表的销售经理用 对应权限表platform_systemprivilege 的 301002 亚马逊平台销售 30190101 沃尔玛平台销售
        [HttpPost]
        public IHttpActionResult GetPlatformSalesManList(PlatformSalesManRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<SalesManResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The privilege ID stays empty for any platform other than amazon or jalvavia, and that
            // leads to the 4002 reply below.
            var PrivilegeStr = "";   //对应权限表platform_systemprivilege 

            // Platform is lowered before comparing, so "Amazon" and "AMAZON" both match the first
            // branch.
            if (request.Platform.ToLower() == "amazon")  //亚马逊平台销售  301002
            {
                PrivilegeStr = "301002";
            }
            else if (request.Platform.ToLower() == "jalvavia") //沃尔玛平台销售 30190101
            {
                PrivilegeStr = "30190101";
            }

            // On a match the same GetUserByPrivilegeID lookup as GetSalesManListByPrivilegeID
            // runs, with the fixed privilege ID in place of a client value. On the 4002 path Data
            // stays unset.
            if (!string.IsNullOrEmpty(PrivilegeStr))
            {
                List<SalesManResponse> responses = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, PrivilegeStr);

                ret.Data = new DataListResponse<SalesManResponse>();
                ret.Data.Total = responses.Count;
                ret.Data.List = responses;

            }
            else
            {
                ret.MessageCode = 4002;
                ret.MessageContent = "平台参数错误";

            }


            return ret.GetResponse();
        }

        //2021-12-10 新增获取平台相关开发员信息 用于新数据统计报表的开发员用 对应权限表platform_systemprivilege 的 101002 亚马逊开发执行
        [HttpPost]
        public IHttpActionResult GetPlatformDeveloPerList(PlatformSalesManRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<SalesManResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            var PrivilegeStr = "";   //对应权限表platform_systemprivilege 

            // Only amazon maps to a privilege here; jalvavia and every other platform get 4002.
            if (request.Platform.ToLower() == "amazon")  //101002 亚马逊开发执行
            {
                PrivilegeStr = "101002";
            }

            // Apart from the single amazon mapping, this shares the success path and the 4002
            // reply of GetPlatformSalesManList.
            if (!string.IsNullOrEmpty(PrivilegeStr))
            {
                List<SalesManResponse> responses = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, PrivilegeStr);

                ret.Data = new DataListResponse<SalesManResponse>();
                ret.Data.Total = responses.Count;
                ret.Data.List = responses;

            }
            else
            {
                ret.MessageCode = 4002;
                ret.MessageContent = "平台参数错误";

            }


            return ret.GetResponse();
        }


        #region 获取所有权限下的SellerID

        /// <summary>
        /// 获取所有权限下的SellerID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllSeller(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SellerIDResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness busssiness = new SystemBussiness(tokenResponse);
            // Seller IDs are scoped by IsRegister and UserID. QueryPluginHeartbeat and
            // ExportPluginHeartbeat use the same call to fill an empty seller filter.
            List<SellerIDResponse> response = busssiness.GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            ret.Data = new DataListResponse<SellerIDResponse>();
            ret.Data.Total = response.Count;
            // ToList hands over a separate list. Total comes from the original, so both carry the
            // same count.
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }

        /// <summary>
        /// 获取所有权限下的SellerID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetSelecedAllSeller(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SellerIDResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness busssiness = new SystemBussiness(tokenResponse);
            List<SellerIDResponse> response = busssiness.GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            // The counter makes the loop stop after the first item. i is 0 on the first pass, so
            // that item is marked selected and the loop breaks; later items keep whatever selected
            // value they had. An empty list marks nothing. Example: three sellers end as true,
            // unchanged, unchanged.
            int i = 0;
            foreach (var item in response)
            {
                if (i == 0)
                {
                    item.selected = true;
                    break;
                }
                i++;
            }


            ret.Data = new DataListResponse<SellerIDResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前供应商所有账号信息   
        /// <summary>
        /// 获取当前供应商所有账号信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllVendor(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<Model.SystemManage.Response.VendorResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness busssiness = new SystemBussiness(tokenResponse);
            // GetAllVendor takes no arguments, so any company or user scope can only come from the
            // token given to the constructor.
            List<Model.SystemManage.Response.VendorResponse> response = busssiness.GetAllVendor();
            ret.Data = new DataListResponse<Model.SystemManage.Response.VendorResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前公司下所有仓库
        /// <summary>
        /// 获取当前公司下所有仓库
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllWarehouse(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<WarehouseResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness busssiness = new SystemBussiness(tokenResponse);
            // As with vendors, no arguments are passed; warehouses are scoped only through the
            // token-built SystemBussiness.
            List<WarehouseResponse> response = busssiness.GetAllWarehouse();
            ret.Data = new DataListResponse<WarehouseResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前用户所有国家market等
        /// <summary>
        /// 获取当前公司下所有国家market等
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCountry(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<CountryResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // GetAllCountry and GetAllCountryV2 return the same CountryResponse list shape and
            // differ only in which business method supplies the rows.
            List<CountryResponse> response = new SystemBussiness(tokenResponse).GetAllCountry();
            ret.Data = new DataListResponse<CountryResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }


        /// <summary>
        /// 获取当前公司下所有国家market等
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCountryV2(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<CountryResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            List<CountryResponse> response = new SystemBussiness(tokenResponse).GetAllCountryV2();
            ret.Data = new DataListResponse<CountryResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult GetSharedWarehouse(BaseRequest request)
        {
            ReturnResponse<DataListResponse<DataValueDto>> ret = new ReturnResponse<DataListResponse<DataValueDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Shared warehouses come back as DataValueDto pairs, scoped by IsRegister and UserID
            // like the seller lists.
            List<DataValueDto> response = new SystemBussiness(tokenResponse).GetSharedWarehouse(tokenResponse.IsRegister, tokenResponse.UserID);
            ret.Data = new DataListResponse<DataValueDto>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();

        }
        #endregion

        #region 获取当前公司下所有国流
        /// <summary>
        /// 获取当前公司下所有国流
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCarrier(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<CarrierResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            List<CarrierResponse> response = new SystemBussiness(tokenResponse).GetAllCarrier();
            ret.Data = new DataListResponse<CarrierResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前公司下所有物流渠道
        /// <summary>
        /// 获取当前公司下所有物流渠道
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllShippingMode(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<ShippingModeResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // An empty string is passed as the first argument, together with UserID and
            // IsRegister, so the list is not narrowed by anything the request sends.
            List<ShippingModeResponse> response = new SystemBussiness(tokenResponse).GetAllShippingMode("", tokenResponse.UserID, tokenResponse.IsRegister);
            ret.Data = new DataListResponse<ShippingModeResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 获取当前公司下所有币种
        /// <summary>
        /// 获取当前公司下所有币种
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCurrency(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<Model.SystemManage.Response.CurrencyResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            List<Model.SystemManage.Response.CurrencyResponse> response = new SystemBussiness(tokenResponse).GetAllCurrency();
            ret.Data = new DataListResponse<Model.SystemManage.Response.CurrencyResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }

        /// <summary>
        /// 根据sellerid获取法币
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCurrencyBySellerIDWithRMB(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<DataValueDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The request carries no seller ID; true is passed as the only argument, and any
            // seller scope can only come from the token.
            List<DataValueDto> response = new SystemBussiness(tokenResponse).GetAllCurrencyBySellerIDWithRMB(true);
            ret.Data = new DataListResponse<DataValueDto>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }

        #endregion

        #region 获取所属的国家
        /// <summary>
        /// 获取所属的国家
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllCounrty(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SellerIDResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness busssiness = new SystemBussiness(tokenResponse);
            // Despite the country name, the rows are SellerIDResponse items, fetched with the same
            // IsRegister and UserID scope as GetAllSeller.
            List<SellerIDResponse> response = busssiness.GetAllCounrty(tokenResponse.IsRegister, tokenResponse.UserID);
            ret.Data = new DataListResponse<SellerIDResponse>();
            ret.Data.Total = response.Count;
            ret.Data.List = response.ToList();
            return ret.GetResponse();
        }
        #endregion

        #region 用户权限管理列表
        [HttpPost]
        public IHttpActionResult GetAuthUserPrivilegeList(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<AuthSystemUserPrivilegeResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // A local SystemBussiness built without the token hides the instance used elsewhere,
            // so CompanyID, IsRegister and UserID are all passed as arguments.
            SystemBussiness systemBussiness = new SystemBussiness();
            // Only entries with IsAuth true are kept, so Total counts granted privileges, not
            // every row the business call returned.
            List<AuthSystemUserPrivilegeResponse> responses = systemBussiness.GetAuthUserPrivilegeList(tokenResponse.CompanyID, tokenResponse.IsRegister, tokenResponse.UserID).Where(u => u.IsAuth == true).ToList();

            ret.Data = new DataListResponse<AuthSystemUserPrivilegeResponse>();
            ret.Data.Total = responses.Count;
            ret.Data.List = responses;

            return ret.GetResponse();
        }
        #endregion

        #region 获取当前公司已绑定微信用户列表

        [HttpPost]
        public IHttpActionResult GetAllBindWechatUser(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<WeChatUserResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Bound users are looked up by CompanyID alone, so every user in the company sees the
            // same list.
            List<WeChatUserResponse> responses = new SystemBussiness().GetAllBindWechatUser(tokenResponse.CompanyID);
            ret.Data = new DataListResponse<WeChatUserResponse>();
            ret.Data.Total = responses.Count;
            ret.Data.List = responses;

            return ret.GetResponse();
        }

        #endregion

        #region 获取当前公司下所有角色


        /// <summary>
        /// Carries ModulePrivilegeAuthorize for module 9010, the same tag as GetRoleUserList.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "9010")]
        [HttpPost]
        public IHttpActionResult GetRoleList(PageBaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SystemRole>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            ret.Data = new DataListResponse<SystemRole>();
            int total = 0;
            // total is passed by ref, and Total is whatever GetRoleList writes into it,
            // independent of how many rows the PageNum and PageSize page returns.
            List<SystemRole> responses = new SystemBussiness().GetRoleList(tokenResponse.CompanyID, request.PageNum, request.PageSize, ref total);
            ret.Data.Total = total;
            ret.Data.List = responses;

            return ret.GetResponse();
        }


        [ModulePrivilegeAuthorize(ModulesID = "9010")]
        [HttpPost]
        public IHttpActionResult GetRoleUserList(PageBaseRequest request)
        {
            // Runs the same paged role query as GetRoleList with the same arguments and returns
            // SystemRole rows.
            var ret = new ReturnResponse<DataListResponse<SystemRole>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            ret.Data = new DataListResponse<SystemRole>();
            int total = 0;
            List<SystemRole> responses = new SystemBussiness().GetRoleList(tokenResponse.CompanyID, request.PageNum, request.PageSize, ref total);
            ret.Data.Total = total;
            ret.Data.List = responses;

            return ret.GetResponse();
        }

        [ModulePrivilegeAuthorize(ModulesID = "901003")]
        [HttpPost]
        public IHttpActionResult DelRoleInfo(DelRoleInfoRequest request)
        {
            var ret = new ReturnResponse<string>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness systemBussiness = new SystemBussiness();
            // A role that still has users is not deleted, and the reply gets 9001. Otherwise the
            // role row is deleted first, and its privileges are removed only when that delete
            // reports success, so a failed DelRole leaves them in place and sets no MessageCode.
            if (!systemBussiness.ExistRoleUser(request.RoleID))
            {

                if (systemBussiness.DelRole(tokenResponse.CompanyID, request.RoleID))
                {
                    systemBussiness.DelRolePrivilege(request.RoleID);
                }
            }
            else
            {
                ret.MessageCode = 9001;
            }
            return ret.GetResponse();
        }


        #endregion

        #region 获取当前公司下所有用户

        /// <summary>
        /// Builds an .xls download. Only the AdvertOperateLog export type is handled; for every
        /// other type the stream stays null and the reply is 204 No Content.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ExportData(ExportDataRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new Common.Method.TokenException("");
            }
            Stream s = null;
            string sheetName = string.Empty;
            // The file name is the current time down to milliseconds: 17 digits, plus .xls added
            // when the response is built.
            sheetName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            DataTable dt = null;
            if (request.BussinessExportType == BussinessExportTypeEnum.AdvertOperateLog)
            {
                // BussinessExportReq is turned back into text with ToString, parsed by Json.NET as
                // QueryAdvertLogRequest, then mapped by EntityMapper to the business-layer
                // QueryAdvertLogReq.
                var queryAdvertLogReq = Newtonsoft.Json.JsonConvert.DeserializeObject<QueryAdvertLogRequest>(request.BussinessExportReq.ToString()).EntityMapper<QueryAdvertLogReq, QueryAdvertLogRequest>();
                dt = new Business.AmazonPPC.AdvertBussiness(tokenResponse).ExcelQueryAmazonAdLog(queryAdvertLogReq);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Internal columns are dropped before reordering. DataColumnCollection.Remove
                    // throws ArgumentException for a name the table lacks, so the query result
                    // must contain all six.
                    dt.Columns.Remove("RulesName");
                    dt.Columns.Remove("ID");
                    dt.Columns.Remove("RuleId");
                    dt.Columns.Remove("ProfileId");
                    dt.Columns.Remove("SourceType");
                    dt.Columns.Remove("SourceID");

                    // Each SetOrdinal moves one column into place in turn, from 0 to 10, so the
                    // final order follows this list whatever order the query used. OperateUser is
                    // left after them until it is removed once the row pass is done.
                    dt.Columns["InputUserID"].SetOrdinal(0);
                    dt.Columns["InputDate"].SetOrdinal(1);
                    dt.Columns["OperationType"].SetOrdinal(2);
                    dt.Columns["PortfolioName"].SetOrdinal(3);
                    dt.Columns["CampaginName"].SetOrdinal(4);
                    dt.Columns["GroupName"].SetOrdinal(5);
                    dt.Columns["SKU"].SetOrdinal(6);
                    dt.Columns["keywordText"].SetOrdinal(7);
                    dt.Columns["OldValue"].SetOrdinal(8);
                    dt.Columns["NewValue"].SetOrdinal(9);
                    dt.Columns["Decription"].SetOrdinal(10);

                    foreach (DataRow row in dt.Rows)
                    {
                        // OperationType "1" becomes the Manual resource text; any other value
                        // becomes the Automation text.
                        row["OperationType"] = row["OperationType"].ToString() == "1" ? ResourceConfigHelper.GetResourceConfig("Manual") : ResourceConfigHelper.GetResourceConfig("Automation");
                        // Rows logged by "system" show OperateUser instead, which is why
                        // OperateUser is removed only after this loop has read it.
                        row["InputUserID"] = row["InputUserID"].ToString() == "system" ? row["OperateUser"].ToString() : row["InputUserID"].ToString();
                        row["OldValue"] = ReplaceKey(row["OldValue"].ToString());
                        row["NewValue"] = ReplaceKey(row["NewValue"].ToString());
                        row["Decription"] = ReplaceKey(row["Decription"].ToString());
                    }
                    dt.Columns.Remove("OperateUser");
                    // Headers are renamed to resource texts last, because the steps above address
                    // columns by their field names. PortfolioName and SKU are not renamed and keep
                    // their field names as headers.
                    dt.Columns["InputDate"].ColumnName = ResourceConfigHelper.GetResourceConfig("OperationTime");
                    dt.Columns["CampaginName"].ColumnName = ResourceConfigHelper.GetResourceConfig("AvCampaign");
                    dt.Columns["GroupName"].ColumnName = ResourceConfigHelper.GetResourceConfig("AvGroup");
                    dt.Columns["keywordText"].ColumnName = ResourceConfigHelper.GetResourceConfig("KeyWord");
                    dt.Columns["InputUserID"].ColumnName = ResourceConfigHelper.GetResourceConfig("Operator");
                    dt.Columns["OperationType"].ColumnName = ResourceConfigHelper.GetResourceConfig("OperationType");
                    dt.Columns["OldValue"].ColumnName = ResourceConfigHelper.GetResourceConfig("OldValue");
                    dt.Columns["NewValue"].ColumnName = ResourceConfigHelper.GetResourceConfig("NewValue");
                    dt.Columns["Decription"].ColumnName = ResourceConfigHelper.GetResourceConfig("lblDescription");
                }
                    // The stream is built outside the row-count check, so it is attempted for an
                    // empty or null table too; what comes back then depends on NPOIHelper.
                    s = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            }


            // A null stream gives 204 with no body; otherwise the stream is sent as an attachment.
            if (s == null)
                return new HttpResponseMessage(System.Net.HttpStatusCode.NoContent);
            else
            {
                var results = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
                results.Content = new System.Net.Http.StreamContent(s);
                results.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
                results.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                // Listing Content-Disposition in Access-Control-Expose-Headers lets browser
                // scripts from another origin read the file name under CORS.
                results.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                results.Content.Headers.ContentDisposition.FileName = sheetName + ".xls";
                return results;
            }
        }

        [ModulePrivilegeAuthorize(ModulesID = "901101")]
        [HttpPost]
        public IHttpActionResult QueryUserList(QueryUserRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SystemUserResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            IDictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("PageSize", request.PageSize);
            conditions.Add("PageIndex", request.PageNum);
            conditions.Add("UserName", StringHelper.NullToString(StringHelper.RemoveBlankBetweenInput(request.UserName)));
            conditions.Add("CompanyID", tokenResponse.CompanyID);
            conditions.Add("UserID", StringHelper.NullToString(StringHelper.RemoveBlankBetweenInput(request.UserID)));
            conditions.Add("DeptName", StringHelper.NullToString(StringHelper.RemoveBlankBetweenInput(request.DeptName)));
            // RoleIDs are joined with commas, for example 3 and 7 become "3,7"; a null list
            // becomes an empty string.
            conditions.Add("Role", request.RoleIDs != null ? string.Join(",", request.RoleIDs) : "");

            // The client's sort field and direction are used only if they pass IsColumnName and
            // IsSortDirection; otherwise IsValid and desc are used. Each is checked on its own, so
            // a valid field can pair with the default direction.
            string sortField = request.SortField;
            string sortType = request.SortType;
            if (!IsColumnName(sortField))
                sortField = "IsValid";
            if (!IsSortDirection(sortType))
                sortType = "desc";
            // The sort clause is formatted with spaces on both sides, for example " UserName asc
            // ".
            conditions.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));

            DataListResponse<SystemUserResponse> response = new SystemBussiness().GetUserList(conditions);
            ret.Data = new DataListResponse<SystemUserResponse>();
            ret.Data.Total = response.Total;
            ret.Data.List = response.List;

            return ret.GetResponse();
        }


        [ModulePrivilegeAuthorize(ModulesID = "901101")]
        [HttpPost]
        public IHttpActionResult DelUserInfo(DelUserInfoRequest request)
        {
            var ret = new ReturnResponse<bool>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Callers cannot delete their own record. A matching RecordID gives 9002 and nothing
            // is deleted, while a failed delete of another record gives 2100.
            if (tokenResponse.RecordID != request.RecordID)
            {
                bool isOK = new SystemBussiness().DelUserInfo(tokenResponse.CompanyID, request.RecordID);
                if (!isOK)
                {
                    ret.MessageCode = 2100;
                }
            }
            else
            {
                ret.MessageCode = 9002;
            }
            return ret.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult GetUserListByCompanyID(BaseRequest request)
        {
            var ret = new ReturnResponse<Dictionary<string, string>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // The business layer's dictionary for the company is sent as Data unchanged.
            var listResult = new SystemBussiness().GetUserListByCompanyID(tokenResponse.CompanyID);
            ret.Data = listResult;
            return ret.GetResponse();
        }

        #endregion

        #region 系统日志

        /// <summary>
        /// The log-type choices are built in code. Types 1 and 2 are always present, type 3 only
        /// when IsRegister is true, and type 4 only for the two CompanyID values checked below.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "901701")]
        [HttpPost]
        public IHttpActionResult GetSystemLogOperateType(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<dynamic>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            List<dynamic> dataSource = new List<dynamic>();
            dataSource.Add(new { OperateType = "应用操作", TypeCode = "1" });
            dataSource.Add(new { OperateType = "安全", TypeCode = "2" });
            if (tokenResponse.IsRegister)
            {
                dataSource.Add(new { OperateType = "供应商", TypeCode = "3" });
            }

            #region 定制权限
            // Type 4 is added only for CompanyID 1 or 8093; all other companies never see it.
            if (tokenResponse.CompanyID == 1 || tokenResponse.CompanyID == 8093)
            {
                dataSource.Add(new { OperateType = "批量分摊运费", TypeCode = "4" });
            }
            #endregion 

            ret.Data = new DataListResponse<dynamic>();
            ret.Data.Total = dataSource.Count;
            ret.Data.List = dataSource;

            return ret.GetResponse();
        }
        /// <summary>
        /// Filters go into a name-keyed dictionary for GetSystemLogList, with keys used as written,
        /// MouduleID included.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "901701")]
        [HttpPost]
        public IHttpActionResult QuerySystemLog(QuerySystemLogRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<Model.SystemManage.SystemLogResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            IDictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("PageSize", request.PageSize);
            conditions.Add("PageIndex", request.PageNum);
            conditions.Add("OperDateFrom", StringHelper.NullToString(request.OperateTimeFrom));
            conditions.Add("OperDateTo", StringHelper.NullToString(request.OperateTimeTo));
            conditions.Add("UserName", StringHelper.NullToString(request.OperateUser));
            conditions.Add("MouduleID", StringHelper.NullToString(request.OperateModuleID));
            conditions.Add("Remark", StringHelper.NullToString(request.Remark));
            conditions.Add("LogType", StringHelper.NullToString(request.OperateType));
            // IsRegister is sent as the string "1" or "0" rather than a bool.
            conditions.Add("IsRegister", tokenResponse.IsRegister ? "1" : "0");
            conditions.Add("CompanyID", tokenResponse.CompanyID);

            string sortField = request.SortField;
            string sortType = request.SortType;
            // Missing or invalid sort input falls back to OperDate and desc; each part falls back
            // on its own.
            if (!IsColumnName(sortField))
                sortField = "OperDate";
            if (!IsSortDirection(sortType))
                sortType = "desc";
            conditions.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));

            DataListResponse<Model.SystemManage.SystemLogResponse> response = new SystemBussiness(tokenResponse).GetSystemLogList(conditions);
            ret.Data = new DataListResponse<Model.SystemManage.SystemLogResponse>();
            ret.Data.Total = response.Total;
            ret.Data.List = response.List;

            return ret.GetResponse();

        }

        #endregion

        /// <summary>
        /// Accepts one identifier or a single dotted pair such as "u.UserName". Each part must
        /// start with a letter or underscore and hold only letters, digits and underscores.
        /// "UserName desc", "1abc", "a.b.c", null and empty are rejected, so only a bare column
        /// name reaches the DataSort text.
        /// </summary>
        private static bool IsColumnName(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");
        }

        /// <summary>
        /// Only asc or desc pass, in any letter case. "ASC" is accepted and kept as written in the
        /// sort clause; null fails both comparisons.
        /// </summary>
        private static bool IsSortDirection(string value)
        {
            return string.Equals(value, "asc", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "desc", StringComparison.OrdinalIgnoreCase);
        }

        #region 获取所有用户对应的店铺

        [HttpPost]
        public IHttpActionResult GetAllSellerIDs(BaseRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<SellerIDs>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Any exception from the five lookups or the grouping is caught and dropped, and the
            // reply then goes out without Data.
            try
            {
                DataTable amazonSellerIDInfo = new SystemBussiness(tokenResponse).GetdtAllSellerID(tokenResponse.IsRegister, StringHelper.NullToString(tokenResponse.UserID));
                DataTable ebaySellerIDInfo = new eBayBussiness(tokenResponse).GetSellerIdManagedByUserId(StringHelper.NullToString(tokenResponse.UserID));
                DataTable aliSellerInfo = new AliExpressBussiness(tokenResponse).GetAllSellerID(StringHelper.NullToString(tokenResponse.UserID), tokenResponse.IsRegister);
                // Wish takes the first table of a returned DataSet and gets no UserID or
                // IsRegister argument, unlike the other four lookups.
                DataTable wishInfo = new WishBussiness(tokenResponse).GetSellerIDList().Tables[0];
                DataTable shopifyInfo = new ShopifyBussiness(tokenResponse).GetAllShopifyAccount(StringHelper.NullToString(tokenResponse.UserID), tokenResponse.IsRegister);

                List<SellerIDs> sellers = new List<SellerIDs>();
                // A platform becomes a group only when it has rows. Each option joins a lowercase
                // platform key and the trimmed SellerID with "||". Example: seller " A1 " on
                // Amazon gives Text "A1" and Value "amazon||A1".
                if (amazonSellerIDInfo.Rows.Count > 0)
                {
                    SellerIDs obj = new SellerIDs();
                    obj.Text = "Amazon";
                    obj.Value = "amazon";
                    List<option> options = new List<option>();
                    for (int i = 0; i < amazonSellerIDInfo.Rows.Count; i++)
                    {
                        option optionInfo = new option();
                        optionInfo.Text = amazonSellerIDInfo.Rows[i]["SellerID"].ToString().Trim();
                        optionInfo.Value = "amazon||" + amazonSellerIDInfo.Rows[i]["SellerID"].ToString().Trim();
                        options.Add(optionInfo);
                    }
                    obj.options = options;
                    sellers.Add(obj);
                }
                if (ebaySellerIDInfo.Rows.Count > 0)
                {
                    SellerIDs obj = new SellerIDs();
                    obj.Text = "eBay";
                    obj.Value = "ebay";
                    List<option> options = new List<option>();
                    for (int i = 0; i < ebaySellerIDInfo.Rows.Count; i++)
                    {
                        option optionInfo = new option();
                        optionInfo.Text = ebaySellerIDInfo.Rows[i]["SellerID"].ToString().Trim();
                        optionInfo.Value = "ebay||" + ebaySellerIDInfo.Rows[i]["SellerID"].ToString().Trim();
                        options.Add(optionInfo);
                    }
                    obj.options = options;
                    sellers.Add(obj);
                }
                // Wish is added before AliExpress, so groups come out as Amazon, eBay, Wish,
                // AliExpress, Shopify, not in the order the tables were fetched.
                if (wishInfo.Rows.Count > 0)
                {
                    SellerIDs obj = new SellerIDs();
                    obj.Text = "Wish";
                    obj.Value = "wish";
                    List<option> options = new List<option>();
                    for (int i = 0; i < wishInfo.Rows.Count; i++)
                    {
                        option optionInfo = new option();
                        optionInfo.Text = wishInfo.Rows[i]["SellerID"].ToString().Trim();
                        optionInfo.Value = "wish||" + wishInfo.Rows[i]["SellerID"].ToString().Trim();
                        options.Add(optionInfo);
                    }
                    obj.options = options;
                    sellers.Add(obj);
                }
                if (aliSellerInfo.Rows.Count > 0)
                {
                    SellerIDs obj = new SellerIDs();
                    obj.Text = "AliExpress";
                    obj.Value = "aliexpress";
                    List<option> options = new List<option>();
                    for (int i = 0; i < aliSellerInfo.Rows.Count; i++)
                    {
                        option optionInfo = new option();
                        optionInfo.Text = aliSellerInfo.Rows[i]["SellerID"].ToString().Trim();
                        optionInfo.Value = "aliexpress||" + aliSellerInfo.Rows[i]["SellerID"].ToString().Trim();
                        options.Add(optionInfo);
                    }
                    obj.options = options;
                    sellers.Add(obj);
                }
                if (shopifyInfo.Rows.Count > 0)
                {
                    SellerIDs obj = new SellerIDs();
                    obj.Text = "Shopify";
                    obj.Value = "shopify";
                    List<option> options = new List<option>();
                    for (int i = 0; i < shopifyInfo.Rows.Count; i++)
                    {
                        option optionInfo = new option();
                        optionInfo.Text = shopifyInfo.Rows[i]["SellerID"].ToString().Trim();
                        optionInfo.Value = "shopify||" + shopifyInfo.Rows[i]["SellerID"].ToString().Trim();
                        options.Add(optionInfo);
                    }
                    obj.options = options;
                    sellers.Add(obj);
                }
                ret.Data = new DataListResponse<SellerIDs>();
                // Total counts platform groups, not seller IDs. Three Amazon sellers and two eBay
                // sellers give a Total of 2.
                ret.Data.Total = sellers.Count;
                ret.Data.List = sellers;
            }
            catch (Exception)
            {
            }
            return ret.GetResponse();
        }
        #endregion

        #region  插件状态设置

        /// <summary>
        /// 插件状态列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "903301")]
        [HttpPost]
        public IHttpActionResult QueryPluginHeartbeat(PluginHeartbeat request)
        {
            var ret = new ReturnResponse<DataListResponse<PluginHeartbeatResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            DataListResponse<PluginHeartbeatResponse> response;
            // A missing or empty SellerIDList is replaced by every seller ID the caller can see,
            // so an unfiltered query stays within the caller's shops. If that lookup is empty too,
            // the request goes on with its list as it was.
            if (request.SellerIDList == null || request.SellerIDList.Count <= 0)
            {
                var listAmazonSellerIDResponse = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                if (listAmazonSellerIDResponse != null && listAmazonSellerIDResponse.Count > 0)
                {
                    // request is changed in place, so SearchPluginHeartbeat receives the filled
                    // list.
                    request.SellerIDList = listAmazonSellerIDResponse.Select(s => s.SellerID).ToList();
                }

            }
            response = new SystemBussiness(tokenResponse).SearchPluginHeartbeat(request);

            ret.Data = new DataListResponse<PluginHeartbeatResponse>();
            ret.Data.List = response.List;
            ret.Data.Total = response.Total;

            return ret.GetResponse();
        }
        [ModulePrivilegeAuthorize(ModulesID = "903301")]
        [HttpPost]
        public HttpResponseMessage ExportPluginHeartbeat(PluginHeartbeat request)
        {
            var ret = new ReturnResponse<DataListResponse<PluginHeartbeatResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());

            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            DataListResponse<PluginHeartbeatResponse> response;
            // Uses the same seller-list fill as QueryPluginHeartbeat, then calls
            // ExportPluginHeartbeat rather than the search.
            if (request.SellerIDList == null || request.SellerIDList.Count <= 0)
            {
                var listAmazonSellerIDResponse = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                if (listAmazonSellerIDResponse != null && listAmazonSellerIDResponse.Count > 0)
                {
                    request.SellerIDList = listAmazonSellerIDResponse.Select(s => s.SellerID).ToList();
                }

            }
            response = new SystemBussiness(tokenResponse).ExportPluginHeartbeat(request);

            // With no rows the reply is 204 instead of an empty workbook.
            if (response.List != null && response.List.Count > 0)
            {
                // A GUID in N format, 32 hex digits, keeps each download name distinct.
                string filename = "PluginStatus_" + System.Guid.NewGuid().ToString("N") + ".xls";
                var sheetName = "Sheet1";
                int maxColumn = 0;
                int columnWidth = 0;
                int rowIndex = 0;

                // HSSFWorkbook writes the binary .xls format, which matches the .xls name and the
                // ms-excel content type below.
                NPOI.SS.UserModel.IWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(sheetName);
                // Row 0 holds the six headers; data rows start at 1 and fill the same columns in
                // the same order.
                NPOI.SS.UserModel.IRow row0 = sheet.CreateRow(0);
                row0.CreateCell(0).SetCellValue("店铺");
                row0.CreateCell(1).SetCellValue("插件使用");
                row0.CreateCell(2).SetCellValue("插件版本");
                row0.CreateCell(3).SetCellValue("插件状态");
                row0.CreateCell(4).SetCellValue("店铺状态");
                row0.CreateCell(5).SetCellValue("最近同步时间");
                rowIndex = 1;
                foreach (var item in response.List)
                {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);
                    row.CreateCell(0).SetCellValue(item.SellerID);
                    row.CreateCell(1).SetCellValue(item.InstallStatus);
                    row.CreateCell(2).SetCellValue(item.PluginVersion);
                    row.CreateCell(3).SetCellValue(item.PluginStatus);
                    row.CreateCell(4).SetCellValue(item.SellerIDStatus);
                    // The time cell is created only when LastUploadReportTime is later than
                    // DateTime.MinValue, so rows without a recorded time leave column 5 empty.
                    if (item.LastUploadReportTime > DateTime.MinValue)
                    {
                        row.CreateCell(5).SetCellValue(item.LastUploadReportTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    rowIndex++;
                }

                // The stream is rewound after Write so StreamContent sends from the first byte;
                // without Seek the body would start at the end and come out empty.
                MemoryStream ms = new MemoryStream();
                workbook.Write(ms);
                ms.Seek(0, SeekOrigin.Begin);
                var results = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
                results.Content = new System.Net.Http.StreamContent(ms);
                results.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
                results.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                results.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                results.Content.Headers.ContentDisposition.FileName = filename;

                return results;
            }


            return new HttpResponseMessage(System.Net.HttpStatusCode.NoContent);
        }
        #endregion

        /// <summary>
        /// 判断是否已经扫码绑定了微信号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult getWeiXinExists(BaseRequest request)
        {
            var ret = new ReturnResponse<bool>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            SystemBussiness business = new SystemBussiness();
            // The lookup uses UserID only; Data is the bool the business call returns.
            ret.Data = business.getWeiXinExists(tokenResponse.UserID);
            ret.MessageCode = 2000;
            return ret.GetResponse();
        }

        /// <summary>
        /// 获取带参数的二维码生成的URL地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetQrcode(BaseRequest request)
        {
            var ret = new ReturnResponse<Qrcode>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            try
            {
                // RecordID joins UserID, CompanyID and a 32-digit GUID with "$", for example
                // "u1$42$" followed by the GUID, so every call yields a new value. It is sent to
                // the gateway as the userid value and returned to the client on the Qrcode.
                var RecordID = tokenResponse.UserID + "$" + tokenResponse.CompanyID.ToString() + "$" + Guid.NewGuid().ToString("N");
                HttpHelper httpHelper = new HttpHelper();
                var jsonStr = httpHelper.GetHtml("https://www.wechat-gateway.example/WeChatPublicApp/QrCode/GetQrCodeUrl_V2?apiid=1&&userid=" + RecordID);
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                // The gateway reply is parsed as Qrcode JSON, and RecordID is then set on it
                // locally, so the client receives the exact value that was sent.
                Qrcode qrCode = serializer.Deserialize<Qrcode>(jsonStr);
                qrCode.RecordID = RecordID;
                ret.Data = qrCode;
                ret.MessageCode = 2000;

            }
            catch (Exception ex)
            {
                // Any failure, whether in the request or the parsing, ends here with 4002 and the
                // exception text in MessageContent.
                ret.MessageContent = ex.ToString();
                ret.MessageCode = 4002;
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 根据传进来的RecordID判断是否已扫码成功，并获取用户信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult getWXQrCodeExists(WeChatAuthorizationPageRequest request)
        {
            var ret = new ReturnResponse<wx_Qrcode>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Only a non-empty RecordID triggers the lookup; otherwise the reply leaves both Data
            // and MessageCode unset.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.RecordID)))
            {
                SystemBussiness business = new SystemBussiness();
                // The lookup uses RecordID alone, not the caller's UserID or CompanyID, although
                // GetQrcode built those two into the value.
                wx_Qrcode qrCode = business.getWXQrCodeExists(StringHelper.NullToString(request.RecordID));
                ret.Data = qrCode;
                ret.MessageCode = 2000;
            }
            return ret.GetResponse();
        }
    }
}
