/*
 * Serves the listing-monitor HTTP POST actions for two features: new-listing monitoring by Amazon
 * merchant, and keyword listing monitoring with assignment of listers. Each action first resolves
 * the caller's token through authBussiness and throws TokenException when it is null. It then
 * scopes the work to token.CompanyID and calls a freshly created ListingMonitorBussiness to read
 * or change data. Stored user IDs are turned into names through SystemBussiness's per-company user
 * lookup, and results are wrapped in ReturnResponse, mostly as a DataListResponse with Total and
 * List. The export action instead builds a DataTable, renames, drops and reorders its columns, and
 * streams it back as an .xls attachment.
 */
using NPOI.SS.Formula.Functions;
using QUASATOR.Business;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Filters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using QUASATOR.Model.Jalvavia.Response;
using QUASATOR.Business.Jalvavia;
using System.Data.SqlClient;
using QUASATOR.WebApi.Models.Request.ListingMonitor;
using System.Web.Http.Results;
using SqlSugar;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingMonitorController : QUASATOR.WebApi.Controllers.BaseController
    {
        #region 亚马逊上新监控
        /// <summary>
        /// 获取所有的上新监控商品的分类及数量（根据店铺分组）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetNewMonitorSellerID(BaseRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<NewMonitorSellerIDResponse>>();

            // The token is resolved from the request's token string. A null result means the
            // caller is not authenticated, and the action stops by throwing rather than by
            // returning an error code.
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Only the company from the token is passed to the business call, so the request body
            // is not read at all.
            var data = new ListingMonitorBussiness().GetNewMonitorSellerID(token.CompanyID);

            //处理数据
            ret.Data = new DataListResponse<NewMonitorSellerIDResponse>();
            // Total is taken from the returned list's own Count rather than from a separate total
            // reported by the business layer.
            ret.Data.Total = data.Count;
            ret.Data.List = data;

            return ret.GetResponse();
        }

        /// <summary>
        /// 获取所有的录入ID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllInputUserID(BaseRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<InputUserIDResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }

            var data = new ListingMonitorBussiness().GetAllInputUserID(token.CompanyID);

            // userList is a lookup keyed by user ID, used to turn the stored input-user IDs into
            // display names for this company.
            var userList = new SystemBussiness().GetUserListByCompanyID(token.CompanyID);

            if (data != null && data.Count > 0)
            {
                foreach (var i in data)
                {
                        // When an ID has no entry in the company's user list, the raw ID is used
                        // as the name instead, so the client still sees something identifying the
                        // user.
                        i.InputUserName = userList.ContainsKey(i.InputUserID) ? userList[i.InputUserID] : i.InputUserID;
                }
            }
            //处理数据
            ret.Data = new DataListResponse<InputUserIDResponse>();
            ret.Data.Total = data.Count;
            ret.Data.List = data;

            return ret.GetResponse();
        }

        /// <summary>
        /// 获取上新监控品牌列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonNewMonitorBrandList(AmazonNewMonitorDetailTotleRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<AmazonNewMonitorBrandListResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }

            // Brands are looked up for the single monitor record given by request.PRecordID,
            // restricted to the caller's company.
            var data = new ListingMonitorBussiness().GetAmazonNewMonitorBrandList(request.PRecordID,token.CompanyID);
            //处理数据
            ret.Data = new DataListResponse<AmazonNewMonitorBrandListResponse>();
            ret.Data.Total = data.Count;
            ret.Data.List = data;

            return ret.GetResponse();
        }

        /// <summary>
        /// 查询产品上新监控列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonNewMonitorList(AmazonNewMonitorRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<AmazonNewMonitorListResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }

            // The whole request, filters and paging included, is passed through. The result
            // carries both the rows in List and a Total reported by the query.
            var data = new ListingMonitorBussiness().QueryAmazonNewMonitorList(request,token.CompanyID);

            var userList = new SystemBussiness().GetUserListByCompanyID(token.CompanyID);

            if (data.List != null && data.List.Count > 0)
            {
                foreach (var i in data.List)
                {
                    // Unlike GetAllInputUserID, the name overwrites InputUserID itself, so clients
                    // receive a user name in the ID field whenever the ID is found. Unknown IDs
                    // pass through unchanged.
                    i.InputUserID = userList.ContainsKey(i.InputUserID) ? userList[i.InputUserID] : i.InputUserID;
                }
            }
            //处理数据
            ret.Data = new DataListResponse<AmazonNewMonitorListResponse>();
            // Total is copied from the business result rather than counted from List.
            ret.Data.Total = data.Total;
            ret.Data.List = data.List;

            return ret.GetResponse();
        }

        /// <summary>
        /// 批量设置上新[暂停||开启||删除]监控状态
        /// </summary>
        /// <param name="request">RecordID为空时 Status不能为空例：0=上架监控暂停监控,1=上架监控开启监控,-1=上架监控删除监控;  RecordID不为空是 Status必须为null</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult BatchSetAmazonNewMonitorState(SetAmazonNewMonitorStateRequest request)
        {

            var ret = new ReturnResponse<BaseResponse>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            // CompanyID is overwritten from the token before either branch runs, so any company
            // value sent by the client is ignored.
            request.CompanyID = token.CompanyID;
            // Status picks the path. Zero or above (pause or resume, per the doc) is applied in
            // one batch call. -1 deletes record by record so that each deletion can be logged. Any
            // other negative value changes nothing but still returns code 2000.
            if (request.Status >= 0)
            {
                new ListingMonitorBussiness().SetAmazonNewMonitorState(request);
            }
            else if (request.Status == -1)//删除的话需要操作日志记录
            {
                // The same request object is reused for every RecordID, so RecordID, user, IP and
                // Description are overwritten on each pass before the delete call reads them.
                foreach (var RecordID in request.RecordIDList)
                {
                    request.RecordID = RecordID;
                    request.CompanyID = token.CompanyID;
                    request.UserID = token.UserID;
                    // The caller's IP is read from the current HTTP context so it can be stored
                    // with the deletion log.
                    request.IP = System.Web.HttpContext.Current.Request.UserHostAddress;
                    // The monitor details are read before deleting so that the log description can
                    // name the marketplace, merchant and seller of the removed record.
                    var BoundleTitleInfo = new ListingMonitorBussiness().GetAmazonNewMonitorInfo(RecordID);
                    string str1 = "在上新监控模块删除了MarketplaceName:{0},MerchantId:{1},SellerID:{2}";
                    request.Description = string.Format(str1, BoundleTitleInfo.MarketplaceName, BoundleTitleInfo.MerchantId, BoundleTitleInfo.SellerID);
                    new ListingMonitorBussiness().DelAmazonNewMonitorState(request);
                }
            }
            ret.MessageCode = 2000;

            return ret.GetResponse();
        }

        /// <summary>
        /// 添加上新监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddAmazonNewMonitor(AddAmazonNewMonitorRequest request)
        {

            var ret = new ReturnResponse<BaseResponse>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            //判断MerchantId是否为空
            if (StringHelper.IsNull(request.MerchantId.Trim()))
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "请输入MerchantId!";
            }
            else if (StringHelper.IsNull(request.MarketplaceName.Trim()))
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "请选择站点!";
            }
            else
            {
                // The country list is fetched once and used below to tell marketplace IDs apart
                // from merchant IDs.
                var country = new SystemBussiness(token).GetAllCountry();
                // The input is multi-line, and each non-empty line is one candidate: either a shop
                // URL or a bare merchant ID. For example, two lines separated by \n give two
                // entries, and blank lines are dropped.
                var MerchantIdList = request.MerchantId.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> CanAddMerchantIdList = new List<string>();
                List<string> ErrorMerchantIdList = new List<string>();
                foreach (string MerchantId in MerchantIdList)
                {
                    var tempMerchantId = "";
                    // Any line containing "http" is treated as a URL. The merchant ID is read from
                    // its query string, preferring the "me" parameter over "seller".
                    if (MerchantId.Contains("http"))//代表元素是URL
                    {
                        var temp = MerchantId;
                        Uri myUri = new Uri(temp);
                        string param = myUri.Query;
                        NameValueCollection ps = HttpHelper.GetQueryString(param);
                        var me = ps["me"];
                        var seller = ps["seller"];
                        if (StringHelper.IsNotNull(me))
                        {
                            tempMerchantId = me;
                        }
                        else if (StringHelper.IsNotNull(seller))
                        {
                            tempMerchantId = seller;
                        }
                        // A URL with neither parameter is rejected as malformed. A URL whose text
                        // does not contain the selected marketplace name (compared
                        // case-insensitively) is rejected as not matching the chosen country.
                        if (StringHelper.IsNull(tempMerchantId))
                        {
                            ErrorMerchantIdList.Add("MerchantId:" + MerchantId + "格式不正确,请确认");
                            continue;
                        }
                        else if (!MerchantId.ToLower().Contains(request.MarketplaceName.ToLower()))
                        {
                            ErrorMerchantIdList.Add("MerchantId:" + MerchantId + "与所选国家不匹配,请确认");
                            continue;
                        }
                    }
                    else
                    {
                        // A bare ID is accepted only if it starts with 'A' and is 13 or 14
                        // characters long. For example, a 14-character value starting with 'A'
                        // passes this test, while a 12-character one, or one starting with 'B', is
                        // reported as malformed.
                        if (MerchantId[0] == 'A' && (MerchantId.Length == 13 || MerchantId.Length == 14))//判断是否是MarketplaceId
                        {
                            // Marketplace IDs can have that same shape, so a value equal to any
                            // country's MarketplaceId is rejected rather than stored as a
                            // merchant.
                            if (country.Where(o => o.MarketplaceId == MerchantId).Count() > 0)
                            {
                                ErrorMerchantIdList.Add("MerchantId:" + MerchantId + "是MarketplaceId,请确认");
                                continue;
                            }
                            else
                            {
                                tempMerchantId = MerchantId;
                            }
                        }
                        else
                        {
                            ErrorMerchantIdList.Add("MerchantId:" + MerchantId + "格式不正确,请确认");
                            continue;
                        }
                    }
                    // The existence check uses the extracted ID, but the error message quotes the
                    // original line, so a URL is echoed back as the user typed it.
                    if (new ListingMonitorBussiness().IsExists(tempMerchantId, request.MarketplaceName, token.CompanyID))
                    {
                        ErrorMerchantIdList.Add("MerchantId:" + MerchantId + "已存在,请确认");
                        continue;
                    }
                    else
                    {
                        CanAddMerchantIdList.Add(tempMerchantId);
                    }

                }
                //查询是否已达到上新监控数量限制
                if (new ListingMonitorBussiness().IsLargerLimitCount(token.CompanyID, CanAddMerchantIdList.Distinct().Count()))
                {
                    ret.MessageCode = 2001;
                    ret.MessageContent = "已达到上新监控数量限制,请联系客服咨询!";
                    return ret.GetResponse();
                }
                //提示重复的MerchantId
                if (ErrorMerchantIdList.Count > 0)
                {
                    ret.MessageCode = 2001;
                    ret.MessageContent = string.Join("\n", ErrorMerchantIdList);
                }
                else//都不重复
                {
                    //添加产品到监控列表
                    request.CompanyID = token.CompanyID;
                    request.InputUserID = token.UserID;
                    // Distinct() drops repeats within the same submission, because IsExists only
                    // sees records already stored and would not catch two identical lines entered
                    // together.
                    foreach (string MerchantId in CanAddMerchantIdList.Distinct())
                    {
                        // The request object is reused for each insert, with only MerchantId
                        // changing. Company, user and marketplace stay as set above.
                        request.MerchantId = MerchantId;
                        new ListingMonitorBussiness().AddAmazonNewMonitor(request);
                    }
                    ret.MessageCode = 2000;
                }
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 添加上新监控备注
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IHttpActionResult AddAmazonNewMonitorRemark(AddAmazonNewMonitorRequest request)
        {

            var ret = new ReturnResponse<BaseResponse>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            // Both the record key and the remark must be non-blank before the business call is
            // made. A return value above zero counts as success; zero or less gives code 2001.
            request.CompanyID = token.CompanyID;
            //判断关键字是否为空
            if (StringHelper.IsNull(request.RecordID))
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "主键为空!请确认!";
            }
            //判断是否合法
            else if (StringHelper.IsNull(request.Remark))
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "备注为空!请确认!";
            }
            else if (new ListingMonitorBussiness().AddAmazonNewMonitorRemark(request) > 0)
            {
                ret.MessageCode = 2000;
            }
            else
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "添加备注失败!请联系客服!";
            }
            return ret.GetResponse();
        }
        /// <summary>
        /// 查询产品上新监控详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonNewMonitorDetailList(AmazonNewMonitorDetailListRequest request)
        {

            var ret = new ReturnResponse<DataListResponse<AmazonNewMonitorDetailListResponse>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            // IsExcel is forced to false here and to true in the export action, so one business
            // query serves both the on-screen list and the export, and the client's value is
            // ignored.
            request.IsExcel = false;
            var data = new ListingMonitorBussiness().QueryAmazonNewMonitorDetailList(request, token.CompanyID);
            foreach(var i in data.List)
            {
                // Unit gets the currency symbol derived from the row's marketplace name. The
                // export fills Unit through a different CurrencyHelper method.
                i.Unit = CurrencyHelper.GetCurrencySymboByMarketPalceName(i.MarketplaceName);
            }
            //处理数据
            ret.Data = new DataListResponse<AmazonNewMonitorDetailListResponse>();
            ret.Data.Total = data.Total;
            ret.Data.List = data.List;

            return ret.GetResponse();
        }

        /// <summary>
        /// 查询产品上新监控详情汇总数量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonNewMonitorDetailTotle(AmazonNewMonitorDetailTotleRequest request)
        {

            var ret = new ReturnResponse<AmazonNewMonitorDetailTotleResponse>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            // The business result is returned as is, with no name mapping and no list wrapping.
            var data = new ListingMonitorBussiness().QueryAmazonNewMonitorDetailTotle(request, token.CompanyID);

            //处理数据
            ret.Data = data;

            return ret.GetResponse();
        }

        /// <summary>
        /// 导出产品上新监控详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage ExportAmazonNewMonitorDetailList(AmazonNewMonitorDetailListRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            // The timestamp runs down to milliseconds (yyyyMMddHHmmssfff), so two exports in the
            // same second still get different names. The ".xls" extension is added when the header
            // is set.
            string fileName = "AmazonNewMonitorDetailList/" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
            request.IsExcel = true;
            // Only List is used, since the total plays no part in the file.
            var data = new ListingMonitorBussiness().QueryAmazonNewMonitorDetailList(request, token.CompanyID).List;
            foreach(var i in data)
            {
                // Unit must be filled before MarketplaceName is overwritten on the next line,
                // because its lookup needs the original marketplace name rather than the country
                // name.
                i.Unit = CurrencyHelper.GetCurencyByMarketPalceName(i.MarketplaceName);
                i.MarketplaceName = CurrencyHelper.GetCountryNameByMarketPlaceName(i.MarketplaceName, "cn");
                // Any Status above zero is labelled as on sale, and zero or negative as off shelf.
                // A missing first-available date becomes an empty string rather than a default
                // date.
                i.StatusText = i.Status > 0 ? "在售" : "下架";
                i.DateFirstAvailableText = i.DateFirstAvailable.HasValue ? DataConvert.ToDateTime(i.DateFirstAvailable).ToString("yyyy-MM-dd") : "";
            }
            // The column names come from the response type's properties. The renames below
            // dereference the column lookup, which throws if a name is absent, and
            // DataColumnCollection.Remove throws for an unknown name.
            DataTable dt = data.ToDataTable();
            dt.Columns["Img"].ColumnName = "图片URL";
            dt.Columns["Price"].ColumnName = "价格";
            dt.Columns["Rating"].ColumnName = "Ratings数量";
            dt.Columns["Star"].ColumnName = "Review评分";
            dt.Columns["AmazonCategory"].ColumnName = "类目";
            dt.Columns["Rank"].ColumnName = "排名";
            dt.Columns["DateFirstAvailableText"].ColumnName = "首次上架日期";
            dt.Columns["InputDateTime"].ColumnName = "开始监控时间";
            dt.Columns["LastDateTime"].ColumnName = "更新时间";
            dt.Columns["StatusText"].ColumnName = "状态";
            dt.Columns["MarketplaceName"].ColumnName = "站点";
            dt.Columns["Unit"].ColumnName = "币种";
            // This removes raw fields that now have text versions (Status, DateFirstAvailable) and
            // fields not meant for the sheet.
            dt.Columns.Remove("Title");
            dt.Columns.Remove("Status");
            dt.Columns.Remove("MerchantId");
            dt.Columns.Remove("SellerID");
            dt.Columns.Remove("Brand");
            dt.Columns.Remove("InputUserID");
            dt.Columns.Remove("IsNew");
            dt.Columns.Remove("DateFirstAvailable");

            // SetOrdinal is applied from index 0 upward, so each listed column ends at its final
            // position, and any column not listed is pushed past index 12.
            dt.Columns["ASIN"].SetOrdinal(0);
            dt.Columns["站点"].SetOrdinal(1);
            dt.Columns["价格"].SetOrdinal(2);
            dt.Columns["币种"].SetOrdinal(3);
            dt.Columns["Ratings数量"].SetOrdinal(4);
            dt.Columns["Review评分"].SetOrdinal(5);
            dt.Columns["类目"].SetOrdinal(6);
            dt.Columns["排名"].SetOrdinal(7);
            dt.Columns["首次上架日期"].SetOrdinal(8);
            dt.Columns["开始监控时间"].SetOrdinal(9);
            dt.Columns["更新时间"].SetOrdinal(10);
            dt.Columns["状态"].SetOrdinal(11);
            dt.Columns["图片URL"].SetOrdinal(12);

            var byteArray = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            // A null stream yields 204 No Content rather than an empty attachment.
            if (byteArray == null)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            var result = new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StreamContent(byteArray)
            };
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Content-Disposition is exposed through CORS so that browser script on another origin
            // can read the download's file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName + ".xls";
            return result;
        }

        /// <summary>
        /// 根据站点查询关键词类目
        /// </summary>
        /// <param name="request">
        ///              //请求参数说明
        ///          {
        ///          "MarketplaceNameList": ["US","JP"] //所需查询的站点,为空时查询所有 
        ///          }
        /// </param>
        /// <returns>
        ///          MarketplaceName 站点
        ///          CategoryId 类目Id 
        ///          Category 类目 
        /// </returns>
        [HttpPost]
        [Route("GetAmazonCategory")]
        public IHttpActionResult GetAmazonCategory(QueryAmazonCategoryRequest request)
        {
            var ret = new ReturnResponse<DataListResponse<Amazon_CategoryResponse>>();//返回值构建

            var token = authBussiness.GetTokenResponse(Token());//获取token
            if (token == null)//token为空时作为token异常返回
            {
                throw new TokenException("");
            }
            // The client request is copied into a business request, so CompanyID always comes from
            // the token and only the marketplace list comes from the client. Per the doc, an empty
            // list means all marketplaces.
            AmazonCategoryRequest categoryRequest = new AmazonCategoryRequest();
            categoryRequest.CompanyID =  token.CompanyID;
            categoryRequest.MarketplaceNameList = request.MarketplaceNameList;
            var data = new ListingMonitorBussiness().GetAmazonCategoryList(categoryRequest);

            //处理数据
            ret.Data = new DataListResponse<Amazon_CategoryResponse>();
            ret.Data.Total = data.Count;
            ret.Data.List = data;

            return ret.GetResponse();
        }

        #endregion

        #region 亚马逊关键词Listing监控

        /// <summary>
        /// 判断Listing管理组员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("IsAmzListingLister")]
        [HttpPost]
        public IHttpActionResult IsAmzListingLister(BaseRequest request)
        {
            //构建返回类型
            var ret = new ReturnResponse<bool>();
            //获取token
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ControlsHelper ControlsBll = new ControlsHelper(token);

            // The company's "IsAmzListingLister" system parameter must equal "1" for the lister
            // role to apply at all. Any other value returns false whatever the caller's
            // privileges.
            var Lister = ControlsBll.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (Lister == "1")
            {
                // Inside that gate, a token with IsRegister set qualifies, as does one whose
                // authPrivilege contains 801806.
                if (token.IsRegister || (token.authPrivilege.Contains("801806")?true:false))
                {
                    ret.Data = true;
                }
                else
                {
                    ret.Data = false;
                }
            }
            else
            {
                ret.Data = false;
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 判断ListingReview选品员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("IsAmzReviewLister")]
        [HttpPost]
        public IHttpActionResult IsAmzReviewLister(BaseRequest request)
        {
            //构建返回类型
            var ret = new ReturnResponse<bool>();
            //获取token
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ControlsHelper ControlsBll = new ControlsHelper(token);

            // This check is gated on the same "IsAmzListingLister" parameter as the listing check.
            // Only the required privilege differs (801906).
            var Lister = ControlsBll.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (Lister == "1")
            {
                if (token.IsRegister || (token.authPrivilege.Contains("801906") ? true : false))
                {
                    ret.Data = true;
                }
                else
                {
                    ret.Data = false;
                }
            }
            else
            {
                ret.Data = false;
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 判断亚马逊防跟卖预警员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("IsAmzPreventFollowLister")]
        [HttpPost]
        public IHttpActionResult IsAmzPreventFollowLister(BaseRequest request)
        {
            //构建返回类型
            var ret = new ReturnResponse<bool>();
            //获取token
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ControlsHelper ControlsBll = new ControlsHelper(token);

            // This check uses the same "IsAmzListingLister" gate again. Here the privilege checked
            // is 810206.
            var Lister = ControlsBll.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (Lister == "1")
            {
                if (token.IsRegister || (token.authPrivilege.Contains("810206") ? true : false))
                {
                    ret.Data = true;
                }
                else
                {
                    ret.Data = false;
                }
            }
            else
            {
                ret.Data = false;
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 保存设置Listing监控业务员
        /// </summary>
        /// <param name="req">list_ID：选中的监控ID，Lister:业务员Userid，DataType ：数据来源类型 1：Listing监控高级设置 2：ListingReview监控高级设置 3：防跟卖监控系统</param>
        /// <returns></returns>
        [HttpPost]
        [Route("SaveAmazonKeywordsListinglister")]
        public IHttpActionResult SaveAmazonKeywordsListinglister(AmazonListingMonitorlisterRequest  req)
        {
            //构建返回类型
            var ret = new ReturnResponse<BaseResponse>();
            //获取token
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            SaveSetListerRequest request = new SaveSetListerRequest();
            // Nothing is saved unless at least one monitor ID is selected. Otherwise code 4002 is
            // returned with a prompt to choose records.
            if (req.list_ID != null && req.list_ID.Count > 0)
            {
                request.CompanyID = token.CompanyID;
                request.UserID = token.UserID;
                request.IP = System.Web.HttpContext.Current.Request.UserHostAddress;
                // The caller is always added to the chosen listers, so the user who saves stays
                // assigned to the selected records.
                req.listers.Add(token.UserID);
                // Listers are joined into one comma-delimited string with leading and trailing
                // commas. For example, listers ["u1","u2"] plus caller "u3" give ",u1,u2,u3,".
                request.Lister = ","+string.Join(",",req.listers.ToArray())+",";
                request.list_ID = req.list_ID;
                request.DataType = req.DataType;
                // Exceptions from the save are caught and returned as code 4002 with the exception
                // message, instead of reaching the client as an error.
                try
                {

                    new ListingMonitorBussiness().SaveSetlister(request);

                    ret.MessageCode = 2000;
                    ret.MessageContent = "设置业务员成功";
                }
                catch (Exception ex)
                {
                    ret.MessageCode = 4002;
                    ret.MessageContent = "设置业务员发生异常：" + ex.Message;
                }
            }
            else
            {
                ret.MessageCode = 4002;
                ret.MessageContent = "请选择你要设置的记录";
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 获取亚马逊Listing监控ASIN列表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801801")]
        [HttpPost]
        [Route("GetAmazonKeywordsMonitoringAsinList")]
        [ResponseType(typeof(IEnumerable<DataListResponse<AmazonKeywordsMonitoringAsinResponse>>))]
        public IHttpActionResult GetAmazonKeywordsMonitoringAsinList(AmazonKeywordsMonitoringAsinRequest request)
        {
            //构建返回类型
            var ret = new ReturnResponse<DataListResponse<AmazonKeywordsMonitoringAsinResponse>>();
            //获取token
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            request.CompanyID = token.CompanyID;
            ControlsHelper ControlsBll = new ControlsHelper(token);

            // When the lister parameter is "1" and the token's IsRegister is false, the query is
            // narrowed by setting request.Lister to the caller's user ID. Otherwise request.Lister
            // is left as the client sent it.
            var Lister = ControlsBll.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (Lister == "1" && !token.IsRegister)
            {
                request.Lister = token.UserID;
            }

            var data = new ListingMonitorBussiness().GetAmazonKeywordsMonitoringAsinList(request);

            var userList = new SystemBussiness().GetUserListByCompanyID(token.CompanyID);

            if (data.List != null && data.List.Count > 0)
            {
                foreach (var i in data.List)
                {
                    // As in the new-listing query, the user name replaces InputUserID in place,
                    // and IDs not found in the company's user list are kept as they are.
                    i.InputUserID = userList.ContainsKey(i.InputUserID) ? userList[i.InputUserID] : i.InputUserID;
                }
            }

            ret.Data = new DataListResponse<AmazonKeywordsMonitoringAsinResponse>();
            ret.Data.List = data.List;
            ret.Data.Total = data.Total;

            return ret.GetResponse();
        }

    

        #endregion
    }
}
