/*
 * Serves vendor lookups: a filtered, sorted, paged vendor list, the product type and payment mode
 * lists, and a vendor name by ID. Each action resolves the caller's token and throws
 * TokenException when it is missing, then hands the work to a VendorBussiness built from that
 * token. The list action turns the request into a dictionary of named parameters, adding a
 * visibility restriction based on the user's privileges and a sort clause assembled from validated
 * input. GetVendorList then receives that dictionary.
 */
using QUASATOR.Business;
using QUASATOR.Business.Purchase;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.PurchaseManage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public class VendorController : BaseController
    {
        #region 供应商列表

        /// <summary>
        /// 查询供应商列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryVendorList(QueryVendorRequest request)
        {
             ReturnResponse<DataListResponse<VendorResponse>> result = new ReturnResponse<DataListResponse<VendorResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            IDictionary<string, object> param = new Dictionary<string, object>();
            // Page size and number go in unchanged; unlike the Jalvavia account list, no default
            // is applied for zero or negative values.
            param.Add("PageSize", request.PageSize);
            param.Add("PageIndex", request.PageNum);
            param.Add("SupplierID", StringHelper.NullToString(request.SupplierID));
            //供应商名称
            param.Add("SupplierName", StringHelper.NullToString(request.SupplierName));
            //简称
            param.Add("ShortName", StringHelper.NullToString(request.ShortName));
            //供应商类型
            param.Add("Class", StringHelper.NullToString(request.Class));
            //地址
            param.Add("Address", StringHelper.NullToString(request.Address));
            //状态
            param.Add("Status", StringHelper.NullToString(request.Status));
            //产品类别
            param.Add("ProductType", StringHelper.NullToString(request.ProductType));
            // The request property VendorCompanyName1688 is stored under the key
            // 1688VendorCompanyName.
            param.Add("1688VendorCompanyName", StringHelper.NullToString(request.VendorCompanyName1688));
            // A user holding privilege 201102 gets IsSelfOnly set to 1, and the user's ID and
            // IsRegister flag are passed along with it. Any other user gets IsSelfOnly 0 and no
            // user fields.
            if (tokenResponse.authPrivilege.Contains("201102"))
            {
                param.Add("IsSelfOnly", "1");
                param.Add("IsRegister", tokenResponse.IsRegister);
                param.Add("UserID", tokenResponse.UserID);
            }
            else { param.Add("IsSelfOnly", "0"); }
            string sortFields = request.SortField;
            string sortType = request.SortType;
            // The sort field may contain only letters, digits, underscores, dots, square brackets
            // and commas, which keeps arbitrary text out of the sort clause built below. For
            // example, a.SupplierName,a.InputDate passes, while InputDate desc contains a space
            // and falls back to a.InputDate.
            if (string.IsNullOrEmpty(sortFields) || !Regex.IsMatch(sortFields, @"^[\w\.\[\],]+$"))
            {
                //默认:录入时间降序
                sortFields = "a.InputDate";
            }
            // The direction becomes asc only for a trimmed, case-insensitive match of asc; an
            // empty or any other value becomes desc.
            if (string.IsNullOrEmpty(sortType))
            {
                sortType = "desc";
            }
            else if (string.Equals(sortType.Trim(), "asc", StringComparison.OrdinalIgnoreCase))
            {
                sortType = "asc";
            }
            else
            {
                sortType = "desc";
            }
            // With the defaults, the clause is " a.InputDate desc ", padded with a space on both
            // sides.
            param.Add("DataSort", string.Format(" {0} {1} ", sortFields, sortType));
            DataListResponse<VendorResponse> response = new VendorBussiness(tokenResponse).GetVendorList(param);
            result.Data = new DataListResponse<VendorResponse>();
            result.Data.Total = response.Total;
            result.Data.List = response.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 查询供应商产品类别
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "201101")]
        public IHttpActionResult QueryVendorProductTypeList(BaseResponse request)
        {
            // This is the only action here with a module privilege check (201101); the request
            // argument is not read.
            ReturnResponse<DataListResponse<VendorProductTypeResponse>> result = new ReturnResponse<DataListResponse<VendorProductTypeResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            DataListResponse<VendorProductTypeResponse> response = new VendorBussiness(tokenResponse).GetVendorProductTypeList();
            result.Data = new DataListResponse<VendorProductTypeResponse>();
            result.Data.Total = response.Total;
            result.Data.List = response.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 查询供应商付款方式
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryCodePaymentModeList(BaseResponse request)
        {
            // The request argument is not read; only the token affects the result.
            ReturnResponse<DataListResponse<CodePaymentModeResponse>> result = new ReturnResponse<DataListResponse<CodePaymentModeResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            DataListResponse<CodePaymentModeResponse> response = new VendorBussiness(tokenResponse).GetCodePaymentModeList();
            result.Data = new DataListResponse<CodePaymentModeResponse>();
            result.Data.Total = response.Total;
            result.Data.List = response.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 根据vendorId查询供应商名称
        /// </summary>
        /// <param name="vendorId"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryVendorByVendorID([FromUri] string vendorId)
        {
            // The vendor ID is bound from the URI even though the action is a POST. The name is
            // returned as Data exactly as the business layer yields it, with no not-found check.
            ReturnResponse<string> result = new ReturnResponse<string>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            string VendorName = new VendorBussiness(tokenResponse).GetVendorNameByVendorID(vendorId);
            result.Data = VendorName;
            return result.GetResponse();
        }
        #endregion
    }

}
