/*
 * Exposes the listing-monitor HTTP endpoints: category maintenance, review-monitoring searches and
 * export, ASIN registration for review monitoring, and email-reminder settings. Each action first
 * resolves the caller from the request token through the base class's authBussiness and throws
 * TokenException when that yields null. It then stamps company, user and sometimes the client IP
 * onto the request, so the business layer works from token and connection values rather than
 * client-sent ones. Results go back inside ReturnResponse, with MessageCode 2000 for success and
 * 4002 (4001 in one action) for failures, which are reported as data rather than as HTTP errors.
 * Searches turn stored user IDs into display names through GetUserListByCompanyID and
 * GetUserNicksName, and the company parameter IsAmzListingLister changes both the user dropdown
 * and the lister filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Collections;
using System.Text.RegularExpressions;
using System.Net.Http.Headers;
using System.IO;
using System.Data;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Business;
using QUASATOR.Model.Response;
using QUASATOR.Model.Enum;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.ListingMonitor;

using QUASATOR.Common;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.Common.Excel;
using QUASATOR.Model.ListingMonitor.Response;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// ListingMonitor服务
    /// </summary>
    [RoutePrefix("api/web/ListingMonitor")]
    public partial class ListingMonitorController : BaseController
    {
        /// <summary>
        /// Builds a name/value list for a user dropdown from the IDs the business layer reports for
        /// FunctionName. The caller always comes first, and the other IDs follow in business-layer
        /// order, each named from the company user map or left as the raw ID. Total is list1.Count,
        /// not the number of entries: for list1 = ["u2"] and caller u1 the list holds u1 and u2
        /// while Total is 1. An empty list1 yields no entries at all, not even the caller.
        /// </summary>
        [HttpPost]
        [Route("GetInputUserIDList")]
        public IHttpActionResult GetInputUserIDList(BaseRequest request, string FunctionName)
        {
            ReturnResponse<DataListResponse<Hashtable>> jsonResult = new ReturnResponse<DataListResponse<Hashtable>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }

            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            List<string> list1 = listingMonitorBussiness.GetInputUserIDList(userModel.CompanyID, FunctionName);

            ControlsHelper controlsHelper = new ControlsHelper(userModel);
            List<Hashtable> combobox = new List<Hashtable>();
            if (list1.Count > 0)
            {
                // Compared against the string "1" below, so any other value of this company system
                // parameter counts as off.
                string ckUseSalesMan = controlsHelper.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
                SystemBussiness systemBussiness = new SystemBussiness();
                Dictionary<string, string> userEntity = systemBussiness.GetUserListByCompanyID(userModel.CompanyID);

                Hashtable itemrow = new Hashtable();
                itemrow.Add("name", userModel.UserName);
                itemrow.Add("value", userModel.UserID);
                // With the parameter off, the caller's entry gets a "selected" flag equal to
                // !IsRegister for the front end to preselect. With it on, the key is absent.
                if (ckUseSalesMan != "1")
                {
                    itemrow.Add("selected", !userModel.IsRegister);
                }
                combobox.Add(itemrow);
                foreach (string item in list1)
                {
                    // The caller was already added at the top, so the caller's ID is skipped here
                    // to keep it from appearing twice.
                    if (item == userModel.UserID) continue;
                    itemrow = new Hashtable();
                    itemrow.Add("name", (userEntity.ContainsKey(item) ? userEntity[item] : item));
                    itemrow.Add("value", item);
                    combobox.Add(itemrow);
                }
            }

            jsonResult.Data = new DataListResponse<Hashtable>();
            jsonResult.Data.Total = list1.Count;
            jsonResult.Data.List = combobox;
            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 设置分类
        /// </summary>
        [HttpPost]
        [Route("SaveSetCategory")]
        public IHttpActionResult SaveSetCategory(SaveSetCategoryRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // A null or empty list_ID is answered with 4002 and never reaches the business layer.
            // Company, user and IP are overwritten from the token and the server-side connection,
            // so whatever the client sent in those fields is ignored. Any exception from
            // SaveSetCategory becomes 4002 with its message appended instead of an HTTP 500.
            if (request.list_ID != null && request.list_ID.Count > 0)
            {
                request.CompanyID = userModel.CompanyID;
                request.UserID = userModel.UserID;
                request.IP = HttpContext.Current.Request.UserHostAddress;
                try
                {
                    ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
                    listingMonitorBussiness.SaveSetCategory(request);
                    jsonResult.MessageCode = 2000;
                    jsonResult.MessageContent = "设置分类成功";
                }
                catch (Exception ex)
                {
                    jsonResult.MessageCode = 4002;
                    jsonResult.MessageContent = "设置分类发生异常：" + ex.Message;
                }
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "请选择你要设置的记录";
            }

            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 保存防跟卖分类
        /// </summary>
        [HttpPost]
        [Route("SaveListingMonitorCategory")]
        public IHttpActionResult SaveListingMonitorCategory(SaveCategoryRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();

            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Only the category name is validated here. The business object is built with the
            // token user model, and this action copies no CompanyID onto the request before
            // SaveCategory.
            if (!string.IsNullOrEmpty(request.CategoryName))
            {
                // run business layer 
                PreventFollowSellCategoryBussiness feeRateBusines = new PreventFollowSellCategoryBussiness(userModel);

                try
                {
                    feeRateBusines.SaveCategory(request);
                    jsonResult.MessageCode = 2000;
                    jsonResult.MessageContent = "保存分类成功";


                }
                catch (Exception ex)
                {
                    jsonResult.MessageCode = 4002;
                    jsonResult.MessageContent = "保存分类发生异常：" + ex.Message;
                }
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "请填写分类名称";
            }

            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 删除防跟卖分类
        /// </summary>
        [HttpPost]
        [Route("DelListingMonitoringCategory")]
        public IHttpActionResult DelListingMonitoringCategory(SaveCategoryRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();


            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }

            // Requires both a positive ID and a non-empty name. An ID of 0 or below, or a blank
            // name, returns 4002 "提交的参数错误" without touching the business layer. CompanyID is
            // copied from the token before DelCategory runs.
            if (request.ID > 0 && !string.IsNullOrEmpty(request.CategoryName))
            {
                // run business layer 
                PreventFollowSellCategoryBussiness feeRateBusines = new PreventFollowSellCategoryBussiness(userModel);

                try
                {

                    //submit ser info to request  
                    request.CompanyID = userModel.CompanyID;


                    feeRateBusines.DelCategory(request);
                    jsonResult.MessageCode = 2000;
                    jsonResult.MessageContent = "删除分类成功";


                }
                catch (Exception ex)
                {
                    jsonResult.MessageCode = 4002;
                    jsonResult.MessageContent = "删除分类发生异常：" + ex.Message;
                }
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "提交的参数错误";
            }

            return jsonResult.GetResponse();

        }
        /// <summary>
        /// 获取当前用户的防跟船的分类信息
        /// </summary>
        [HttpPost]
        [Route("GetCategoryList")]
        public IHttpActionResult GetCategoryList(PageBaseModelRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellCategory>> jsonResult = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellCategory>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // The request body is not read. The business object, built from the token user,
            // returns the full category list, and Total is simply its length.
            PreventFollowSellCategoryBussiness prevent = new PreventFollowSellCategoryBussiness(userModel);
            List<Amazon_PreventFollowSellCategory> listdata = prevent.GetCategoryList();
            jsonResult.Data = new DataListResponse<Amazon_PreventFollowSellCategory>
            {
                Total = listdata.Count,
                List = listdata
            };

            return jsonResult.GetResponse();
        }
        /// <summary>
        /// 获取当前用户的防跟船的分页分类信息
        /// </summary>
        [HttpPost]
        [Route("GetPageCategoryList")]
        public IHttpActionResult GetPageCategoryList(PageBaseModelRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellCategory>> jsonResult = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellCategory>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Page numbers below 1, including the 0 a missing field deserializes to, are forced to
            // 1 before paging. For example, PageNum -3 becomes 1 and PageNum 4 stays 4. Total and
            // List are passed through as the business layer returns them.
            request.PageNum = request.PageNum > 1 ? request.PageNum : 1;
            PreventFollowSellCategoryBussiness prevent = new PreventFollowSellCategoryBussiness(userModel);
            var result = prevent.GetPageCategoryList(request);
            jsonResult.Data = new DataListResponse<Amazon_PreventFollowSellCategory>
            {
                Total = result.Total,
                List = result.List
            };
            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 查询AmazonReview监控
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "801901")]
        [Route("SearchAmazonReviewMonitoringList")]
        [ResponseType(typeof(IEnumerable<DataListResponse<AmazonReviewMonitoringResponse>>))]
        public IHttpActionResult SearchAmazonReviewMonitoringList(SearchReviewMonitorRequest request)
        {
            ReturnResponse<DataListResponse<AmazonReviewMonitoringResponse>> jsonResult = new ReturnResponse<DataListResponse<AmazonReviewMonitoringResponse>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // CompanyID always comes from the token. When IsAmzListingLister is "1" and the
            // caller's IsRegister is false, Lister is overwritten with the caller's own ID, so the
            // search is filtered by that ID whatever Lister was sent. Otherwise the client's
            // Lister filter stands.
            request.CompanyID = userModel.CompanyID;
            string ckUseSalesMan = new ControlsHelper(userModel).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (ckUseSalesMan == "1" && !userModel.IsRegister)
            {
                request.Lister = userModel.UserID;
            }
            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            var list = listingMonitorBussiness.SearchAmazonReviewMonitoringList(request);
            List<SalesManResponse> listUsers = new SystemBussiness().GetAllUserByCompanyID(userModel.CompanyID);
            // Lister may hold several comma-separated user IDs, and each row's value is rewritten
            // in place into display names. For example, "u1,u3" becomes "name1,u3" when only u1 is
            // in the map. Rows with an empty Lister are left as they are, and the name map is
            // fetched only when at least one row came back.
            if (list.List != null && list.List.Count > 0)
            {
                //处理listing数据中Lister字段
                SystemBussiness systemBussiness = new SystemBussiness();
                Dictionary<string, string> dictUser = systemBussiness.GetUserListByCompanyID(userModel.CompanyID);
                foreach (var item in list.List)
                {
                    if (!string.IsNullOrEmpty(item.Lister))
                    {
                        item.Lister = GetUserNicksName(item.Lister, dictUser);
                    }
                }
            }
            jsonResult.Data = new DataListResponse<AmazonReviewMonitoringResponse>();
            jsonResult.Data.List = list.List;
            jsonResult.Data.Total = list.Total;
            return jsonResult.GetResponse();
        }
        /// <summary>
        /// 查询AmazonReview监控的ASIN列表
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "801901")]
        [Route("SearchAmazonReviewMonitoringASINList")]
        public IHttpActionResult SearchAmazonReviewMonitoringASINList(SearchReviewMonitoringAsinRequest request)
        {
            ReturnResponse<DataListResponse<AmazonReviewMonitorAsinList>> jsonResult = new ReturnResponse<DataListResponse<AmazonReviewMonitorAsinList>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Applies the same lister narrowing as the review-monitoring search. The user map is
            // loaded before searching, whatever the result count. InputUserID is treated as one ID
            // and replaced whole when known, while Lister goes through the comma-aware
            // GetUserNicksName.
            request.CompanyID = userModel.CompanyID;
            string ckUseSalesMan = new ControlsHelper(userModel).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (ckUseSalesMan == "1" && !userModel.IsRegister)
            {
                request.Lister = userModel.UserID;
            }
            Dictionary<string, string> userdict = new SystemBussiness().GetUserListByCompanyID(userModel.CompanyID);
            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            var list = listingMonitorBussiness.SearchAmazonReviewMonitorAsinList(request);
            if (list.List != null && list.List.Count > 0)
            {
                list.List.ForEach((item) =>
                {
                    item.InputUserID = userdict.ContainsKey(item.InputUserID) ? userdict[item.InputUserID] : item.InputUserID;

                    if (!string.IsNullOrEmpty(item.Lister))
                    {
                        item.Lister = GetUserNicksName(item.Lister, userdict);
                    }
                });
            }
            jsonResult.Data = new DataListResponse<AmazonReviewMonitorAsinList>();
            jsonResult.Data.List = list.List;
            jsonResult.Data.Total = list.Total;
            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 获取配货单转单人提醒
        /// </summary>
        /// <returns>配货单转单人提醒</returns>
        [Route("ShowPackagesMsg")]
        public IHttpActionResult ShowPackagesMsg(BaseRequest request, string FunctionName)
        {
            ReturnResponse<object> jsonResult = new ReturnResponse<object>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Any exception from the business call is reported as 4001 "获取失败" with no data. On
            // success, Data is an anonymous object whose single property MsgCotent carries the
            // business result for FunctionName, so clients must read it under that exact spelling.
            try
            {
                jsonResult.MessageCode = 2000;
                jsonResult.MessageContent = "";
                Hashtable hashtable = new Hashtable();
                jsonResult.Data = new { MsgCotent = new ListingMonitorBussiness().ShowPackagesMsg(userModel.CompanyID, FunctionName) };
            }
            catch
            {
                jsonResult.MessageCode = 4001;
                jsonResult.MessageContent = "获取失败";
            }
            return jsonResult.GetResponse();
        }



        /// <summary>
        /// 保存AmazonReview监控的ASIN列表
        /// </summary>
        [HttpPost]
        [Route("SaveAmazonReviewMonitoringASIN")]
        [ModulePrivilegeAuthorize(ModulesID = "801902")]
        public IHttpActionResult SaveAmazonReviewMonitoringASIN(AddReviewMonitoringAsinRequest request)
        {
            // The pattern accepts a capital B followed by 8 to 10 uppercase letters or digits, 9
            // to 11 characters in all, and it is case-sensitive. "B0ABCD1234" passes, while
            // "b0abcd1234" and "B0AB" fail. It is applied to each trimmed input line.
            Regex regex = new Regex(@"^B[A-Z0-9]{8,10}$");
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Site and then txtASIN are checked before any parsing, each with its own 4002 message
            // and an early return.
            if (string.IsNullOrEmpty(request.Site))
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "请选择站点！";
                return jsonResult.GetResponse();
            }
            if (string.IsNullOrEmpty(request.txtASIN))
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "ASIN不能为空！";
                return jsonResult.GetResponse();
            }
            List<Amazon_Review_ASIN> addAsins = new List<Amazon_Review_ASIN>();
            List<string> falseAsins = new List<string>();
            List<string> asinList = new List<string>();
            // Input is one ASIN per line. Splitting on "\n" and trimming each piece also strips a
            // trailing "\r" left by Windows line endings, and blank lines are skipped. Invalid
            // lines are all collected rather than stopping at the first, but even one invalid line
            // rejects the whole batch.
            string[] rows = request.txtASIN.Trim().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in rows)
            {
                if (string.IsNullOrEmpty(item.Trim()))
                {
                    continue;
                }
                if (!regex.IsMatch(item.Trim()))
                {
                    falseAsins.Add(item.Trim() + ",不符合ASIN规则");
                    continue;
                }
                Amazon_Review_ASIN addModel = new Amazon_Review_ASIN();
                addModel.ASIN = item.Trim();
                addModel.CategoryName = request.Category;
                addModel.CompanyID = userModel.CompanyID;
                addModel.MarketPlaceName = request.Site;
                // IsParent starts at -1 and only becomes 1 or 0 if the external lookup below
                // returns this ASIN, so -1 remains on ASINs the lookup did not describe.
                addModel.IsParent = -1;
                // Duplicates are dropped by ASIN string, keeping the first occurrence. Since every
                // model carries the same Site, the ASIN alone identifies an entry, so ten lines
                // repeating one ASIN count once toward the limit.
                if (!asinList.Contains(addModel.ASIN))
                {
                    addAsins.Add(addModel);
                    asinList.Add(addModel.ASIN);
                }
            }
            // Invalid lines are reported together, each suffixed ",不符合ASIN规则" and joined with
            // "<br>" for HTML display. The size limit is checked only after this, against the
            // deduplicated count: 101 distinct valid ASINs are refused and 100 pass.
            if (falseAsins != null && falseAsins.Count > 0)
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = string.Join("<br>", falseAsins);
                return jsonResult.GetResponse();
            }
            if (addAsins != null && addAsins.Count > 100)
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "一次最多只能添加100个ASIN";
                return jsonResult.GetResponse();
            }
            addAsins = addAsins.Distinct().ToList();
            //查询数据库是否存在，已经存储过的不能在次保存
            string msg = new ListingMonitorBussiness().CheckIsCanAddReviewOrASIN(userModel.CompanyID, addAsins.Count, "ReviewMonitor");
            if (!string.IsNullOrEmpty(msg))
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = msg;
                return jsonResult.GetResponse();
            }
            //进去到这里说明可以添加，开始掉接口
            List<Amazon_ASIN> apiAmazon_ASINs = new ListingMonitorBussiness().GetApiAmazon_ASIN_List(request.Site, addAsins.Select(s => s.ASIN).ToList(), Token());
            if (apiAmazon_ASINs != null && apiAmazon_ASINs.Count > 0)
            {
                foreach (var item in apiAmazon_ASINs)
                {
                    addAsins.Where(s => s.ASIN == item.ASIN && s.MarketPlaceName == item.MarketPlaceName).ToList().ForEach(s =>
                    {
                        s.Title = item.Title;
                        s.IsParent = string.IsNullOrEmpty(item.PASIN) ? 1 : 0;
                        s.ImageUrl = item.ImageUrl;
                        s.PASIN = string.IsNullOrEmpty(item.PASIN) ? null : item.PASIN;
                    });
                }
            }
            // The business save receives the enriched list, the company, the site and the token
            // user, and its Status alone decides between 2000 and 4002.
            DataResult result = new ListingMonitorBussiness().SaveAmazonReviewMonitoringASIN(userModel.CompanyID, addAsins, request.Site, userModel);
            if (result.Status)
            {
                jsonResult.MessageCode = 2000;
                jsonResult.MessageContent = "保存成功";
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = msg;
            }
            return jsonResult.GetResponse();
        }
        /// <summary>
        /// 查询AmazonReview监控的邮箱提醒
        /// </summary>
        [Route("SearchAmazonReviewMonitoringEmailRemind")]
        public IHttpActionResult SearchAmazonReviewMonitoringEmailRemind(SearchEmailRemindRequest request)
        {
            ReturnResponse<DataListResponse<EmailRemind>> jsonResult = new ReturnResponse<DataListResponse<EmailRemind>>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // Scoped to the token's company, and a PageNum below 1 becomes 1. The business layer's
            // List and Total are returned unchanged.
            request.CompanyID = userModel.CompanyID;
            request.PageNum = request.PageNum > 1 ? request.PageNum : 1;
            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            var list = listingMonitorBussiness.SearchAmazonReviewMonitoringEmailRemind(request);
            jsonResult.Data = new DataListResponse<EmailRemind>();
            jsonResult.Data.List = list.List;
            jsonResult.Data.Total = list.Total;
            return jsonResult.GetResponse();
        }
        /// <summary>
        /// 保存邮箱提醒设置
        /// </summary>
        [HttpPost]
        [Route("SaveAmazonReviewMonitoringEmailRemind")]
        public IHttpActionResult SaveAmazonReviewMonitoringEmailRemind(SaveAmazonReviewMonitoringEmailRemindRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // CompanyID and UserID come from the token. A result of 0 or less is reported as a
            // probable duplicate email ("Email可能已存在"), although the count alone does not show why
            // nothing was written.
            request.CompanyID = userModel.CompanyID;
            request.UserID = userModel.UserID;
            int result = new ListingMonitorBussiness().SaveAmazonReviewMonitoringEmailRemind(request);
            if (result > 0)
            {
                jsonResult.MessageCode = 2000;
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "Email可能已存在";
            }
            return jsonResult.GetResponse();
        }
        /// <summary>
        /// 删除邮箱提醒设置
        /// </summary>
        [HttpPost]
        [Route("DelAmazonReviewMonitoringEmailRemind")]
        public IHttpActionResult DelAmazonReviewMonitoringEmailRemind(WebApi.Models.Request.ListingMonitor.DelEmailRemindRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // The delete uses the company from the token, the record ID from the client, and the
            // client IP and user ID for the business layer. A result of 0 or less is reported as
            // 4002 "删除失败".
            int result = new ListingMonitorBussiness().DeleteAmazonReviewMonitoringEmail(userModel.CompanyID, request.ID, HttpContext.Current.Request.UserHostAddress, userModel.UserID);
            if (result > 0)
            {
                jsonResult.MessageCode = 2000;
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "删除失败";
            }
            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 导出AmazonReview监控
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "801901")]
        [Route("ExportAmazonReviewMonitoringList")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonReviewMonitoringList(SearchReviewMonitorRequest request)
        {
            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            string fileName = string.Empty;
            fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            request.CompanyID = userModel.CompanyID;
            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            // The extension is picked by row count: more than 60000 rows gives .xlsx, otherwise
            // .xls, which keeps xls output under its 65,536-row sheet limit. So 60,000 rows still
            // go to xls, and 60,001 go to xlsx. The GUID in the name gives each export its own
            // file in the export folder.
            DataTable dt = listingMonitorBussiness.ExportAmazonReviewMonitoringList(request);
            string downloadName = "AmazonReview_" + Guid.NewGuid().ToString("N") + "." + (dt.Rows.Count > 60000 ? "xlsx" : "xls");
            string uploadPath = GenerationPath(ExportOrImportEunm.Export, ModuNameTypeEnum.ListingMonitor, "");
            string filePath = HttpContext.Current.Server.MapPath(uploadPath) + downloadName;

            // Pairs each displayed column with the column passed to NPOIHelper for its link: ASIN
            // with ASINLink, and 评论标题 with ReviewLink.
            Dictionary<string, string> keyValue = new Dictionary<string, string>();
            keyValue.Add("ASIN", "ASINLink");
            keyValue.Add("评论标题", "ReviewLink");
            int cnt = NPOIHelper.DataTableToExcelWithHyperLink(dt, filePath, keyValue);
            // A count of 0 or less from the writer returns 204 No Content with no body, so the
            // client gets no file at all.
            if (cnt <= 0)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            // The opened file stream is handed to StreamContent, which disposes it together with
            // the response. The Access-Control-Expose-Headers entry lets cross-origin browser
            // scripts read Content-Disposition and so learn the download name.
            stream = System.IO.File.OpenRead(filePath);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = downloadName;
            return result;
        }


        #region review监控删除ASIN
        /// <summary>
        /// 删除review监控的ASIN
        /// </summary>
        [HttpPost]
        [Route("DelAmazonReviewMonitorASIN")]
        [ModulePrivilegeAuthorize(ModulesID = "801903")]
        public IHttpActionResult DelAmazonReviewMonitorASIN(DelAmazonReviewMonitorASINRequest request)
        {
            ReturnResponse<BaseResponse> jsonResult = new ReturnResponse<BaseResponse>();

            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }

            // Follows the same pattern as SaveSetCategory. An empty selection gives 4002 without a
            // call, company, user and IP come from the token and connection, and any exception
            // from the delete becomes 4002 with its message appended.
            if (request.list_ID != null && request.list_ID.Count > 0)
            {
                request.CompanyID = userModel.CompanyID;
                request.UserID = userModel.UserID;
                request.IP = HttpContext.Current.Request.UserHostAddress;
                try
                {
                    ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
                    listingMonitorBussiness.DelAmazonReviewMonitorASIN(request);
                    jsonResult.MessageCode = 2000;
                    jsonResult.MessageContent = "删除成功";
                }
                catch (Exception ex)
                {
                    jsonResult.MessageCode = 4002;
                    jsonResult.MessageContent = "执行删除发生异常：" + ex.Message;
                }
            }
            else
            {
                jsonResult.MessageCode = 4002;
                jsonResult.MessageContent = "请选择你要删除的记录";
            }

            return jsonResult.GetResponse();
        }
        #endregion

        /// <summary>
        /// Runs the same email-reminder search as SearchAmazonReviewMonitoringEmailRemind, behind
        /// the 801901 module privilege. The company comes from the token, a PageNum below 1 becomes
        /// 1, and EmailRemind rows are returned with the business layer's Total.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "801901")]
        [Route("AmazonReviewMonitorAsinList")]
        public IHttpActionResult AmazonReviewMonitorAsinList(SearchEmailRemindRequest request)
        {
            ReturnResponse<DataListResponse<EmailRemind>> jsonResult = new ReturnResponse<DataListResponse<EmailRemind>>();

            TokenResponse userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            request.CompanyID = userModel.CompanyID;
            request.PageNum = request.PageNum > 1 ? request.PageNum : 1;
            ListingMonitorBussiness listingMonitorBussiness = new ListingMonitorBussiness();
            var list = listingMonitorBussiness.SearchAmazonReviewMonitoringEmailRemind(request);
            jsonResult.Data = new DataListResponse<EmailRemind>();
            jsonResult.Data.List = list.List;
            jsonResult.Data.Total = list.Total;
            return jsonResult.GetResponse();
        }

        /// <summary>
        /// 逗号分隔的用户ID换成用户名，未知的ID原样保留
        /// </summary>
        private static string GetUserNicksName(string userIds, Dictionary<string, string> userNames)
        {
            // Splits on commas, drops empty pieces and maps each ID through the dictionary,
            // keeping order and any repeats. For example, "u1,,u9" with only u1 known becomes
            // "name1,u9": the empty piece vanishes and the unknown ID stays as it was. Both
            // callers check for a non-empty value before calling.
            return string.Join(",", userIds.Split(',').Where(id => !string.IsNullOrEmpty(id)).Select(id => userNames.ContainsKey(id) ? userNames[id] : id));
        }
    }
}
