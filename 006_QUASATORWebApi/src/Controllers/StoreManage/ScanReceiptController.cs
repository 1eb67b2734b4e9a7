/*
 * Handles scan-based warehouse receiving: it lists warehouses, looks up products by FNSKU, records
 * a scanned receipt, and lists, exports and cancels receiving notes. Every action first resolves
 * the caller's token and throws TokenException when none is found, then delegates to
 * ScanReceiptBussiness or InStoreListBussiness. The receiving note list passes through
 * AnalysisReceivingNoteList, which fills operator names from the company user table and attaches
 * each record's products. The two exports apply the same name lookup to a DataTable and stream it
 * back as an .xls attachment. Each action is gated by ModulePrivilegeAuthorize module IDs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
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
    public class ScanReceiptController : BaseController
    {
        /// <summary>
        /// 获取仓库
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5011,5035,5026")]
        [HttpPost]
        public IHttpActionResult QueryAllStore()
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            var returnResponse = new ReturnResponse<DataListResponse<SelectStoreResponse>>();
            // The business result is returned as it comes, with no name or product
            // post-processing.
            var pageview = new InStoreListBussiness(token).GetStoreList();
            returnResponse.Data = pageview;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 根据FNSKU获取产品信息
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpGet]
        public IHttpActionResult GetProductInfoByFNSKU([FromUri]string fnsku)
        {
            var returnResponse = new ReturnResponse<DataListResponse<ScanReceiptModel>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            var model = new ScanReceiptBussiness(token).GetProductInfosByFNSKU(fnsku);
            // Only Total and List are copied from the business result into a fresh
            // DataListResponse.
            returnResponse.Data = new DataListResponse<ScanReceiptModel>();
            returnResponse.Data.Total = model.Total;
            returnResponse.Data.List = model.List;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 扫描入库
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpPost]
        public IHttpActionResult ScanInStore(ScanReceiptInStoreInfo instoreInfo)
        {
            var returnResponse = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The operator ID is taken from the token, not from instoreInfo.
            var result = new ScanReceiptBussiness(token).ScanInStoreOperation(instoreInfo, token.UserID);
            // On failure the business message becomes MessageContent; on success nothing is set
            // here, so the reply keeps ReturnResponse's defaults.
            if (!result.IsSuccess)
            {
                returnResponse.MessageCode = MessageCode.Faild;
                returnResponse.MessageContent = result.MessageData.ToString();
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 获取入库单列表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpPost]
        public IHttpActionResult GetReceivingNoteList(QueryReceivingNoteRequest request)
        {
            var returnResponse = new ReturnResponse<DataListResponse<BizReceivingNoteResponseModel>>();

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The business call returns raw records; AnalysisReceivingNoteList then fills
            // AccountUserName and Products before Total and List are copied out.
            var model = new ScanReceiptBussiness(token).GetReceivingNoteList(request);
            //解析数据
            model = AnalysisReceivingNoteList(model);
            returnResponse.Data = new DataListResponse<BizReceivingNoteResponseModel>();
            returnResponse.Data.Total = model.Total;
            returnResponse.Data.List = model.List;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 解析入库单数据
        /// </summary>
        /// <param name="Analysislist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizReceivingNoteResponseModel> AnalysisReceivingNoteList(DataListResponse<BizReceivingNoteResponseModel> Analysislist)
        {
            // Resolves the token again because this method is public and may be called on its
            // own.
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The company user table is loaded once and then searched in memory for each record;
            // this InStoreListBussiness is created without a token, and the company ID is passed
            // explicitly.
            DataTable user = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            // Duplicate DetailRecordIDs are dropped so the product query receives each ID once,
            // e.g. records with IDs A, B, A give the list [A, B].
            List<string> detailIds = new List<string>();
            var list = Analysislist.List;
            foreach (var model in list)
            {
                if(!detailIds.Contains(model.DetailRecordID))
                    detailIds.Add(model.DetailRecordID);
            }
            //查询关联的产品
            List<BizReceivingNoteProduct> PList = new ScanReceiptBussiness(token).GetProductsByDetailRecordIDList(detailIds);
            foreach (var model in list)
            {
                // A matching UserID gives the trimmed UserName, e.g. a row with UserName " ops "
                // yields "ops". With no match, a non-empty AccountUserID is shown as the name
                // itself, and an empty one leaves AccountUserName unchanged.
                DataRow[] userarr = user.Select("UserID='" + model.AccountUserID + "'");
                if (userarr.Length != 0)
                    model.AccountUserName = userarr[0]["UserName"].ToString().Trim();
                else
                {
                    if(model.AccountUserID!="")
                        model.AccountUserName= model.AccountUserID;
                }
                // Products are matched on PRecordID. Records that share a DetailRecordID each get
                // their own list holding the same products, and a record with no match gets an
                // empty list.
                model.Products = PList.Where(p => p.PRecordID == model.DetailRecordID).ToList();
            }

            return Analysislist;
        }

        /// <summary>
        /// 导出入库单
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpPost]
        public HttpResponseMessage Export(QueryReceivingNoteRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataTable resultTable = new ScanReceiptBussiness(token).ExportReceivingNoteList(request);
            //获取操作员
            DataTable user = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            foreach (DataRow row in resultTable.Rows)
            {
                // The operator ID is replaced in place by the trimmed UserName; an ID with no
                // matching user stays in the column as it is.
                DataRow[] userarr = user.Select("UserID='" + row["AccountUserID"].ToString().Trim() + "'");
                if (userarr.Length != 0)
                    row["AccountUserID"] = userarr[0]["UserName"].ToString().Trim();
            }

            // This rename must follow the loop above, which reads the column by its original name;
            // the heading now labels the receiver.
            resultTable.Columns["AccountUserID"].ColumnName = "收货人";
            //导出默认为.xls格式
            var fileName = ("ReceivingNote") + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            // The file name is "ReceivingNote" followed directly by the local time as
            // yyyy-MM-dd-HH-mm-ss, so exports made in different seconds get distinct names.
            var stream = NPOIHelper.ExcelStream(resultTable, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser code making a cross-origin call read the
            // header, and with it the file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 导出入库单(根据选择)
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpPost]
        public HttpResponseMessage ExportBySelect(OperationtRequest<BizReceivingNoteResponseModel> request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The steps are the same as in Export, but the rows come from the keys the caller
            // selected rather than from a search.
            DataTable resultTable = new ScanReceiptBussiness(token).ExportReceivingNoteListBySelectList(request.SelectedRowKeys);
            //获取操作员
            DataTable user = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            foreach (DataRow row in resultTable.Rows)
            {
                DataRow[] userarr = user.Select("UserID='" + row["AccountUserID"].ToString().Trim() + "'");
                if (userarr.Length != 0)
                    row["AccountUserID"] = userarr[0]["UserName"].ToString().Trim();
            }

            resultTable.Columns["AccountUserID"].ColumnName = "收货人";
            //导出默认为.xls格式
            var fileName = ("ReceivingNote") + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            var stream = NPOIHelper.ExcelStream(resultTable, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 撤销入库
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5035")]
        [HttpPost]
        public IHttpActionResult CancelInStore(OperationtRequest<BizReceivingNoteResponseModel> request)
        {
            var returnResponse = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // An empty or missing selection fails at once, with no message and no business call.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                returnResponse.MessageCode = MessageCode.Faild;
                return returnResponse.GetResponse();
            }
            var result = new ScanReceiptBussiness(token).CancelInStoreOperation(request.SelectedRowKeys, token.UserID);
            if (!result.IsSuccess)
            {
                // This failure uses the numeric code 104 rather than MessageCode.Faild, with the
                // business message as its text; success leaves the defaults.
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = result.MessageData.ToString();
            }
            return returnResponse.GetResponse();
        }
    }
}
