/*
 * Serves HTTP POST endpoints for combo products: listing and choosing, Excel export, delete, save,
 * detail queries and two Excel imports. Every action first resolves the caller from the request
 * token and throws TokenException when no user comes back. It then builds a new
 * BizComboProductBussiness bound to that user and wraps the outcome in a ReturnResponse, whose
 * MessageCode and MessageContent report failures. The two imports read each uploaded workbook into
 * a DataTable and validate every row before saving anything. The row validators pass their results
 * back only by writing ComboRecordID and SubRecordID into the rows and by filling the lists they
 * are given.
 */
using Newtonsoft.Json;
using QUASATOR.Business.BaseData;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using static QUASATOR.Common.ExtendMethod;

namespace QUASATOR.WebApi.Controllers.BaseData {
    /// <summary>
    /// authBussiness and Token() come from BaseController. Each action repeats the same token
    /// check, so a request with no resolvable user never reaches the business layer.
    /// </summary>
    public class COMBOController : BaseController {
        /// <summary>
        /// Builds the list in two passes. GetProductComboItemList fetches the matching page, then
        /// GetBizComboProductList takes that whole result and returns the one actually sent back.
        /// Only Total and List are copied into the response.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "1011")]
        [HttpPost]
        public IHttpActionResult GetProductComboItemList(BizComboProductRequest request) {
            var res = new ReturnResponse<DataListResponse<BizComboProduct>>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // EntityMapper copies the web request model onto BizComboProductReq, the request type
            // the business methods expect.
            var Req = request.EntityMapper<BizComboProductReq, BizComboProductRequest>();
            var response = new BizComboProductBussiness(userModel).GetProductComboItemList(Req);
            // The second pass takes the first result as input, so the two calls must run in this
            // order.
            response = new BizComboProductBussiness(userModel).GetBizComboProductList(response);
            res.Data = new DataListResponse<BizComboProduct>();
            res.Data.Total = response.Total;
            res.Data.List = response.List;
            return res.GetResponse();
        }

        /// <summary>
        /// Returns the workbook as a raw HttpResponseMessage instead of a ReturnResponse. Token
        /// failures still surface as TokenException rather than as a message code.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ExportProductComboItem(BizComboProductRequest request) {
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }

            Stream stream = null;
            string fileName = string.Empty;

            // The timestamp uses local time in yyyy-MM-dd-HH-mm-ss form. Exports made in different
            // seconds therefore get different names, and the .xls extension matches the content
            // type set below.
            fileName = "BizComboProduct" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            var Req = request.EntityMapper<BizComboProductReq, BizComboProductRequest>();
            DataTable dt = null;
            // Selected row keys take priority. When any are given, only those records are exported
            // and the filter fields in Req are ignored.
            if (request.SelectedRowKeys.Count > 0) {
                dt = new BizComboProductBussiness(userModel).ExportProductComboByRecordIds(request.SelectedRowKeys);
            } else {
                dt = new BizComboProductBussiness(userModel).ExportProductComboItem(Req);
            }
            // The DataTable is written to a single sheet named Sheet1. The stream then becomes the
            // response body.
            stream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            // Lists Content-Disposition in Access-Control-Expose-Headers so that browser scripts
            // calling from another origin are allowed to read it and recover the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            // The file name is set on the disposition header object created just above. The header
            // is sent as an attachment carrying this name.
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }


        /// <summary>
        /// Deletes the combos named in SelectedRowKeys. A null or empty key list returns
        /// ParaIsEmpty without calling the business layer.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "101103")]
        [HttpPost]
        public IHttpActionResult DelComboProduct(OperationtRequest<BizComboProduct> request) {
            var res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0) {
                res.MessageCode = MessageCode.ParaIsEmpty;
                return res.GetResponse();
            }

            List<string> ids = request.SelectedRowKeys.ToList();

            var ret = new BizComboProductBussiness(userModel).DelComboProduct(ids);
            // A failed delete sets only ErrCheckFail, with no message text. On success the Id
            // returned by the business layer becomes Data.
            if (!ret.IsSuccess) {
                res.MessageCode = MessageCode.ErrCheckFail;
            } else {
                res.Data = ret.Id;
            }
            return res.GetResponse();
        }

        /// <summary>
        /// Single-pass list query. Total and List are passed through unchanged.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetProductItemChooseProductTypeCodeList(BizComboProductRequest request) {
            var res = new ReturnResponse<DataListResponse<BizComboProduct>>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            var Req = request.EntityMapper<BizComboProductReq, BizComboProductRequest>();
            var response = new BizComboProductBussiness(userModel).GetProductItemChooseProductTypeCodeList(Req);
            res.Data = new DataListResponse<BizComboProduct>();
            res.Data.Total = response.Total;
            res.Data.List = response.List;
            return res.GetResponse();
        }

        /// <summary>
        /// Same shape as the query above, calling GetProductComboItemChooseList instead.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetProductComboItemChooseList(BizComboProductRequest request) {
            var res = new ReturnResponse<DataListResponse<BizComboProduct>>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            var Req = request.EntityMapper<BizComboProductReq, BizComboProductRequest>();
            var response = new BizComboProductBussiness(userModel).GetProductComboItemChooseList(Req);
            res.Data = new DataListResponse<BizComboProduct>();
            res.Data.Total = response.Total;
            res.Data.List = response.List;
            return res.GetResponse();
        }


        /// <summary>
        /// Data_0 carries the combo header and Data_1 its detail rows, split into newRows and
        /// sourceRows.
        /// </summary>
        [HttpPost]
        public IHttpActionResult SaveComboProduct(PostMultipleForm<SaveComboProduct, SaveComboProductDetail> request) {
            var res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // Stamps the caller as both creator and last updater before any checks run, so the
            // saved header always names the current user.
            request.Data_0.InputUserID = userModel.UserID;
            request.Data_0.UpdateUserID = userModel.UserID;
            // Any result other than the string "0" rejects the save. Per the message, a product
            // may be the main product of only one valid combo. This check runs before the
            // empty-detail check.
            var isOnly = new BizComboProductBussiness(userModel).CheckProductComboItemListISOnly(request.Data_0.RecordID, request.Data_0.PRecordID);
            if (isOnly != "0") {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = "该产品已存在于Combo中，一个产品只能作为一个有效的Combo产品的主产品!";
                return res.GetResponse();
            }
            // The save is refused only when both newRows and sourceRows are empty. Either list
            // alone is enough to proceed.
            if (request.Data_1.newRows.Count == 0 && request.Data_1.sourceRows.Count == 0) {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = "组合品明细不能为空！";
                return res.GetResponse();
            }
            // On success MessageCode keeps its default and Data is not set. Only failure fills
            // MessageContent, taken from MessageData.
            var ret = new BizComboProductBussiness(userModel).SaveComboProduct(request.Data_0, request.Data_1);
            if (!ret.IsSuccess) {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = ret.MessageData.ToString();
            }
            return res.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult QueryComboProductInfo(Dictionary<String, String> dic) {
            var res = new ReturnResponse<BizComboProduct>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // RecordID is read with the Dictionary indexer, so a body without that key throws
            // KeyNotFoundException before the query runs.
            BizComboProduct response = new BizComboProductBussiness(userModel).QueryBizComboProductInfo(dic["RecordID"]);
            res.Data = response;
            return res.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult QueryBizComboProductDetail(Dictionary<String, String> dic) {
            var res = new ReturnResponse<DataListResponse<BizComboProductDetail>>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // Only List is copied into the response, so Total stays at its default value.
            DataListResponse<BizComboProductDetail> response = new BizComboProductBussiness(userModel).QueryBizComboProductDetail(dic["RecordID"]);
            res.Data = new DataListResponse<BizComboProductDetail>();
            res.Data.List = response.List;
            return res.GetResponse();
        }

        /// <summary>
        /// Two-pass query like GetProductComboItemList. GetDiyCommonProductList post-processes the
        /// page that GetComboCommonProductList returned.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetComboCommonProductList(BizComboProductRequest request) {
            var res = new ReturnResponse<DataListResponse<BizComboProduct>>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            var Req = request.EntityMapper<BizComboProductReq, BizComboProductRequest>();
            var response = new BizComboProductBussiness(userModel).GetComboCommonProductList(Req);
            response = new BizComboProductBussiness(userModel).GetDiyCommonProductList(response);

            res.Data = new DataListResponse<BizComboProduct>();
            res.Data.Total = response.Total;
            res.Data.List = response.List;
            return res.GetResponse();
        }

        [ModulePrivilegeAuthorize(ModulesID = "10")]
        [HttpPost]
        public IHttpActionResult DelComboCommonProduct(OperationtRequest<BizComboProduct> request)
        {
            var res = new ReturnResponse<Int64>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null)
            {
                throw new TokenException("");
            }
            // The token check above runs before this null check, so a missing request body is
            // still rejected first for a bad token. A null request or RecordID returns
            // ParaIsEmpty.
            if (request==null || request.RecordID == null){
                res.MessageCode = MessageCode.ParaIsEmpty;
                return res.GetResponse();
            }
            // Only the single RecordID is passed on. Any SelectedRowKeys in the request are not
            // used here.
            var ret = new BizComboProductBussiness(userModel).DelComboCommonProduct(request.RecordID);
            if (!ret.IsSuccess)
            {
                res.MessageCode = MessageCode.ErrCheckFail;
            }
            else
            {
                res.Data = ret.Id;
            }
            return res.GetResponse();
        }

        [HttpPost]
        public IHttpActionResult SaveComboCommonProduct(SaveComboProduct request) {
            var res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }

            // Only the record ID and the caller's user ID reach the business layer. Other fields
            // posted in SaveComboProduct are ignored.
            var ret = new BizComboProductBussiness(userModel).SaveComboCommonProduct(request.RecordID,userModel.UserID);
            if (!ret.IsSuccess) {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = ret.MessageData.ToString();
            }
            return res.GetResponse();
        }

        //导入组合品
        [HttpPost]
        public IHttpActionResult ProductComboImport() {
            // Builds new combos from a sheet of COMBOID, SubSKU and Quantity rows, one combo per
            // distinct main product. One res is shared by all files, so each file's outcome
            // overwrites the previous one. Only the last file's message is returned, unless a save
            // failure ends the request early.
            ReturnResponse<long> res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // Non-multipart bodies are rejected with 415 before any file is read.
            if (!Request.Content.IsMimeMultipartContent()) {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0) {
                for (int i = 0; i < files.Count; i++) {
                    HttpPostedFile file = files[i];
                    Stream stream = file.InputStream;
                    byte[] buffer = FileHelper.StreamToBytes(stream);
                    var dt = NPOIHelper.ExcelToDataTable2(buffer);
                    // A file missing any template column is skipped with a "download the latest
                    // template" message, and the loop moves to the next file.
                    if (!dt.Columns.Contains("COMBOID") || !dt.Columns.Contains("SubSKU") || !dt.Columns.Contains("Quantity")) {
                        res.MessageCode = MessageCode.ParaIsEmpty;
                        res.MessageContent = "请下载最新模板";
                        continue;
                    }
                    try {
                        if (dt.Rows.Count > 0) {
                            // These columns are added before validation because Verified writes
                            // the resolved record IDs into them.
                            dt.Columns.Add("ComboRecordID");
                            dt.Columns.Add("SubRecordID");
                            List<string> listComboData = new List<string>();
                            List<string> errorMessage = new List<string>();
                            // Every row is validated before anything is saved. Errors from all
                            // rows are collected together, so the user sees every problem at once.
                            foreach (DataRow row in dt.Rows) {
                                Verified(row, errorMessage, listComboData);
                            }
                            // Any error blocks the whole file. The messages are joined with <br/>
                            // for display, and nothing from this file is imported.
                            if (errorMessage != null && errorMessage.Count > 0) {
                                res.MessageCode = MessageCode.ErrCheckFail;
                                res.MessageContent = String.Join("<br/>", errorMessage.ToArray());
                                continue;
                            }

                            // Groups rows by resolved main product ID. For example, rows (A,X,2),
                            // (A,Y,1) and (B,Z,3) give listComboData [idA, idB]. The first select
                            // finds two rows, which become one header with two details.
                            foreach (string data in listComboData) {
                                if (!string.IsNullOrEmpty(data)) {
                                    // Filters on the ComboRecordID that Verified wrote. Rows
                                    // Verified skipped for a blank COMBOID have no value there and
                                    // never match.
                                    DataRow[] rowsResult = dt.Select("ComboRecordID='" + data + "'");
                                    if (rowsResult != null && rowsResult.Length > 0) {
                                        // A new GUID identifies the combo header. Each detail's
                                        // CRecordID points back to it, and the header is created
                                        // valid with IsValid "1".
                                        var recordID = DefaultFunction.GetGuid();
                                        BizComboProduct BizComboProduct = new BizComboProduct();
                                        BizComboProduct.RecordID = recordID;
                                        BizComboProduct.PRecordID = data;
                                        BizComboProduct.InputUserID = userModel.UserID;
                                        BizComboProduct.InputDate = DateTime.Now;
                                        BizComboProduct.UpdateUserID = userModel.UserID;
                                        BizComboProduct.UpdateDate = DateTime.Now;
                                        BizComboProduct.IsValid = "1";
                                        List<BizComboProductDetail> BizComboProductDetailList = new List<BizComboProductDetail>();
                                        foreach (DataRow row in rowsResult) {
                                            BizComboProductDetail BizComboProductDetail = new BizComboProductDetail();
                                            BizComboProductDetail.RecordID = DefaultFunction.GetGuid();
                                            BizComboProductDetail.CRecordID = recordID;
                                            BizComboProductDetail.PRecordID = row["SubRecordID"].ToString().Trim();
                                            // Quantity has already passed the positive-integer
                                            // pattern in Verified, so it parses into a
                                            // whole-number decimal.
                                            BizComboProductDetail.ProductAmount = decimal.Parse(row["Quantity"].ToString().Trim());
                                            BizComboProductDetailList.Add(BizComboProductDetail);
                                        }
                                        // Each combo is saved with its own call. The first failure
                                        // returns at once, after earlier combos in the loop were
                                        // already passed to ImportComboProduct and before any
                                        // later files are read.
                                        var ret = new BizComboProductBussiness(userModel).ImportComboProduct(BizComboProduct, BizComboProductDetailList);
                                        if (!ret.IsSuccess) {
                                            res.MessageCode = MessageCode.ErrCheckFail;
                                            res.MessageContent = ret.MessageData.ToString();
                                            return res.GetResponse();
                                        }
                                    }
                                }
                            }
                            // Success is reported only after every combo of this file has been
                            // saved without failure.
                            res.MessageCode = MessageCode.OK;
                            res.MessageContent = "导入成功";
                        } else {
                            res.MessageCode = MessageCode.ParaIsEmpty;
                            res.MessageContent = "没有导入的数据";
                        }
                    } catch (Exception exp) {
                        // Any exception while building or saving replaces the message with a
                        // generic import failure. No exception detail is returned here.
                        res.MessageCode = MessageCode.ErrCheckFail;
                        res.MessageContent = "导入失败";
                    }
                }
            } else {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = "导入失败，没有获取上传文件!";
            }
            return res.GetResponse();
        }

        /// <summary>
        /// Checks one import row and, as side effects, writes ComboRecordID and SubRecordID into it
        /// and records each distinct main product ID. A single row can add several errors.
        /// </summary>
        private void Verified(DataRow reader, List<string> errorMessage, List<string> listComboData) {
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            // Rows with a blank COMBOID are skipped without any error, which lets trailing empty
            // spreadsheet rows pass through.
            if (String.IsNullOrEmpty(reader["COMBOID"].ToString().Trim())) {
                return;
            }
            var comboID = reader["COMBOID"].ToString().Trim();
            var SubSKU = reader["SubSKU"].ToString().Trim();
            var Quantity = reader["Quantity"].ToString().Trim();
            if (String.IsNullOrEmpty(SubSKU)) {
                errorMessage.Add(String.Format("COMBOID:{0} SubSKU 不能为空", comboID));
                return;
            }
            // Accepts only positive integers without a leading zero. For example, "3" and "12"
            // pass, while "0", "03", "1.5" and "-2" fail. A failure returns before any product
            // lookup.
            Regex reg = new Regex(@"^[1-9]\d*$");//判断是否为正整数
            if (!reg.IsMatch(Quantity)) {
                errorMessage.Add("COMBOID:" + comboID + " 输入错误,数量必须为正整数！");
                return;
            }
            string productId = new BizComboProductBussiness(userModel).GetProductRecordIDByProductCode(comboID);
            if (!String.IsNullOrEmpty(productId)) {
                reader["ComboRecordID"] = productId;
                // Each main product is added to the list only once, so multiple rows for the same
                // COMBOID end up under one combo.
                if (!listComboData.Contains(productId)) {
                    listComboData.Add(productId);
                }
            }
            else {
                errorMessage.Add("产品编号 (COMBOID):" + comboID + "不存在");
            }

            // A true result reports that the main product already exists in a combo. The row then
            // gets an error in addition to any lookup error above.
            bool isTrue = new BizComboProductBussiness(userModel).ExistsByPRecordID(productId);

            if (isTrue) {
                errorMessage.Add("产品编号(COMBOID):" + comboID + "在组合品里已经存在");
            }

            // The SubSKU lookup reuses productId, so the combo ID found above is no longer held in
            // this variable afterward.
            productId = new BizComboProductBussiness(userModel).GetProductRecordIDByProductCode(SubSKU);
            if (!String.IsNullOrEmpty(productId)) {
                reader["SubRecordID"] = productId;
            }
            else {
                errorMessage.Add("产品编号 (SubSKU):" + SubSKU + "不存在");
            }

        }

        /// <summary>
        /// Adds child products to combos that already exist. The template headers are the Chinese
        /// names for sub product code, main product code and quantity, and the required-column
        /// check happens before the rename below.
        /// </summary>
        [HttpPost]
        public IHttpActionResult ComboSProductImport() {
            ReturnResponse<long> res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            if (!Request.Content.IsMimeMultipartContent()) {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0) {
                for (int i = 0; i < files.Count; i++) {
                    HttpPostedFile file = files[i];
                    Stream stream = file.InputStream;
                    byte[] buffer = FileHelper.StreamToBytes(stream);
                    var dt = NPOIHelper.ExcelToDataTable2(buffer);
                    if (!dt.Columns.Contains("子产品编号") || !dt.Columns.Contains("主产品编号") || !dt.Columns.Contains("数量")) {
                        res.MessageCode = MessageCode.ParaIsEmpty;
                        res.MessageContent = "请下载最新模板";
                        continue;
                    }

                    try {
                        if (dt.Rows.Count > 0) {
                            // The two ID columns are added before ValidInfo runs, since it writes
                            // into them.
                            dt.Columns.Add("ComboRecordID");
                            dt.Columns.Add("SubRecordID");
                            
                            // The renames let ValidInfo and the save loop use the same column
                            // names as the other import.
                            dt.Columns["子产品编号"].ColumnName = "SubSKU";
                            dt.Columns["主产品编号"].ColumnName = "COMBOID";
                            dt.Columns["数量"].ColumnName = "Quantity";

                            List<string> errorMessage = new List<string>();
                            foreach (DataRow row in dt.Rows) {
                                // Every row is validated first. Any error skips the whole file,
                                // just as in ProductComboImport.
                                ValidInfo(row, errorMessage);
                            }
                            if (errorMessage != null && errorMessage.Count > 0) {
                                res.MessageCode = MessageCode.ErrCheckFail;
                                res.MessageContent = String.Join("<br/>", errorMessage.ToArray());
                                continue;
                            }
                            List<BizComboProductDetail> BizComboProductDetailList = new List<BizComboProductDetail>();
                            foreach (DataRow row in dt.Rows) {
                                // Rows with any of the three values blank are left out. This
                                // matches the rows that ValidInfo returns on without checking.
                                if (row["SubRecordID"].ToString().Trim() != string.Empty && row["ComboRecordID"].ToString().Trim() != string.Empty && row["Quantity"].ToString().Trim() != string.Empty ) {
                                    BizComboProductDetail BizComboProductDetail = new BizComboProductDetail();
                                    BizComboProductDetail.RecordID = DefaultFunction.GetGuid();
                                    // CRecordID comes from the ComboRecordID that ValidInfo filled
                                    // with the existing combo's record ID, not the main product's
                                    // ID.
                                    BizComboProductDetail.CRecordID = row["ComboRecordID"].ToString().Trim();
                                    BizComboProductDetail.PRecordID = row["SubRecordID"].ToString().Trim();
                                    BizComboProductDetail.ProductAmount = decimal.Parse(row["Quantity"].ToString().Trim());
                                    BizComboProductDetailList.Add(BizComboProductDetail);
                                }
                            }
                            // All detail rows of the file are saved in one call. A failure returns
                            // immediately without reading later files.
                            var ret = new BizComboProductBussiness(userModel).ImportComboSProduct( BizComboProductDetailList);
                            if (!ret.IsSuccess) {
                                res.MessageCode = MessageCode.ErrCheckFail;
                                res.MessageContent = ret.MessageData.ToString();
                                return res.GetResponse();
                            }
                            res.MessageCode = MessageCode.OK;
                            res.MessageContent = "导入成功";
                        } else {
                            res.MessageCode = MessageCode.ParaIsEmpty;
                            res.MessageContent = "没有导入的数据";
                        }
                    } catch (Exception exp) {
                        res.MessageCode = MessageCode.ErrCheckFail;
                        // Unlike the other import, the exception's full text is added to the
                        // failure message.
                        res.MessageContent = "导入失败," + exp.ToString();
                    }
                }
            } else {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = "导入失败，没有获取上传文件!";
            }
            return res.GetResponse();
        }

        /// <summary>
        /// Rows with a blank SubSKU, COMBOID or Quantity return without any error. Unlike Verified,
        /// a bad quantity is recorded but the remaining checks still run, so one row can collect
        /// several messages.
        /// </summary>
        private void ValidInfo(DataRow reader, List<string> errorMessage) {
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            if (string.IsNullOrEmpty(reader["SubSKU"].ToString().Trim())) {
                return;
            }
            if (string.IsNullOrEmpty(reader["COMBOID"].ToString().Trim())) {
                return;
            }
            if (string.IsNullOrEmpty(reader["Quantity"].ToString().Trim())) {
                return;
            }
            var comboID = reader["COMBOID"].ToString().Trim();
            var SubSKU = reader["SubSKU"].ToString().Trim();
            var Quantity = reader["Quantity"].ToString().Trim();

            Regex reg = new Regex(@"^[1-9]\d*$");//判断是否为正整数
            if (!reg.IsMatch(Quantity)) {
                errorMessage.Add(String.Format("子产品编号:{0} 输入错误,数量必须为正整数！", SubSKU));
            }

            // The sub product must exist. Its record ID goes into SubRecordID for the save loop.
            var productId = new BizComboProductBussiness(userModel).GetProductRecordIDByProductCode(SubSKU);
            if (!String.IsNullOrEmpty(productId)) {
                reader["SubRecordID"] = productId;
            }
            else {
                errorMessage.Add(String.Format("子产品编号: {0}不存在！", SubSKU));
            }

            string outComboRecordID = string.Empty;
            // A sub product that is itself a combo is rejected. The out value this call may set is
            // not used afterward.
            if (new BizComboProductBussiness(userModel).IsProductCodeIsCombo(SubSKU, ref outComboRecordID)){
                errorMessage.Add(String.Format("子产品编号: {0} 不能为组合品", SubSKU));
            }

            // A pair already linked is rejected, so the same child cannot be added to the same
            // combo twice.
            if (new BizComboProductBussiness(userModel).IsProductCodeIsSProductOfCombo(SubSKU,comboID)) {
                errorMessage.Add(String.Format("子产品编号: {0} 已经是主产品编号: {1} 的子产品", SubSKU, comboID));
            }

            productId = new BizComboProductBussiness(userModel).GetProductRecordIDByProductCode(comboID);
            if (string.IsNullOrEmpty(productId)) {
                errorMessage.Add(String.Format("主产品编号: {0} 不存在！", comboID));
            }
            // The main product must be a combo. Otherwise the method returns before ComboRecordID
            // is written, so that row can never be saved.
            if (!new BizComboProductBussiness(userModel).IsProductCodeIsCombo(comboID, ref outComboRecordID)) {
                errorMessage.Add(String.Format("主产品编号: {0} 必须为组合品", comboID));
                return;
            }

            // Stores the value that IsProductCodeIsCombo left in outComboRecordID for the main
            // code. This is the target combo's record ID used as CRecordID.
            reader["ComboRecordID"] = outComboRecordID;
        }

        /// <summary>
        /// Takes no request body. It passes the caller's user ID and the fixed flag true to the
        /// business layer, and reports only failure text back.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "101104")]
        [HttpPost]
        public IHttpActionResult SaveProductNetWeightandBuyPrice() {
            var res = new ReturnResponse<long>();
            var userModel = authBussiness.GetTokenResponse(Token());
            if (userModel == null) {
                throw new TokenException("");
            }
            var ret = new BizComboProductBussiness(userModel).SaveProductNetWeightandBuyPrice(userModel.UserID, true);
            if (!ret.IsSuccess) {
                res.MessageCode = MessageCode.ErrCheckFail;
                res.MessageContent = ret.MessageData.ToString();
            }
            return res.GetResponse();
        }
    }
}
