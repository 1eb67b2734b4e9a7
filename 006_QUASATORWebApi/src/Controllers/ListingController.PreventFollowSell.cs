/*
 * Web API actions for the prevent-follow-sell feature and the listing schedule: paged queries,
 * Excel export, deletion, inline offer-count edits and an Excel import. Each action first resolves
 * the caller's token to a TokenRsp through authBussiness and throws TokenException when that
 * yields null. The TokenRsp is then passed to the ListingBussiness and SystemBussiness instances
 * the action creates. Request fields are copied into a string-keyed parameter dictionary for the
 * business layer, and list results are then enriched with marketplace names, fulfillment channels
 * and user names from separate account, listing and user queries. Seller filters come from the
 * request or, when it gives none, from all seller IDs available to the user, joined by
 * JoinSellerIDList.
 */
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Script.Serialization;
using System.Net;
using QUASATOR.Model.Listing;
using QUASATOR.Business;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using QUASATOR.Model.Response;
using QUASATOR.Common.Excel;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        /// <summary>
        /// Amazon 禁止跟卖日志 - 日志详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAmazonPreventFollowSellLogDetailList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150401")]
        [HttpPost]
        public IHttpActionResult GetAmazon_PreventFollowSellLogDetailList(AmazonPreventFollowSellLogDtlRequest request)
        {
            var res = new ReturnResponse<DataListResponse<AmazonPreventFollowSellLogDtlResponse>>();
            // Token() supplies the raw token; a null TokenRsp stops the request before any
            // business call is made.
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // Detail paging passes PageNum under the key PageIndex and scopes rows to a single log
            // through LogID.
            IDictionary<string, object> InputStr = new Dictionary<string, object>();
            InputStr.Add("PageSize", request.PageSize);
            InputStr.Add("PageIndex", request.PageNum);
            InputStr.Add("LogID", request.ID);
            string sortfield = request.SortField;
            string sorttype = request.SortType;

            var data = new ListingBussiness(TokenRsp).GetAmazon_PreventFollowSellLogDetailList(InputStr);
            List<Amazon_Account> AccountList = new SystemBussiness(TokenRsp).GetAccountInfoList();
            // Each detail row gets the MarketplaceName of the account with a matching SellerID, or
            // an empty string when no account matches.
            foreach (var item in data.List)
            {
                item.MarketplaceName = AccountList.Find(u => u.SellerID == item.sellerID) != null ? AccountList.Find(u => u.SellerID == item.sellerID).MarketplaceName : "";
            }
            // Total and List are copied unchanged from the business result into the response
            // wrapper.
            res.Data = new DataListResponse<AmazonPreventFollowSellLogDtlResponse>();
            res.Data.Total = data.Total;
            res.Data.List = data.List;

            return res.GetResponse();
        }

        /// <summary>
        /// Amazon 禁止跟卖日志 - 日志详情 - 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportAmazonPreventFollowSellLogDetailList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150403")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonPreventFollowSellLogDetailList(AmazonPreventFollowSellLogDtlRequest request)
        {
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }
            Stream fileStream = null;
            IDictionary<string, object> InputStr = new Dictionary<string, object>();
            // NullToString gives LogID a string value even when the request ID is missing;
            // DataSort is present but null.
            InputStr.Add("LogID", StringHelper.NullToString(request.ID));
            InputStr.Add("DataSort", null);

            var dt = new ListingBussiness(TokenRsp).ExportAmazon_PreventFollowSellLogDetailList(InputStr);

            DateTime now = DateTime.Now;
            // The file name embeds the requested log ID, so ID 42 gives
            // Amazon_PreventFollowSellLog_42.xls.
            string fileName = "Amazon_PreventFollowSellLog_" + request.ID + ".xls";

            try
            {
                // Any failure while building the workbook becomes a 500 response carrying the
                // exception message, instead of propagating out of the action.
                fileStream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // The stream is handed to StreamContent, which reads it when the response body is
            // written, so it must stay open here.
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            // An attachment disposition makes the browser download the file, and
            // Access-Control-Expose-Headers lets cross-origin browser script read
            // Content-Disposition to learn the file name.
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// Amazon 跟卖提醒列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAmazonPreventFollowSellList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150401")]
        [HttpPost]
        public IHttpActionResult GetAmazon_PreventFollowSellList(AmazonPreventFollowSellListRequest request)
        {
            var res = new ReturnResponse<DataListResponse<AmazonPreventFollowSellListResponse>>();
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }
            // With no SellerID in the request, the list gets every seller ID that GetAllSellerID
            // returns for this user; otherwise it holds just the requested one.
            List<string> llSellerID = new List<string>();

            if (string.IsNullOrEmpty(request.SellerID))
            {
                var list = new SystemBussiness(TokenRsp).GetAllSellerID(TokenRsp.IsRegister, TokenRsp.UserID);
                foreach (var item in list)
                {
                    llSellerID.Add(item.SellerID);
                }
            }
            else
            {
                llSellerID.Add(request.SellerID);
            }

            IDictionary<string, object> InputStr = new Dictionary<string, object>();

            InputStr.Add("PageSize", request.PageSize);
            InputStr.Add("PageIndex", request.PageNum);
            // JoinSellerIDList turns the list into one delimited string; for example, A and B
            // become A'',''B.
            InputStr.Add("SellerID", JoinSellerIDList(llSellerID));
            InputStr.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
            InputStr.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
            // When IsRegister is true the UserID filter is sent empty; otherwise it carries the
            // caller's own user ID.
            if (TokenRsp.IsRegister)
            {
                InputStr.Add("UserID", "");
            }
            else
            {
                InputStr.Add("UserID", TokenRsp.UserID);
            }
            // Selected row keys narrow the query to those IDs as a comma-separated string, so keys
            // "3" and "7" give "3,7". Convert.ToInt32 throws on a key that is not an integer.
            if (request.SelectedRowKeys != null && request.SelectedRowKeys.Count > 0)
            {
                List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
                InputStr.Add("Ids", string.Join<int>(",", ids.ToArray()));
            }

            string sortfield = request.SortField;
            string sorttype = request.SortType;
            // Sort field and direction are accepted only when they consist entirely of word
            // characters. Anything else, including spaces or punctuation, falls back to
            // lastUpdateTime desc.
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^\\w+$"))
            {
                sortfield = "lastUpdateTime";
            }
            if (string.IsNullOrEmpty(sorttype) || !Regex.IsMatch(sorttype, "^\\w+$"))
            {
                sorttype = "desc";
            }
            // The resulting DataSort looks like " lastUpdateTime desc ", with a leading and a
            // trailing space.
            InputStr.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));

            // UserList is built from the caller's company, using a SystemBussiness created without
            // the token, and is used below to replace stored user values for display.
            var UserList = new SystemBussiness().GetUserListByCompanyID(TokenRsp.CompanyID);

            var data = new ListingBussiness(TokenRsp).GetAmazon_PreventFollowSellList(InputStr);
            // GetListingBySellerIDAndSku takes no filter here, so every listing it returns is
            // searched in memory for each row below.
            var listings = new ListingBussiness(TokenRsp).GetListingBySellerIDAndSku();

            List<Amazon_Account> AccountList = new SystemBussiness(TokenRsp).GetAccountInfoList();


            if (data.List != null && data.List.Count > 0)
            {
                foreach (var item in data.List)
                {
                    // MarketplaceName is matched by seller and FulfillmentChannel by seller plus
                    // SKU, each defaulting to an empty string when nothing matches. Updater is
                    // replaced by its mapped value only when UserList has it as a key.
                    item.MarketplaceName = AccountList.Find(u => u.SellerID == item.sellerID) != null ? AccountList.Find(u => u.SellerID == item.sellerID).MarketplaceName : "";
                    item.FulfillmentChannel = listings.Find(u => u.SellerID == item.sellerID && u.SellerSKU == item.sku) != null ? listings.Find(u => u.SellerID == item.sellerID && u.SellerSKU == item.sku).FulfillmentChannel : "";
                    item.Updater = UserList.ContainsKey(item.Updater) ? UserList[item.Updater] : item.Updater;
                }
            }

            res.Data = new DataListResponse<AmazonPreventFollowSellListResponse>();
            res.Data.Total = data.Total;
            res.Data.List = data.List;

            return res.GetResponse();
        }

        /// <summary>
        /// Amazon 跟卖提醒 - 删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("DelAmazonPreventFollowSellList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150404")]
        [HttpPost]
        public IHttpActionResult DelAmazonPreventFollowSellList(DelAmazonPreventFollowSellListRequest request)
        {
            var res = new ReturnResponse<long>();
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // A missing or empty selection returns message code 4002 without calling the business
            // layer.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                res.MessageCode = 4002;
                return res.GetResponse();
            }
            List<int> SelectedRowKeys = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            // The caller's user ID and client host address are passed along with the IDs. A
            // positive return count gives code 2000; zero or less gives 4002 with a failure
            // message.
            var rt = new ListingBussiness(TokenRsp).DelAmazonPreventFollowSellList(SelectedRowKeys, TokenRsp.UserID, HttpContext.Current.Request.UserHostAddress);
            if (rt > 0)
            {
                res.MessageCode = 2000;
            }
            else
            {
                res.MessageCode = 4002;
                res.MessageContent = "删除失败";
            }

            return res.GetResponse();
        }

        /// <summary>
        /// Amazon 禁止跟卖 - Amazon 跟卖提醒列表 修改 OfferCount
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("SaveAmazonPreventFollowSellList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150401")]
        [HttpPost]
        public IHttpActionResult SaveAmazonPreventFollowSellList(GetAmazonPreventFollowSellListRequest request)
        {
            var res = new ReturnResponse<DataListResponse<AmazonListingChangeImportInfoResponse>>();
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // n counts edited rows that were saved without an exception.
            int n = 0;
            #region 根据行数据 修改 Offer预警数量

            // Each edited row arrives as a loosely typed object, so it is serialized to JSON and
            // deserialized into Amazon_PreventFollowSellList to get typed fields.
            if (request.editChangeRows != null && request.editChangeRows.Count > 0)
            {
                for (int i = 0; i < request.editChangeRows.Count; i++)
                {
                    try
                    {
                        string row = JsonHelper.ToSerializeObject(request.editChangeRows[i]);
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        var rowQuantity = js.Deserialize<Amazon_PreventFollowSellList>(row);

                        // Any lastUpdateTime or Updater sent by the client is overwritten with the
                        // server time and the caller's user ID before saving.
                        rowQuantity.lastUpdateTime = DateTime.Now;
                        rowQuantity.Updater = TokenRsp.UserID;
                        new ListingBussiness(TokenRsp).UpdateOfferCount(rowQuantity);
                        n = n + 1;
                    }
                    catch (Exception ex)
                    {
                        // A failing row is logged and skipped so the remaining rows are still
                        // saved; it just isn't counted in n.
                        LogHelper.LogError(ProjectName + "SaveAmazonPreventFollowSellList ex", TokenRsp, "Amazon 跟卖提醒 修改保存Offer预警数量 ", "", "", ex.ToString());
                    }
                }
            }
            #endregion

            // Code 2000 is returned even when rows fail, and the message carries the count: three
            // rows with one failing gives 修改成功 2 条.
            res.MessageCode = 2000;
            res.MessageContent = "修改成功 " + n + " 条";
            return res.GetResponse();
        }

        /// <summary>
        /// Amazon 跟卖提醒 - 导入
        /// </summary>
        /// <returns></returns>
        [Route("ImportAmazonPreventFollowSellList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150402")]
        [HttpPost]
        public IHttpActionResult ImportAmazonPreventFollowSellList()
        {
            var res = new ReturnResponse<DataListResponse<PreventFollowSellFailureList>>();

            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // A body that is not multipart is rejected with 415 before any file is read.
            if (!base.Request.Content.IsMimeMultipartContent())
            {
                throw new
                 HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            // SellerID comes from the request parameters and becomes an empty string when absent;
            // every uploaded file is imported for this one seller.
            string sellerId = HttpContext.Current.Request.Params["SellerID"] != null ? HttpContext.Current.Request.Params["SellerID"] : "";
            HttpFileCollection files = HttpContext.Current.Request.Files;

            if (files.Count > 0)
            {
                // Files are processed one after another into the same res, so a later file's
                // message code and content overwrite those of an earlier file.
                for (int i = 0; i < files.Count; i++)
                {
                    var file = files[i];
                    Stream fileStream = file.InputStream;
                    byte[] byteData = FileHelper.StreamToBytes(fileStream);

                    #region 获得DataTable 数据源
                    // The upload is read fully into bytes and parsed into a DataTable, whose
                    // column names are checked next.
                    DataTable dt = NPOIHelper.ExcelToDataTable2(byteData); //获得DataTable数据源   
                    #endregion

                    // A sheet lacking any of the sku, asin or offercount columns gets code 4002
                    // and a request to use the latest template, and none of its rows are
                    // processed.
                    if (!dt.Columns.Contains("sku") || !dt.Columns.Contains("asin") || !dt.Columns.Contains("offercount"))
                    {
                        res.MessageCode = 4002;
                        res.MessageContent = "请下载最新模板";
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        string userId = TokenRsp.UserID;

                        Guid guid_id = Guid.NewGuid();
                        string Guid_BatchID = guid_id.ToString();
                        #region 数据预处理

                        // ToTable with distinct set to true keeps only these three columns and
                        // drops rows identical in all three. Two lines with the same sku, asin and
                        // offercount are therefore imported once.
                        dt = dt.DefaultView.ToTable(true, "sku", "asin", "offercount"); //删除 导入表格 中的重复数据

                        // dtSubmitInfo collects rejected rows with their reasons and is returned
                        // to the caller; dt2, a clone of dt's schema, collects rows that pass
                        // validation.
                        DataTable dtSubmitInfo = new DataTable();
                        dtSubmitInfo.Columns.Add("sku");
                        dtSubmitInfo.Columns.Add("asin");
                        dtSubmitInfo.Columns.Add("offercount");
                        dtSubmitInfo.Columns.Add("Errorinfo");

                        DataTable dt2 = dt.Clone();
                        int k = 0;

                        int n = 0;

                        foreach (DataRow r in dt.Rows)
                        {
                            StringBuilder sb = new StringBuilder();
                            bool flag = true;
                            string sku = r["sku"].ToString();

                            //去除全部都是空的行的数据
                            if (string.IsNullOrEmpty(sku) && string.IsNullOrEmpty(r["asin"].ToString()))
                            {
                                // Rows with both sku and asin empty are treated as blank and
                                // skipped without an error entry.
                                continue;
                            }
                            //校验 是否有空值
                            if (string.IsNullOrEmpty(sku))
                            {
                                flag = false;
                                sb.Append("sku不能为空; ");
                            }
                            if (string.IsNullOrEmpty(r["asin"].ToString()))
                            {
                                flag = false;
                                sb.Append("asin不能为空; ");
                            }

                            // offercount must be a positive integer with no sign or leading zero:
                            // 5 and 120 pass, while 0, 05, -3 and 2.5 fail.
                            Regex r2 = new Regex("^[1-9]\\d*$");
                            if (string.IsNullOrEmpty(r["offercount"].ToString()))
                            {
                                flag = false;
                                sb.Append("offercount不能为空; ");
                            }
                            else if (!r2.IsMatch(r["offercount"].ToString()))
                            {
                                flag = false;
                                sb.Append("offercount必须为大于0的正整数");
                            }

                            //检验 Listing表 是否存在该sku
                            if (!new ListingBussiness(TokenRsp).ExistListing(sellerId, sku.Trim(), "amazon"))
                            {
                                // A row also needs an amazon listing for this seller and trimmed
                                // SKU. Every failed check appends to sb, so one row can report
                                // several reasons.
                                flag = false;
                                sb.Append("当前账号不存在" + "SKU:" + sku.Trim() + "的listing；");
                            }
                            //如果 FALSE 放入 主表格 中，否则放在 副表格 中
                            if (!flag)
                            {
                                // Rejected rows keep their original cell values plus the combined
                                // reasons; accepted rows go to dt2 and are counted in k.
                                var dr = dtSubmitInfo.NewRow();
                                dr["sku"] = r["sku"];
                                dr["asin"] = r["asin"];
                                dr["offercount"] = r["offercount"];
                                dr["Errorinfo"] = sb.ToString();
                                dtSubmitInfo.Rows.Add(dr);
                            }
                            else
                            {
                                var dr = dt2.NewRow();
                                dr["sku"] = r["sku"];
                                dr["asin"] = r["asin"];
                                dr["offercount"] = r["offercount"];
                                dt2.Rows.Add(dr);
                                k++;
                            }
                            #endregion
                        }

                        //查询当前账户下所有ASIN
                        List<Amazon_PreventFollowSellList> exitItemList = new ListingBussiness(TokenRsp).GetAllItemsBySellerID(sellerId);
                        // n starts at the number of items this seller already has and rises with
                        // each newly added SKU, which feeds the limit check below.
                        n = exitItemList.Count;

                        foreach (DataRow row in dt2.Rows)
                        {

                            try
                            {
                                if (string.IsNullOrEmpty(row["sku"].ToString()))
                                {
                                    continue;
                                }
                                // Once n exceeds 1000, each remaining row throws and lands in
                                // dtSubmitInfo with that message. With 999 existing items, two
                                // more new SKUs are added (n reaches 1001) before later rows are
                                // rejected.
                                if (n > 1000)
                                {
                                    throw new Exception("单个账号导入ASIN 不能超过1000！");

                                }

                                // The SKU is compared after trimming, doubling single quotes and
                                // RemoveBlankBetweenInput. A SKU already in the seller's list is
                                // still sent to AddAmazonPreventFollowSellList but does not raise
                                // n.
                                if (exitItemList.Where(u => u.sku == InputCheck.RemoveBlankBetweenInput(row["sku"].ToString().Trim().Replace("'", "''"))).ToList().Count > 0)
                                {
                                    int rt = new ListingBussiness(TokenRsp).AddAmazonPreventFollowSellList(row, sellerId, TokenRsp.UserID);
                                }
                                else
                                {
                                    int rt = new ListingBussiness(TokenRsp).AddAmazonPreventFollowSellList(row, sellerId, TokenRsp.UserID);
                                    if (rt > 0)
                                    {
                                        n++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from a row, including the limit exception, is
                                // logged and recorded as a failure row with ex.Message, and the
                                // loop continues with the next row.
                                LogHelper.LogError(ProjectName + "ImportAmazonPreventFollowSellList ex", TokenRsp, "Amazon 跟卖提醒 导入", "", "", ex.ToString());
                                var dr = dtSubmitInfo.NewRow();
                                dr["sku"] = row["sku"];
                                dr["asin"] = row["asin"];
                                dr["offercount"] = row["offercount"];
                                dr["Errorinfo"] = ex.Message;
                                dtSubmitInfo.Rows.Add(dr);
                            }
                        }
                        // Code 2000 and 导入成功 are set even when some rows failed; any failures are
                        // returned as Data, with Total equal to their count.
                        res.MessageCode = 2000;
                        res.MessageContent = "导入成功 ";
                        if (dtSubmitInfo != null && dtSubmitInfo.Rows.Count > 0)
                        {
                            // ToDataList converts the failure table into
                            // PreventFollowSellFailureList items for the response.
                            var datalist = dtSubmitInfo.ToDataList<PreventFollowSellFailureList>();

                            res.Data = new DataListResponse<PreventFollowSellFailureList>();
                            res.Data.Total = datalist.Count;
                            res.Data.List = datalist;

                            res.MessageCode = 2000;


                        }
                    }
                }
            }
            // When no files were uploaded, res is returned without a message code or data being
            // set here.
            return res.GetResponse();
        }

        /// <summary>
        /// Amazon 导入跟卖Asin - 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportAmazonPreventFollowSellList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150402")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonPreventFollowSellList(AmazonPreventFollowSellListRequest request)
        {
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            Stream fileStream = null;

            DateTime now = DateTime.Now;
            // The file name joins the user ID, a yyyyMMddHHmmss timestamp and the current second
            // again, read from a second DateTime.Now call. At 14:05:09 the name therefore ends in
            // 1405099.xls.
            string fileName = "AmazonPreventFollowList_" + TokenRsp.UserID + now.ToString("yyyyMMddHHmmss") + DateTime.Now.Second.ToString() + ".xls";
            List<string> llSellerID = new List<string>();

            if (string.IsNullOrEmpty(request.SellerID))
            {
                var list = new SystemBussiness(TokenRsp).GetAllSellerID(TokenRsp.IsRegister, TokenRsp.UserID);
                foreach (var item in list)
                {
                    llSellerID.Add(item.SellerID);
                }
            }
            else
            {
                llSellerID.Add(request.SellerID);
            }


            IDictionary<string, object> InputStr = new Dictionary<string, object>();
            // The filters mirror GetAmazon_PreventFollowSellList, but no PageSize, PageIndex or
            // DataSort keys are added.
            InputStr.Add("SellerID", JoinSellerIDList(llSellerID));
            InputStr.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
            InputStr.Add("KeyWords", StringHelper.NullToString(request.KeyWords));

            if (TokenRsp.IsRegister)
            {
                InputStr.Add("UserID", "");
            }
            else
            {
                InputStr.Add("UserID", TokenRsp.UserID);
            }
            if (request.SelectedRowKeys != null && request.SelectedRowKeys.Count > 0)
            {
                List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
                InputStr.Add("Ids", string.Join<int>(",", ids.ToArray()));
            }

            var dt = new ListingBussiness(TokenRsp).ExportAmazon_PreventFollowSellList(InputStr);
            try
            {
                fileStream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            }
            catch (Exception ex)
            {
                // Unlike the detail export, a workbook failure here is logged before the 500
                // response is returned.
                LogHelper.LogError(ProjectName + "ExportAmazonPreventFollowSellList", TokenRsp, "Amazon 跟卖提醒 导入ASIN", "", "", ex.ToString());
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        #region  Amazon上架计划
        /// <summary>
        /// Amazon 上架计划列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAmazonListingScheduledList")]
        [ModulePrivilegeAuthorize(ModulesID = "30100101")]
        [HttpPost]
        public IHttpActionResult GetAmazonListingScheduledList(AmazonAddNewProductRequest request)
        {
            var res = new ReturnResponse<DataListResponse<AmazonAddNewProductResponse>>();
            var TokenRsp = authBussiness.GetTokenResponse(Token());
            if (TokenRsp == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }
            List<string> llSellerID = new List<string>();

            // Seller scoping works as in the follow-sell list: the requested seller, or every
            // seller returned for the user.
            if (string.IsNullOrEmpty(request.SellerID))
            {
                var list = new SystemBussiness(TokenRsp).GetAllSellerID(TokenRsp.IsRegister, TokenRsp.UserID);
                foreach (var item in list)
                {
                    llSellerID.Add(item.SellerID);
                }
            }
            else
            {
                llSellerID.Add(request.SellerID);
            }

            IDictionary<string, object> InputStr = new Dictionary<string, object>();
            InputStr.Add("PageSize", request.PageSize);
            InputStr.Add("PageIndex", request.PageNum);
            InputStr.Add("SellerID", JoinSellerIDList(llSellerID));
            InputStr.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
            InputStr.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
            // Status is an extra filter. The default order is AddTime desc when the sort inputs
            // are missing or contain more than word characters.
            InputStr.Add("Status", StringHelper.NullToString(request.Status));
            string sortfield = request.SortField;
            string sorttype = request.SortType;
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^\\w+$"))
            {
                sortfield = "AddTime";
            }
            if (string.IsNullOrEmpty(sorttype) || !Regex.IsMatch(sorttype, "^\\w+$"))
            {
                sorttype = "desc";
            }
            InputStr.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));

            var UserList = new SystemBussiness().GetUserListByCompanyID(TokenRsp.CompanyID);

            var data = new ListingBussiness(TokenRsp).GetAmazonListingScheduledList(InputStr);
            List<Amazon_Account> AccountList = new SystemBussiness(TokenRsp).GetAccountInfoList();

            if (data.List != null && data.List.Count > 0)
            {
                foreach (var item in data.List)
                {
                    // Rows are enriched as in the follow-sell list, except that AddUser, not
                    // Updater, is mapped through UserList.
                    item.MarketplaceName = AccountList.Find(u => u.SellerID == item.SellerID) != null ? AccountList.Find(u => u.SellerID == item.SellerID).MarketplaceName : "";
                    item.AddUser = UserList.ContainsKey(item.AddUser) ? UserList[item.AddUser] : item.AddUser;
                }
            }

            res.Data = new DataListResponse<AmazonAddNewProductResponse>();
            res.Data.Total = data.Total;
            res.Data.List = data.List;

            return res.GetResponse();

        }

        /// <summary>
        /// Joins seller IDs with the separator '','' after replacing each single quote inside an ID
        /// with four quotes. For example, O'B and C give O''''B'',''C. A null ID stays null, which
        /// string.Join renders as empty.
        /// </summary>
        private static string JoinSellerIDList(List<string> sellerIds)
        {
            return string.Join("'',''", sellerIds.Select(s => s == null ? s : s.Replace("'", "''''")).ToArray());
        }

        #endregion
    }
}
