/*
 * Serves the inbound-stock (入库) endpoints: listing records with resolved user and vendor names,
 * Excel export, detail and product lookups, saving and voiding a record, importing detail lines
 * from Excel, and the check, uncheck and post workflow. Every action first resolves a
 * TokenResponse from the request token and throws TokenException when it is null. It then creates
 * a fresh InStoreBussiness bound to that token for the call. Results are wrapped in ReturnResponse
 * and sent through GetResponse, and business failures come back as an InvalidData MessageCode with
 * a message. In the workflow, checking needs unchecked rows, while unchecking and posting need
 * rows that are already checked.
 */
using QUASATOR.Business.BaseData;
using QUASATOR.Business.Purchase;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.StoreManage
{
    /// <summary>
    /// 入库
    /// </summary>
    public class InStoreController : BaseController
    {
        #region 入库
        /// <summary>
        /// 查询入库记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "5011")]
        public IHttpActionResult GetInStoreList(QueryInStore request)
        {
            ReturnResponse<DataListResponse<BizStoreIO>> response = new ReturnResponse<DataListResponse<BizStoreIO>>();
            // The null check below is repeated in every action, so no business call runs without a
            // resolved session and the client sees a TokenException instead of a response body.
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            var result = new InStoreBussiness(TR).GetInStoreList(request);
            // The raw page from the business layer holds user IDs, not names; AnalysisInStoreList
            // fills in the names on the same objects before Total and List are copied into the
            // response.
            result = AnalysisInStoreList(result);
            response.Data = new DataListResponse<BizStoreIO>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 解析入库记录的用户名称
        /// </summary>
        /// <param name="Analysislist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizStoreIO> AnalysisInStoreList(DataListResponse<BizStoreIO> Analysislist)
        {
            // The token is resolved again from the current request instead of being passed in, so
            // this helper only works while an HTTP request with a token is in progress.
            TokenResponse TR = authBussiness.GetTokenResponse(Token());

            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            //查询本公司的所有用户
            DataTable user_table = new InStoreBussiness().GetCompanyUserList(TR.CompanyID);

            // The company user table is loaded once and searched in memory for each record, but
            // the vendor name takes one business call per record, so a page of N records costs N
            // vendor queries.
            var list = Analysislist.List;
            foreach (var item in list)
            {
                //根据单号获取供应商编号名称
                DataTable vendor_table = new InStoreBussiness(TR).GetVendorNameByIORecordID(item.RecordID);
                // VendorName is only overwritten when the lookup returns a row; otherwise the
                // value from the list query stays.
                if (vendor_table.Rows.Count != 0)
                {
                    item.VendorName = vendor_table.Rows[0]["VendorName"].ToString().Trim();
                }
                //入库操作人
                DataRow[] datarow1 = user_table.Select("UserID='" + item.InputUserID + "'");
                // The first matching user supplies the name; with no match, a non-empty ID is
                // shown as its own name. For example, an InputUserID of "U01" missing from the
                // table gives InputUserName "U01", and an empty ID leaves the name untouched.
                if (datarow1.Length != 0)
                {
                    item.InputUserName = datarow1[0]["UserName"].ToString().Trim();
                }
                else if (item.InputUserID != "")
                {
                    item.InputUserName = item.InputUserID;
                }
                //入库核准人
                DataRow[] datarow2 = user_table.Select("UserID='" + item.CheckUserID + "'");
                // Same lookup and fallback as for the input user, applied to the checking user.
                if (datarow2.Length != 0)
                {
                    item.CheckUserName = datarow2[0]["UserName"].ToString().Trim();
                }
                else if (item.CheckUserID != "")
                {
                    item.CheckUserName = item.CheckUserID;
                }
                //入库记账人
                DataRow[] datarow3 = user_table.Select("UserID='" + item.AccountUserID + "'");
                // Same lookup and fallback again, for the bookkeeping user.
                if (datarow3.Length != 0)
                {
                    item.AccountUserName = datarow3[0]["UserName"].ToString().Trim();
                }
                else if (item.AccountUserID != "")
                {
                    item.AccountUserName = item.AccountUserID;
                }
            }
            // The same instance passed in is returned, with its items changed in place.
            return Analysislist;
        }

        /// <summary>
        /// 导出入库单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage ExportInStore(QueryInStore request)
        {
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }

            System.IO.Stream os = null;
            String fileName = string.Empty;
            // The name carries the server's local time down to the second, so two exports in the
            // same second get the same file name.
            fileName = "InStore_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            DataTable dt = null;

            // When any rows are selected, only those record IDs are exported and the query filters
            // in the request are ignored.
            if (request.SelectedRowKeys.Count > 0)
            {
                dt = new InStoreBussiness(TR).ExportInStoreByRecordIds(request.SelectedRowKeys);
            }
            else
            {
                dt = new InStoreBussiness(TR).ExportInStore(request);
            }

            // The headers are renamed to Chinese captions for the sheet. Each source column must
            // exist in the table from both export queries, because a missing name makes the
            // Columns indexer return null and the rename throw.
            dt.Columns["IONumber"].ColumnName = "入库单号";
            dt.Columns["InputDate"].ColumnName = "入库时间";
            dt.Columns["StoreID"].ColumnName = "仓库";
            dt.Columns["VendorID"].ColumnName = "供应商编号";
            dt.Columns["Name"].ColumnName = "供应商名称";
            dt.Columns["ProductCode"].ColumnName = "产品编号";
            dt.Columns["CName"].ColumnName = "产品名称";
            dt.Columns["Color"].ColumnName = "颜色";
            dt.Columns["Qty"].ColumnName = "数量";
            dt.Columns["SourceID"].ColumnName = "原单号";
            dt.Columns["Remark"].ColumnName = "备注";
            dt.Columns["DoTypeName"].ColumnName = "入库类型";
            //拥有采购权限且非登记员可以看到单价和金额
            if (TR.authPrivilege.Contains("101005") && !TR.IsRegister)
            {
                dt.Columns["Price"].ColumnName = "单价";
                dt.Columns["SumPrice"].ColumnName = "金额";
            }
            else
            {
                dt.Columns.Remove("Price");
                dt.Columns.Remove("SumPrice");
            }
            os = Common.Excel.NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // The Excel stream is handed to StreamContent and is released with the response
            // message.
            result.Content = new StreamContent(os);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser script in a cross-origin call read the
            // header and take the file name from it.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 根据入库单号返回入库单详情列表
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetStoreIODetailByRecordId(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizStoreIODetail>> response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            // A body without a "RecordID" key makes the dictionary indexer throw
            // KeyNotFoundException.
            var result = new InStoreBussiness(TR).GetStoreIODetailByRecordId(dic["RecordID"]);
            foreach (var item in result.List)
            {
                //根据产品编号获取产品图片
                DataTable dt = new EmergencyPurchaseBussiness(TR).GetProductItemInfoByCode(item.ProductCode);
                // Each detail line costs one product lookup. The first returned row supplies the
                // product record ID, and its image URL replaces the line's value only when it is
                // non-empty.
                if (dt.Rows.Count > 0)
                {
                    item.ProductRecordID = dt.Rows[0]["RecordID"].ToString().Trim();
                    if (dt.Rows[0]["ImageUrl1"].ToString().Trim() != "")
                    {
                        item.ImageUrl1 = dt.Rows[0]["ImageUrl1"].ToString().Trim();
                    }
                }
            }
            response.Data = new DataListResponse<BizStoreIODetail>();
            // Only List is filled here; Total keeps its default value.
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询用户产品
        /// 基础资料—产品信息列表—含库存数字段
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetProductItemList(WebApi.Models.Request.PurchaseManage.QueryPurchasePlanRequest request)
        {
            ReturnResponse<DataListResponse<BizProductItem>> response = new ReturnResponse<DataListResponse<BizProductItem>>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            // The user ID, permission display flag and register flag are overwritten from the
            // server-side session, so client values for these fields have no effect. The flag
            // comes from the setting looked up by "IsCheckPermissions".
            request.UserID = TR.UserID;
            request.IsShow = new Business.Purchase.PurchasePlanBussiness(TR).FindDisplayMemberByValueMember("IsCheckPermissions");
            request.IsRegister = TR.IsRegister;
            // The Web API request is mapped onto the model query type that the business layer
            // takes.
            Model.PurchaseManage.Request.QueryPurchasePlan info = request.EntityMapper<Model.PurchaseManage.Request.QueryPurchasePlan, WebApi.Models.Request.PurchaseManage.QueryPurchasePlanRequest>();

            var result = new InStoreBussiness(TR).GetProductItemList(info);
            response.Data = new DataListResponse<BizProductItem>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 保存入库单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveInStore(Model.PostMultipleForm<SaveInStore, SaveInStoreDetail> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            // A save without a receiving store is refused before any write, with the message that
            // the store cannot be empty.
            if (string.IsNullOrEmpty(request.Data_0.StoreID))
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = "接收仓库不能为空！";
                return response.GetResponse();
            }
            // The input and update user are always the caller, whatever the client sent.
            request.Data_0.InputUserID = TR.UserID;
            request.Data_0.UpdateUserID = TR.UserID;
            // Data_0 carries the record header and Data_1 carries its detail lines; both are
            // passed in one call.
            var result = new InStoreBussiness(TR).SaveInStore(request.Data_0, request.Data_1);
            if (!result.IsSuccess)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = result.MessageData.ToString();
            }
            // On success Data keeps the default long value 0, so clients can only judge the result
            // by MessageCode.
            return response.GetResponse();
        }

        /// <summary>
        /// 入库单
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryInStoreInfo(Dictionary<string, string> dic)
        {
            ReturnResponse<BizStoreIO> response = new ReturnResponse<BizStoreIO>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            BizStoreIO sqas = new BizStoreIO();
            // An empty body returns a new, empty BizStoreIO instead of an error; a non-empty body
            // without "RecordID" throws.
            if (dic.Count > 0)
            {
                sqas = new InStoreBussiness(TR).QueryInStoreInfo(dic["RecordID"]);
            }
            response.Data = sqas;
            return response.GetResponse();
        }

        /// <summary>
        /// 入库待确认详情
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryInStoreDetail(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizStoreIODetail>> response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            DataListResponse<BizStoreIODetail> data = new DataListResponse<BizStoreIODetail>();
            // Same rule as above: an empty body gives an empty list and a body without "RecordID"
            // throws.
            if (dic.Count > 0)
            {
                data = new InStoreBussiness(TR).QueryInStoreDetail(dic["RecordID"]);
            }
            response.Data = new DataListResponse<BizStoreIODetail>();
            response.Data.List = data.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 作废入库单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CancelInStore(Model.PostMultipleForm<SaveInStore, SaveInStoreDetail> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            // Voiding needs the record number; without it nothing is changed.
            if (string.IsNullOrEmpty(request.Data_0.IONumber))
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = "入库单号不能为空！";
                return response.GetResponse();
            }
            // The client IP is read from the underlying ASP.NET context stored under
            // "MS_HttpContext". The cast only works when the API is hosted in IIS/System.Web, and
            // the IP is passed with the user ID to the void call.
            var userhostAddress = ((HttpContextWrapper)Request.Properties["MS_HttpContext"]).Request.UserHostAddress;
            var result = new InStoreBussiness(TR).CanelInStoreInfo(request.Data_0.IONumber, TR.UserID, userhostAddress);
            if (!result.IsSuccess)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 从Excle导入入库单
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult InstoreImport()
        {
            ReturnResponse<DataListResponse<BizStoreIODetail>> response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            // Non-multipart bodies are rejected with 415 before any file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // The files are read from HttpContext.Current instead of being parsed from
            // Request.Content.
            System.Web.HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                List<BizStoreIODetail> list1 = new List<BizStoreIODetail>();
                List<string> list2 = new List<string>();
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFile file = files[i];
                    var stream = file.InputStream;
                    byte[] buffer = FileHelper.StreamToBytes(stream);
                    // In each sheet, column 0 is taken as the product code, column 1 as the name
                    // and column 2 as the quantity.
                    DataTable dt = Common.Excel.NPOIHelper.ExcelToDataTable2(buffer);
                    int qty = 0;
                    foreach (DataRow dr in dt.Rows)
                    {

                        // A row is used only when it has a code and a quantity that parses as a
                        // non-negative integer. For example "12" is accepted, while "1.5", "-3" or
                        // a blank cell makes the row be skipped without any message.
                        if (dr[0].ToString().Trim() != string.Empty && dr[2].ToString().Trim() != string.Empty && int.TryParse(dr[2].ToString().Trim(), out qty) && qty >= 0)
                        {
                            //判断产品编号（导入）是否存在
                            bool result = new InStoreBussiness(TR).CheckProductCodeExists(dr[0].ToString().Trim());
                            // Unknown codes are gathered rather than stopping at once, so every
                            // row of every file is checked and all bad codes are reported
                            // together.
                            if (!result)
                            {
                                list2.Add("产品编码：" + dr[0].ToString() + " 不存在！");
                                continue;
                            }
                            // Each imported line gets a new GUID as its record ID; the lines are
                            // only returned to the client and nothing is saved here.
                            var row = new BizStoreIODetail();
                            row.RecordID = DefaultFunction.GetGuid();
                            row.IORecordID = "abc";
                            row.ProductCode = dr[0].ToString().Trim();
                            row.CName = dr[1].ToString().Trim();
                            row.Qty = qty;
                            list1.Add(row);
                        }
                    }

                }
                // A single unknown code fails the whole import, and none of the valid lines are
                // returned.
                if (list2.Count > 0)
                {
                    response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                    // The messages are joined with an escaped separator, which puts a literal
                    // backslash followed by n between them.
                    response.MessageContent = "导入失败!" + string.Join("\\n", list2.ToArray());
                    return response.GetResponse();
                }
                response.Data = new DataListResponse<BizStoreIODetail>();
                response.Data.List = list1;
                return response.GetResponse();
            }
            // Reached only when the multipart request holds no files.
            response.MessageCode = (int)ErrorCodeEnum.InvalidData;
            response.MessageContent = "导入失败，没有获取上传文件!";
            return response.GetResponse();
        }
        #endregion

        #region 核准&过账
        /// <summary>
        /// 核准
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "501105")]
        public IHttpActionResult CheckInStore(OperationtRequest<SaveInStore> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            //记录列表是否为空
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                // An empty selection returns InvalidData with no message text.
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                return response.GetResponse();
            }
            // The check state comes from the SelectedRows sent by the client. The first row that
            // already has a checking user stops the request before any record is changed.
            foreach (var item in request.SelectedRows)
            {
                if (!string.IsNullOrEmpty(item.CheckUserID))
                {
                    response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                    response.MessageContent = "单号" + item.IONumber + "已经核准！";
                    return response.GetResponse();
                }
            }
            // Only the keys are sent to the business layer, with the caller recorded as the
            // checking user.
            var result = new InStoreBussiness(TR).CheckOutStoreOperation(request.SelectedRowKeys, TR.UserID);
            if (!result.IsSuccess)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 反核准
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "501106")]
        public IHttpActionResult UNCheckInStore(OperationtRequest<SaveInStore> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            //记录列表是否为空
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                return response.GetResponse();
            }
            foreach (var item in request.SelectedRows)
            {
                // Unchecking needs every selected row to be checked already; the first row that is
                // not checked stops the whole batch.
                if (string.IsNullOrEmpty(item.CheckUserID))
                {
                    response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                    response.MessageContent = "单号" + item.IONumber + "未被核准！";
                    return response.GetResponse();
                }
            }
            // No user ID is passed for unchecking, unlike for checking.
            var result = new InStoreBussiness(TR).UnCheckOutStoreOperation(request.SelectedRowKeys);
            if (!result.IsSuccess)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 过账确认
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "501107")]
        public IHttpActionResult ComfirmPost(OperationtRequest<SaveInStore> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse TR = authBussiness.GetTokenResponse(Token());
            if (TR == null)
            {
                throw new Common.Method.TokenException("");
            }
            //记录列表是否为空
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                return response.GetResponse();
            }
            foreach (var item in request.SelectedRows)
            {
                // Posting is allowed only after checking; the first unchecked row stops the batch
                // before anything is posted.
                if (string.IsNullOrEmpty(item.CheckUserID))
                {
                    response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                    response.MessageContent = "单号" + item.IONumber + "未被核准，不能过账！";
                    return response.GetResponse();
                }
            }
            // The business call returns an integer, and only 0 is reported as failure; any other
            // value, negative ones included, counts as success.
            var result = new InStoreBussiness(TR).ComfirmInStorePost(request.SelectedRowKeys, TR.UserID);
            if (result == 0)
            {
                response.MessageCode = (int)ErrorCodeEnum.InvalidData;
                response.MessageContent = "操作失败！";
            }
            return response.GetResponse();
        }


        #endregion

    }
}
