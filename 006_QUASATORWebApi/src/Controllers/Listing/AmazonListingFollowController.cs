/*
 * Exposes authenticated HTTP endpoints for queued Amazon listing follow requests: listing them,
 * deleting them, exporting them to Excel, saving one, and bulk-importing many from uploaded
 * spreadsheets. Every action first resolves the caller from the request token and throws
 * TokenException when that fails; all business work is then delegated to the business-layer
 * classes, created per call with that token. The list and export actions share the same seller and
 * sort handling: an empty SellerID expands to every seller the user can see, and FormatDataSort
 * constrains the sort clause. New rows from single save or import always start as AddDelete "a"
 * with Status "Unpublished". A row is rejected when AmazonListingFollowExists reports a matching
 * seller, SKU and status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using QUASATORCommon = QUASATOR.Common;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.Model.Response;
using System.Web.Http;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Listing.Request;
using System.Web;
using System.IO;
using QUASATOR.Model;
using QUASATOR.Common.Method;
using QUASATOR.Model.SystemManage;

namespace QUASATOR.WebApi.Controllers.Listing
{
    /// <summary>
    /// All routes in this controller sit under api/web/listing, and each action is POST-only with
    /// its own module privilege check.
    /// </summary>
    [RoutePrefix("api/web/listing")]
    public class AmazonListingFollowController : BaseController
    {
        [Route("GetAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100201")]
        [HttpPost]
        public IHttpActionResult GetAmazonListingFollowList(Model.Listing.Request.SelectAmazonListingFollowListRequest request)
        {
            // The response envelope is filled only at the end, from the business result after its
            // rows have been rewritten for display.
            ReturnResponse<DataListResponse<AmazonInventoryLoaderResponse>> returnResponse = new ReturnResponse<DataListResponse<AmazonInventoryLoaderResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            { throw new TokenException(""); }
            // The seller filter is either the single requested seller or every seller returned for
            // this user, so a blank SellerID widens the query rather than leaving it unfiltered.
            List<string> _sellerIDs = new List<string>();
            if (string.IsNullOrEmpty(request.SellerID))
            {
                List<SellerIDResponse> SellerIDs = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                foreach (SellerIDResponse temp in SellerIDs)
                {
                    _sellerIDs.Add(temp.SellerID);
                }
            }
            else
            {
                _sellerIDs.Add(request.SellerID);
            }
            IDictionary<string, object> paraIDic = new Dictionary<string, object>();
            paraIDic.Add("PageSize", request.PageSize);
            paraIDic.Add("PageIndex", request.PageNum);
            // The business layer receives the sellers as one comma-separated string, for example
            // "S1,S2,S3".
            paraIDic.Add("SellerID", string.Join(",", _sellerIDs.ToArray()));
            paraIDic.Add("SearchMode", QUASATORCommon.StringHelper.NullToString(request.SearchMode));
            paraIDic.Add("KeyWords", QUASATORCommon.StringHelper.NullToString(request.KeyWords));
            paraIDic.Add("Status", QUASATORCommon.StringHelper.NullToString(request.Status));
            string sortField = request.SortField;
            string sortType = request.SortType;
            //默认添加时间desc
            if (string.IsNullOrEmpty(sortField)) { sortField = "inputdate"; }
            if (string.IsNullOrEmpty(sortType)) { sortType = "desc"; }
            paraIDic.Add("DataSort", FormatDataSort(sortField, sortType));
            // Maps user IDs of the caller's company to display values; the loop below uses it to
            // replace each row's InputUserID.
            Dictionary<string, string> tables = new QUASATOR.Business.SystemBussiness().GetUserListByCompanyID(tokenResponse.CompanyID);
            DataListResponse <AmazonInventoryLoaderResponse> result = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).GetAmazonListingFollowList(paraIDic);
            List<Model.SystemManage.Amazon_Account> accountList = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAccountInfoList();
            if (result.List != null && result.List.Count > 0)
            {
                foreach (AmazonInventoryLoaderResponse item in result.List)
                {
                    // Rows whose SellerID has no account entry get an empty marketplace name
                    // instead of null.
                    item.MarketplaceName = accountList.Find(u => u.SellerID == item.SellerID) != null ? accountList.Find(u => u.SellerID == item.SellerID).MarketplaceName : "";

                    // An InputUserID missing from the company map is kept as the raw ID.
                    item.InputUserID = tables.ContainsKey(item.InputUserID) ? tables[item.InputUserID] : item.InputUserID;
                    // A null centre, or any value containing "amazon" in any case, is shown as
                    // "DEFAULT"; merchant-fulfilled centre IDs pass through unchanged.
                    item.FulfillmentCenterId = (item.FulfillmentCenterId == null || item.FulfillmentCenterId.ToLower().Contains("amazon")) ? "DEFAULT" : item.FulfillmentCenterId;
                    // The stored type codes "1" to "4" are the reverse of the mapping ValidInfo
                    // applies on import; any other value is shown as stored.
                    switch (item.ProductIdType)
                    {
                        case "1": item.ProductIdType = "ASIN"; break;
                        case "2": item.ProductIdType = "ISBN"; break;
                        case "3": item.ProductIdType = "UPC"; break;
                        case "4": item.ProductIdType = "EAN"; break;
                        default:
                            break;
                    }

                    // The one-letter action code is replaced by a localized label from the
                    // resource configuration; codes other than a, d and x are left as they are.
                    if (item.AddDelete.ToLower().Equals("a"))
                    {
                        item.AddDelete = QUASATORCommon.ResourceConfigHelper.GetResourceConfig("BtnAdd");
                    }
                    else if (item.AddDelete.ToLower().Equals("d"))
                    {
                        item.AddDelete = QUASATORCommon.ResourceConfigHelper.GetResourceConfig("BtnEnd");
                    }
                    else if (item.AddDelete.ToLower().Equals("x"))
                    {
                        item.AddDelete = QUASATORCommon.ResourceConfigHelper.GetResourceConfig("BtnDelete");
                    }

                    // Only three stored statuses have their own label; every other status,
                    // whatever its text, is reported as "Successful".
                    if (item.Status.ToLower().Equals("unpublished"))
                    {
                        item.Status = "Submit";
                    }
                    else if (item.Status.ToLower().Equals("failure"))
                    {
                        item.Status = "Failed";
                    }
                    else if (item.Status.ToLower().Equals("submitted"))
                    {
                        item.Status = "In Progress";
                    }
                    else
                    {
                        item.Status = "Successful";
                    }
                }
            }
            // A fresh envelope is built so only Total and List reach the client.
            returnResponse.Data = new DataListResponse<AmazonInventoryLoaderResponse>();
            returnResponse.Data.Total = result.Total;
            returnResponse.Data.List = result.List;
            return returnResponse.GetResponse();
        }

        [Route("DelAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100203")]
        [HttpPost]
        public IHttpActionResult DelAmazonListingFollowList(Model.Listing.DelAmazonListingFollowListRequest request)
        {
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            { throw new TokenException(""); }
            // An empty or missing selection returns before any business call, with
            // NoInformationSubmitted and no message text.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted; ;
                return returnResponse.GetResponse();
            }
            // Keys arrive untyped and are converted with Convert.ToInt32, so a key that cannot be
            // converted throws here rather than being skipped.
            List<int> selectedRowKeys = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            // The deleting user's ID and the client's host address are passed along with the IDs;
            // a positive return is taken as success.
            int result = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).DelAmazonListingFollowList(selectedRowKeys, tokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress);
            if (result > 0)
            { returnResponse.MessageCode = (int)RequestCodeStatus.Success; }
            else { returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted; returnResponse.MessageContent = "删除失败"; }
            return returnResponse.GetResponse();
        }

        [Route("ExportAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100204")]
        [HttpPost]
        public System.Net.Http.HttpResponseMessage ExportAmazonListingFollowList(Model.Listing.Request.SelectAmazonListingFollowListRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            { throw new TokenException(""); }
            Stream stream = null;
            // Seller resolution matches GetAmazonListingFollowList; this action does not send page
            // size or page index, so the export covers the whole filtered result.
            List<string> _sellerIDs = new List<string>();
            if (string.IsNullOrEmpty(request.SellerID))
            {//没有传SellerID时
                List<SellerIDResponse> SellerIDs = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                foreach (SellerIDResponse temp in SellerIDs)
                {
                    _sellerIDs.Add(temp.SellerID);
                }
            }
            else
            {//传每个账号的SellerID
                _sellerIDs.Add(request.SellerID);
            }
            IDictionary<string, object> paraIDic = new Dictionary<string, object>();
            // Unlike the list action, sellers are joined with the literal separator '','' (two
            // single quotes, a comma, two single quotes) instead of a plain comma.
            paraIDic.Add("SellerID", string.Join("'',''", _sellerIDs.ToArray()));
            paraIDic.Add("SearchMode", QUASATORCommon.StringHelper.NullToString(request.SearchMode));
            paraIDic.Add("KeyWords", QUASATORCommon.StringHelper.NullToString(request.KeyWords));
            paraIDic.Add("Status", QUASATORCommon.StringHelper.NullToString(request.Status));
            string sortField = request.SortField;
            string sortType = request.SortType;
            //默认添加时间desc
            if (string.IsNullOrEmpty(sortField)) { sortField = "inputdate"; }
            if (string.IsNullOrEmpty(sortType)) { sortType = "desc"; }
            paraIDic.Add("DataSort", FormatDataSort(sortField, sortType));
            // When rows are selected the export is further narrowed to those IDs, sent
            // comma-separated, for example "4,9,12"; with no selection only the search filters
            // apply.
            if (request.SelectedRowKeys != null && request.SelectedRowKeys.Count > 0)
            {
                List<int> selectedRowKeys = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
                paraIDic.Add("Ids", string.Join<int>(",", selectedRowKeys.ToArray()));
            }
            DataTable dt = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).ExportAmazonListingFollowList(paraIDic);
            DateTime nowTime = System.DateTime.Now;
            // The name combines year, month and day, then hour and minute, then a yyyyMMddHHmm
            // stamp followed by the current second, and ends in .xls.
            string fileName = "AmazonListingFollow(ERP)_" + nowTime.Year.ToString() + " - " + nowTime.Month.ToString()
                + " - " + nowTime.Day.ToString() + "_" + nowTime.Hour.ToString() + "_" + nowTime.Minute.ToString() + "_" + nowTime.ToString("yyyyMMddHHmm") + DateTime.Now.Second.ToString() + ".xls";
            try
            {
                // NPOIHelper turns the table into an Excel stream on a sheet named "Sheet1"; any
                // exception is rethrown unchanged.
                stream = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);
            }
            catch (Exception)
            {
                throw;
            }
            //处理返回流
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // The Excel stream becomes the response body directly rather than being copied into a
            // buffer.
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment"); //文件名设置
            // Exposing Content-Disposition lets cross-origin browser clients read the header and
            // so recover the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition"); //文件名设置
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        [Route("SaveAmazonListingFollow")]
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]
        [HttpPost]
        public IHttpActionResult SaveAmazonListingFollow(AmazonInventoryLoaderRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            { throw new TokenException(""); }
            // Every validation message is collected first; the record is saved only when the
            // combined text is blank after trimming.
            StringBuilder sbExceptionMsg = ValidateListing(request, tokenResponse);
            if (sbExceptionMsg.ToString().Trim() != "")
            {
                returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted;
                returnResponse.MessageContent = sbExceptionMsg.ToString().Trim();
            }
            else
            {
                // Text fields pass through NullToString, and the new record gets the same defaults
                // the import path uses: action "a", status "Unpublished", and the current time as
                // both input and last-update time.
                QUASATOR.Model.AmazonInventoryloader amazonInventoryloaderModel = new QUASATOR.Model.AmazonInventoryloader();
                amazonInventoryloaderModel.SellerID = QUASATORCommon.StringHelper.NullToString(request.SellerID);//卖家账号
                amazonInventoryloaderModel.Sku = QUASATORCommon.StringHelper.NullToString(request.sku);
                amazonInventoryloaderModel.ProductId = QUASATORCommon.StringHelper.NullToString(request.product_id);
                amazonInventoryloaderModel.ItemCondition = QUASATORCommon.StringHelper.NullToString(request.item_condition);
                amazonInventoryloaderModel.ItemNote = QUASATORCommon.StringHelper.NullToString(request.item_note);
                amazonInventoryloaderModel.Price = request.price;
                amazonInventoryloaderModel.Quantity = request.quantity;
                amazonInventoryloaderModel.FulfillmentCenterId = QUASATORCommon.StringHelper.NullToString(request.fulfillment_center_id);
                amazonInventoryloaderModel.ProductIdType = QUASATORCommon.StringHelper.NullToString(request.product_id_type);
                amazonInventoryloaderModel.AddDelete = "a";
                amazonInventoryloaderModel.Status = "Unpublished";
                amazonInventoryloaderModel.Lastupdate = DateTime.Now;
                amazonInventoryloaderModel.InputUserID = tokenResponse.UserID;
                amazonInventoryloaderModel.InputDate = DateTime.Now;
                amazonInventoryloaderModel.BatteriesRequired = request.batteries_required;
                amazonInventoryloaderModel.supplier_declared_dg_hz_regulation1 = QUASATORCommon.StringHelper.NullToString(request.supplier_declared_dg_hz_regulation1);
                //先判断该数据是否存在且还没开始执行
                bool isExists = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).AmazonListingFollowExists(request.SellerID, request.sku, amazonInventoryloaderModel.Status);
                if (!isExists)
                {
                    //插入数据库
                    int feedId = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).SaveAmazonListingFollow(amazonInventoryloaderModel);
                    // A positive ID from the insert means success; zero or less returns a
                    // save-failed message.
                    if (feedId > 0)
                    { returnResponse.MessageCode = (int)RequestCodeStatus.Success; }
                    else { returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted; returnResponse.MessageContent = "保存失败！"; }
                }
                else { returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted; returnResponse.MessageContent = "任务已存在,请稍后！"; }
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// Builds the sort fragment with spaces on both sides. The field must be an identifier,
        /// optionally qualified once, or it becomes "inputdate"; the direction must be asc or desc
        /// in any case, or it becomes "desc". For example, ("price", "ASC") gives " price ASC ",
        /// and ("price;x", "up") gives " inputdate desc ".
        /// </summary>
        private static string FormatDataSort(string sortField, string sortType)
        {
            if (!Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                sortField = "inputdate";
            }
            if (!string.Equals(sortType, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sortType, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sortType = "desc";
            }
            return string.Format(" {0} {1} ", sortField, sortType);
        }

        /// <summary>
        ///SKU增加相关数据验证
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static StringBuilder ValidateListing(AmazonInventoryLoaderRequest request, TokenResponse tokenResponse)
        {
            // Each failed rule appends one message ending in a literal backslash followed by n,
            // not a newline character. All rules run, so the caller sees every problem at once.
            StringBuilder sbExceptionMsg = new StringBuilder();
            if (string.IsNullOrEmpty(QUASATORCommon.StringHelper.NullToString(request.SellerID)))
            {
                sbExceptionMsg.Append("SellerID不能为空. \\n");
            }
            if (string.IsNullOrEmpty(QUASATORCommon.StringHelper.NullToString(request.product_id)))
            {
                sbExceptionMsg.Append("ASIN/ISBN/UPC/EAN::不能为空. \\n");
            }
            if (string.IsNullOrEmpty(QUASATORCommon.StringHelper.NullToString(request.product_id_type)))
            {
                sbExceptionMsg.Append("ASIN/ISBN/UPC/EAN:类型不能为空. \\n");
            }
            if (string.IsNullOrEmpty(QUASATORCommon.StringHelper.NullToString(request.sku)))
            {
                sbExceptionMsg.Append("Seller SKU:不能为空. \\n");
            }
            else
            {
                // A SKU that already exists among the seller's listings is rejected as a
                // duplicate; this lookup runs only when a SKU was given.
                DataTable dt1 = new QUASATOR.Business.Listing.AmazonListingBussiness(tokenResponse).GetListingBySellerIDAndSku(request.SellerID, request.sku);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    sbExceptionMsg.Append("Seller SKU:已存在. \\n");
                }
            }
            if (string.IsNullOrEmpty(QUASATORCommon.StringHelper.NullToString(request.item_condition)))
            {
                sbExceptionMsg.Append("Condition:不能为空. \\n");
            }
            if (string.IsNullOrEmpty(request.price.ToString()))
            {
                sbExceptionMsg.Append("Your price:不能为空. \\n");
            }
            else if (!string.IsNullOrEmpty(request.price.ToString()))
            {
                // The price text must be digits with an optional fractional part, so a negative
                // value or a sign fails the pattern; "0" and "0.00" match but are then rejected by
                // the zero check.
                if (Regex.IsMatch(request.price.ToString(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.price.ToString()) == 0)
                    {
                        sbExceptionMsg.Append("Your price:必须为大于0的正数. \\n");
                    }
                }
                else
                {
                    sbExceptionMsg.Append("Your price:必须为大于0的正数. \\n");
                }
            }
            // Quantity is required only when the fulfillment centre does not contain "amazon"; an
            // empty centre therefore also requires it.
            if (!QUASATORCommon.StringHelper.NullToString(request.fulfillment_center_id).ToLower().Contains("amazon"))
            {
                if (string.IsNullOrEmpty(request.quantity.ToString()))
                {
                    sbExceptionMsg.Append("Quantity:不能为空. \\n");
                }
            }
            if (!string.IsNullOrEmpty(request.quantity.ToString()))
            {
                // The pattern allows positive integers without leading zeros, so "0", "05" and
                // "-1" all fail with the same message.
                if (Regex.IsMatch(request.quantity.ToString(), @"^[1-9]\d*$"))
                {
                    if (decimal.Parse(request.quantity.ToString()) == 0)
                    {
                        sbExceptionMsg.Append("Quantity:必须为大于0的整数. \\n");
                    }
                }
                else
                {
                    sbExceptionMsg.Append("Quantity:必须为大于0的整数. \\n");
                }
            }
            return sbExceptionMsg;
        }
        #region ***SKU增加导入***

        [Route("ImportAmazonListingFollow")]
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingFollow()
        {
            ReturnResponse<DataListResponse<AmazonInventoryloader>> returnResponse = new ReturnResponse<DataListResponse<AmazonInventoryloader>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            { throw new TokenException(""); }
            // Requests that are not multipart are refused with 415 before any file is read.
            if (!Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            List<AmazonInventoryloader> list = new List<AmazonInventoryloader>();
            // These counters span all uploaded files, so the summary for a later file also
            // includes rows from earlier files.
            int successCount = 0;
            int errCount = 0;

            // The form's SellerID, or an empty string if none was posted, is applied to every
            // imported row.
            string sellerid = HttpContext.Current.Request.Params["SellerID"] == null ? "" : HttpContext.Current.Request.Params["SellerID"];

            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFile file = files[i];
                    Stream stream = file.InputStream;
                    byte[] bytes = QUASATORCommon.FileHelper.StreamToBytes(stream);
                    DataTable dt = QUASATOR.Common.Excel.NPOIHelper.ExcelToDataTable2(bytes);
                    // Every listed header, spelled exactly as written, must be present; if any is
                    // missing the whole file is skipped with a message asking for the newest
                    // template.
                    if (!dt.Columns.Contains("Merchant SKU") || !dt.Columns.Contains("ASIN/ISBN") || !dt.Columns.Contains("ProcudtType")
                        || !dt.Columns.Contains("Condition") || !dt.Columns.Contains("Condition Note") || !dt.Columns.Contains("Price") || !dt.Columns.Contains("Quantity")
                        || !dt.Columns.Contains("Fulfillment-center-id") || !dt.Columns.Contains("HandingTime") || !dt.Columns.Contains("batteries_required") || !dt.Columns.Contains("supplier_declared_dg_hz_regulation1"))
                    {
                        returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted;
                        returnResponse.MessageContent = "请下载最新模板";
                    }
                    else if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow reader in dt.Rows)
                        {
                            AmazonInventoryloader iven = new AmazonInventoryloader();
                            iven.SellerID = sellerid.Trim();
                            // Cells holding DBNull become empty strings. The SKU is trimmed here,
                            // but the other text cells are stored as read.
                            iven.Sku = reader["Merchant SKU"].Equals(DBNull.Value) ? string.Empty : reader["Merchant SKU"].ToString().Trim();
                            iven.ProductId = reader["ASIN/ISBN"].Equals(DBNull.Value) ? string.Empty : reader["ASIN/ISBN"].ToString();
                            iven.ItemCondition = reader["Condition"].Equals(DBNull.Value) ? string.Empty : reader["Condition"].ToString();
                            iven.ItemNote = reader["Condition Note"].Equals(DBNull.Value) ? string.Empty : reader["Condition Note"].ToString();
                            iven.FulfillmentCenterId = reader["Fulfillment-center-id"].Equals(DBNull.Value) ? string.Empty : reader["Fulfillment-center-id"].ToString();
                            iven.ProductIdType = reader["ProcudtType"].Equals(DBNull.Value) ? string.Empty : reader["ProcudtType"].ToString();
                            iven.AddDelete = "a";
                            iven.Status = "Unpublished";
                            iven.Lastupdate = System.DateTime.Now;
                            iven.InputDate = System.DateTime.Now;
                            iven.InputUserID = tokenResponse.UserID;
                            iven.supplier_declared_dg_hz_regulation1 = reader["supplier_declared_dg_hz_regulation1"].Equals(DBNull.Value) ? string.Empty : reader["supplier_declared_dg_hz_regulation1"].ToString();
                            decimal priceValue;
                            // A missing or non-numeric price is stored as 0; ValidInfo then
                            // rejects the row because it checks the raw cell again.
                            iven.Price = reader["Price"].Equals(DBNull.Value) || !decimal.TryParse(reader["Price"].ToString(), out priceValue) ? 0 : priceValue;
                            // Quantity and handling time are set only when the cell parses as an
                            // int; otherwise they keep the model's default, and ValidInfo reports
                            // the bad text.
                            if (!string.IsNullOrEmpty(reader["Quantity"].ToString().Trim()))
                            {
                                int quantityValue;
                                if (int.TryParse(reader["Quantity"].ToString(), out quantityValue)) { iven.Quantity = quantityValue; }
                            }
                            if (!string.IsNullOrEmpty(reader["HandingTime"].ToString().Trim()))
                            {
                                int handlingTimeValue;
                                if (int.TryParse(reader["HandingTime"].ToString(), out handlingTimeValue)) { iven.HandlingTime = handlingTimeValue; }
                            }
                            bool batteriesValid = true;
                            // bool.TryParse accepts only "true" or "false" in any letter case;
                            // other text marks the row invalid, while an empty cell is allowed.
                            if (!string.IsNullOrEmpty(reader["batteries_required"].ToString().Trim()))
                            {
                                bool batteriesValue;
                                if (bool.TryParse(reader["batteries_required"].ToString(), out batteriesValue)) { iven.batteries_required = batteriesValue; }
                                else { batteriesValid = false; }
                            }
                            // ValidInfo also rewrites the product type and condition to their
                            // stored codes, so it has to run before the record is saved.
                            bool isValidRow = ValidInfo(iven, reader);
                            if (!batteriesValid)
                            {
                                isValidRow = false;
                                // Uses += so this message follows any text ValidInfo already wrote
                                // into ErrorMessage.
                                iven.ErrorMessage += "batteries_required 必须为 true 或 false;";
                            }
                            // Failed rows are counted and collected with their messages so the
                            // client can see what to correct; successful rows are not returned.
                            if (!isValidRow)
                            {
                                errCount++;
                                list.Add(iven);
                                continue;
                            }


                            // Same duplicate rule as the single save: a waiting "Unpublished"
                            // request for this seller and SKU blocks the row.
                            bool isExists = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).AmazonListingFollowExists(iven.SellerID, iven.Sku,iven.Status);
                            if (isExists)
                            {
                                errCount++;
                                iven.ErrorMessage += "该SellerSku增加请求已存在，请更换";
                                list.Add(iven);
                                continue;
                            }

                            // Exceptions are caught for each row, so one failing insert is
                            // recorded in that row's ErrorMessage and the import continues with
                            // the next row.
                            try
                            {
                                int result = new QUASATOR.Business.Listing.Amazon_InventoryLoaderBussiness(tokenResponse).SaveAmazonListingFollow(iven);
                                if (result > 0)
                                {
                                    successCount++;
                                }
                                else
                                {
                                    errCount++;
                                    iven.ErrorMessage += "保存失败";
                                    list.Add(iven);
                                }
                            }
                            catch (Exception exc)
                            {
                                errCount++;
                                iven.ErrorMessage += exc.ToString();
                                list.Add(iven);
                            }

                        }
                        // The message code and text are overwritten for each file, so with several
                        // files the response shows the outcome of the last one.
                        returnResponse.MessageCode = (int)RequestCodeStatus.Success;
                        returnResponse.MessageContent = "导入成功" + successCount + "个，导入失败" + errCount + "个";
                    }
                    else
                    {
                        returnResponse.MessageCode = (int)RequestCodeStatus.NoInformationSubmitted;
                        returnResponse.MessageContent = "没有导入的数据";
                    }
                }
            }

            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Equals("SellerID"))
                {
                    list.RemoveAt(i);//以此来清除列头信息
                }
            }
            // Data holds only the rejected rows, and Total is their count, not the number of rows
            // read.
            returnResponse.Data = new DataListResponse<AmazonInventoryloader>();
            returnResponse.Data.Total = list.Count;
            returnResponse.Data.List = list;
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// sku增加导入
        /// </summary>
        /// <param name="IvenInfo"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        private bool ValidInfo(QUASATOR.Model.AmazonInventoryloader IvenInfo, DataRow reader)
        {
            // Checks are made against the trimmed raw cell text rather than the model's parsed
            // values; all problems are joined with semicolons and written to ErrorMessage only
            // when the row fails.
            StringBuilder sb = new StringBuilder();
            bool isValid = true;
            string sku = reader["Merchant SKU"].ToString().Trim();
            string asin = reader["ASIN/ISBN"].ToString().Trim();
            string procudtType = reader["ProcudtType"].ToString().Trim();
            string condition = reader["Condition"].ToString().Trim();
            string condition_note = reader["Condition Note"].ToString().Trim();
            string price = reader["Price"].ToString().Trim();
            string quantity = reader["Quantity"].ToString().Trim();
            string fulfillment_center_id = reader["Fulfillment-center-id"].ToString().Trim();
            string HandingTime = reader["HandingTime"].ToString().Trim();

            if (string.IsNullOrEmpty(sku))
            {
                isValid = false;
                sb.Append("Merchant SKU 不能为空;");
            }
            if (string.IsNullOrEmpty(asin))
            {
                isValid = false;
                sb.Append("ASIN/ISBN不能为空;");
            }
            if (string.IsNullOrEmpty(procudtType))
            {
                isValid = false;
                sb.Append("ProcudtType不能为空;");
            }
            if (!string.IsNullOrEmpty(procudtType))
            {
                // Exact, case-sensitive names become codes: ASIN to 1, ISBN to 2, UPC to 3, EAN to
                // 4. Any other name stays as the raw text read from the sheet.
                switch (procudtType)
                {
                    case "ASIN": IvenInfo.ProductIdType = "1"; break;
                    case "ISBN": IvenInfo.ProductIdType = "2"; break;
                    case "UPC": IvenInfo.ProductIdType = "3"; break;
                    case "EAN": IvenInfo.ProductIdType = "4"; break;
                    default: break;
                }
            }
            if (!string.IsNullOrEmpty(condition))
            {
                // Each exact condition name becomes a code from 1 to 11; for example "Used Good"
                // becomes "3" and "New" becomes "11". Unrecognised names keep their raw text and
                // do not fail validation.
                switch (condition)
                {
                    case "Used Like New": IvenInfo.ItemCondition = "1"; break;
                    case "Used Very Good": IvenInfo.ItemCondition = "2"; break;
                    case "Used Good": IvenInfo.ItemCondition = "3"; break;
                    case "Used Acceptable": IvenInfo.ItemCondition = "4"; break;
                    case "Collectible Like New": IvenInfo.ItemCondition = "5"; break;
                    case "Collectible Very Good": IvenInfo.ItemCondition = "6"; break;
                    case "Collectible Good": IvenInfo.ItemCondition = "7"; break;
                    case "Collectible Acceptable": IvenInfo.ItemCondition = "8"; break;
                    case "Not used": IvenInfo.ItemCondition = "9"; break;
                    case "Refurbished": IvenInfo.ItemCondition = "10"; break;
                    case "New": IvenInfo.ItemCondition = "11"; break;
                    default: break;
                }
            }
            else
            {
                isValid = false;
                sb.Append("Condition不能为空;");
            }
            Regex reg = new Regex(@"^\d+$");
            // Unlike ValidateListing, quantity is required here only when a centre is given and it
            // does not contain "amazon"; an empty centre does not require it.
            if (!string.IsNullOrEmpty(fulfillment_center_id) && !fulfillment_center_id.ToLower().Contains("amazon") && string.IsNullOrEmpty(quantity))
            {
                isValid = false;
                sb.Append("Quantity 不能为空;");
            }
            int qty = 0;
            if (!string.IsNullOrEmpty(quantity))
            {
                // Quantity must be all digits, fit in an int and be above zero; "0", "-2", "1.5"
                // and "99999999999" each fail.
                if (!reg.IsMatch(quantity) || !int.TryParse(quantity, out qty) || qty <= 0)
                {
                    isValid = false;
                    sb.Append("Quantity 必须为正整数;");
                }
            }
            int handlingTime = 0;
            if (!string.IsNullOrEmpty(HandingTime))
            {
                // Handling time, when present, follows the same positive-integer rule as quantity.
                if (!reg.IsMatch(HandingTime) || !int.TryParse(HandingTime, out handlingTime) || handlingTime <= 0)
                {
                    isValid = false;
                    sb.Append("HandingTime 必须为正整数;");
                }
            }

            // The price pattern allows an optional integer part and an optional fraction, so ".5"
            // and "12.50" match, while a minus sign does not.
            reg = new Regex(@"^\d*?(\.\d+)?$");
            decimal pricevalue = 0;
            // An empty price matches the pattern but fails TryParse, so it is reported as invalid.
            // "0" matches and parses but fails the above-zero test.
            if (!reg.IsMatch(price) || !decimal.TryParse(price, out pricevalue) || decimal.Parse(price) <= 0)
            {
                isValid = false;
                sb.Append("Price 必须为正数;");
            }
            else if (decimal.Parse(price) == 0)
            {
                sb.Append("Price 必须为大于0的正数;");
            }
            if (!isValid) { IvenInfo.ErrorMessage = sb.ToString(); }
            return isValid;
        }
        #endregion
    }
}
