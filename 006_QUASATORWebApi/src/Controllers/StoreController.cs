/*
 * Serves the store-management web API: FBA shipment lists, automatic shipment task settings and
 * logs, FBA inventory and storage-capacity lists with Excel export, FNSKU label printing to PDF,
 * label settings and custom templates, UK/Europe addresses, shipping methods and pre-shipment
 * plans. Every action first resolves the caller through authBussiness.GetTokenResponse(Token())
 * from the base controller and throws TokenException when that yields null. The token is then
 * handed to a newly built business object for the call. Data flows from the bound request model to
 * a business call, is shaped here (user-name lookup, column renames, label truncation), and leaves
 * either wrapped in ReturnResponse via GetResponse() or as a file in an HttpResponseMessage. The
 * controller declares no fields of its own, so nothing is shared between requests.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using QUASATOR.Models.StoreManage.Request;
using QUASATOR.Models.StoreManage.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using QUASATOR.Business;
using System.Data;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Relies on authBussiness and Token() supplied by BaseController; every action below uses both
    /// before doing any work, and each ModulePrivilegeAuthorize attribute names the module code the
    /// caller must hold.
    /// </summary>
    public class StoreController : BaseController
    {
        /// <summary>
        /// 获取fba发货列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501701")]
        [HttpPost]
        public IHttpActionResult QueryFBAShipmentList(FBAShipmentRequest request)
        {
            // The business query's Total and List are copied unchanged into the DataListResponse,
            // so all filtering and paging rules for shipments live in
            // FBAShipment.QueryFBAShipmentList.
            var data = new ReturnResponse<DataListResponse<FBAShipmentResponse>>();
            // A null token response aborts the request with TokenException before any business
            // object is created; the same guard opens every action in this controller.
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            var queryResponse = new Business.StoreManage.FBAShipment(token).QueryFBAShipmentList(request);
            data.Data = new DataListResponse<FBAShipmentResponse>();
            data.Data.Total = queryResponse.Total;
            data.Data.List = queryResponse.List;

            return data.GetResponse();
        }

        /// <summary>
        /// 获取自动建库刊登设置列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502701")]
        [HttpPost]
        public IHttpActionResult QueryAutoCreateFBAShipmentList(AutoCreateFBAShipmentRequest request)
        {
            var data = new ReturnResponse<DataListResponse<AutoCreateFBAShipmentResponse>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // A missing or empty SellerIDList is answered with Sysexception and a message, Data
            // stays unset, and the business query is not run at all.
            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "店铺不能为空!";
            }
            else
            {
                var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).QueryAutoCreateFBAShipmentList(request);
                // The company's user dictionary maps user IDs to display names; it is loaded even
                // when the query returns no rows.
                var createUserIDDic = new Business.SystemBussiness().GetUserListByCompanyID(token.CompanyID);
                if (queryResponse.List != null && queryResponse.List.Count > 0)
                {
                    foreach (var row in queryResponse.List)
                    {
                        // Each CreateUserID is swapped for its display name; an ID that has no
                        // entry in the dictionary is left as the raw ID, so the column may mix
                        // names and IDs.
                        row.CreateUserID = createUserIDDic.ContainsKey(row.CreateUserID) ? createUserIDDic[row.CreateUserID] : row.CreateUserID;
                    }
                }
 
                data.Data = new DataListResponse<AutoCreateFBAShipmentResponse>();
                data.Data.Total = queryResponse.Total;
                data.Data.List = queryResponse.List;
            }
          
            return data.GetResponse();
        }


        /// <summary>
        /// 获取自动建库刊登设置详情列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502701")]
        [HttpPost]
        public IHttpActionResult QueryAutoCreateFBAShipmentDetailList(AutoCreateFBAShipmentRequest request)
        {
            var data = new ReturnResponse<DataListResponse<AutoCreateFBAShipmentDetailResponse>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Only request.ID is used; the other filter fields of AutoCreateFBAShipmentRequest are
            // ignored, and the SellerIDList check of the list endpoint does not apply here.
            var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).QueryAutoCreateFBAShipmentDetailList(request.ID);
            data.Data = new DataListResponse<AutoCreateFBAShipmentDetailResponse>();
            data.Data.Total = queryResponse.Total;
            data.Data.List = queryResponse.List;

            return data.GetResponse();
        }

        /// <summary>
        /// 获取自动建库任务日志列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502701")]
        [HttpPost]
        public IHttpActionResult QueryAutoCreateFBAShipmentLog(AutoCreateFBAShipmentLogRequest request)
        {
            var data = new ReturnResponse<DataListResponse<AutoCreateFBAShipmentLogResponse>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // The whole log request goes to the business layer, and its Total and List are
            // returned as they come.
            var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).QueryAutoCreateFBAShipmentLog(request);
            data.Data = new DataListResponse<AutoCreateFBAShipmentLogResponse>();
            data.Data.Total = queryResponse.Total;
            data.Data.List = queryResponse.List;

            return data.GetResponse();
        }

        /// <summary>
        /// 设置自动建库刊登设置列表状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502702")]
        [HttpPost]
        public IHttpActionResult SetFBAShipmentTaskState(SetFBAShipmentTaskStateRequest request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // The acting user's ID is taken from the token, not from the client, and it is also
            // written into the log text below; e.g. user "u01" starting a task yields Content "u01
            // 启动任务成功".
            request.UserID = token.UserID;
            // CommandName is upper-cased, so "start", "Start" and "START" all match; a command
            // other than START, STOP or DELETE leaves RunState, TargetState and Content as the
            // client sent them, and a null CommandName throws NullReferenceException at ToUpper.
            switch (request.CommandName.ToUpper())
            {
                case "START":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Run;
                    request.TargetState = TargetState.Run;
                    request.Content = request.UserID + " 启动任务成功";
                    break;
                case "STOP":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Stop;
                    request.TargetState = TargetState.Stop;
                    request.Content = request.UserID + " 暂停任务成功";
                    break;
                case "DELETE":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Delete;
                    request.TargetState = TargetState.Delete;
                    request.Content = request.UserID + " 删除任务成功";
                    break;                
            }

            // SetFBAShipmentTaskState returns a count; any value above zero is reported as
            // Success, zero or less as Sysexception with a fixed message.
            var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).SetFBAShipmentTaskState(request);
            if (queryResponse > 0)
            {
                data.MessageCode = (int)ApiResultMessage.Success;
            }
            else
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "状态设置失败!";
            }

            return data.GetResponse();
        }

        /// <summary>
        /// 批量设置自动建库刊登设置列表状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502702")]
        [HttpPost]
        public IHttpActionResult BatchSetFBAShipmentTaskState(SetFBAShipmentTaskStateRequest request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            request.UserID = token.UserID;

            // Same command mapping as the single-task action, applied once before the loop, so
            // every ID in the batch receives the same states and log text.
            switch (request.CommandName.ToUpper())
            {
                case "START":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Run;
                    request.TargetState = TargetState.Run;
                    request.Content = request.UserID + " 启动任务成功";
                    break;
                case "STOP":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Stop;
                    request.TargetState = TargetState.Stop;
                    request.Content = request.UserID + " 暂停任务成功";
                    break;
                case "DELETE":
                    request.RunState = QUASATOR.Models.StoreManage.Request.RunState.Delete;
                    request.TargetState = TargetState.Delete;
                    request.Content = request.UserID + " 删除任务成功";
                    break;
            }
            // The one request object is reused: its ID is overwritten on each pass and a new
            // business object is built per ID. An empty list_ID makes no calls and still reports
            // success; a null list_ID throws at the foreach.
            foreach (var ID in request.list_ID)
            {
                request.ID = ID;
                var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).SetFBAShipmentTaskState(request);
            }
            // Success is set after the loop; the counts returned for the individual IDs do not
            // affect the response.
            data.MessageCode = (int)ApiResultMessage.Success;
            return data.GetResponse();
        }

        /// <summary>
        /// 获取自动建库刊登设置详细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502702")]
        [HttpPost]
        public IHttpActionResult QueryAutoCreateFBAShipmentInfo(AutoCreateFBAShipmentRequest request)
        {
            var data = new ReturnResponse<AutoCreateFBAShipmentResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).QueryAutoCreateFBAShipmentInfo(request.ID);
            // WeChatUserID is held as a comma-separated string; splitting with RemoveEmptyEntries
            // turns "a,,b," into the list ["a", "b"] that the client receives in
            // WeChatUserIDArray.
            queryResponse.WeChatUserIDArray = queryResponse.WeChatUserID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            data.Data = queryResponse;

            return data.GetResponse();
        }

        /// <summary>
        /// 自动建库刊登设置更新
        /// </summary>
        /// <param name="autoCreateFBAShipmentResponse"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "502702")]
        [HttpPost]
        public IHttpActionResult UpdateAutoCreateFBAShipmentInfo(AutoCreateFBAShipmentResponse autoCreateFBAShipmentResponse)
        {
            var data = new ReturnResponse<BaseResponse>();
            // The code 10001 stays in place for every validation failure below and is replaced
            // with Success only when the update reports at least one changed row.
            data.MessageCode = 10001;
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
                throw new TokenException("");

            // Newline, carriage return, '|' and the full-width comma are all turned into ',' so
            // that pasted lists in any of these forms split alike; e.g. "ABCD\r\nEFGH|IJKL"
            // becomes "ABCD,,EFGH,IJKL".
            autoCreateFBAShipmentResponse.SetTargetStore = autoCreateFBAShipmentResponse.SetTargetStore.Replace('\n', ',').Replace('\r', ',').Replace('|', ',').Replace('，', ',');
            // RemoveEmptyEntries drops the blanks left by doubled separators, so the example above
            // yields three codes: ABCD, EFGH and IJKL; the normalised string is also what gets
            // saved.
            var arrSetTargetStore = autoCreateFBAShipmentResponse.SetTargetStore.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in arrSetTargetStore)
            {
                // Each warehouse code must be exactly four characters; the first code of any other
                // length returns at once with that code named in the message, before the count
                // checks run.
                if (item.Length != 4)
                {
                    data.MessageContent = $"仓库 {item} 的格式不正确";
                    return data.GetResponse();
                }
            }
            // Only the first failing check is reported, in this order: no codes, more than 100
            // codes, more than five WeChat recipients, a hit count above the number of codes, and
            // a task name found by IsExistsFBAShipmentTaskName, which receives the task's own ID
            // as well. E.g. SetTargetStoreCount 4 with three codes fails the fourth check.
            if (arrSetTargetStore.Length == 0)
            {
                data.MessageContent = $"命中仓库格式不正确";
            }
            else if (arrSetTargetStore.Length > 100)
            {
                data.MessageContent = $"命中仓库不可超过100个";
            }
            else if (autoCreateFBAShipmentResponse.WeChatUserIDArray.Count > 5)
            {
                data.MessageContent = $"微信提醒不可超过五人";
            }
            else if (autoCreateFBAShipmentResponse.SetTargetStoreCount > arrSetTargetStore.Length)
            {
                data.MessageContent = $"命中数量不能大于命中仓库数量";
            }
            else if (new Business.StoreManage.AutoCreateFBAShipment(token).IsExistsFBAShipmentTaskName(autoCreateFBAShipmentResponse.TaskName, autoCreateFBAShipmentResponse.ID))
            {
                data.MessageContent = $"任务名称已存在,请修改任务名称";
            }
            else
            {
                // The update runs only after every check has passed; a positive count gives
                // Success and "更新成功!", anything else keeps 10001 with "更新失败!".
                var queryResponse = new Business.StoreManage.AutoCreateFBAShipment(token).UpdateAutoCreateFBAShipmentInfo(autoCreateFBAShipmentResponse);
                if (queryResponse > 0)
                {
                    data.MessageCode = (int)ApiResultMessage.Success;
                    data.MessageContent = "更新成功!";
                }
                else
                {
                    data.MessageContent = "更新失败!";
                }
            }
    

            return data.GetResponse();
        }

        /// <summary>
        /// 获取fba库存列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAInventoryList(FBAInventoryRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAInventoryResponse>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "店铺不能为空!";
            }
            else
            {
                // IsExcel is false for this on-screen list and true in ExportFBAInventoryList;
                // both call the same QueryFBAInventoryList, so the flag is the only difference the
                // business layer sees between the two.
                request.IsExcel = false;
                var queryResponse = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryList(request);
                data.Data = new DataListResponse<FBAInventoryResponse>();
                data.Data.Total = queryResponse.Total;
                data.Data.List = queryResponse.List;
            }

            return data.GetResponse();
        }

        /// <summary>
        /// 获取fba库存最近更新时间
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAInventoryListLastUpdate(FBAInventoryRequest request)
        {
            var data = new ReturnResponse<string>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Unlike the list endpoint this one takes a single SellerID, and a value that
            // StringHelper.IsNull rejects returns Sysexception without querying.
            if (StringHelper.IsNull(request.SellerID))
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "店铺不能为空!";
            }
            else
            {
                // The business result is a plain string and is placed directly in Data.
                var queryResponse = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryListLastUpdate(request);
                data.Data = queryResponse;
            }

            return data.GetResponse();
        }

        /// <summary>
        /// 导出fba库存列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public HttpResponseMessage ExportFBAInventoryList(FBAInventoryRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            System.IO.Stream stream = null;

            // 文件名称
            string filename = string.Empty;
            // The download name is a folder-style prefix plus a yyyyMMddHHmmssfff stamp, 17 digits
            // down to the millisecond; ".xls" is appended when the header is set.
            filename = "FBAInventoryList/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            //获取数据
            DataTable dt = null;

            // The export asks for the same list with IsExcel set to true and keeps only List,
            // discarding Total.
            request.IsExcel = true;
            var responseData = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryList(request).List;
            // ToDataTable builds one column per response property; every rename and removal below
            // addresses those names exactly, so if a property of FBAInventoryResponse is renamed,
            // the column indexer returns null and the rename throws, and Remove throws
            // ArgumentException for a name it cannot find.
            dt = responseData.ToDataTable();
            // The renames turn property names into sheet headers, mixing English report terms with
            // Chinese labels; any column not renamed keeps its property name as its header.
            dt.Columns["asin"].ColumnName = "ASIN";
            dt.Columns["Sku"].ColumnName = "MerchantSku";
            dt.Columns["SellerID"].ColumnName = "店铺";
            dt.Columns["fnsku"].ColumnName = "FnSKU";
            dt.Columns["productName"].ColumnName = "标题";
            dt.Columns["ProductCode"].ColumnName = "产品编号";
            dt.Columns["afnInboundWorkingQuantity"].ColumnName = "Working";
            dt.Columns["afnInboundShippedQuantity"].ColumnName = "Inbound";
            dt.Columns["afnFulfillableQuantity"].ColumnName = "Fulfillable";
            dt.Columns["StoreQty"].ColumnName = "本地库存";
            dt.Columns["PurOnroad"].ColumnName = "采购在途";
            dt.Columns["SoldQty"].ColumnName = "30天销量";
            dt.Columns["afnUnsellableQuantity"].ColumnName = "Unfulfillable";
            dt.Columns["afnReservedQuantity"].ColumnName = "Reserved";
            dt.Columns["afnInboundReceivingQuantity"].ColumnName = "Receiving";
            dt.Columns["AllotQty"].ColumnName = "调拨在途";
            dt.Columns["invage0to90days"].ColumnName = "3个月库龄";
            dt.Columns["invage91to180days"].ColumnName = "3到6个月库龄";
            dt.Columns["invage181to270days"].ColumnName = "6到9个月库龄";
            dt.Columns["invage271to365days"].ColumnName = "9到12个月库龄";
            dt.Columns["invage365plusdays"].ColumnName = "12个月以上库龄";
            dt.Columns["Lister"].ColumnName = "业务员";
            dt.Columns["FBARoadQty"].ColumnName = "实际在途";

            // ID, SmallImageUrl and afnTotalQuantity are removed so they do not reach the sheet.
            dt.Columns.Remove("ID");
            dt.Columns.Remove("SmallImageUrl");
            dt.Columns.Remove("afnTotalQuantity");

            // 把DataTable数据生成Excel（插入图片）
            stream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            // A null stream from NPOIHelper is answered with 204 No Content and no body.
            if (stream == null)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            // The body is served as application/vnd.ms-excel with an attachment disposition;
            // Access-Control-Expose-Headers lets browser scripts from another origin read
            // Content-Disposition and with it the filename.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            // FileName is a property of the disposition object, so it can only be set after that
            // object is assigned on the line above.
            result.Content.Headers.ContentDisposition.FileName = filename + ".xls";
            return result;
        }

        /// <summary>
        /// 获取fba库存仓储信息列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAInventoryCapacityList(PageBaseModelRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAInventoryCapacityResponse>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "店铺不能为空!";
            }
            else
            {
                // The second argument is false for this on-screen list and true in
                // ExportFBAInventoryCapacityList, which shares the same business query.
                var queryResponse = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryCapacityList(request, false);
                data.Data = new DataListResponse<FBAInventoryCapacityResponse>();
                data.Data.Total = queryResponse.Total;
                data.Data.List = queryResponse.List;
            }

            return data.GetResponse();
        }

        /// <summary>
        /// 导出fba库存仓储信息列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public HttpResponseMessage ExportFBAInventoryCapacityList(PageBaseModelRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            System.IO.Stream stream = null;

            // 文件名称
            string filename = string.Empty;
            filename = "FBAInventoryCapacity/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            //获取数据
            DataTable dt = null;

            // Unlike the list endpoint, the export runs without checking SellerIDList and keeps
            // only the rows, discarding Total.
            var responseData = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryCapacityList(request, true).List;
            dt = responseData.ToDataTable();
            // Removed are the record identifiers and file fields, the performance status and KPI
            // index pairs, and the quantity and volume figures without the ltl prefix; the
            // ltl-prefixed versions are kept and renamed below.
            dt.Columns.Remove("ID");
            dt.Columns.Remove("SynDate");
            dt.Columns.Remove("UpdatedStorageMonitor");
            dt.Columns.Remove("FileUrl");

            dt.Columns.Remove("ExcessInventoryPerformanceStatus");
            dt.Columns.Remove("ExcessInventoryKpiIndicatorIndex");
            dt.Columns.Remove("SellThroughPerformanceStatus");
            dt.Columns.Remove("SellThroughKpiIndicatorIndex");
            dt.Columns.Remove("StrandedInventoryPerformanceStatus");
            dt.Columns.Remove("StrandedInventoryKpiIndicatorIndex");
            dt.Columns.Remove("InstockInventoryPerformanceStatus");
            dt.Columns.Remove("InstockInventoryKpiIndicatorIndex");

            dt.Columns.Remove("NextLimitValue");
            dt.Columns.Remove("QuantityUtilizationValue");
            dt.Columns.Remove("QuantityLimitValue");
            dt.Columns.Remove("UtilizationValue");
            dt.Columns.Remove("LimitValue");

            dt.Columns.Remove("BulkyGoodsQty");
            dt.Columns.Remove("BulkyGoodsQtyLimit");
            dt.Columns.Remove("BulkyGoodsVol");
            dt.Columns.Remove("BulkyGoodsVolLimit");

            dt.Columns.Remove("ApparelQty");
            dt.Columns.Remove("ApparelQtyLimit");
            dt.Columns.Remove("ApparelVol");
            dt.Columns.Remove("ApparelVolLimit");

            dt.Columns.Remove("FootwearQty");
            dt.Columns.Remove("FootwearQtyLimit");
            dt.Columns.Remove("FootwearVol");
            dt.Columns.Remove("FootwearVolLimit");

            // The renames give Chinese headers; each of the four storage groups (standard size,
            // bulky goods, apparel, footwear) gets current, maximum and remaining values for both
            // quantity and volume.
            dt.Columns["SellerID"].ColumnName = "店铺";
            dt.Columns["InputDate"].ColumnName = "同步时间";
            dt.Columns["InventoryPerformance"].ColumnName = "库存绩效";
            dt.Columns["ReduceExcessInventory"].ColumnName = "冗余库存";
            dt.Columns["ImproveSellThrough"].ColumnName = "售出率";
            dt.Columns["FixListings"].ColumnName = "非在售库存";
            dt.Columns["RestockToday"].ColumnName = "有存货库存";

            dt.Columns["ltlQuantityUtilizationValue"].ColumnName = "标准尺寸仓储当前数量";
            dt.Columns["ltlQuantityLimitValue"].ColumnName = "标准尺寸仓储最大数量";
            dt.Columns["ltlUtilizationValue"].ColumnName = "标准尺寸仓储当前体积";
            dt.Columns["ltlLimitValue"].ColumnName = "标准尺寸仓储最大体积";
            dt.Columns["ltlQuantityQtyRemaining"].ColumnName = "标准尺寸仓储剩余数量";
            dt.Columns["ltlQuantityVolRemaining"].ColumnName = "标准尺寸仓储剩余体积";

            dt.Columns["ltlBulkyGoodsQty"].ColumnName = "大件商品仓储当前数量";
            dt.Columns["ltlBulkyGoodsQtyLimit"].ColumnName = "大件商品仓储最大数量";
            dt.Columns["ltlBulkyGoodsVol"].ColumnName = "大件商品仓储当前体积";
            dt.Columns["ltlBulkyGoodsVolLimit"].ColumnName = "大件商品仓储最大体积";
            dt.Columns["ltlBulkyGoodsQtyRemaining"].ColumnName = "大件商品仓储剩余数量";
            dt.Columns["ltlBulkyGoodsVolRemaining"].ColumnName = "大件商品仓储剩余体积";

            dt.Columns["ltlApparelQty"].ColumnName = "服装仓储当前数量";
            dt.Columns["ltlApparelQtyLimit"].ColumnName = "服装仓储最大数量";
            dt.Columns["ltlApparelVol"].ColumnName = "服装仓储当前体积";
            dt.Columns["ltlApparelVolLimit"].ColumnName = "服装仓储最大体积";
            dt.Columns["ltlApparelQtyRemaining"].ColumnName = "服装仓储剩余数量";
            dt.Columns["ltlApparelVolRemaining"].ColumnName = "服装仓储剩余体积";

            dt.Columns["ltlFootwearQty"].ColumnName = "鞋靴仓储当前数量";
            dt.Columns["ltlFootwearQtyLimit"].ColumnName = "鞋靴仓储最大数量";
            dt.Columns["ltlFootwearVol"].ColumnName = "鞋靴仓储当前体积";
            dt.Columns["ltlFootwearVolLimit"].ColumnName = "鞋靴仓储最大体积";
            dt.Columns["ltlFootwearQtyRemaining"].ColumnName = "鞋靴仓储剩余数量";
            dt.Columns["ltlFootwearVolRemaining"].ColumnName = "鞋靴仓储剩余体积";

            //排序
            dt.Columns["同步时间"].SetOrdinal(0);
            // Together with the call above, SetOrdinal runs from position 0 upward, so each call
            // moves one more column into place without disturbing those already placed. The sheet
            // ends up with sync time, store, the five performance figures, then for each group
            // quantity current, maximum, remaining followed by volume current, maximum, remaining;
            // any column not listed lands after position 30.
            dt.Columns["店铺"].SetOrdinal(1);
            dt.Columns["库存绩效"].SetOrdinal(2);
            dt.Columns["冗余库存"].SetOrdinal(3);
            dt.Columns["售出率"].SetOrdinal(4);
            dt.Columns["非在售库存"].SetOrdinal(5);
            dt.Columns["有存货库存"].SetOrdinal(6);
            dt.Columns["标准尺寸仓储当前数量"].SetOrdinal(7);
            dt.Columns["标准尺寸仓储最大数量"].SetOrdinal(8);
            dt.Columns["标准尺寸仓储剩余数量"].SetOrdinal(9);
            dt.Columns["标准尺寸仓储当前体积"].SetOrdinal(10);
            dt.Columns["标准尺寸仓储最大体积"].SetOrdinal(11);
            dt.Columns["标准尺寸仓储剩余体积"].SetOrdinal(12);
            dt.Columns["大件商品仓储当前数量"].SetOrdinal(13);
            dt.Columns["大件商品仓储最大数量"].SetOrdinal(14);
            dt.Columns["大件商品仓储剩余数量"].SetOrdinal(15);
            dt.Columns["大件商品仓储当前体积"].SetOrdinal(16);
            dt.Columns["大件商品仓储最大体积"].SetOrdinal(17);
            dt.Columns["大件商品仓储剩余体积"].SetOrdinal(18);
            dt.Columns["服装仓储当前数量"].SetOrdinal(19);
            dt.Columns["服装仓储最大数量"].SetOrdinal(20);
            dt.Columns["服装仓储剩余数量"].SetOrdinal(21);
            dt.Columns["服装仓储当前体积"].SetOrdinal(22);
            dt.Columns["服装仓储最大体积"].SetOrdinal(23);
            dt.Columns["服装仓储剩余体积"].SetOrdinal(24);
            dt.Columns["鞋靴仓储当前数量"].SetOrdinal(25);
            dt.Columns["鞋靴仓储最大数量"].SetOrdinal(26);
            dt.Columns["鞋靴仓储剩余数量"].SetOrdinal(27);
            dt.Columns["鞋靴仓储当前体积"].SetOrdinal(28);
            dt.Columns["鞋靴仓储最大体积"].SetOrdinal(29);
            dt.Columns["鞋靴仓储剩余体积"].SetOrdinal(30);

            // 把DataTable数据生成Excel（插入图片）
            stream = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            // As in the inventory export, a null stream gives 204 and a stream gives an .xls
            // attachment with the exposed Content-Disposition header.
            if (stream == null)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = filename + ".xls";
            return result;
        }

        /// <summary>
        /// FBA 打印标签
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public HttpResponseMessage FBAPrintLabel(FBAPrintLabelRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            //pdf返回类型
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);

            // 文件名称
            string filename = "FBAPrintLabel/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            // An empty or missing list returns 204 before any data is read; the PDF headers at the
            // end of the method are reached only after a report has been generated.
            if (request.list_FBAPrintLabelCount == null || request.list_FBAPrintLabelCount.Count == 0)
            {
                result.StatusCode = System.Net.HttpStatusCode.NoContent;
                return result;
            }
            else
            {
                // The requested IDs drive the inventory rows to print and the product data joined
                // through those inventory IDs; the label settings are read once for the whole
                // batch.
                var list_FBARecordID = request.list_FBAPrintLabelCount.Select(o => o.ID).ToArray();

                //获取数据

                var FBAInventoryDataTable = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryListByID(list_FBARecordID);//需要打印的标签的明细信息

                var FBALabelPrintSetting = new Business.StoreManage.FBAInventory(token).GetFBALabelPrintSettingInfo();

                var ProductDataTable = new Business.StoreManage.FBAInventory(token).GetProductInfoByFBAInventoryID(list_FBARecordID);

                DataSet ds = new DataSet();

                //根据frx文件里的Dataset Name  来指定表格名称

                DataTable dt = new DataTable();
                // The column names added below must stay in step with the fields the templates
                // reference, fixed and custom alike, and each row added further down follows this
                // column order.
                dt.TableName = "View";
                ds.Tables.Add(dt);

                // Qty is typed int so the template receives a number; columns added without a type
                // default to string.
                dt.Columns.Add("Qty", typeof(int));
                dt.Columns.Add("FNSKU", typeof(string));
                dt.Columns.Add("productName", typeof(string));
                dt.Columns.Add("condition", typeof(string));
                dt.Columns.Add("MadeBy");
                dt.Columns.Add("SKU");
                dt.Columns.Add("NewSellerID");

                dt.Columns.Add("ProductCode");
                dt.Columns.Add("productCName");

                dt.Columns.Add("AddressUK");
                dt.Columns.Add("AddressE");

                dt.Columns.Add("Specs");
                dt.Columns.Add("ProductUse");
                dt.Columns.Add("CustomsTitleEN");
                dt.Columns.Add("Specs2");
                dt.Columns.Add("ProductUse2");
                dt.Columns.Add("CustomsTitleEN2");

                //将获取的数据赋值到table中

                foreach (DataRow row in FBAInventoryDataTable.Rows)
                {
                    // Each inventory row becomes one label row; its ID is trimmed so it can be
                    // compared with the IDs in list_FBAPrintLabelCount.
                    var _ID = row["ID"].ToString().Trim();
                    var _SKU = row["SKU"].ToString().Trim();
                    var _FNSKU = row["fnsku"].ToString().Trim();
                    var _ProductName = row["productName"].ToString().Trim();
                    var _NewSellerID = row["SellerID"].ToString().Trim();
                    var _Condition = row["condition"].ToString().Trim();

                    var _AddressUK = row["AddressUK"].ToString().Trim();
                    var _AddressE = row["AddressE"].ToString().Trim();

                    var _ProductCode = "";
                    var _ProductCName = "";

                    var _MadeBy = "";
                    var _Specs = "";
                    var _ProductUse = "";
                    var _CustomsTitleEN = "";

                    var _Specs2 = "";
                    var _ProductUse2 = "";
                    var _CustomsTitleEN2 = "";

                    // One label per row by default; only for PrintType FBAPrePlan is the count
                    // taken from the PrintCount of the requested entry with the same ID.
                    var qty = 1;

                    if (request.PrintType == QUASATOR.Models.StoreManage.Request.PrintType.FBAPrePlan)
                    {
                        qty = request.list_FBAPrintLabelCount.Where(o => o.ID == _ID).FirstOrDefault().PrintCount;
                    }

                    // The SKU is placed inside a DataTable filter literal, so single quotes are
                    // doubled to stay within it; e.g. SKU "A'B" becomes the filter SKU='A''B'.
                    // Only the first matching product row is used.
                    var ProductItem = ProductDataTable.Select("SKU='" + _SKU.Replace("'", "''") + "'");

                    if (ProductItem != null && ProductItem.Length > 0)
                    {
                        // When no product row matches, product code, name, specs, use and customs
                        // title all stay empty strings.
                        _ProductCode = ProductItem[0]["ProductCode"].ToString().Trim();
                        _ProductCName = ProductItem[0]["EName"].ToString().Trim();
                        _Specs = ProductItem[0]["Specs"].ToString().Trim();
                        _ProductUse = ProductItem[0]["ProductUse"].ToString().Trim();
                        _CustomsTitleEN = ProductItem[0]["CustomsTitleEN"].ToString().Trim();

                        //英文不再进行汉译英，直接也使用英文内容
                        _Specs2 = _Specs;
                        // The "2" fields start as copies of the first set; only the translation
                        // branch below makes them differ, so templates can print two renderings of
                        // the same text.
                        _ProductUse2 = _ProductUse;
                        _CustomsTitleEN2 = _CustomsTitleEN;
                    }

                    //根据打印设置判断打印在不同的字段上
                    if (FBALabelPrintSetting.IsPrintSKUOrProductCode && FBALabelPrintSetting.PrintNameType.ToLower() == "productcode")
                    {
                        // With SKU-or-code printing on and PrintNameType "productcode" (compared
                        // case-insensitively), the product code replaces the SKU; with the option
                        // off the SKU line is blanked; any other PrintNameType keeps the SKU.
                        _SKU = _ProductCode;
                    }
                    else if (!FBALabelPrintSetting.IsPrintSKUOrProductCode)
                    {
                        _SKU = "";
                    }

                    // The maker name is used only when the option is on and the configured name is
                    // not empty.
                    if (FBALabelPrintSetting.IsPrintMadeBy && StringHelper.IsNotNull(FBALabelPrintSetting.MadeByName))
                    {
                        _MadeBy = FBALabelPrintSetting.MadeByName;
                    }

                    if (!FBALabelPrintSetting.IsPrintTitle)
                    {
                        // With titles turned off the product name is blanked, so the length check
                        // below has nothing to shorten.
                        _ProductName = "";
                    }

                    //超出最大长度，显示省略号
                    if (_SKU.Length > 26)
                    {
                        // Text longer than 26 characters keeps the first 13 and last 10 around
                        // "...", exactly 26; e.g. a 30-character SKU loses 7 characters from the
                        // middle.
                        _SKU = _SKU.Substring(0, 13) + "..." + _SKU.Substring(_SKU.Length - 10);
                    }

                    if (FBALabelPrintSetting.IsPrintStoreName)
                    {
                        // Because the SKU is at most 26 characters at this point, _count is at
                        // least 10, so SKU plus store name fit 36 characters before the
                        // parentheses are added.
                        var _count = 36 - _SKU.Length;

                        if (_NewSellerID.Length > _count)
                        {
                            // A store name longer than the room left is cut to _count - 3
                            // characters plus "...", exactly _count long; e.g. with a 26-character
                            // SKU, _count is 10 and "ABCDEFGHIJKL" becomes "ABCDEFG...", printed
                            // as "(ABCDEFG...)".
                            _NewSellerID = _NewSellerID.Substring(0, _count - 3) + "...";
                        }

                        _NewSellerID = "(" + _NewSellerID + ")";
                    }
                    else
                    {
                        _NewSellerID = "";
                    }

                    // The store part is appended to the SKU text and also kept alone in
                    // NewSellerID, so a template can show either; with the store name off, both
                    // carry nothing extra.
                    _SKU = _SKU + _NewSellerID;

                    //超出最大长度，显示省略号
                    if (_ProductName.Length > 39)
                    {
                        // Titles over 39 characters keep the first 18 and last 18 around "...",
                        // which gives exactly 39.
                        _ProductName = _ProductName.Substring(0, 18) + "..." + _ProductName.Substring(_ProductName.Length - 18);
                    }

                    //添加状态
                    if (StringHelper.IsNull(_Condition))
                    {
                        // A condition that StringHelper.IsNull rejects is printed as "New".
                        _Condition = "New";
                    }

                    //翻译-->只针对特定公司
                    if (new List<int> { 1, 14064 }.Contains(token.CompanyID) && request.PageType.ToUpper() == "100X50")
                    {
                        // This branch runs only for company IDs 1 and 14064 on the 100X50 page
                        // (PageType compared upper-cased), the same page
                        // QueryFBAInventoryPrintButton offers only to those companies.
                        var sourceData = new List<string> { _Specs, _ProductUse, _CustomsTitleEN };
                        // The first pass sends the primary specs, use and customs title with
                        // FromType.en; each non-empty field is replaced by the dst of the result
                        // whose src equals it, so First throws if the result holds no entry for a
                        // non-empty source.
                        var translateResult = TranslationHelper.LanguageTranslationList(sourceData, FromType.en);
                        if (translateResult != null)
                        {
                            if (StringHelper.IsNotNull(_Specs))
                            {
                                _Specs = translateResult.First(o => o.src == _Specs).dst;
                            }
                            if (StringHelper.IsNotNull(_ProductUse))
                            {
                                _ProductUse = translateResult.First(o => o.src == _ProductUse).dst;
                            }
                            if (StringHelper.IsNotNull(_CustomsTitleEN))
                            {
                                _CustomsTitleEN = translateResult.First(o => o.src == _CustomsTitleEN).dst;
                            }

                            // Both lists are emptied before the variables are reused for the
                            // second pass.
                            sourceData.Clear();
                            translateResult.Clear();

                            sourceData = new List<string> { _Specs2, _ProductUse2, _CustomsTitleEN2 };
                            // The second pass sends the "2" copies with FromType.zh and replaces
                            // each non-empty one the same way, so after both passes the first set
                            // and the "2" set hold the results of the two directions.
                            translateResult = TranslationHelper.LanguageTranslationList(sourceData, FromType.zh);
                            if (StringHelper.IsNotNull(_Specs2))
                            {
                                _Specs2 = translateResult.First(o => o.src == _Specs2).dst;
                            }
                            if (StringHelper.IsNotNull(_ProductUse2))
                            {
                                _ProductUse2 = translateResult.First(o => o.src == _ProductUse2).dst;
                            }
                            if (StringHelper.IsNotNull(_CustomsTitleEN2))
                            {
                                _CustomsTitleEN2 = translateResult.First(o => o.src == _CustomsTitleEN2).dst;
                            }
                        }
                    }

                    // Values are added by position and must match the seventeen columns declared
                    // above, in the same order.
                    dt.Rows.Add(qty, _FNSKU, _ProductName, _Condition, _MadeBy, _SKU, _NewSellerID,
                    _ProductCode, _ProductCName, _AddressUK, _AddressE, _Specs, _ProductUse, _CustomsTitleEN, _Specs2, _ProductUse2, _CustomsTitleEN2);
                }

                // FastReport fills the loaded template with the DataSet and the prepared pages are
                // exported as one PDF.
                FastReport.Report report = new FastReport.Report();

                if (request.TemplateType == QUASATOR.Models.StoreManage.Request.TemplateType.Custom)
                {
                    // For a custom template PageType carries the template's RecordID, as set by
                    // the print buttons, and the stored FRX text is loaded from a UTF-8 memory
                    // stream.
                    var template = new Business.StoreManage.FBAInventory(token).GetFBAFNSKULabelTemplateByRecordID(request.PageType);
                    var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(template.ContentData));
                    report.Load(stream);
                }
                else
                {
                    // Fixed templates are files named FNSKULabel_{PageType}.frx in the site's
                    // label template folder; e.g. PageType "40X30" loads FNSKULabel_40X30.frx.
                    string templateFolder = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/StoreManage/Lable/"));
                    string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(templateFolder, "FNSKULabel_" + request.PageType + ".frx"));
                    // The resolved file must sit directly in that folder; a PageType containing a
                    // path separator resolves to another directory, and the request then gets 204
                    // instead of loading a file.
                    if (!string.Equals(System.IO.Path.GetDirectoryName(path), templateFolder.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                    {
                        result.StatusCode = System.Net.HttpStatusCode.NoContent;
                        return result;
                    }
                    report.Load(path);
                }

                // The data must be registered before Prepare, which builds the pages from it;
                // Export then writes those prepared pages.
                report.RegisterData(ds);
                report.Prepare();

                FastReport.Export.Pdf.PDFExport pdf = new FastReport.Export.Pdf.PDFExport();
                System.IO.Stream ms = new System.IO.MemoryStream();
                report.Export(pdf, ms);
                // The stream is rewound after export so StreamContent sends it from its first
                // byte.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                //pdf返回类型
                result.Content = new StreamContent(ms);
            }
            // Only the PDF path reaches these headers, since each 204 return above leaves before
            // any content is set.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = filename + ".pdf";
            return result;
        }

        /// <summary>
        /// 获取FBA库存列表打印模板按钮数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAInventoryPrintButton(FBAPrintLabelRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAInventoryPrintButton>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
                throw new TokenException("");
            List<FBAInventoryPrintButton> listFBAInventoryPrintButton = new List<FBAInventoryPrintButton>();
            // Fixed buttons carry the PageType suffix that FBAPrintLabel turns into
            // FNSKULabel_{PageType}.frx, a PrintCount passed to the client as a string, and the
            // PrintType echoed from the request.
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签40X30", PageType = "40X30", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签50X30", PageType = "50X30", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签60X20", PageType = "60X20", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签60X30", PageType = "60X30", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签60X40", PageType = "60X40", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签70X30", PageType = "70X30", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签80X20", PageType = "80X20", PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签100X25", PageType = "100X25", PrintCount = "2", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签100X30", PageType = "100X30", PrintCount = "2", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "打印标签120X40", PageType = "120X40", PrintCount = "2", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页21个标签(A4纸)", PageType = "21", PrintCount = "21", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页24个标签(A4纸)", PageType = "24", PrintCount = "24", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页24个标签(A4纸 64.6 x 38.8毫米)", PageType = "24(64.6-33.8)", PrintCount = "24", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页24个标签(A4纸 66 x 35毫米)", PageType = "24(66-35)", PrintCount = "24", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页27个标签(A4纸)", PageType = "27", PrintCount = "27", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页40个标签(A4纸)", PageType = "40", PrintCount = "40", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "每页44个标签(A4纸)", PageType = "44", PrintCount = "44", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "US信纸最多30个标签", PageType = "Letter_30", PrintCount = "30", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });

            // The 100X50 button is added only for company IDs 1 and 14064, matching the
            // translation branch in FBAPrintLabel.
            if (new List<int> { 1, 14064 }.Contains(token.CompanyID))
            {
                listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = "日月泽专用(100X50)", PageType = "100X50", PrintCount = "2", PrintType = request.PrintType, TemplateType = TemplateType.Fixed });
            }

            // Custom templates come after the fixed buttons; their RecordID becomes PageType and
            // TemplateType is Custom, which makes FBAPrintLabel load the stored template instead
            // of a file. This call passes true, while QueryFBAFNSKULabelTemplateList passes false.
            var templateList = new Business.StoreManage.FBAInventory(token).GetFBAFNSKULabelTemplateList(true);
            foreach (var item in templateList)
            {
                listFBAInventoryPrintButton.Add(new FBAInventoryPrintButton() { Name = item.Name, PageType = item.RecordID, PrintCount = "1", PrintType = request.PrintType, TemplateType = TemplateType.Custom });
            }
            // Only List is filled; Total is left at its default.
            data.Data = new DataListResponse<FBAInventoryPrintButton>();

            data.Data.List = listFBAInventoryPrintButton;

            return data.GetResponse();
        }
        /// <summary>
        /// FBA库存打印标签设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBALabelPrintSettingInfo(QUASATOR.WebApi.Models.Request.BaseRequest request)
        {
            var data = new ReturnResponse<Model.StoreManage.FBALabelPrintSetting>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Returns the same settings object that FBAPrintLabel reads once and applies to every
            // label in a batch.
            var queryResponse = new Business.StoreManage.FBAInventory(token).GetFBALabelPrintSettingInfo();
            data.Data = queryResponse;

            return data.GetResponse();
        }

        /// <summary>
        /// FBA库存打印标签设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult UpdateFBALabelPrintSettingInfo(Model.StoreManage.FBALabelPrintSetting request)
        {
            var data = new ReturnResponse<BaseResponse>();
            // The code 10001 remains unless the update reports at least one changed row.
            data.MessageCode = 10001;
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
                throw new TokenException("");

            //打印制造商和打印出货编号只能选中其中一个
            if (request.IsPrintMadeBy && request.IsPrintShipmentID)
            {
                // Made-by and shipment-ID printing cannot both be on; when both arrive true,
                // made-by is kept and shipment ID is switched off before saving.
                request.IsPrintShipmentID = false;
            }

            // A positive count sets Success with "更新成功!"; otherwise 10001 stays with "更新失败!".
            var queryResponse = new Business.StoreManage.FBAInventory(token).UpdateFBALabelPrintSettingInfo(request);
            if (queryResponse > 0)
            {
                data.MessageCode = (int)ApiResultMessage.Success;
                data.MessageContent = "更新成功!";
            }
            else
            {
                data.MessageContent = "更新失败!";
            }
            return data.GetResponse();
        }

        /// <summary>
        /// 获取FBA库存绩效信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAInventoryPerformanceInfo(PageBaseModelRequest request)
        {
            var data = new ReturnResponse<FBAInventoryCapacityResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // A single SellerID is required; without it Sysexception is returned and the
            // performance query is not run.
            if (StringHelper.IsNull(request.SellerID))
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "店铺不能为空!";
            }
            else
            {
                var queryResponse = new Business.StoreManage.FBAInventory(token).QueryFBAInventoryPerformanceInfo(request);
                data.Data = queryResponse;
            }

            return data.GetResponse();
        }

        /// <summary>
        /// 获取FBA库存UK欧洲地址列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAUKEuropeAddressList(PageBaseModelRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAUKEuropeAddress>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // No store check is made here; the whole request goes to the business layer and its
            // Total and List are returned.
            var queryResponse = new Business.StoreManage.FBAInventory(token).QueryFBAUKEuropeAddressList(request);
            data.Data = new DataListResponse<FBAUKEuropeAddress>();
            data.Data.Total = queryResponse.Total;
            data.Data.List = queryResponse.List;

            return data.GetResponse();
        }

        /// <summary>
        /// FBA库存UK欧洲地址新增、更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult UpdateFBAUKEuropeAddressInfo(FBAUKEuropeAddress request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Success is set first and overwritten only when an insert finds the store already has
            // an address.
            data.MessageCode = (int)ApiResultMessage.Success;
            var bussiness = new Business.StoreManage.FBAInventory(token);
            // A non-empty RecordID means an edit, and the update's return value is not inspected;
            // without a RecordID the record is new, and an insert is refused while the same
            // SellerID already has an address.
            if (StringHelper.IsNotNull(request.RecordID))
            {
                bussiness.UpdateFBAUKEuropeAddressInfo(request);
            }
            else
            {
                if (bussiness.IsExistsFBAUKEuropeAddress(request.SellerID))
                {
                    data.MessageCode = (int)ApiResultMessage.Alreadyexists;
                    data.MessageContent = "店铺:" + request.SellerID + "已存在!";
                }
                else
                {
                    bussiness.InsertFBAUKEuropeAddressInfo(request);
                }
            }

            return data.GetResponse();
        }

        /// <summary>
        /// FBA库存UK欧洲地址删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult DeleteFBAUKEuropeAddressInfo(FBAUKEuropeAddress request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Success is reported once DeleteFBAUKEuropeAddressInfo returns without throwing; its
            // result is not inspected.
            data.MessageCode = (int)ApiResultMessage.Success;
            var bussiness = new Business.StoreManage.FBAInventory(token);
            bussiness.DeleteFBAUKEuropeAddressInfo(request);
            return data.GetResponse();
        }

        /// <summary>
        /// FBA 自定义打印标签模板列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult QueryFBAFNSKULabelTemplateList(PageBaseModelRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAFNSKULabelTemplate>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // ContentData is blanked on every item so the list goes out without template bodies;
            // the body is fetched separately by DownloadFBAFNSKULabelTemplate. Total is the number
            // of items returned.
            var queryResponse = new Business.StoreManage.FBAInventory(token).GetFBAFNSKULabelTemplateList(false);
            queryResponse.ForEach(o => o.ContentData = "");

            data.Data = new DataListResponse<FBAFNSKULabelTemplate>();
            data.Data.Total = queryResponse.Count;
            data.Data.List = queryResponse;

            return data.GetResponse();
        }

        /// <summary>
        /// 修改FBA 自定义打印标签状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult SetFBAFNSKULabelTemplateStatus(FBAFNSKULabelTemplate request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // Success is set before the status change runs, and the business call's result is not
            // inspected.
            data.MessageCode = (int)ApiResultMessage.Success;
            var bussiness = new Business.StoreManage.FBAInventory(token);
            bussiness.SetFBAFNSKULabelTemplateStatus(request);
            return data.GetResponse();
        }

        /// <summary>
        /// FBA 自定义打印标签模板删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult DeleteFBAFNSKULabelTemplateInfo(FBAFNSKULabelTemplate request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // As with the status change, Success is reported once the delete call returns without
            // throwing.
            data.MessageCode = (int)ApiResultMessage.Success;
            var bussiness = new Business.StoreManage.FBAInventory(token);
            bussiness.DeleteFBAFNSKULabelTemplateInfo(request);
            return data.GetResponse();
        }
        /// <summary>
        /// FBA 自定义打印标签模板新增
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public IHttpActionResult InsertFBAFNSKULabelTemplateInfo()
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            data.MessageCode = (int)ApiResultMessage.Success;
            // The action has no bound parameter; the template name and the file are read from the
            // multipart form through HttpContext.
            var request = new FBAFNSKULabelTemplate();
            var bussiness = new Business.StoreManage.FBAInventory(token);
            request.Name = System.Web.HttpContext.Current.Request["Name"];
            if (StringHelper.IsNull(request.Name))
            {
                data.MessageCode = (int)ApiResultMessage.Validerror;
                data.MessageContent = "模板名称不能为空,请确认!";
                return data.GetResponse();
            }

            // Checks run in order: name present, at least one file, name not already used, a .frx
            // extension (compared lower-cased), non-blank content; the first failure returns
            // Validerror with its own message.
            var fileCollection = System.Web.HttpContext.Current.Request.Files;
            if (fileCollection == null || fileCollection.Count == 0)
            {
                data.MessageCode = (int)ApiResultMessage.Validerror;
                data.MessageContent = "未检测到上传模板,请确认!";
                return data.GetResponse();
            }

            //判断重复
            if (bussiness.IsExistsFBAFNSKULabelTemplateName(request.Name))
            {
                data.MessageCode = (int)ApiResultMessage.Validerror;
                data.MessageContent = "模板名称:" + request.Name + "已存在!";
                return data.GetResponse();
            }

            // Only the first uploaded file is read; any further files are ignored.
            var fileName = fileCollection[0].FileName;
            if (!fileName.ToLower().EndsWith(".frx"))
            {
                data.MessageCode = (int)ApiResultMessage.Validerror;
                data.MessageContent = "请导入.frx文件";
                return data.GetResponse();
            }

            // StreamReader without an encoding argument reads UTF-8 unless a byte order mark says
            // otherwise; the whole file is kept as text in ContentData.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileCollection[0].InputStream))
            {
                request.ContentData = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }

            if (request.ContentData.Trim().Length == 0)
            {
                data.MessageCode = (int)ApiResultMessage.Validerror;
                data.MessageContent = "文件内容不正确,请确认!";
                return data.GetResponse();
            }

            //添加
            if (bussiness.InsertFBAFNSKULabelTemplateInfo(request) > 0)
            {
                // On a positive insert count MessageCode keeps the Success set at the top, and the
                // message tells the user to contact support for review.
                data.MessageContent = "上传成功,请联系客服人员审核!";
                return data.GetResponse();
            }

            // An insert count of zero or less ends here with Validerror.
            data.MessageCode = (int)ApiResultMessage.Validerror;
            data.MessageContent = "上传失败,请重试!";
            return data.GetResponse();
        }

        /// <summary>
        /// FBA 自定义打印标签模板下载
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501301")]
        [HttpPost]
        public HttpResponseMessage DownloadFBAFNSKULabelTemplate(FBAFNSKULabelTemplate request)
        {
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            var queryResponse = new Business.StoreManage.FBAInventory(token).GetFBAFNSKULabelTemplateInfo(request);
            // The download name joins the template name, the company ID and a 17-digit millisecond
            // stamp.
            var filename = queryResponse.Name + "_" + token.CompanyID + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            // The stored text is sent back as UTF-8 bytes; an empty body yields 204 instead of a
            // file.
            var bytes = Encoding.UTF8.GetBytes(queryResponse.ContentData);
            System.IO.MemoryStream mapStream = new System.IO.MemoryStream(bytes);
            if (mapStream.Length == 0)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(mapStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            // The name is URL-encoded in UTF-8 so non-ASCII template names survive in the header;
            // HttpUtility.UrlEncode turns spaces into "+".
            result.Content.Headers.ContentDisposition.FileName = System.Web.HttpUtility.UrlEncode(filename, Encoding.UTF8) + ".frx";
            return result;
        }

        /// <summary>
        /// 获取发货方式
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetShippingMethod(LoadShippingMethodRequest request)
        {
            var data = new ReturnResponse<DataListResponse<Hashtable>>();
            var token = authBussiness.GetTokenResponse(Token());

            if (token == null)
                throw new TokenException("");

            // This action has no module privilege attribute, so only the token guard applies; the
            // methods depend on the seller plus the user ID and registration flag from the token.
            var queryResponse = new Business.StoreManage.ShipingMethod(token).GetShippingMethod(request.SellerID, token.UserID, token.IsRegister);
            List<Hashtable> dataList = new List<Hashtable>();
            if (queryResponse.Count > 0)
            {
                foreach (var item in queryResponse)
                {
                    Hashtable ht = new Hashtable();
                    // The display text appends arrival days, e.g. method "Sea" with 30 days shows
                    // "Sea(30天)", while the value stays "Sea".
                    ht.Add("name", string.Format("{0}({1}天)", item.ShippingMethod, item.ArrivalDays));
                    ht.Add("value", item.ShippingMethod);
                    dataList.Add(ht);
                }
            }
            data.Data = new DataListResponse<Hashtable>();
            data.Data.Total = queryResponse.Count;
            data.Data.List = dataList;
            return data.GetResponse();
        }



        #region 调拨计划管理-预发货计划

        /// <summary>
        /// 打算预发货列表上的录入人
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "502201")]
        public IHttpActionResult GetFBAPrePlanInputUserIDList(QUASATOR.WebApi.Models.Request.BaseRequest request)
        {
            var data = new ReturnResponse<DataListResponse<Hashtable>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The business layer returns the IDs of users who entered pre-shipment plans; names
            // are resolved below.
            List<string> queryResponse = new Business.StoreManage.FBAPrePlanBussiness(token).GetInputUserIDList();

            List<Hashtable> dataList = new List<Hashtable>();
            // When IDs come back the current user is put first and marked selected, then every
            // other ID follows once per occurrence, named through the company user dictionary.
            // E.g. [u1, me, u2] gives me (selected), u1, u2 with Total 3, the raw count. An empty
            // result yields an empty list without the current user.
            if (queryResponse.Count > 0)
            {
                var createUserIDDic = new Business.SystemBussiness().GetUserListByCompanyID(token.CompanyID);
                Hashtable ht = new Hashtable();
                ht.Add("name", token.UserName);
                ht.Add("value", token.UserID);
                ht.Add("selected", true);
                dataList.Add(ht);
                foreach (var item in queryResponse)
                {
                    if (item != token.UserID)
                    {
                        Hashtable htd = new Hashtable();
                        htd.Add("name", createUserIDDic.ContainsKey(item) ? createUserIDDic[item] : item);
                        htd.Add("value", item);
                        dataList.Add(htd);
                    }

                }
            }
            data.Data = new DataListResponse<Hashtable>();
            data.Data.Total = queryResponse.Count;
            data.Data.List = dataList;
            return data.GetResponse();
        }


        /// <summary>
        /// 预发货计划-发货产品选择页
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "502201")]
        public IHttpActionResult FBAPrePlanChooseFBAProduct(FBAPrePlanChooseFBAProductRequest request)
        {
            var data = new ReturnResponse<DataListResponse<FBAPrePlanChooseFBAProductResponse>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The selection request goes straight to the business layer; Total and List are
            // returned as they come.
            var queryResponse =
                new Business.StoreManage.FBAPrePlanBussiness(token).FBAPrePlanChooseFBAProduct(request);
            data.Data = new DataListResponse<FBAPrePlanChooseFBAProductResponse>();
            data.Data.Total = queryResponse.Total;
            data.Data.List = queryResponse.List;
            return data.GetResponse();
        }


        /// <summary>
        /// 保存预发货计划
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "502206,502202")]
        public IHttpActionResult SaveFBAPrePlan(PostMultipleForm<SaveFBAPrePlan, SaveFBAPrePlanDetailList> request)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // ShippedTimeStr is parsed only when non-empty and valid; otherwise ShippedTime keeps
            // whatever value was bound from the request.
            if (!string.IsNullOrEmpty(request.Data_0.ShippedTimeStr))
            {
                DateTime shippedTime = DateTime.Now;
                if (DateTime.TryParse(request.Data_0.ShippedTimeStr, out shippedTime))
                {
                    request.Data_0.ShippedTime = shippedTime;
                }
            }
            // Data_0 holds the plan header and Data_1 its detail lines; the saving user comes from
            // the token and iscopy is passed through unchanged.
            DataResult dataResult = new Business.StoreManage.FBAPrePlanBussiness(token).SavePrePlan(request.Data_0,
                request.Data_1,
                token.UserID, request.Data_0.iscopy);

            // Status chooses between Success and Sysexception, and the business message is
            // returned in either case.
            data.MessageCode = dataResult.Status
                ? (int)ApiResultMessage.Success
                : (int)ApiResultMessage.Sysexception;
            data.MessageContent = dataResult.Msg;
            return data.GetResponse();
        }

        /// <summary>
        /// 搜索预发货计划
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "502201")]
        public IHttpActionResult SearchFBAPrePlanList(SearchFBAPrePlanRequest request)
        {
            var data = new ReturnResponse<DataListResponse<SearchFBAPrePlanResponse>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The user dictionary is loaded up front so IDs in the results can be replaced with
            // display names.
            var userIDDic = new Business.SystemBussiness().GetUserListByCompanyID(token.CompanyID);

            // The keys are the names SearchFBAPrePlan looks up; note that PageNum is sent as
            // "PageIndex" and ShippingMethod as "ShippingMode".
            Dictionary<string, object> searchDit = new Dictionary<string, object>();
            searchDit.Add("PageSize", request.PageSize);
            searchDit.Add("PageIndex", request.PageNum);
            searchDit.Add("PlanID", request.txtPCNumber);
            if (!string.IsNullOrEmpty(request.SearchKey) && !string.IsNullOrEmpty(request.SearchVal))
            {
                // SearchKey becomes a key itself, so it must differ from every key added to this
                // dictionary, since Dictionary.Add throws ArgumentException on a duplicate; e.g.
                // SearchKey "Status" fails at the Status line below.
                searchDit.Add(request.SearchKey, request.SearchVal);
            }

            searchDit.Add("Status", request.PrePlanStatus);
            // Without chosen warehouses the filter lists every code from GetAllWarehouse joined by
            // commas; if that list is empty, no StoreID key is added.
            if (request.OutStoreIDS != null && request.OutStoreIDS.Count > 0)
            {
                searchDit.Add("StoreID", String.Join(",", request.OutStoreIDS));
            }
            else
            {
                var warehouseList = new Business.SystemBussiness(token).GetAllWarehouse();
                if (warehouseList != null && warehouseList.Count > 0)
                {
                    searchDit.Add("StoreID",
                        String.Join(",", warehouseList.Select(s => s.Code).ToList()));
                }
            }
            // Sellers follow the same pattern: chosen IDs are joined, otherwise every seller
            // GetAllSellerID allows for this user and registration flag is used.
            if (request.SellerIDS != null && request.SellerIDS.Count > 0)
            {
                searchDit.Add("SellerID", String.Join(",", request.SellerIDS));
            }
            else
            {
                var sellerIDResponseList = new Business.SystemBussiness(token).GetAllSellerID(token.IsRegister, token.UserID);
                if (sellerIDResponseList != null && sellerIDResponseList.Count > 0)
                {
                    searchDit.Add("SellerID",
                        String.Join(",", sellerIDResponseList.Select(s => s.SellerID).ToArray()));
                }
            }
            DateTime dt;
            // Only the day of each parsed date is kept, with "From" set to 0:00:00 and "To" to
            // 23:59:59 so the whole last day is included; an unparsable date adds no key.
            if (!string.IsNullOrEmpty(request.ShippedTimeFrom) && DateTime.TryParse(request.ShippedTimeFrom, out dt))
            {
                searchDit.Add("ShippedTimeFrom", dt.ToString("yyyy-MM-dd") + " 0:00:00");
            }
            if (!string.IsNullOrEmpty(request.ShippedTimeTo) && DateTime.TryParse(request.ShippedTimeTo, out dt))
            {
                searchDit.Add("ShippedTimeTo", dt.ToString("yyyy-MM-dd") + " 23:59:59");
            }
            searchDit.Add("ShipmentID", request.ShipmentID);
            searchDit.Add("IsRegister", token.IsRegister);
            searchDit.Add("UserID", token.UserID);
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                searchDit.Add("InputUserID", request.InputUserID);
            }
            if (!string.IsNullOrEmpty(request.ShippingMethod))
            {
                searchDit.Add("ShippingMode", request.ShippingMethod);
            }

            if (!string.IsNullOrEmpty(request.AllotNumber))
            {
                searchDit.Add("AllotNumber", request.AllotNumber);
            }
            // PrintStatus is added only when above zero, so zero or a negative value means no
            // print filter.
            if (request.PrintingStatus > 0)
            {
                searchDit.Add("PrintStatus", request.PrintingStatus);
            }
            // The indexer makes sure the AllotNumber key exists, possibly null or empty, even when
            // it was skipped above; unlike Add it does not throw when the key is already present.
            searchDit["AllotNumber"] = request.AllotNumber;
            var queryResponse = new Business.StoreManage.FBAPrePlanBussiness(token).SearchFBAPrePlan(searchDit);
            if (queryResponse.List != null && queryResponse.List.Count > 0)
            {
                // InputUserID and LastApproveUserID are replaced with display names where the
                // dictionary has them; empty values and unknown IDs stay as they are.
                foreach (var item in queryResponse.List)
                {
                    if (!string.IsNullOrEmpty(item.InputUserID))
                    {
                        item.InputUserID = userIDDic.ContainsKey(item.InputUserID)
                            ? userIDDic[item.InputUserID]
                            : item.InputUserID;
                    }

                    if (!string.IsNullOrEmpty(item.LastApproveUserID))
                    {
                        item.LastApproveUserID = userIDDic.ContainsKey(item.LastApproveUserID)
                            ? userIDDic[item.LastApproveUserID]
                            : item.LastApproveUserID;
                    }
                }
            }

            data.Data = new DataListResponse<SearchFBAPrePlanResponse>();
            data.Data.List = queryResponse.List;
            data.Data.Total = queryResponse.Total;


            return data.GetResponse();
        }


        /// <summary>
        /// 显示发货计划明细信息
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="isDetails"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "502201,502206,502202")]
        public IHttpActionResult ShowFBAPrePlanInfo(Dictionary<string,string> dic, string isDetails = "")
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // RecordID is required; a dictionary without that key throws KeyNotFoundException.
            string recordID = dic["RecordID"];
            //显示明细
            if (isDetails == "1")
            {
                // Only isDetails "1" returns the detail list, and only its List is filled; any
                // other value returns the plan header.
                var data = new ReturnResponse<DataListResponse<ShowFBAPrePlanDetail>>();

                    data.Data = new DataListResponse<ShowFBAPrePlanDetail>();
                    data.Data.List =
                        new Business.StoreManage.FBAPrePlanBussiness(token).getShowFBAPrePlanDetail(recordID);
                return data.GetResponse();
            }

            var data1 = new ReturnResponse<Model.StoreManage.FBAPrePlan>();

            var rs = new Business.StoreManage.FBAPrePlanBussiness(token).GetModel(recordID);

            data1.Data = rs;
            // ShippedTimeStr is filled only for a ShippedTime later than DateTime.MinValue,
            // formatted yyyy-MM-dd for the client.
            if (rs.ShippedTime != null && rs.ShippedTime > DateTime.MinValue)
            {
                rs.ShippedTimeStr = rs.ShippedTime.Value.ToString("yyyy-MM-dd");
            }

            return data1.GetResponse();
        }

        /// <summary>
        /// 删除预发货计划
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID ="502205")]
        public IHttpActionResult DelFBAPrePlan(Dictionary<string, string> dic)
        {
            var data = new ReturnResponse<BaseResponse>();
            var token = authBussiness.GetTokenResponse(Token());
            // Missing keys are read as empty strings, and these reads happen before the token
            // check.
            var recordIDs = dic.ContainsKey("RecordID") ? dic["RecordID"] : "";
            var pRecordID= dic.ContainsKey("PRecordID") ? dic["PRecordID"] : "";
            var operateType = dic.ContainsKey("OperateType") ? dic["OperateType"] : "";
            if (token == null)
            {
                throw new TokenException("");
            }

            // Validation runs in order: OperateType present, RecordID present, then for DelDetail
            // a PRecordID; each failure returns Sysexception with the same parameter-error
            // message.
            if(!string.IsNullOrEmpty(operateType)){
                if (!string.IsNullOrEmpty(recordIDs))
                {
                    if (operateType == "DelDetail" && string.IsNullOrEmpty(pRecordID))
                    {
                        data.MessageCode = (int)ApiResultMessage.Sysexception;
                        data.MessageContent = "提交的参数错误！"; 
                    }
                    else if (operateType == "DelDetail")
                    {
                        // DelDetail passes the RecordID string as received together with the
                        // parent plan ID, and the returned bool decides success or failure.
                        if (new Business.StoreManage.FBAPrePlanBussiness(token).DelFBAPrePlanDetail(recordIDs,pRecordID))
                        {
                            data.MessageCode = (int)ApiResultMessage.Success;
                            data.MessageContent = "删除成功！";
                        }
                        else
                        {
                            data.MessageCode = (int)ApiResultMessage.Sysexception;
                            data.MessageContent = "删除失败！";
                        }
                    }
                    else
                    {
                        // Any other OperateType deletes whole plans: RecordID is split on commas,
                        // e.g. "a,b" gives ["a", "b"], and empty entries are kept. An exception's
                        // message is returned as MessageContent with Sysexception.
                        var recordIDList = recordIDs.Split(',').ToList();
                        try
                        {
                            new Business.StoreManage.FBAPrePlanBussiness(token).DeletePrePlan(recordIDList);
                            data.MessageCode = (int)ApiResultMessage.Success;
                            data.MessageContent = "删除成功！";
                        }
                        catch (Exception ex)
                        {
                            data.MessageCode = (int)ApiResultMessage.Sysexception;
                            data.MessageContent = ex.Message;
                        }

                    }

                }
                else
                {
                    data.MessageCode = (int)ApiResultMessage.Sysexception;
                    data.MessageContent = "提交的参数错误！";
                }
            }
            else
            {
                data.MessageCode = (int)ApiResultMessage.Sysexception;
                data.MessageContent = "提交的参数错误！";
            }
        
            return data.GetResponse();
        }

        #endregion
    }
}
