/*
 * Serves HTTP POST actions for the listing module: a product blacklist (query, save, delete),
 * Amazon follow-sell requests (list, delete, export to Excel, save one, import from spreadsheets)
 * and a price-change log. Each public action first resolves the caller's token through
 * authBussiness and throws TokenException when the result is null. It then builds a business
 * request and passes it to a new ListingBussiness bound to that token. The outcome is wrapped in a
 * ReturnResponse whose MessageCode and Data are set before GetResponse is called. The import path
 * reads each uploaded sheet, checks its header, validates every row with ValidInfo and saves rows
 * for which AmazonListingFollowExists reports no match. It returns the rejected rows with their
 * error messages, while the follow list and the price log replace stored user IDs with values from
 * a company user map.
 */
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.Listing;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    [RoutePrefix("api/web/listing")]
    public partial class ListingController : BaseController
    {
        #region 产品黑名单
        /// <summary>
        /// 查询产品黑名单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "30")]
        [HttpPost]
        public IHttpActionResult QueryProductBlackList(QueryListingProductBlackRequest request)
        {
            //返回响应结果实例
            ReturnResponse<DataListResponse<ListingProductBlackResponse>> rtn = new ReturnResponse<DataListResponse<ListingProductBlackResponse>>();
            // The token carried by the request is resolved to a TokenResponse, and a null result
            // aborts with TokenException before any business call. Everything below can therefore
            // rely on a non-null _token, which every business object in the method is built with.
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }

            // The API model is converted with EntityMapper into the business-layer query type.
            // Only Total and List of the business result are copied into a fresh response object.
            QueryListingProductBlackReq req = request.EntityMapper<QueryListingProductBlackReq>();

            //调用业务层接口获取数据
            DataListResponse<ListingProductBlackResponse> data = new ListingBussiness(_token)
                .QueryListingProductBlackList(req);
            //组装返还给客户端的数据
            rtn.Data = new DataListResponse<ListingProductBlackResponse>
            {
                Total = data.Total,
                List = data.List
            };
            //结果
            return rtn.GetResponse();

        }

        /// <summary>
        /// 保存黑名单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "30")]
        [HttpPost]
        public IHttpActionResult SaveProductBlack(ListingProductBlackRequest request)
        {
            ReturnResponse<long> rtn = new ReturnResponse<long>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }

            ListingProductBlackReq req = request.EntityMapper<ListingProductBlackReq>();

            //调用业务层接口
            var data = new ListingBussiness(_token).SaveListingProductBlack(req);

            // A failed save leaves Data at its default and reports code 2001. On success Data
            // carries the Id returned by the business layer, so the client gets either an error
            // code or the saved record's key.
            if (!data.IsSuccess)
            {
                rtn.MessageCode = 2001;
            }
            else
            {
                //组装返还给客户端的数据
                rtn.Data = data.Id;
            }
            //结果
            return rtn.GetResponse();

        }
        /// <summary>
        /// 删除产品黑名单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "30")]
        [HttpPost]
        public IHttpActionResult DeleteProductBlack(DeleteListingProductBlackRequest request)
        {
            ReturnResponse<long> rtn = new ReturnResponse<long>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            //验证
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                // A missing or empty selection returns code 4002 at once, so the business layer is
                // never called with nothing to delete.
                rtn.MessageCode = 4002;
                return rtn.GetResponse();
            }
            // Each row key is converted with Convert.ToInt32. A key that cannot be converted
            // throws here, so no delete call is made for that request.
            List<int> list = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            //调用业务层接口
            var data = new ListingBussiness(_token).DeleteListingProductBlack(list);

            if (!data.IsSuccess)
            {
                rtn.MessageCode = 2001;
            }
            else
            {
                //组装返还给客户端的数据
                rtn.Data = data.Id;
            }
            //结果
            return rtn.GetResponse();

        }
        #endregion


        #region 跟卖管理
        /// <summary>
        /// Amazon跟卖
        /// 获取跟卖列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100201")]
        [HttpPost]
        public IHttpActionResult GetAmazonListingFollowList(SelectAmazonListingFollowListRequest request)
        {
            //返回响应结果实例
            ReturnResponse<DataListResponse<AmazonInventoryLoaderResponse>> rtn = new ReturnResponse<DataListResponse<AmazonInventoryLoaderResponse>>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            List<string> sellerIDList = new List<string>();
            // With no SellerID in the request, the list covers every seller ID that GetAllSellerID
            // returns for this user and its IsRegister flag; otherwise only the requested ID is
            // used.
            if (string.IsNullOrEmpty(request.SellerID))
            {
                var unitIds = new SystemBussiness(_token).GetAllSellerID(_token.IsRegister, _token.UserID);
                foreach (var t in unitIds)
                {
                    sellerIDList.Add(t.SellerID);
                }
            }
            else
            {
                sellerIDList.Add(request.SellerID);
            }
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("PageSize", request.PageSize);
            dic.Add("PageIndex", request.PageNum);
            dic.Add("SellerID", string.Join("'',''", sellerIDList.ToArray()));
            dic.Add("SearchMode", request.SearchMode.NullToString());
            dic.Add("KeyWords", request.KeyWords.NullToString());
            dic.Add("Status", request.Status.NullToString());
            string sortfield = request.SortField;
            string sorttype = request.SortType;
            if (string.IsNullOrEmpty(sortfield))
            {
                sortfield = "a.inputdate";
            }
            if (string.IsNullOrEmpty(sorttype))
            {
                sorttype = "desc";
            }
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));

            // userData is looked up by the values stored in each row's inputUserID; IDs without an
            // entry are left as they are.
            Dictionary<string, string> userData = new SystemBussiness().GetUserListByCompanyID(_token.CompanyID);
            //调用业务层接口获取数据
            DataListResponse<AmazonInventoryLoaderResponse> allData = new ListingBussiness(_token).GetAmazonListingFollowList(request);

            // 获取账户相关信息-获取对应账户简称
            List<Amazon_Account> accountShortNameList = new SystemBussiness(_token).GetAccountInfoList();

            //数据有数据（账号简称作为一个属性要单独组装到响应列表中）
            if (allData.List != null && allData.List.Count > 0)
            {
                foreach (var item in allData.List)
                {
                    // MarketplaceName comes from the first account whose SellerID matches the
                    // row's, and becomes an empty string rather than null when no account matches.
                    // The list is searched twice per row, once for the test and once for the
                    // value.
                    item.MarketplaceName = accountShortNameList.Find(u => u.SellerID == item.SellerID) == null
                        ? "" : accountShortNameList.Find(u => u.SellerID == item.SellerID).MarketplaceName;

                    // After this step inputUserID holds either the mapped value or, when the map
                    // has no such key, the original ID.
                    item.inputUserID = userData.ContainsKey(item.inputUserID)
                                        ? userData[item.inputUserID] : item.inputUserID;
                }
            }
            //组装数据
            rtn.Data = new DataListResponse<AmazonInventoryLoaderResponse>();
            // Total is copied from the business result rather than counted from List.
            rtn.Data.Total = allData.Total;
            rtn.Data.List = allData.List;
            //结果
            return rtn.GetResponse();

        }

        /// <summary>
        /// 删除跟卖请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("DelAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100203")]
        [HttpPost]
        public IHttpActionResult DelAmazonListingFollowList(DelAmazonListingFollowListRequest request)
        {
            ReturnResponse<long> rtn = new ReturnResponse<long>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            //验证
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                rtn.MessageCode = 4002;
                return rtn.GetResponse();
            }
            List<int> list = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            //调用业务层接口
            var data = new ListingBussiness(_token).DelAmazonListingFollowList(list, _token.UserID, HttpContext.Current.Request.UserHostAddress);

            if (data > 0)
            {
                rtn.MessageCode = 2000;
            }
            else
            {
                rtn.MessageCode = 4002;
                rtn.MessageContent = "删除失败";
            }
            //结果
            return rtn.GetResponse();
        }
        /// <summary>
        /// 导出跟卖列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportAmazonListingFollowList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100204")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonListingFollowList(SelectAmazonListingFollowListRequest request)
        {
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            System.IO.Stream fileStream = null;

            List<string> sellerIDList = new List<string>();
            if (string.IsNullOrEmpty(request.SellerID))
            {
                var unitIds = new SystemBussiness(_token).GetAllSellerID(_token.IsRegister, _token.UserID);
                foreach (var t in unitIds)
                {
                    sellerIDList.Add(t.SellerID);
                }
            }
            else
            {
                // A supplied SellerID containing a single quote is rejected with HTTP 400 before
                // any query values are built.
                if (request.SellerID.Contains("'"))
                {
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }
                sellerIDList.Add(request.SellerID);
            }
            IDictionary<string, object> dic = new Dictionary<string, object>();
            // Seller IDs are joined with the separator '',''. For example, A1 and B2 become
            // A1'',''B2, and a single ID is passed unchanged.
            dic.Add("SellerID", string.Join("'',''", sellerIDList.ToArray()));
            dic.Add("SearchMode", request.SearchMode.NullToString());
            dic.Add("KeyWords", request.KeyWords.NullToString());
            dic.Add("Status", request.Status.NullToString());
            // Selected rows narrow the export: keys 3 and 7 are added as Ids = "3,7". With no
            // selection the Ids entry is absent and only the filter entries are passed.
            if (request.SelectedRowKeys != null && request.SelectedRowKeys.Count > 0)
            {
                List<int> list = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
                dic.Add("Ids", string.Join(",", list.ToArray()));
            }
            // No PageSize or PageIndex entries are added to the dictionary, so this call is made
            // without paging values.
            DataTable dt = new ListingBussiness(_token).ExportAmazonListingFollowList(dic);
            DateTime nowtime = DateTime.Now;
            // The name reads the current local time twice. It joins separate year, month, day,
            // hour and minute parts with " - " and "_", then appends a yyyyMMddHHmm stamp, the
            // seconds from a second DateTime.Now call, and .xls.
            string fileName = "AmazonListingFollow(ERP)_" + nowtime.Year.ToString() + " - " + nowtime.Month.ToString() + " - " + nowtime.Day.ToString() + "_" + nowtime.Hour.ToString() + "_" + nowtime.Minute.ToString() + "_" +
                         nowtime.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".xls";
            try
            {
                // The stream built from the table with the sheet name Sheet1 becomes the response
                // body through StreamContent, which reads it when the response is written.
                fileStream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            }
            catch (Exception)
            {
                throw;
            }
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            // The body is labelled as an Excel file and marked as an attachment, so browsers
            // download it instead of displaying it.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Listing Content-Disposition in Access-Control-Expose-Headers lets script on another
            // origin read that header and take the file name from it. Without it, cross-origin
            // callers see no file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 保存Amazon跟卖数据
        /// </summary>
        /// <param name="request">Amazon产品数据</param>
        /// <returns></returns>
        [Route("SaveAmazonListingFollow")]
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]
        [HttpPost]
        public IHttpActionResult SaveAmazonListingFollow(AmazonInventoryLoaderRequest request)
        {
            //返回响应结果实例
            ReturnResponse<BaseResponse> rtn = new ReturnResponse<BaseResponse>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            // Server-side values override whatever the client sent: the request is fixed as an add
            // ("a") in Unpublished status and stamped with the current time and the caller's user
            // ID. Status must be set before the existence check below, which looks up that status.
            request.add_delete = "a";
            request.status = "Unpublished";
            request.inputDate = DateTime.Now;
            request.inputUserID = _token.UserID;
            request.lastupdate = DateTime.Now;
            // When AmazonListingFollowExists reports a match for this seller, SKU and status,
            // nothing is saved and the client gets 4002 with 任务已存在. Otherwise only a positive
            // result from SaveAmazonListingFollow counts as success.
            bool sellerSkuExists = new ListingBussiness(_token).AmazonListingFollowExists(request.SellerID,
                                                                                          request.sku, request.status);
            //商品列表
            if (!sellerSkuExists)
            {
                int data = new ListingBussiness(_token).SaveAmazonListingFollow(request);
                if (data > 0)
                {
                    rtn.MessageCode = 2000;
                }
                else
                {
                    rtn.MessageCode = 4002;
                    rtn.MessageContent = "保存失败！";
                }
            }
            else
            {
                rtn.MessageCode = 4002;
                rtn.MessageContent = "任务已存在,请稍后！";
            }

            //结果
            return rtn.GetResponse();
        }


        /// <summary>
        /// 导入跟卖数据
        /// </summary>
        [Route("ImportAmazonListingFollow")]
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingFollow()
        {
            //返回响应结果实例
            ReturnResponse<DataListResponse<Amazon_InventoryLoader>> rtn = new ReturnResponse<DataListResponse<Amazon_InventoryLoader>>();

            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            // Only multipart uploads are accepted; anything else is rejected with HTTP 415 before
            // any file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // The rejected rows and both counters live outside the file loop. With several files
            // they accumulate across all of them, and the message written after each file reports
            // the running totals.
            List<Amazon_InventoryLoader> noImportLists = new List<Amazon_InventoryLoader>();
            int successCount = 0;
            int errorCount = 0;
            // The target seller comes from Request.Params, which includes form and query values,
            // and defaults to an empty string. It is trimmed and applied to every imported row.
            string SellerId = HttpContext.Current.Request.Params["SellerID"] != null ? HttpContext.Current.Request.Params["SellerID"] : "";
            HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;

            //检查files
            if (files.Count > 0)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    // Each uploaded file is read fully into a byte array and turned into a
                    // DataTable whose column names come from the sheet header.
                    HttpPostedFile httpFile = files[i];
                    Stream fileStream = httpFile.InputStream;
                    byte[] fileData = FileHelper.StreamToBytes(fileStream);
                    //获取流
                    DataTable dt = NPOIHelper.ExcelToDataTable2(fileData); //dt中的字段分别为：Marketplace 市场，sku SellerSku,productID ASIN/ISBN,productIDType ProcudtType，,Condition Condition,note
                    //检查sheet表头
                    if (!dt.Columns.Contains("Merchant SKU") || !dt.Columns.Contains("ASIN/ISBN") || !dt.Columns.Contains("ProcudtType")
                        || !dt.Columns.Contains("Condition") || !dt.Columns.Contains("Condition Note") || !dt.Columns.Contains("Price")
                        || !dt.Columns.Contains("Quantity") || !dt.Columns.Contains("Fulfillment-center-id") || !dt.Columns.Contains("HandingTime")
                        || !dt.Columns.Contains("batteries_required") || !dt.Columns.Contains("supplier_declared_dg_hz_regulation1"))
                    {
                        // A sheet lacking any of the eleven template columns is skipped whole with
                        // 4002 and 请下载最新模板. The loop continues, so a later file can overwrite this
                        // message.
                        rtn.MessageCode = 4002;
                        rtn.MessageContent = "请下载最新模板";
                    }
                    else
                    {
                        //检查到有数据
                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow reader in dt.Rows)
                            {
                                // Each row becomes a new request, and DBNull cells become empty
                                // strings. Only the SKU is trimmed here; ValidInfo trims its own
                                // copies of the values for checking and later rewrites the product
                                // ID type and condition.
                                AmazonInventoryLoaderRequest AmazonInventoryLoader = new AmazonInventoryLoaderRequest();
                                AmazonInventoryLoader.SellerID = SellerId.Trim();
                                AmazonInventoryLoader.sku = reader["Merchant SKU"].Equals(DBNull.Value) ? string.Empty : reader["Merchant SKU"].ToString().Trim();
                                AmazonInventoryLoader.product_id = reader["ASIN/ISBN"].Equals(DBNull.Value) ? string.Empty : reader["ASIN/ISBN"].ToString();
                                AmazonInventoryLoader.item_condition = reader["Condition"].Equals(DBNull.Value) ? string.Empty : reader["Condition"].ToString();
                                AmazonInventoryLoader.item_note = reader["Condition Note"].Equals(DBNull.Value) ? string.Empty : reader["Condition Note"].ToString();
                                AmazonInventoryLoader.fulfillment_center_id = reader["Fulfillment-center-id"].Equals(DBNull.Value) ? string.Empty : reader["Fulfillment-center-id"].ToString();
                                AmazonInventoryLoader.product_id_type = reader["ProcudtType"].Equals(DBNull.Value) ? string.Empty : reader["ProcudtType"].ToString();
                                AmazonInventoryLoader.add_delete = "a";
                                AmazonInventoryLoader.status = "Unpublished";
                                AmazonInventoryLoader.lastupdate = DateTime.Now;
                                AmazonInventoryLoader.inputDate = DateTime.Now;
                                AmazonInventoryLoader.inputUserID = _token.UserID;
                                AmazonInventoryLoader.supplier_declared_dg_hz_regulation1 = reader["supplier_declared_dg_hz_regulation1"].Equals(DBNull.Value) ? string.Empty : reader["supplier_declared_dg_hz_regulation1"].ToString();
                                decimal importPrice;
                                // Price falls back to zero when the cell is empty or not a
                                // parseable decimal. ValidInfo then rejects such a row, because it
                                // requires a price above zero.
                                AmazonInventoryLoader.price = reader["Price"].Equals(DBNull.Value) ? decimal.Zero : (decimal.TryParse(reader["Price"].ToString(), out importPrice) ? importPrice : decimal.Zero);
                                int importQuantity;
                                // Quantity and handling time are assigned only when the cell
                                // parses as an int. DBNull converts to an empty string, so a blank
                                // cell leaves the field unassigned. Zero or negative values still
                                // parse here and are caught by ValidInfo.
                                if (!string.IsNullOrEmpty(reader["Quantity"].ToString().Trim()) && int.TryParse(reader["Quantity"].ToString(), out importQuantity))
                                {
                                    AmazonInventoryLoader.quantity = importQuantity;
                                }
                                int importHandlingTime;
                                if (!string.IsNullOrEmpty(reader["HandingTime"].ToString().Trim()) && int.TryParse(reader["HandingTime"].ToString(), out importHandlingTime))
                                {
                                    AmazonInventoryLoader.handling_time = importHandlingTime;
                                }
                                bool batteriesValid = true;
                                // batteries_required is optional, and a blank cell leaves it
                                // unassigned. A non-blank value must be accepted by bool.TryParse,
                                // which takes true or false in any case with surrounding spaces.
                                // Anything else, such as 1 or yes, marks the row invalid.
                                if (!string.IsNullOrEmpty(reader["batteries_required"].ToString().Trim()))
                                {
                                    bool importBatteries;
                                    if (bool.TryParse(reader["batteries_required"].ToString(), out importBatteries)) { AmazonInventoryLoader.batteries_required = importBatteries; }
                                    else { batteriesValid = false; }
                                }
                                //检查数据的真实性
                                bool isValidRow = ValidInfo(AmazonInventoryLoader, reader);
                                // This check runs after ValidInfo because ValidInfo assigns
                                // errorMessage outright when it fails, which would replace text
                                // appended earlier. Appending afterwards keeps both messages.
                                if (!batteriesValid)
                                {
                                    isValidRow = false;
                                    AmazonInventoryLoader.errorMessage += "batteries_required 必须为 true 或 false;";
                                }
                                if (!isValidRow)
                                {
                                    errorCount++;
                                    noImportLists.Add(AmazonInventoryLoader);
                                }
                                else
                                {
                                    //检查跟卖数据是否存在
                                    bool sellerSkuExists = new ListingBussiness(_token).AmazonListingFollowExists(AmazonInventoryLoader.SellerID,
                                                                                               AmazonInventoryLoader.sku, AmazonInventoryLoader.status);
                                    if (sellerSkuExists)
                                    {
                                        errorCount++;
                                        AmazonInventoryLoader.errorMessage += "该SellerSku增加请求已存在，请更换";
                                        noImportLists.Add(AmazonInventoryLoader);
                                    }
                                    else
                                    {
                                        // A save that throws does not stop the import. The
                                        // exception's full text is appended to that row's message,
                                        // and the loop moves on to the next row.
                                        try
                                        {
                                            int data = new ListingBussiness(_token).SaveAmazonListingFollow(AmazonInventoryLoader);
                                            if (data > 0)
                                            {
                                                successCount++;
                                            }
                                            else
                                            {
                                                errorCount++;
                                                AmazonInventoryLoader.errorMessage += "保存失败";
                                                noImportLists.Add(AmazonInventoryLoader);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorCount++;
                                            AmazonInventoryLoader.errorMessage += ex.ToString();
                                            noImportLists.Add(AmazonInventoryLoader);
                                        }
                                    }
                                }
                            }
                            // Code 2000 is returned for any sheet that had rows, even when every
                            // row failed; only the counts in the message show the failures.
                            rtn.MessageCode = 2000;
                            rtn.MessageContent = "导入成功" + successCount + "个，导入失败" + errorCount + "个";
                        }
                        else
                        {
                            rtn.MessageCode = 4002;
                            rtn.MessageContent = "没有导入的数据";
                        }
                    }
                }
            }
            for (int z = noImportLists.Count - 1; z >= 0; z--)
            {
                if (noImportLists[z].Equals("SellerID"))
                {
                    noImportLists.RemoveAt(z);
                }
            }

            // The response lists the rejected rows with their errorMessage. Total is the number of
            // those rows, not the number imported.
            rtn.Data = new DataListResponse<Amazon_InventoryLoader>();
            rtn.Data.Total = noImportLists.Count;
            rtn.Data.List = noImportLists;
            //结果
            return rtn.GetResponse();
        }


        /// <summary>
        /// 检查上传的数据真实性
        /// </summary>
        /// <param name="IvenInfo"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        private bool ValidInfo(Amazon_InventoryLoader IvenInfo, DataRow reader)
        {
            // Checks one spreadsheet row, collecting every problem instead of stopping at the
            // first, and rewrites the row's product ID type and condition into numeric codes. When
            // any check fails it returns false and stores the joined messages in errorMessage;
            // otherwise errorMessage is left untouched.
            StringBuilder msg = new StringBuilder();
            bool valid = true;
            //sku
            string sku = reader["Merchant SKU"].ToString().Trim();
            string productID = reader["ASIN/ISBN"].ToString().Trim();
            string productIDType = reader["ProcudtType"].ToString().Trim();
            string Condition = reader["Condition"].ToString().Trim();
            string note = reader["Condition Note"].ToString().Trim();
            string price = reader["Price"].ToString().Trim();
            string quantity = reader["Quantity"].ToString().Trim();
            string fulfillment_center_id = reader["Fulfillment-center-id"].ToString().Trim();
            string handling_time = reader["HandingTime"].ToString().Trim();
            if (string.IsNullOrEmpty(sku))
            {
                valid = false;
                msg.Append("Merchant SKU 不能为空;");
            }
            //productID
            if (string.IsNullOrEmpty(productID))
            {
                valid = false;
                msg.Append("ASIN/ISBN不能为空;");
            }
            // productIDType
            if (string.IsNullOrEmpty(productIDType))
            {
                valid = false;
                msg.Append("ProcudtType不能为空;");
            }
            else
            {
                // Known identifier types map to codes "1" to "4", so ASIN becomes "1" and EAN "4".
                // An unlisted type is not rejected and keeps the raw text set by the import loop.
                switch (productIDType)
                {
                    case "ASIN":
                        IvenInfo.product_id_type = "1";
                        break;
                    case "ISBN":
                        IvenInfo.product_id_type = "2";
                        break;
                    case "UPC":
                        IvenInfo.product_id_type = "3";
                        break;
                    case "EAN":
                        IvenInfo.product_id_type = "4";
                        break;
                }
            }
            //Condition
            if (!string.IsNullOrEmpty(Condition))
            {
                // Eleven condition names map to codes "1" through "11" by exact, case-sensitive
                // match; for example, New becomes "11". Any other non-empty text passes and keeps
                // its raw value, while an empty condition fails.
                switch (Condition)
                {
                    case "Used Like New":
                        IvenInfo.item_condition = "1";
                        break;
                    case "Used Very Good":
                        IvenInfo.item_condition = "2";
                        break;
                    case "Used Good":
                        IvenInfo.item_condition = "3";
                        break;
                    case "Used Acceptable":
                        IvenInfo.item_condition = "4";
                        break;
                    case "Collectible Like New":
                        IvenInfo.item_condition = "5";
                        break;
                    case "Collectible Very Good":
                        IvenInfo.item_condition = "6";
                        break;
                    case "Collectible Good":
                        IvenInfo.item_condition = "7";
                        break;
                    case "Collectible Acceptable":
                        IvenInfo.item_condition = "8";
                        break;
                    case "Not used":
                        IvenInfo.item_condition = "9";
                        break;
                    case "Refurbished":
                        IvenInfo.item_condition = "10";
                        break;
                    case "New":
                        IvenInfo.item_condition = "11";
                        break;
                    default:
                        break;
                }

            }
            else
            { valid = false; msg.Append("Condition不能为空;"); }
            //quantity
            Regex RegexQuantity = new Regex(@"^\d+$");
            // Quantity is required only when a fulfillment center is given and its name does not
            // contain "amazon" in any case. With no center, or an Amazon one, a blank quantity
            // passes.
            if (!string.IsNullOrEmpty(fulfillment_center_id) && !fulfillment_center_id.ToLower().Contains("amazon"))
            {
                if (string.IsNullOrEmpty(quantity))
                {
                    valid = false;
                    msg.Append("Quantity 不能为空;");
                }
            }
            int tempQuanity = 0;
            if (!string.IsNullOrEmpty(quantity))
            {
                // A quantity that is present must be all digits, fit in an int and be above zero.
                // For example, "05" passes as 5, while "0", "-3", "2.5" and "99999999999" fail.
                if (!RegexQuantity.IsMatch(quantity) || !int.TryParse(quantity, out tempQuanity) || tempQuanity <= 0)
                {
                    valid = false;
                    msg.Append("Quantity 必须为正整数;");
                }
            }
            //Fulfillment-center-id handing_time
            int tempHandingTime = 0;
            if (!string.IsNullOrEmpty(handling_time))
            {
                // Handling time uses the same digits-only rules, so an empty value is allowed but
                // 0 is not.
                if (!RegexQuantity.IsMatch(handling_time) || !int.TryParse(handling_time, out tempHandingTime) || tempHandingTime <= 0)
                {
                    valid = false;
                    msg.Append("HandingTime 必须为正整数;");
                }
            }
            // price
            Regex RegexPrice = new Regex(@"^\d*?(\.\d+)?$");
            decimal tempPrice = 0;
            // The pattern allows optional digits followed by an optional fractional part, so "12",
            // "12.50" and ".5" pass, while "1,000" and "-1" fail. An empty string matches the
            // pattern but fails decimal.TryParse, and "0.00" parses to zero and fails the
            // above-zero test.
            if (!RegexPrice.IsMatch(price) || !decimal.TryParse(price, out tempPrice) || decimal.Parse(price) <= 0)
            {
                valid = false;
                msg.Append("Price 必须为正数;");
            }
            else if (decimal.Parse(price) == 0)
            {
                msg.Append("Price 必须为大于0的正数;");
            }
            if (!valid)
            {
                IvenInfo.errorMessage = msg.ToString();
            }
            return valid;
        }
        #endregion

        #region 定价监控 price Log
        /// <summary>
        /// Lists price-change log entries for one seller or, when SellerID is empty, for all seller
        /// IDs of the caller. The caller's seller list is fetched before the request is inspected.
        /// </summary>
        [Route("GetAmazonListingPriceLogList")]
        [ModulePrivilegeAuthorize(ModulesID = "301502")]
        [HttpPost]
        public IHttpActionResult GetAmazonListingPriceLogList(AmazonListingChangePriceLogRequest request)
        {
            //返回响应结果实例
            ReturnResponse<DataListResponse<AmazonListingChangePriceLogResponse>> rtn = new ReturnResponse<DataListResponse<AmazonListingChangePriceLogResponse>>();
            TokenResponse _token = authBussiness.GetTokenResponse(this.Token());
            if (_token == null)
            {
                throw new TokenException("");
            }
            var SellerIDListByTK = new SystemBussiness(_token).GetAllSellerID(_token.IsRegister, _token.UserID);
            List<string> sellerIdlistBytoken = new List<string>();
            foreach (var t in SellerIDListByTK)
            {
                sellerIdlistBytoken.Add(t.SellerID);
            }
            // A SellerID containing a single quote ends the call with code 4002 and no data,
            // rather than the HTTP 400 used by the export action.
            if (!string.IsNullOrEmpty(request.SellerID) && request.SellerID.Contains("'"))
            {
                rtn.MessageCode = 4002;
                return rtn.GetResponse();
            }
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("PageSize", request.PageSize);
            dic.Add("PageIndex", request.PageNum);
            // An explicit SellerID is passed as given. Otherwise the caller's seller IDs are
            // joined with '','' in the same way as the export.
            dic.Add("SellerID", string.IsNullOrEmpty(request.SellerID) ? string.Join("'',''", sellerIdlistBytoken.ToArray()) : request.SellerID);
            dic.Add("SellerSKU", request.SellerSKU.NullToString());
            dic.Add("Status", request.Status.NullToString());
            dic.Add("startDateFrom", request.startDateFrom.NullToString());
            dic.Add("startDateTo", request.startDateTo.NullToString());


            string sortfield = request.SortField;
            string sorttype = request.SortType;
            // The sort column may contain only letters, digits, underscores and dots, and the
            // direction must be asc or desc in any case; anything else falls back to a.AddTime and
            // desc. So "a.Price" with "ASC" is kept, but "a.Price;x" becomes a.AddTime.
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, @"^[A-Za-z0-9_.]+$"))
            {
                sortfield = "a.AddTime";
            }
            if (string.IsNullOrEmpty(sorttype) || !Regex.IsMatch(sorttype, @"^(asc|desc)$", RegexOptions.IgnoreCase))
            {
                sorttype = "desc";
            }
            // DataSort is padded with a space on each side, giving for example " a.AddTime desc ".
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            Dictionary<string, string> userData = new SystemBussiness().GetUserListByCompanyID(_token.CompanyID);

            //调用业务层接口获取数据
            DataListResponse<AmazonListingChangePriceLogResponse> allData = new ListingBussiness(_token).GetAmazonListingPriceLogList(dic);
            if (allData.List != null && allData.List.Count > 0)
            {
                foreach (var item in allData.List)
                {
                    // AddUser is replaced by the user map's entry when one exists, the same lookup
                    // the follow list applies to inputUserID.
                    item.AddUser = userData.ContainsKey(item.AddUser) ? userData[item.AddUser] : item.AddUser;
                }
            }
            //组装数据
            rtn.Data = new DataListResponse<AmazonListingChangePriceLogResponse>();
            rtn.Data.Total = allData.Total;
            rtn.Data.List = allData.List;
            //结果
            return rtn.GetResponse();

        }

        #endregion
    }
}
