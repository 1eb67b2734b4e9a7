/*
 * Serves purchase plans over HTTP: listing, single-plan and detail views, saving, deleting,
 * approving and revoking approval, closing and reopening, Excel export, Excel import and
 * import-template download. Each HTTP action first resolves the caller's token into a
 * TokenResponse and throws TokenException when that comes back null. It then creates a fresh
 * PurchasePlanBussiness bound to the token for every business call. A company setting read through
 * GetIsMutilLevelAudit ("1" or not) chooses between two status vocabularies. That choice shapes
 * the HTML status labels, the exported status text and the status dropdown. Results go back in a
 * ReturnResponse, with MessageCode 4002 for an empty selection and 2001 for a rejection that
 * usually carries a message.
 */
namespace QUASATOR.WebApi.Controllers.PurchaseManage
{
    using QUASATOR.Business;
    using QUASATOR.Business.BaseData;
    using QUASATOR.Business.Purchase;
    using QUASATOR.Common;
    using QUASATOR.Common.Excel;
    using QUASATOR.Common.Method;
    using QUASATOR.Model;
    using QUASATOR.Model.BaseData;
    using QUASATOR.Model.PurchaseManage;
    using QUASATOR.Model.PurchaseManage.Request;
    using QUASATOR.Model.PurchaseManage.Response;
    using QUASATOR.Model.Response;
    using QUASATOR.WebApi.Filters;
    using QUASATOR.WebApi.Models;
    using QUASATOR.WebApi.Models.Request;
    using QUASATOR.WebApi.Models.Request.BaseData;
    using QUASATOR.WebApi.Models.Request.PurchaseManage;
    using QUASATOR.WebApi.Models.Response;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Http;
    /// <summary>
    /// The controller keeps no fields of its own. Each request works only from the token (via
    /// Token() and authBussiness from BaseController) and from company settings queried during the
    /// call, so one request can read the same setting more than once: the list action and
    /// AnalysisPurchasePlanList each query GetIsMutilLevelAudit.
    /// </summary>
    public class PurchasePlanController : BaseController
    {
        /// <summary>
        /// This is the paged list action. It adjusts the query from the token and settings, maps it
        /// to the business query model and fetches a page. It then decorates each row with approval
        /// text and an HTML status label before copying Total and List into a new response object.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "2018")]
        [HttpPost]
        public IHttpActionResult GetBizPurchasePlanList(QueryPurchasePlanRequest request)
        {
            ReturnResponse<DataListResponse<BizPurchasePlan>> response = new ReturnResponse<DataListResponse<BizPurchasePlan>>();
            // The token is resolved before any query, so a token that resolves to null fails with
            // TokenException instead of returning an empty list.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // Users whose privilege list contains 201810 and who are not IsRegister get their own
            // UserID written into IsOnlySelf. Everyone else keeps whatever value the client sent
            // for that field.
            if (tokenResponse.authPrivilege.Contains("201810") && !tokenResponse.IsRegister)
                request.IsOnlySelf = tokenResponse.UserID;
            // The audit-mode string travels with the query. ExportPurchasePlan makes the same
            // three adjustments (IsOnlySelf, IsMultiLevelAudit, cbStop), so the export and the
            // list build the same query.
            request.IsMultiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit();
            // cbStop is inverted into a flag: null or empty from the client becomes "1", and any
            // non-empty value, including "0" or "true", becomes "0".
            request.cbStop = String.IsNullOrEmpty(request.cbStop) ? "1" : "0";
            // EntityMapper copies the request into the QueryPurchasePlan business model. The
            // adjustments above must come before this line, or they never reach the query.
            var model = request.EntityMapper<QueryPurchasePlan, QueryPurchasePlanRequest>();
            DataListResponse<BizPurchasePlan> result = new PurchasePlanBussiness(tokenResponse).GetBizPurchasePlanList(model);
            // Decoration works in place on the same list object and returns it. It resolves the
            // token again and runs one audit-log query per row, so cost grows with page size.
            result = AnalysisPurchasePlanList(result);
            response.Data = new DataListResponse<BizPurchasePlan>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
        /// <summary>
        /// 将DB获取到的数据赋值到实体类里面
        /// </summary>
        /// <param name="PurchasePlanlist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizPurchasePlan> AnalysisPurchasePlanList(DataListResponse<BizPurchasePlan> PurchasePlanlist)
        {
            // This helper fills CheckInfo and StatuName on every row in place. It adds and removes
            // no rows and leaves Total untouched. Because it is marked NonAction, Web API does not
            // route requests to it even though it is public.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // The audit mode is read once for the whole page rather than per row; only the exact
            // string "1" selects the multi-level branches below.
            bool IsMutiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit() == "1";
            List<BizPurchasePlan> list = PurchasePlanlist.List;
            foreach (BizPurchasePlan purchasePlan in list)
            {
                //核准信息取核准日志DB
                DataTable auditLog = new PurchasePlanBussiness(tokenResponse).GetAuditLogByRecordID(purchasePlan.RecordID);
                // If the plan has audit-log rows, CheckInfo is built only from the log. Otherwise
                // it falls back to the CheckUserID and CheckDate stored on the plan itself.
                if (auditLog.Rows.Count > 0)
                {
                    foreach (DataRow aRow in auditLog.Rows)
                    {
                        // Each log row appends one fragment: the auditor ID, then "(通过)" when
                        // AuditResult is "1" or "(驳回)" for any other value, then the formatted
                        // AuditDate in a grey span, ending in <br/>. For two rows (u1 passed, u2
                        // rejected) the result is
                        // "u1(通过)<br/><span…>d1</span><br/>u2(驳回)<br/><span…>d2</span><br/>".
                        // Starting from a null CheckInfo works because C# treats null as empty in
                        // string concatenation.
                        purchasePlan.CheckInfo += aRow["AuditUserID"].ToString().Trim() + (aRow["AuditResult"].ToString().Trim() == "1" ? "(通过)" : "(驳回)") + "<br/><span class='text-gray'>" + DefaultFunction.SetLocalDataFormat(aRow["AuditDate"].ToString().Trim()) + "</span><br/>";
                    }
                }
                else
                {
                    // With no log rows, a recorded approver is shown as a single entry. Unlike the
                    // log entries, this one has no trailing <br/>.
                    if (!string.IsNullOrEmpty(purchasePlan.CheckUserID))
                    {
                        purchasePlan.CheckInfo = purchasePlan.CheckUserID + " <br/><span class='text-gray'>" + DefaultFunction.SetLocalDataFormat(purchasePlan.CheckDate) + "</span>";
                    }
                    else
                    {
                        // The field is set to an empty string rather than left as is.
                        // CheckPurchasePlan treats any non-empty CheckInfo on a submitted row as
                        // already approved.
                        purchasePlan.CheckInfo = string.Empty;
                    }
                }

                // Labels follow a fixed priority. Status "1" wins first, then BStatus 1 (partly
                // ordered), and only Status "0" reaches the approval-based labels. A row with any
                // other Status whose BStatus is not 1 keeps whatever StatuName it already had.
                if (purchasePlan.Status == "1") //已下单
                {
                    purchasePlan.StatuName = "<font class=\"green\">已下单</font>";
                }
                else if (purchasePlan.BStatus == 1)
                {
                    purchasePlan.StatuName = "<font class='blue'>部分下单</font>";
                }
                else if (purchasePlan.Status == "0")
                {
                    // In single-level mode the label depends only on CheckUserID: no approver
                    // shows 未核准 (not approved), and an approver shows 未下单 (not ordered).
                    if (!IsMutiLevelAudit) //配置需核准时，未下单的才判断，部分下单不判断
                    {
                        if (string.IsNullOrEmpty(purchasePlan.CheckUserID))
                        {
                            purchasePlan.StatuName = "<font class=\"red\">未核准</font>";
                        }
                        else
                        {
                            purchasePlan.StatuName = "<font class=\"red\">未下单</font>";
                        }
                    }
                    else
                    {
                        // In multi-level mode without an approver, AuditStatus decides the label.
                        // Null, empty or a single space means not yet submitted, "0" means waiting
                        // on the step named by SegmentName, and "1" means that step rejected the
                        // plan. Any other value leaves StatuName unchanged.
                        if (string.IsNullOrEmpty(purchasePlan.CheckUserID))
                        {
                            if ((string.IsNullOrEmpty(purchasePlan.AuditStatus) || purchasePlan.AuditStatus == " "))
                            {
                                purchasePlan.StatuName = "<font class=\"red\">未提交核准</font>";
                            }
                            else if (purchasePlan.AuditStatus == "0")
                            {
                                // For example, SegmentName "Finance" gives the red label
                                // 等待“Finance”核准.
                                purchasePlan.StatuName = "<font class=\"red\">等待“" + purchasePlan.SegmentName + "”核准</font>";
                            }
                            else if (purchasePlan.AuditStatus == "1")
                            {
                                purchasePlan.StatuName = "<font class=\"red\">“" + purchasePlan.SegmentName + "”核准不通过</font>";
                            }
                        }
                        else
                        {
                            // Once an approver is recorded, a blank AuditStatus shows 未下单 instead
                            // of 未提交核准. The "0" and "1" cases produce the same labels as the
                            // branch above.
                            if ((string.IsNullOrEmpty(purchasePlan.AuditStatus) || purchasePlan.AuditStatus == " "))
                            {
                                purchasePlan.StatuName = "<font class=\"red\">未下单</font>";
                            }
                            else if (purchasePlan.AuditStatus == "0")
                            {
                                purchasePlan.StatuName = "<font class=\"red\">等待“" + purchasePlan.SegmentName + "”核准</font>";
                            }
                            else if (purchasePlan.AuditStatus == "1")
                            {
                                purchasePlan.StatuName = "<font class=\"red\">“" + purchasePlan.SegmentName + "”核准不通过</font>";
                            }
                        }
                    }
                }
            }
            // The method returns the same instance it received, now carrying the decorated rows.
            return PurchasePlanlist;
        }

        /// <summary>
        /// 删除采购计划
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "201812")]
        [HttpPost]
        public IHttpActionResult DelPurchasePlan(OperationtRequest<BizPurchasePlan> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // An empty or missing selection returns 4002 without loading or deleting anything.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            List<string> selectedRowKeyList = request.SelectedRowKeys.ToList();
            //删除前判断，采购计划已下单的不能删除
            string strPlNumber = string.Empty;
            // Every selected plan is loaded first, and the PLNumber of each plan whose Status is
            // not "0" is collected, so all blocking plans are reported together. Two blocked plans
            // PL1 and PL3 give "计划单号：PL1,PL3,的采购计划已下单，不能删除! " with a trailing comma. A key that
            // loads as null is not treated as blocking and still goes on to the delete.
            foreach (string item in selectedRowKeyList)
            {
                BizPurchasePlan plModel = new PurchasePlanBussiness(tokenResponse).GetModel(item);
                if (plModel != null && plModel.Status != "0")
                {
                    strPlNumber += plModel.PLNumber + ",";
                }
            }
            // A single blocked plan stops the whole batch, and none of the selection is deleted.
            if (!string.IsNullOrEmpty(strPlNumber))
            {
                response.MessageCode = 2001;
                response.MessageContent = "计划单号：" + strPlNumber + "的采购计划已下单，不能删除! ";
                return response.GetResponse();
            }

            // The delete runs only after every key has passed the check. On failure only
            // MessageCode 2001 is set; unlike the other actions, no message text is copied from
            // the result.
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).DelPurchasePlan(selectedRowKeyList);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }
        /// <summary>
        /// 核准采购计划
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "201805")]
        [HttpPost]
        public IHttpActionResult CheckPurchasePlan(OperationtRequest<BizPurchasePlan> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Emptiness is checked on SelectedRowKeys, while the loop below walks SelectedRows and
            // the final update uses SelectedRowKeys again. Both collections must therefore
            // describe the same plans.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            // Rows are checked in order and the first failure ends the request before any update.
            // A non-empty CheckInfo counts as already approved. Otherwise, any message returned by
            // CheckPurchasePlanIsCanCheck rejects the row.
            foreach (var item in request.SelectedRows)
            {
                if (!string.IsNullOrEmpty(item.CheckInfo))
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "单号" + item.PLNumber + "已经核准！";
                    return response.GetResponse();
                }
                else
                {
                    List<string> result1 = new PurchasePlanBussiness(tokenResponse).CheckPurchasePlanIsCanCheck(item.RecordID);
                    if (result1.Count > 0)
                    {
                        response.MessageCode = 2001;
                        // Messages are joined with a literal backslash followed by n, not a
                        // newline character, so ["A","B"] becomes the text A\nB for the client to
                        // split or render.
                        response.MessageContent = string.Join("\\n", result1.ToArray());
                        return response.GetResponse();
                    }
                }
            }
            // This update runs only when every row passed, and it records the token's UserID as
            // the approver. On failure, MessageData becomes the message text.
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).UpdatePurchasePlanCheckStatus(request.SelectedRowKeys, tokenResponse.UserID);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 撤销采购计划核准状态
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "201808")]
        [HttpPost]
        public IHttpActionResult UNCheckPurchasePlan(OperationtRequest<BizPurchasePlan> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }

            foreach (var item in request.SelectedRows)
            {
                // Each selected row is tested with UNCheckPurchasePlanIsCanCheck. The first row
                // that returns any message aborts the whole batch before anything changes.
                List<string> result1 = new PurchasePlanBussiness(tokenResponse).UNCheckPurchasePlanIsCanCheck(item.RecordID);
                if (result1.Count > 0)
                {
                    response.MessageCode = 2001;
                    response.MessageContent = string.Join("\\n", result1.ToArray());
                    return response.GetResponse();
                }
            }
            // Unlike approval, revocation passes no user ID, only the selected keys.
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).UNCheckPurchasePlanCheckStatus(request.SelectedRowKeys);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// This action returns the vendors that VendorBussiness.GetUserVendorList yields for the
        /// token's user, copying Total and List into the response. Nothing from the request body is
        /// passed to that lookup.
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryVendorList(BaseResponse request)
        {
            ReturnResponse<DataListResponse<VendorResponse>> response = new ReturnResponse<DataListResponse<VendorResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            DataListResponse<VendorResponse> result = new VendorBussiness(tokenResponse).GetUserVendorList();
            response.Data = new DataListResponse<VendorResponse>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 停用采购计划
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ClosePurchasePlan(OperationtRequest<BizPurchasePlan> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // An empty or missing selection returns 4002.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            // Closing and resuming both go through OperationtPurchasePlan and differ only in the
            // last argument: "0" here and "1" in ResumePurchasePlan. All selected keys are sent in
            // one call together with the acting user.
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).OperationtPurchasePlan(request.SelectedRowKeys, tokenResponse.UserID, "0");
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 启用采购计划
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ResumePurchasePlan(OperationtRequest<BizPurchasePlan> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Resume acts on a single plan taken from request.RecordID, not from the selection. A
            // null RecordID returns 4002, but an empty string is passed through.
            if (request.RecordID == null)
            {
                response.MessageCode = 4002;
                return response.GetResponse();
            }
            // The single ID is wrapped in a one-element list so the batch operation can be reused.
            List<string> list = new List<string>() { request.RecordID };
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).OperationtPurchasePlan(list, tokenResponse.UserID, "1");
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 下载为Excel
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage ExportPurchasePlan(QueryPurchasePlanRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            Stream bytes = null;
            string fileName = string.Empty;
            // The download name embeds the server's local time to the second, in the form
            // PurchasePlan_yyyy-MM-dd-HH-mm-ss.xls.
            fileName = "PurchasePlan_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            if (tokenResponse.authPrivilege.Contains("201810") && !tokenResponse.IsRegister)
                request.IsOnlySelf = tokenResponse.UserID;
            request.IsMultiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit();
            request.cbStop = String.IsNullOrEmpty(request.cbStop) ? "1" : "0";
            var model = request.EntityMapper<QueryPurchasePlan, QueryPurchasePlanRequest>();
            DataTable dt = new PurchasePlanBussiness(tokenResponse).ExportPurchasePlan(model);

            // TableConvert must run before ExcelStream serializes the table. It drops columns by
            // privilege and rewrites status and date cells in dt, and changes made after
            // serialization would not appear in the file.
            TableConvert(dt);
            bytes = NPOIHelper.ExcelStream(dt, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(bytes);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            // Together with the exposed-header entry, the attachment disposition lets a browser
            // client on another origin read Content-Disposition and use fileName as the download
            // name.
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            //设置自定义变量，暴露前台标识
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
        /// <summary>
        /// This prepares the export table in place. It removes columns the user lacks privileges
        /// for, turns numeric 状态 codes into text for the current audit mode, and normalizes 要求到货日期
        /// to yyyy-MM-dd.
        /// </summary>
        private void TableConvert(DataTable table)
        {
            // The token is dereferenced directly here. The precondition is that the caller has
            // already thrown on a null token.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            // Without privilege 101006 the 供应商 column is removed. DataColumnCollection.Remove
            // throws ArgumentException for a name that is not present, so the export table must
            // contain every column named here.
            if (!tokenResponse.authPrivilege.Contains("101006"))
            {
                table.Columns.Remove("供应商");
            }
            // Without privilege 101005, the 单价, 金额 and 币种 columns are removed together.
            if (!tokenResponse.authPrivilege.Contains("101005"))
            {
                table.Columns.Remove("单价");
                table.Columns.Remove("金额");
                table.Columns.Remove("币种");
            }
            string IsMultiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit();
            // Status codes are translated differently per mode. With the setting "0": 0→未核准,
            // 1→已下单, 2→未下单. With "1": 0→待提交核准, 1→待核准, 2→未下单, 3→已下单. These pairs match the dropdown
            // values in GetOrderStateData. Unknown codes, or a setting that is neither "0" nor
            // "1", leave the cell unchanged.
            foreach (DataRow row in table.Rows)
            {
                if (IsMultiLevelAudit == "0")
                {
                    if (row["状态"].ToString().Trim().ToLower() == "0")
                    {
                        row["状态"] = "未核准";
                    }
                    else if (row["状态"].ToString().Trim().ToLower() == "1")
                    {
                        row["状态"] = "已下单";
                    }
                    else if (row["状态"].ToString().Trim().ToLower() == "2")
                    {
                        row["状态"] = "未下单";
                    }
                }
                else if (IsMultiLevelAudit == "1")
                {
                    if (row["状态"].ToString().Trim().ToLower() == "0")
                    {
                        row["状态"] = "待提交核准";
                    }
                    else if (row["状态"].ToString().Trim().ToLower() == "1")
                    {
                        row["状态"] = "待核准";
                    }
                    else if (row["状态"].ToString().Trim().ToLower() == "2")
                    {
                        row["状态"] = "未下单";
                    }
                    else if (row["状态"].ToString().Trim().ToLower() == "3")
                    {
                        row["状态"] = "已下单";
                    }
                }
                // A blank date, or one the formatter turns into an empty string, becomes DBNull so
                // the sheet cell stays empty. Any other date is rewritten as yyyy-MM-dd text,
                // calling the formatter a second time to produce the value.
                if (row["要求到货日期"].ToString() == "" || DefaultFunction.SetLocalDataFormat(row["要求到货日期"].ToString(), "yyyy-MM-dd") == string.Empty)
                {
                    row["要求到货日期"] = DBNull.Value;
                }
                else
                {
                    row["要求到货日期"] = DefaultFunction.SetLocalDataFormat(row["要求到货日期"].ToString(), "yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// 保存采购计划
        /// </summary>
        /// <param name="request">采购计划ID</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SavePurchasePlan(PostMultipleForm<SavePurchasePlan, SavePurchasePlanDetail> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Data_0 carries the SavePurchasePlan header and Data_1 the SavePurchasePlanDetail
            // part. A missing StoreCode rejects the save with 2001 before any lookup.
            if (string.IsNullOrEmpty(request.Data_0.StoreCode))
            {
                response.MessageCode = 2001;
                response.MessageContent = "寄往仓库不能为空！";
                return response.GetResponse();
            }
            // Both the input user and the update user are overwritten with the token's UserID on
            // every save, whatever the client sent.
            request.Data_0.InputUserID = tokenResponse.UserID;
            request.Data_0.UpdateUserID = tokenResponse.UserID;
            // A non-empty RecordID means an existing plan is being edited, and only edits go
            // through the lock checks below. A plan without RecordID goes straight to
            // SavePurchasePlan.
            if (!string.IsNullOrEmpty(request.Data_0.RecordID))
            {
                bool IsMutiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit() == "1";
                // In single-level mode an edit is refused once IsPLIsChecked reports the plan. In
                // multi-level mode IsPLIsCanModifiedInMultiCheck decides instead, and its
                // rejection message covers both approved plans and plans waiting for approval.
                if (!IsMutiLevelAudit)
                {
                    if (new PurchasePlanBussiness(tokenResponse).IsPLIsChecked(request.Data_0.RecordID))
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "此采购计划已核准，不能编辑保存！";
                        return response.GetResponse();
                    }
                }
                else
                {
                    if (!new PurchasePlanBussiness(tokenResponse).IsPLIsCanModifiedInMultiCheck(request.Data_0.RecordID))
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "此采购计划已核准或正在等待核准，不能编辑保存！";
                        return response.GetResponse();
                    }
                }
            }
            // The save runs only when the header checks passed. On failure, MessageData becomes
            // the message text.
            QUASATOR.Model.BaseData.ReturnResponse result = new PurchasePlanBussiness(tokenResponse).SavePurchasePlan(request.Data_0, request.Data_1);
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

        /// <summary>
        /// This action returns one plan by RecordID, with its date reformatted, its plan type name
        /// resolved and an HTML status label derived.
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryPurchasePlanInfo(Dictionary<string, string> dic)
        {
            ReturnResponse<BizPurchasePlan> response = new ReturnResponse<BizPurchasePlan>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // Starting from an empty BizPurchasePlan means an empty dictionary returns an empty
            // object. A non-empty dictionary must contain the key RecordID, or the indexer throws
            // KeyNotFoundException.
            BizPurchasePlan result = new BizPurchasePlan();
            if (dic.Count > 0)
            {
                result = new PurchasePlanBussiness(tokenResponse).QueryPurchasePlanInfo(dic["RecordID"]);
            }
            // When the lookup returns null, Data is null and none of the derived fields are
            // computed.
            if (result != null)
            {
                //带出状态
                bool IsMutiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit() == "1";
                result.RequiredArrivalDate = DefaultFunction.SetLocalDataFormat(result.RequiredArrivalDate, "yyyy-MM-dd");
                // PlanType holds a type RecordID. The display name comes from filtering
                // GetPurchasePlanTypeList(result.PlanType) on that RecordID and taking CName from
                // the first match.
                if (!string.IsNullOrEmpty(result.PlanType.Trim()))
                {
                    List<PurchasePlanType> listpurchasePlanType = new PurchasePlanBussiness(tokenResponse).GetPurchasePlanTypeList(result.PlanType);
                    PurchasePlanType model = listpurchasePlanType.Where(a => a.RecordID == result.PlanType).FirstOrDefault();
                    result.PlanTypeName = model.CName;
                }
                // Labels follow the same rules as AnalysisPurchasePlanList with one difference. In
                // multi-level mode without an approver, only null or empty AuditStatus counts as
                // not submitted here, so a single-space AuditStatus leaves StatuName unset, where
                // the list would show 未提交核准.
                if (result.Status == "1")
                {
                    result.StatuName = "<font class=\"green\">已下单</font>";
                }
                else if (result.BStatus == 1)
                {
                    result.StatuName = "<font class='blue'>部分下单</font>";
                }
                else if (result.Status == "0")
                {
                    if (!IsMutiLevelAudit)
                    {
                        if (string.IsNullOrEmpty(result.CheckUserID))
                        {
                            result.StatuName = "<font class=\"red\">未核准</font>";
                        }
                        else
                        {
                            result.StatuName = "<font class=\"red\">未下单</font>";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(result.CheckUserID))
                        {
                            if ((string.IsNullOrEmpty(result.AuditStatus)))
                            {
                                result.StatuName = "<font class=\"red\">未提交核准</font>";
                            }
                            else if (result.AuditStatus == "0")
                            {
                                result.StatuName = "<font class=\"red\">等待“" + result.SegmentName + "”核准</font>";
                            }
                            else if (result.AuditStatus == "1")
                            {
                                result.StatuName = "<font class=\"red\">“" + result.SegmentName + "”核准不通过</font>";
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(result.AuditStatus) || result.AuditStatus == " "))
                            {
                                result.StatuName = "<font class=\"red\">未下单</font>";
                            }
                            else if (result.AuditStatus == "0")
                            {
                                result.StatuName = "<font class=\"red\">等待“" + result.SegmentName + "”核准</font>";
                            }
                            else if (result.AuditStatus == "1")
                            {
                                result.StatuName = "<font class=\"red\">“" + result.SegmentName + "”核准不通过</font>";
                            }
                        }
                    }
                }
            }
            response.Data = result;
            return response.GetResponse();
        }

        /// <summary>
        /// This action returns the detail rows of one plan.
        /// </summary>
        [HttpPost]
        public IHttpActionResult QueryPurchasePlanDetail(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizPurchasePlanDetail>> response = new ReturnResponse<DataListResponse<BizPurchasePlanDetail>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // An empty dictionary yields an empty list; otherwise the key RecordID must be
            // present. Only List is copied, so Total stays at its default.
            DataListResponse<BizPurchasePlanDetail> result = new DataListResponse<BizPurchasePlanDetail>();
            if (dic.Count > 0)
            {
                result = new PurchasePlanBussiness(tokenResponse).QueryPurchasePlanDetail(dic["RecordID"]);
            }
            response.Data = new DataListResponse<BizPurchasePlanDetail>();
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// This action returns the detail rows of one plan, each annotated with the purchase order
        /// numbers and expected dates of the orders that used it.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetBizPurchasePlanDetailByRecordId(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizPurchasePlanDetail>> response = new ReturnResponse<DataListResponse<BizPurchasePlanDetail>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            var result = new DataListResponse<BizPurchasePlanDetail>();
            // This action has no empty-dictionary shortcut like the two above: the key RecordID is
            // always read.
            result = new PurchasePlanBussiness(tokenResponse).GetBizPurchasePlanDetailByRecordId(dic["RecordID"]);

            #region 获取采购订单下单信息
            //遍历采购计划明细
            foreach (var purchasePlanDetailItem in result.List)
            {
                //在明细带出被采购订单使用后的订单主体和预计到货时间
                DataTable purchaseOrderItemList = new PurchasePlanBussiness(tokenResponse).GetDetailPONumberAndExpectDate(purchasePlanDetailItem.PRecordID,purchasePlanDetailItem.ProductCode);
                // For each detail row, one query returns the purchase orders matched by PRecordID
                // and ProductCode. Their numbers and expected dates are folded into two HTML
                // strings separated by <br/>.
                string purchaseOrderStr = string.Empty;
                string expectDateStr = string.Empty;
                
                foreach (DataRow purchaseOrderRow in purchaseOrderItemList.Rows)
                {
                    // Every order row contributes its PONumber, so orders PO1 and PO2 give
                    // "PO1<br/>PO2".
                    purchaseOrderStr = purchaseOrderStr == string.Empty ? purchaseOrderRow["PONumber"].ToString().Trim() : purchaseOrderStr + "<br/>" + purchaseOrderRow["PONumber"].ToString().Trim();
                    // An ExpectDate that formats to blank is skipped, so the two strings need not
                    // line up row for row. PO1 with no date and PO2 with date d2 give PoNumber
                    // "PO1<br/>PO2" and ExpectDate "d2".
                    if (DefaultFunction.SetLocalDataFormat(purchaseOrderRow["ExpectDate"], "yyyy-MM-dd").Trim() != "")
                    {
                        expectDateStr = expectDateStr == string.Empty ? DefaultFunction.SetLocalDataFormat(purchaseOrderRow["ExpectDate"], "yyyy-MM-dd").Trim() : expectDateStr + "<br/>" + DefaultFunction.SetLocalDataFormat(purchaseOrderRow["ExpectDate"], "yyyy-MM-dd").Trim();
                    }
                }
                // These values replace whatever the detail query put in PoNumber and ExpectDate.
                purchasePlanDetailItem.PoNumber = purchaseOrderStr;
                purchasePlanDetailItem.ExpectDate = expectDateStr;
            }

            // Only List is copied, so Total stays at its default.
            response.Data = new DataListResponse<BizPurchasePlanDetail>();
            response.Data.List = result.List;
            #endregion

            return response.GetResponse();
        }

        /// <summary>
        /// This action returns a page of product items for selection.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetProductItemList(QueryPurchasePlanRequest request)
        {
            ReturnResponse<DataListResponse<BizProductItem>> response = new ReturnResponse<DataListResponse<BizProductItem>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // UserID, the IsCheckPermissions setting (as IsShow) and IsRegister are written onto
            // the request before mapping. Client-sent values for these fields are overwritten, and
            // the mapped query carries them.
            request.UserID = tokenResponse.UserID;
            request.IsShow = new PurchasePlanBussiness(tokenResponse).FindDisplayMemberByValueMember("IsCheckPermissions");
            request.IsRegister = tokenResponse.IsRegister;
            var model = request.EntityMapper<QueryPurchasePlan, QueryPurchasePlanRequest>();
            DataListResponse<BizProductItem> result = new PurchasePlanBussiness(tokenResponse).GetProductItemList(model);
            response.Data = new DataListResponse<BizProductItem>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
        /// <summary>
        /// This action returns every purchase plan type.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetPurchasePlanTypeList()
        {
            ReturnResponse<DataListResponse<PurchasePlanType>> response = new ReturnResponse<DataListResponse<PurchasePlanType>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // An empty type ID is passed to get the type list. QueryPurchasePlanInfo instead
            // passes a specific ID and then filters the result by RecordID itself.
            var list = new PurchasePlanBussiness(tokenResponse).GetPurchasePlanTypeList("");
            response.Data = new DataListResponse<PurchasePlanType>();
            // The business call returns a plain list, so Total is simply its count.
            response.Data.Total = list.Count;
            response.Data.List = list;
            return response.GetResponse();
        }
        /// <summary>
        /// This action builds the status dropdown for the current audit mode.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetOrderStateData()
        {
            ReturnResponse<DataListResponse<dropDownList>> response = new ReturnResponse<DataListResponse<dropDownList>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            string IsMultiLevelAudit = new PurchasePlanBussiness(tokenResponse).GetIsMutilLevelAudit();
            List<dropDownList> stateData = new List<dropDownList>();
            // The placeholder entry with value "" comes first and is the only one marked selected.
            stateData.Add(new dropDownList()
            {
                name = "-请选择-",
                value = "",
                selected = true
            });
            // Only the exact setting "1" offers the four multi-level states coded 0–3. Any other
            // value gets the three single-level states coded 0–2. The codes and names match what
            // TableConvert writes for the 状态 column in exports.
            if (IsMultiLevelAudit == "1")
            {
                stateData.Add(new dropDownList()
                {
                    name = "待提交核准",
                    value = "0",
                    selected = false
                });
                stateData.Add(new dropDownList()
                {
                    name = "待核准",
                    value = "1",
                    selected = false
                });
                stateData.Add(new dropDownList()
                {
                    name = "未下单",
                    value = "2",
                    selected = false
                });
                stateData.Add(new dropDownList()
                {
                    name = "已下单",
                    value = "3",
                    selected = false
                });
            }
            else
            {
                stateData.Add(new dropDownList()
                {
                    name = "未核准",
                    value = "0",
                    selected = false
                });
                stateData.Add(new dropDownList()
                {
                    name = "已下单",
                    value = "1",
                    selected = false
                });
                stateData.Add(new dropDownList()
                {
                    name = "未下单",
                    value = "2",
                    selected = false
                });
            }
            response.Data = new DataListResponse<dropDownList>();
            response.Data.Total = stateData.Count;
            response.Data.List = stateData;
            return response.GetResponse();
        }

        /// <summary>
        /// 采购计划导入
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult PurchasePlanImport()
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // A body that is not multipart is rejected with 415 Unsupported Media Type before any
            // file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // Files are read from HttpContext.Current rather than through the Web API content, so
            // this action depends on System.Web hosting.
            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                // Files are processed in upload order, and any failure returns at once. Later
                // files are then not processed, while earlier files have already been passed to
                // GetImportProductConvertData.
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFile f = files[i];
                    Stream fStream = f.InputStream;
                    byte[] data = FileHelper.StreamToBytes(fStream);

                    DataTable dt = NPOIHelper.ExcelToDataTable2(data);
                    // All seven template columns must be present: 产品编号, 数量, 要求到货日期, 产品备注, 仓库,
                    // 采购计划类型 and 采购价. A file missing any of them is rejected as an outdated
                    // template.
                    if (!dt.Columns.Contains("产品编号") || !dt.Columns.Contains("数量") || !dt.Columns.Contains("要求到货日期") || !dt.Columns.Contains("产品备注") || !dt.Columns.Contains("仓库") || !dt.Columns.Contains("采购计划类型") || !dt.Columns.Contains("采购价"))
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "该模板有误，请下载最新模板！";
                        return response.GetResponse();
                    }
                    // A file with more than 5000 rows is rejected as a whole; exactly 5000 rows is
                    // accepted.
                    if (dt.Rows.Count > 5000)
                    {
                        response.MessageCode = 2001;
                        response.MessageContent = "一次导入数量不能超过5000！";
                        return response.GetResponse();
                    }
                    // Two company settings apply per file: IsShowFnSKU decides which template
                    // shape is valid, and IsFnSKUNotNull makes MerchantSKU and FnSKU mandatory on
                    // every row.
                    bool isShowFnSKU = new PurchasePlanBussiness(tokenResponse).FindDisplayMemberByValueMember("IsShowFnSKU").Trim() == "1";
                    bool isFnSKUNotNull = new PurchasePlanBussiness(tokenResponse).FindDisplayMemberByValueMember("IsFnSKUNotNull").ToString().Trim() == "1";

                    // The SKU columns must match the setting exactly. They must be present when
                    // IsShowFnSKU is "1" and absent otherwise, which matches the v10 and v9
                    // templates served by DownPurchasePlanFile.
                    if (isShowFnSKU)
                    {
                        if (!dt.Columns.Contains("MerchantSKU") || !dt.Columns.Contains("FnSKU"))
                        {
                            response.MessageCode = 2001;
                            response.MessageContent = "该模板有误，请下载最新模板！";
                            return response.GetResponse();
                        }
                    }
                    else
                    {
                        if (dt.Columns.Contains("MerchantSKU") || dt.Columns.Contains("FnSKU"))
                        {
                            response.MessageCode = 2001;
                            response.MessageContent = "该模板有误，请下载最新模板！";
                            return response.GetResponse();
                        }
                    }

                    // Missing SKU and SellerID columns are added empty so the row loop can read
                    // them unconditionally. SellerID is later filled from a matching MerchantSKU.
                    if (!dt.Columns.Contains("MerchantSKU"))
                    {
                        dt.Columns.Add("MerchantSKU");
                    }
                    if (!dt.Columns.Contains("FnSKU"))
                    {
                        dt.Columns.Add("FnSKU");
                    }
                    if (!dt.Columns.Contains("SellerID"))
                    {
                        dt.Columns.Add("SellerID");
                    }

                    // Headers are renamed to English field names before dt1 is cloned from dt, so
                    // the validated table uses these names too.
                    dt.Columns["产品编号"].ColumnName = "ProductCode";
                    dt.Columns["数量"].ColumnName = "Qty";
                    dt.Columns["要求到货日期"].ColumnName = "RequiredArrivalDate";
                    dt.Columns["产品备注"].ColumnName = "Remark";
                    dt.Columns["仓库"].ColumnName = "StoreID";
                    dt.Columns["采购计划类型"].ColumnName = "PlanType";
                    dt.Columns["采购价"].ColumnName = "Price";

                    // Errors collect across all rows so one response lists every problem. The
                    // warehouse and plan type tables are loaded once per file; in the lookups
                    // below, column 1 is matched against the sheet text and column 0 is the value
                    // stored.
                    List<string> lstError = new List<string>();
                    DataTable dtstore = new PurchasePlanBussiness(tokenResponse).GetImportStore();
                    DataTable dPlanType = new PurchasePlanBussiness(tokenResponse).GetImportPlanType();
                    // A sheet with no data rows skips this whole block, and the file passes
                    // without error.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Clone copies only the schema. dt1 collects validated rows and also
                        // serves as the set that duplicates are checked against.
                        DataTable dt1 = dt.Clone();

                        foreach (DataRow aRow in dt.Rows)
                        {
                            string productCode = aRow["ProductCode"].ToString().Trim();
                            string qty = aRow["Qty"].ToString().Trim();
                            string requiredArrivalDate = aRow["RequiredArrivalDate"].ToString().Trim();
                            string remark = aRow["Remark"].ToString().Trim();
                            string storeID = aRow["StoreID"].ToString().Trim();
                            string planType = aRow["PlanType"].ToString().Trim();
                            string merchantSKU = aRow["MerchantSKU"].ToString().Trim();
                            string fnSKU = aRow["FnSKU"].ToString().Trim();
                            string sellerID = aRow["SellerID"].ToString().Trim();
                            string price = aRow["Price"].ToString().Trim();
                            StringBuilder sb = new StringBuilder();

                            // A row with a blank product code is skipped silently: it is neither
                            // validated, imported nor reported.
                            if (!string.IsNullOrEmpty(productCode))
                            {
                                int result = 0;
                                // Quantity must parse as an int and be above zero. "1.5" fails the
                                // parse, while "0" or "-3" fail the second check.
                                if (!int.TryParse(qty, out result))
                                {
                                    sb.Append("数量格式不正确！");
                                }
                                else
                                {
                                    if (int.Parse(qty) <= 0)
                                    {
                                        sb.Append("数量不能小于0！");
                                    }
                                }
                                // Price is optional. A blank price is accepted and later stored as
                                // 0; any other value must parse as a double greater than 0.
                                if (price != "")
                                {
                                    double result1 = 0;
                                    if (!double.TryParse(price, out result1))
                                    {
                                        sb.Append("采购价格式不正确！");
                                    }
                                    else
                                    {
                                        if (double.Parse(price) <= 0)
                                        {
                                            sb.Append("采购价必须大于0！");
                                        }
                                    }
                                }
                                // The arrival date is optional, but when given it must parse and
                                // be later than the current moment. The comparison includes the
                                // time of day, so today's date with no time (midnight) is already
                                // earlier than now and fails.
                                DateTime dateTime = DateTime.MinValue;
                                if (!string.IsNullOrEmpty(requiredArrivalDate) && !DateTime.TryParse(requiredArrivalDate, out dateTime))
                                {
                                    sb.Append("要求到货日期格式不正确！");
                                }
                                else if (!string.IsNullOrEmpty(requiredArrivalDate) && DateTime.Compare(dateTime, DateTime.Now) < 0)
                                {
                                    sb.Append("要求到货日期必须大于当前日期！");
                                }
                                //验证仓库合法性
                                if (storeID != "")
                                {
                                    // A warehouse given by name is matched against column 1 of the
                                    // warehouse table and replaced with column 0. dt1 therefore
                                    // stores that value, not the sheet text.
                                    bool ISStore = false;
                                    foreach (DataRow row in dtstore.Rows)
                                    {
                                        if (storeID == row[1].ToString().Trim())
                                        {
                                            storeID = row[0].ToString().Trim();
                                            ISStore = true;
                                            break;
                                        }
                                    }
                                    if (!ISStore)
                                    {
                                        sb.Append("仓库在ERP中不存在！");
                                    }
                                }
                                else//仓库为空时取默认仓库，为空则返回报错,默认仓库的代码级来自产品资料
                                {
                                    // A blank warehouse falls back to the product's default store
                                    // ID, which must appear in column 0 of the warehouse table. If
                                    // no default exists, or it is not found there, the row gets an
                                    // error.
                                    string itemStoreID = new PurchasePlanBussiness(tokenResponse).GetStoreIDByProductCode(productCode);
                                    if (itemStoreID != string.Empty)
                                    {
                                        bool ISStore = false;
                                        foreach (DataRow row in dtstore.Rows)
                                        {
                                            if (itemStoreID == row[0].ToString().Trim())
                                            {
                                                storeID = row[0].ToString().Trim();
                                                ISStore = true;
                                                break;
                                            }
                                        }
                                        if (!ISStore)
                                        {
                                            sb.Append("默认仓库在ERP中不存在，仓库不能为空！");
                                        }
                                    }
                                    else
                                    {
                                        sb.Append("默认仓库不存在，仓库不能为空！");
                                    }
                                }
                                //验证采购计划类型合法性
                                if (planType != "")
                                {
                                    // Plan type is optional; when given, it is translated from
                                    // column 1 to column 0 of the plan type table, just as the
                                    // warehouse is.
                                    bool ISPlanType = false;
                                    foreach (DataRow row in dPlanType.Rows)
                                    {
                                        if (planType == row[1].ToString().Trim())
                                        {
                                            planType = row[0].ToString().Trim();
                                            ISPlanType = true;
                                            break;
                                        }
                                    }
                                    if (!ISPlanType)
                                    {
                                        sb.Append("采购计划类型在ERP中不存在！");
                                    }
                                }

                                //数据表存在该数据
                                if (dt1.Select("ProductCode='" + InputCheck.RemoveBlankBetweenInput(productCode) + "' and RequiredArrivalDate ='" + InputCheck.RemoveBlankBetweenInput(requiredArrivalDate) + "' and StoreID='" + InputCheck.RemoveBlankBetweenInput(storeID) + "'and PlanType='" + InputCheck.RemoveBlankBetweenInput(planType) + "'").Length > 0)
                                {
                                    // The duplicate check runs only against rows already accepted
                                    // into dt1. It compares product code, raw date text,
                                    // translated store and translated plan type, with blanks
                                    // stripped by InputCheck.RemoveBlankBetweenInput, and ignores
                                    // quantity. A row that failed validation never enters dt1, so
                                    // it cannot make a later row a duplicate.
                                    sb.Append("存在重复记录!");
                                }

                                // The product must exist first. Only when it exists is
                                // IsValidAndNormalByProductCode checked, so a missing product gets
                                // a single message.
                                if (new PurchasePlanBussiness(tokenResponse).ISExistProduct(InputCheck.RemoveBlankBetweenInput(productCode)) == 0)
                                {
                                    sb.Append("在ERP中不存在！");
                                }
                                else if (new PurchasePlanBussiness(tokenResponse).IsValidAndNormalByProductCode(productCode) == 0)
                                {
                                    sb.Append("产品状态为非正式(Normal)或产品无效,请确认!");
                                }
                                //在系统设置中MerchantSKU和FnSKU已被设为必填时，才进行以下校验
                                if (isFnSKUNotNull)
                                {
                                    // With IsFnSKUNotNull set, both SKU fields are required on
                                    // every row. If IsShowFnSKU is off, the SKU columns were added
                                    // empty above, so every row gets this message.
                                    if (string.IsNullOrEmpty(merchantSKU) || string.IsNullOrEmpty(fnSKU))
                                    {
                                        sb.Append("MerchantSKU和FnSKU在系统设置中已被设为必填,请确认!");
                                    }
                                }
                                if (!string.IsNullOrEmpty(merchantSKU))
                                {// MerchantSKU无效,请确认!
                                    // A given MerchantSKU must be among the rows returned for this
                                    // product. The first match supplies SellerID, overwriting any
                                    // SellerID from the sheet. Single quotes are doubled so the
                                    // value forms a valid DataTable filter literal. FnSKU itself
                                    // is not compared with the result.
                                    DataTable dtFNSku = new PurchasePlanBussiness(tokenResponse).GetFnSKUByRelationProductCode(new List<string>() { productCode });
                                    if (dtFNSku != null && dtFNSku.Rows.Count > 0)
                                    {
                                        DataRow[] matchingRows = dtFNSku.Select(" MerchantSKU = '" + merchantSKU.Replace("'", "''") + "'");
                                        if (matchingRows != null && matchingRows.Count() > 0)
                                        {
                                            sellerID = matchingRows[0]["SellerID"].ToString();
                                        }
                                        else
                                        {
                                            sb.Append("MerchantSKU无效,请确认!");
                                        }
                                    }
                                    else
                                    {
                                        sb.Append("MerchantSKU无效,请确认!");
                                    }
                                }

                                // A row with any error is reported as its product code followed by
                                // all its messages, e.g. "产品编码：P1 数量格式不正确！仓库在ERP中不存在！". Rows
                                // without errors are copied into dt1 with the translated IDs.
                                if (sb.Length > 0)
                                {
                                    lstError.Add("产品编码：" + productCode + " " + sb.ToString());
                                }
                                else
                                {
                                    DataRow dr1 = dt1.NewRow();
                                    dr1["ProductCode"] = productCode;
                                    dr1["Qty"] = qty;
                                    dr1["RequiredArrivalDate"] = requiredArrivalDate;
                                    dr1["Remark"] = remark;
                                    dr1["StoreID"] = storeID;
                                    dr1["PlanType"] = planType;
                                    dr1["MerchantSKU"] = merchantSKU;
                                    dr1["FnSKU"] = fnSKU;
                                    dr1["SellerID"] = sellerID;
                                    // A blank price is stored as 0, so a zero price in dt1 means
                                    // none was given in the sheet.
                                    dr1["Price"] = price == "" ? 0 : double.Parse(price);
                                    dt1.Rows.Add(dr1);
                                }
                            }
                        }
                        // Any row error rejects the whole file before GetImportProductConvertData
                        // runs, so no row of a failing file is sent on.
                        if (lstError.Count > 0)
                        {
                            response.MessageCode = 2001;
                            response.MessageContent = "导入失败!" + string.Join("\\n", lstError.ToArray());
                            return response.GetResponse();
                        }
                        // A file whose rows all had blank product codes ends here with 2001.
                        if (dt1.Rows.Count == 0)
                        {
                            response.MessageCode = 2001;
                            response.MessageContent = "没有有效数据可导入!";
                            return response.GetResponse();
                        }
                        // The validated rows and the token's user go to the business layer, and
                        // any messages it returns fail the request the same way as row errors.
                        lstError = new PurchasePlanBussiness(tokenResponse).GetImportProductConvertData(dt1, tokenResponse.UserID);
                        if (lstError.Count > 0)
                        {
                            response.MessageCode = 2001;
                            response.MessageContent = "导入失败!" + string.Join("\\n", lstError.ToArray());
                            return response.GetResponse();
                        }
                    }
                }
            }
            else
            {
                // A multipart request that carries no files gets 2001 with a message.
                response.MessageCode = 2001;
                response.MessageContent = "导入失败，没有获取上传文件!";
            }

            return response.GetResponse();
        }

        /// <summary>
        /// This action serves the import template filled with the company's warehouses and plan
        /// types as dropdown sources.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage DownPurchasePlanFile()
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            string fileName = "";
            // IsShowFnSKU picks the template with SKU columns (v10) or without them (v9), which
            // matches the column check in PurchasePlanImport.
            bool isShowFnSKU = new PurchasePlanBussiness(tokenResponse).FindDisplayMemberByValueMember("IsShowFnSKU").Trim() == "1";
            if (isShowFnSKU)
            {
                fileName = HostingEnvironment.MapPath("~/") + "Reports\\Template\\PurchaseManage\\PurchasePlanImport_v10.xls";
            }
            else
            {
                fileName = HostingEnvironment.MapPath("~/") + "Reports\\Template\\PurchaseManage\\PurchasePlanImport_v9.xls";
            }
            NPOI.SS.UserModel.IWorkbook workBook = null;
            //将本地Excel读取
            using (FileStream fs = File.OpenRead(fileName))
            {
                // The workbook type follows the file extension: .xlsx opens as XSSF and anything
                // else as HSSF. Both templates used here end in .xls.
                if (fileName.IndexOf(".xlsx") > 0)
                    workBook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                else
                    workBook = new HSSFWorkbook(fs);
            }
            // The warehouse table is written to a 仓库 sheet and bound as a dropdown on the Template
            // sheet over column B. PurchasePlanImport matches sheet text against that same data
            // (column index 1).
            DataTable ib = new PurchasePlanBussiness(tokenResponse).GetImportStore();
            workBook = NPOIHelper.DataTableToSheet(workBook, "仓库", ib);
            //下拉框公式绑定单元格
            workBook = NPOIHelper.AddFormula(workBook, "Template", "仓库", "仓库!$B:$B", "仓库");
            // Plan types get the same treatment: their own sheet and a dropdown over column B.
            DataTable ibp = new PurchasePlanBussiness(tokenResponse).GetImportPlanType();
            workBook = NPOIHelper.DataTableToSheet(workBook, "采购计划类型", ibp);
            workBook = NPOIHelper.AddFormula(workBook, "Template", "采购计划类型", "采购计划类型!$B:$B", "采购计划类型");

            // The filled workbook is saved under a per-company name, which always contains v10
            // whichever template was loaded. FileMode.Create overwrites any earlier copy.
            var fileFullName = "PurchasePlanImport_v10_" + tokenResponse.CompanyID + ".xls";
            string realpath = HostingEnvironment.MapPath("~/") + "Reports\\Template\\PurchaseManage\\" + fileFullName;

            // The file is written and closed before it is reopened, because the response streams
            // it from disk.
            FileStream fs1 = new FileStream(realpath, FileMode.Create, FileAccess.ReadWrite);
            workBook.Write(fs1);
            fs1.Close();
            try
            {
                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                // StreamContent takes over this FileStream and disposes it when the response
                // content is disposed.
                var stream = new FileStream(realpath, FileMode.Open);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                //设置自定义变量，暴露前台标识
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = fileFullName;
                return result;
            }
            catch (Exception)
            {
                // Any exception while opening the file or building the response yields 204 No
                // Content.
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }
        }
        /// <summary>
        /// This action returns a page of plan detail rows for the given query.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GetBizPurchaseDetail(QueryPurchasePlanRequest request)
        {
            ReturnResponse<DataListResponse<BizPurchasePlanDetail>> response = new ReturnResponse<DataListResponse<BizPurchasePlanDetail>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Unlike GetBizPurchasePlanList, this action makes no token-based adjustments, so the
            // client's query reaches GetBizPurchaseDetail exactly as sent.
            var model = request.EntityMapper<QueryPurchasePlan, QueryPurchasePlanRequest>();
            DataListResponse<BizPurchasePlanDetail> result = new PurchasePlanBussiness(tokenResponse).GetBizPurchaseDetail(model);
            response.Data = new DataListResponse<BizPurchasePlanDetail>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }
    }
}
