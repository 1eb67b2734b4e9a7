/*
 * Serves the purchase check records over HTTP: it lists and exports them, shows the header and
 * detail rows, saves them, approves them and reverses approval, posts them and reverses posting,
 * deletes them, edits remarks and prints one record to PDF. Each action resolves the caller's
 * token and throws TokenException when none is found. It then creates a new PurchaseCheckBussiness
 * for each business call and turns a failed result into MessageCode 2001 with the business layer's
 * message. Record state decides which actions are allowed: a set Checker blocks editing and
 * deleting, and reverse approval needs Checker set and Passder empty. Reverse posting is refused
 * once the linked in-store document has been stored.
 */
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.PurchaseManage;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using QUASATOR.WebApi.Models.Request.PurchaseManage;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using static QUASATOR.Common.ExtendMethod;

namespace QUASATOR.WebApi.Controllers.PurchaseManage
{
    /// <summary>
    /// Actions take the token from the request through Token() and authBussiness. They keep no
    /// business object between calls, so each check or update in an action runs against a freshly
    /// built PurchaseCheckBussiness.
    /// </summary>
    public class PurchaseCheckController : BaseController
    {
        #region 采购验收
        /// <summary>
        /// 查询采购验收单
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "2018")]
        [HttpPost]
        public IHttpActionResult GetPurchaseCheckList(QueryPurchaseCheckRequest request)
        {
            ReturnResponse<DataListResponse<BizOrderCheck>> result = new ReturnResponse<DataListResponse<BizOrderCheck>>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            QueryPurchaseCheck model = request.EntityMapper<QueryPurchaseCheck, QueryPurchaseCheckRequest>();
            // The mapped query goes to the business layer, which returns one page of records
            // together with the total count.
            DataListResponse<BizOrderCheck> OrderChecklist = new Business.Purchase.PurchaseCheckBussiness(token).GetPurchaseCheckList(model);
            // User IDs in InputUserID, Checker and Passder are replaced with user names before the
            // list is returned.
            DataListResponse<BizOrderCheck> tempPlanlist = AnalysisPurchasePlanList(OrderChecklist);
            result.Data = new DataListResponse<BizOrderCheck>();
            // Total comes from the business query, so paging counts are kept even though List
            // holds the same objects that were just rewritten.
            result.Data.Total = tempPlanlist.Total;
            result.Data.List = tempPlanlist.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 处理数据显示
        /// </summary>
        /// <param name="OrderChecklist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizOrderCheck> AnalysisPurchasePlanList(DataListResponse<BizOrderCheck> OrderChecklist)
        {
            // The token is resolved again here because this method can also be called outside
            // GetPurchaseCheckList, and CompanyID is needed to load the user list.
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // The company's users are loaded once into dt and then looked up in memory for every
            // row, so no query runs per record.
            DataTable dt = new Business.Purchase.PurchaseCheckBussiness().GetCompanyUserList(token.CompanyID);
            var OrderChecklists = OrderChecklist.List;
            foreach (var item in OrderChecklists)
            {
                // Full-width commas are turned into ASCII commas first, so either separator splits
                // the send numbers, e.g. "S01，S02" gives ["S01","S02"].
                string[] tempSendNO = item.SendNO.Trim().Replace('，', ',').Split(',');
                string tmpSendNoStr = string.Empty;
                for (int i = 0; i < tempSendNO.Length; i++)
                {
                    tmpSendNoStr = tmpSendNoStr + tempSendNO[i] + "<br/>";
                }
                // Each piece is followed by "<br/>", so the example builds "S01<br/>S02<br/>".
                // Trim with a char array then strips any of the characters '<','b','r','/','>'
                // from both ends, which leaves "S01<br/>S02" for HTML display.
                item.SendNO = tmpSendNoStr.Trim("<br/>".ToArray());
                // DataTable.Select filters on the UserID column. The first matching row's UserName
                // replaces the ID, and when nothing matches the stored ID is kept as it is.
                var datarow = dt.Select("UserID='" + item.InputUserID + "'");
                if (datarow.Length != 0)
                {
                    item.InputUserID = datarow[0]["UserName"].ToString().Trim();
                }
                // Checker and Passder are resolved against the same user table in the same way. An
                // empty ID matches no row, so it stays empty.
                var Checker = dt.Select("UserID='" + item.Checker + "'");
                if (Checker.Length != 0)
                {
                    item.Checker = Checker[0]["UserName"].ToString().Trim();
                }
                var Passder = dt.Select("UserID='" + item.Passder + "'");
                if (Passder.Length != 0)
                {
                    item.Passder = Passder[0]["UserName"].ToString().Trim();
                }
            }
            // The items were changed in place, so the list passed in is the one returned.
            return OrderChecklist;
        }

        /// <summary>
        /// 根据RecordID主键获取采购验收详细
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryCheckDetailByRecordId(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizOrderCheckDetail>> result = new ReturnResponse<DataListResponse<BizOrderCheckDetail>>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            DataListResponse<BizOrderCheckDetail> CheckDetaillist = new DataListResponse<BizOrderCheckDetail>();
            // An empty dictionary returns an empty list without any business call. A non-empty one
            // must contain the key "RecordID", or the indexer throws KeyNotFoundException.
            if (dic.Count > 0)
            {
                CheckDetaillist = new Business.Purchase.PurchaseCheckBussiness(token).QueryCheckDetailByRecordId(dic["RecordID"]);
            }
            result.Data = new DataListResponse<BizOrderCheckDetail>();
            result.Data.List = CheckDetaillist.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 采购验收单核准
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CheckPurchaseOrder(OperationtRequest<BizOrderCheck> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // With no selected keys the action returns code 4002 and the business layer is never
            // called.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                data.MessageCode = 4002;
                return data.GetResponse();
            }
            // The approval check reads SelectedRows while the update uses SelectedRowKeys. If any
            // row already has a Checker, the whole batch is refused and the message names the
            // first such PCNumber.
            foreach (var item in request.SelectedRows)
            {
                if (!string.IsNullOrEmpty(item.Checker))
                {
                    data.MessageCode = 2001;
                    data.MessageContent = "单号" + item.PCNumber + "已经核准！";
                    return data.GetResponse();
                }
            }
            // The current user's ID is passed as the approver for every selected key in one call.
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).UpdateCheckStatus(request.SelectedRowKeys, token.UserID);
            if (!response.IsSuccess)
            {
                data.MessageCode = 2001;
                data.MessageContent = response.MessageData.ToString();
            }
            return data.GetResponse();
        }

        /// <summary>
        /// 采购验收反核准
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UNCheckPurchaseOrder(OperationtRequest<BizOrderCheck> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // A missing RecordID returns code 4002 before the record is loaded.
            if (request.RecordID == null)
            {
                data.MessageCode = 4002;
                return data.GetResponse();
            }
            //判断验收单是否已经核准且未验收
            BizOrderCheck item = new Business.Purchase.PurchaseCheckBussiness(token).GetModel(request.RecordID);
            // Checker marks approval and Passder marks acceptance. For example, Checker "U01" with
            // Passder empty is reversed, while Passder "U02", or an empty Checker, falls through
            // to the error message.
            if (!string.IsNullOrEmpty(item.Checker) && string.IsNullOrEmpty(item.Passder))
            {
                Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).UpdateReverseCheckStatus(request.RecordID);
                if (!response.IsSuccess)
                {
                    data.MessageCode = 2001;
                    data.MessageContent = response.MessageData.ToString();
                }
            }
            else
            {
                data.MessageCode = 2001;
                data.MessageContent = "请选择已核准的单据！";
            }
            return data.GetResponse();
        }
        /// <summary>
        /// Validates and stores the submitted check, then posts it as the current user. When the
        /// AutoInstore common parameter is "1", it also builds and submits the purchase in-store
        /// rows from the posted data.
        /// </summary>
        [HttpPost]
        public IHttpActionResult CheckAccountPurchaseOrder(PostMultipleForm<SavePurchaseCheck, SavePurchaseCheckDetail> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // Receipt date is required, the same rule that SavePurchaseCheck applies.
            if (string.IsNullOrEmpty(request.Data_0.TakeCheckDate))
            {
                data.MessageCode = 2001;
                data.MessageContent = "收货日期不能为空！";
                return data.GetResponse();
            }
            // Every detail row must balance its good, defective and lost quantities against Qty
            // before anything is written. All failing rows are reported together, joined with
            // "<br/>".
            List<string> lstArgs = CheckSaveAccountQuantity(request.Data_1.sourceRows);
            if (lstArgs.Count > 0)
            {
                data.MessageCode = 2001;
                data.MessageContent = string.Join("<br/>", lstArgs.ToArray());
                return data.GetResponse();
            }
            // Header (Data_0) and detail rows (Data_1) are written before Posting runs on the same
            // RecordID.
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).CheckAccountPurchaseOrder(request.Data_0, request.Data_1);
            //验收单过账
            response = new Business.Purchase.PurchaseCheckBussiness(token).Posting(request.Data_0.RecordID, token.UserID);
            if (!response.IsSuccess)
            {
                data.MessageCode = 2001;
                data.MessageContent = response.MessageData.ToString();
                return data.GetResponse();
            }
            //根据公用参数自动生成采购入库单
            string AutoInstore = new Business.Purchase.PurchaseCheckBussiness(token).FindDisplayMemberByValueMember("AutoInstore");
            if (AutoInstore == "1")
            {
                // IONumber, PONumber and StoreID are read from the first row and apply to the
                // whole in-store document, while every row adds one detail line.
                DataTable dt = new Business.Purchase.PurchaseCheckBussiness(token).GetAutoInstoreData(request.Data_0.RecordID);
                string InStorePerson = token.UserID;
                string IONumber = dt.Rows[0]["IONumber"].ToString().Trim();
                string PONumber = dt.Rows[0]["PONumber"].ToString().Trim();
                // Memo is the fixed prefix followed by today's date in yyyy-MM-dd form.
                string Memo = "验收入库." + DateTime.Now.ToString("yyyy-MM-dd");
                string StoreID = dt.Rows[0]["StoreID"].ToString().Trim();
                // The business layer supplies the column layout of the in-store table, and rows
                // are added to it in the loop below.
                DataTable InstoreModeldt = new Business.Purchase.PurchaseCheckBussiness(token).GetPurchaseInStoreModel();
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow newrow = InstoreModeldt.NewRow();
                    // Each in-store line maps IODtlRecordID to RecordId, OkQty to Qty and NgQty to
                    // QtyBad. LostQty is always "0", with currency and price copied across.
                    newrow["RecordId"] = dr["IODtlRecordID"].ToString().Trim();
                    newrow["ProductCode"] = dr["ProductCode"].ToString().Trim();
                    newrow["Qty"] = dr["OkQty"].ToString().Trim();
                    newrow["QtyBad"] = dr["NgQty"].ToString().Trim();
                    newrow["LostQty"] = "0";
                    newrow["CurrencyCode"] = dr["Currency"].ToString().Trim();
                    newrow["Price"] = dr["Price"].ToString().Trim();
                    InstoreModeldt.Rows.Add(newrow);
                }
                // The current user is recorded as the in-store person.
                response = new Business.Purchase.PurchaseCheckBussiness(token).UpdateInStoreInfo(IONumber, PONumber, StoreID, InstoreModeldt, InStorePerson, Memo);
                if (!response.IsSuccess)
                {
                    data.MessageCode = 2001;
                    data.MessageContent = response.MessageData.ToString();
                    return data.GetResponse();
                }
            }
            return data.GetResponse();
        }

        /// <summary>  
        /// 验收界面保存时校验
        /// </summary>
        /// <param name="Childs"></param>
        /// <returns></returns>
        public List<string> CheckSaveAccountQuantity(List<BizOrderCheckDetail> Childs)
        {
            List<string> lstBalanceQTy = new List<string>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            foreach (BizOrderCheckDetail item in Childs)
            {
                //单据可接收数量(验收数量)
                int MaxCurCheckAmount = (int.Parse(item.POkQty) + int.Parse(item.PNgQty));//校验良品根+次品数量
                //校验良品+次品+遗失是否等于验收数量
                if ((MaxCurCheckAmount + item.QtyLost) != item.Qty)
                {
                    lstBalanceQTy.Add("产品编号为" + item.ProductCode + "的良品+次品+遗失数量必须为" + item.Qty);
                }
            }
            // An empty list means every row balanced, and the caller treats any entry as a
            // refusal.
            return lstBalanceQTy;
        }

        /// <summary>
        /// 采购验收入账反操作
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ReverseAccountPurchaseOrder(OperationtRequest<BizOrderCheck> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            if (request.RecordID == null)
            {
                data.MessageCode = 4002;
                return data.GetResponse();
            }
            //判断验收单是否核准且已验收,否则无法反验收
            bool IsOrderCheckCheckedOrAccounted = new Business.Purchase.PurchaseCheckBussiness(token).IsOrderCheckCheckedOrAccounted(request.RecordID);
            if (!IsOrderCheckCheckedOrAccounted)
            {
                data.MessageCode = 2001;
                data.MessageContent = "验收单未核准或未验收，不能反验收！";
                return data.GetResponse();
            }
            //判断验收单对应的采购入库单是否已经入库，如果已入库不能反验收
            if (new Business.Purchase.PurchaseCheckBussiness(token).IsOrderCheckInstore(request.RecordID))
            {
                data.MessageCode = 2001;
                data.MessageContent = "验收单对应的采购入库单已入库，不能反验收！";
                return data.GetResponse();
            }
            // The record is loaded only to pass its PCNumber, together with the user ID and the
            // client's host address, to the reversal.
            BizOrderCheck checkModel = new Business.Purchase.PurchaseCheckBussiness(token).GetModel(request.RecordID);
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).ReverseAccountPurchaseOrder(request.RecordID, token.UserID, checkModel.PCNumber, HttpContext.Current.Request.UserHostAddress);
            if (!response.IsSuccess)
            {
                data.MessageCode = 2001;
                data.MessageContent = response.MessageData.ToString();
            }
            return data.GetResponse();
        }

        /// <summary>
        /// 采购验收单的删除
        /// </summary>
        [HttpPost]
        public IHttpActionResult DelPurchaseCheck(OperationtRequest<BizOrderCheck> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                data.MessageCode = 4002;
                return data.GetResponse();
            }
            // Every key is checked before anything is deleted, so one approved record blocks the
            // whole request.
            List<string> DelCheckRecordId = request.SelectedRowKeys.ToList<string>();
            string strMessage = string.Empty;
            foreach (var itemRecordId in DelCheckRecordId)
            {
                BizOrderCheck orderModel = new Business.Purchase.PurchaseCheckBussiness(token).GetModel(itemRecordId);
                if (orderModel != null)
                {
                    if (!string.IsNullOrEmpty(orderModel.Checker))//验收单已核准的记录数
                    {
                        // PCNumbers of approved records are gathered as "PC01,PC02,". Keys whose
                        // record is not found are skipped here and still passed on to the delete.
                        strMessage = strMessage + orderModel.PCNumber + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(strMessage))
            {
                data.MessageCode = 2001;
                data.MessageContent = "单号：" + strMessage + "的采购验收已核准，不能删除! ";
                return data.GetResponse();
            }
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).DelPurchaseCheck(DelCheckRecordId);
            if (!response.IsSuccess)
            {
                // A failed delete sets only the code, without message content.
                data.MessageCode = 2001;
            }
            return data.GetResponse();
        }
        #endregion

        #region 采购验收导出
        /// <summary>
        ///  采购验收导出
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage ExportCheckPurchase(QueryPurchaseCheckRequest request)
        {
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            Stream fileStream = null;
            string filename = string.Empty;
            // The download name carries a second-resolution timestamp, e.g. "CheckPurchase_"
            // followed by the formatted time and ".xls".
            filename = "CheckPurchase_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            DataTable dt = new Business.Purchase.PurchaseCheckBussiness().GetCompanyUserList(token.CompanyID);
            QueryPurchaseCheck queryPurchaseCheckModel = request.EntityMapper<QueryPurchaseCheck, QueryPurchaseCheckRequest>();
            // The export table uses display column names. Its columns 制单人, 核准人 and 验收人 hold user
            // IDs, which the loop replaces with user names the same way AnalysisPurchasePlanList
            // does.
            DataTable datatable = new Business.Purchase.PurchaseCheckBussiness(token).ExportCheckPurchase(queryPurchaseCheckModel);
            foreach (DataRow item in datatable.Rows)
            {
                DataRow[] datarow = dt.Select("UserID='" + item["制单人"].ToString().Trim() + "'");
                if (datarow.Length != 0)
                {
                    item["制单人"] = datarow[0]["UserName"].ToString().Trim();
                }
                DataRow[] Checker = dt.Select("UserID='" + item["核准人"].ToString().Trim() + "'");
                if (Checker.Length != 0)
                {
                    item["核准人"] = Checker[0]["UserName"].ToString().Trim();
                }
                DataRow[] Passder = dt.Select("UserID='" + item["验收人"].ToString().Trim() + "'");
                if (Passder.Length != 0)
                {
                    item["验收人"] = Passder[0]["UserName"].ToString().Trim();
                }
            }
            // The table is written to a stream as a sheet named "Sheet1".
            fileStream = datatable.ExcelStream("Sheet1", true);
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(fileStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets cross-origin browser scripts read the file name
            // set on the next line.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = filename;
            return result;
        }
        #endregion
        #region UI相关调用的接口

        /// <summary>
        ///根据RecordID查找采购验收主表详细
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryPurchaseCheckInfo(Dictionary<string, string> dic)
        {
            ReturnResponse<BizOrderCheck> result = new ReturnResponse<BizOrderCheck>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            BizOrderCheck model = new BizOrderCheck();
            // An empty dictionary returns an empty BizOrderCheck rather than null. Otherwise the
            // "RecordID" key must be present.
            if (dic.Count > 0)
            {
                model = new Business.Purchase.PurchaseCheckBussiness(token).GetModel(dic["RecordID"]);
            }
            result.Data = model;
            return result.GetResponse();
        }

        /// <summary>
        /// 根据RecordID查找采购验收子表详细
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryPurchaseCheckDetail(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizOrderCheckDetail>> result = new ReturnResponse<DataListResponse<BizOrderCheckDetail>>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            DataListResponse<BizOrderCheckDetail> childmodel = new DataListResponse<BizOrderCheckDetail>();
            // An empty dictionary gives an empty detail list, and only List is copied into the
            // response.
            if (dic.Count > 0)
            {
                childmodel = new Business.Purchase.PurchaseCheckBussiness(token).GetModelDetail(dic["RecordID"]);
            }
            result.Data = new DataListResponse<BizOrderCheckDetail>();
            result.Data.List = childmodel.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 采购验收保存
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SavePurchaseCheck(PostMultipleForm<SavePurchaseCheck, SavePurchaseCheckDetail> request)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            if (string.IsNullOrEmpty(request.Data_0.TakeCheckDate))
            {
                data.MessageCode = 2001;
                data.MessageContent = "收货日期不能为空！";
                return data.GetResponse();
            }
            // Format and quantity-limit checks run before the approval check, so input errors are
            // reported even for an approved record.
            List<string> lstArgs = CheckSaveQuantity(request.Data_1.sourceRows);
            if (lstArgs.Count > 0)
            {
                data.MessageCode = 2001;
                data.MessageContent = string.Join("<br/>", lstArgs.ToArray());
                return data.GetResponse();
            }
            // An empty RecordID means a new record and skips the approval check. An existing
            // record that has a Checker cannot be saved.
            if (!string.IsNullOrEmpty(request.Data_0.RecordID))
            {
                if (new Business.Purchase.PurchaseCheckBussiness(token).IsOrderCheckIsChecked(request.Data_0.RecordID))
                {
                    data.MessageCode = 2001;
                    data.MessageContent = "验收单已核准不能编辑！";
                    return data.GetResponse();
                }
            }
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).SavePurchaseCheck(request.Data_0, request.Data_1);
            if (!response.IsSuccess)
            {
                data.MessageCode = 2001;
                data.MessageContent = response.MessageData.ToString();
            }
            return data.GetResponse();
        }

        /// <summary>
        /// 验收界面保存时校验
        /// </summary>
        /// <param name="Childs"></param>
        /// <returns></returns>
        public List<string> CheckSaveQuantity(List<BizOrderCheckDetail> Childs)
        {
            List<string> lstArgs = new List<string>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // The pattern accepts only strings made of digits, so "0" and "12" pass while "-3"
            // fails.
            Regex myRegex = new Regex(@"^([0-9]\d*)$");//正则表达式判断是否是正整数
            // When the InStoreQtyMOrderQty parameter is "1", the upper-limit check below is
            // skipped, even though the value is stored in a variable named AutoInstore.
            string AutoInstore = new Business.Purchase.PurchaseCheckBussiness(token).FindDisplayMemberByValueMember("InStoreQtyMOrderQty");
            foreach (BizOrderCheckDetail item in Childs)
            {
                //单据可接收数量(验收数量)
                int MaxCurCheckAmount = new Business.Purchase.PurchaseCheckBussiness(token).GetMaxCurCheckAmount(item.OrderDtlRecordID, item.RecordID);
                // Both format checks add the same text, so one row can produce the message twice.
                if (item.Qty.ToString() == "")
                {
                    lstArgs.Add("产品编号为" + item.ProductCode + "的到货数量输入错误！");
                }
                if (!myRegex.IsMatch(item.Qty.ToString()))
                {
                    lstArgs.Add("产品编号为" + item.ProductCode + "的到货数量输入错误！");
                }
                // For example, with a maximum of 50, Qty 60 and the parameter not "1", the message
                // says the quantity cannot exceed 50.
                if (item.Qty > MaxCurCheckAmount && AutoInstore != "1")
                {
                    lstArgs.Add("产品编号为" + item.ProductCode + "的到货数量不能超过" + MaxCurCheckAmount + "");
                }
            }
            return lstArgs;
        }

        /// <summary>
        /// 修改备注
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateCheckRemark(SavePurchaseCheck model)
        {
            ReturnResponse<long> data = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            // Only RecordID and Remark are taken from the posted model.
            Model.BaseData.ReturnResponse response = new Business.Purchase.PurchaseCheckBussiness(token).UpdateCheckRemark(model.RecordID, model.Remark);
            if (!response.IsSuccess)
            {
                data.MessageCode = 2001;
                data.MessageContent = response.MessageData.ToString();
            }
            return data.GetResponse();
        }
        #endregion

        #region 打印采购验单
        /// <summary>
        /// 打印采购验收单
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PrintPurchaseOrder(OperationtRequest<BizOrderCheck> request)
        {
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null) { throw new TokenException(""); }
            string RecordId = request.RecordID;
            // Table 0 holds the single header row and table 1 holds the detail rows that the
            // report prints.
            DataSet ds = new Business.Purchase.PurchaseCheckBussiness(token).GetBizOrderCheckInfoByRecordID(RecordId);
            // dtExpand supplies PoNumber and StoreID, which the header table lacks.
            DataTable dtExpand = new Business.Purchase.PurchaseCheckBussiness(token).GetOrderCheckModel(RecordId);
            FastReport.Report report = new FastReport.Report();
            // MapPath resolves the template path relative to the current request's virtual path.
            string tempPath = HttpContext.Current.Server.MapPath("..\\..\\Reports\\Reportfiles\\OrderPrint\\PurchaseCheckPrint.frx");
            report.Load(tempPath);
            // The added columns are filled only on row 0, the one header row.
            ds.Tables[0].Columns.Add("VendorName");
            ds.Tables[0].Columns.Add("PoNumber");
            ds.Tables[0].Columns.Add("StoreID");
            ds.Tables[0].Rows[0]["VendorName"] = new Business.Purchase.PurchaseCheckBussiness(token).GetVendorNameByVendorID(ds.Tables[0].Rows[0]["VendorID"].ToString());
            ds.Tables[0].Rows[0]["PoNumber"] = dtExpand.Rows[0]["PoNumber"].ToString();
            ds.Tables[0].Rows[0]["StoreID"] = dtExpand.Rows[0]["StoreID"].ToString();
            ds.Tables[1].Columns.Add("PName");
            ds.Tables[1].Columns.Add("Specs");
            // Each detail row gets its product name (CName) and Specs through a separate lookup.
            // Rows whose product code finds no match keep these columns empty.
            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                DataTable dtView = new Business.Purchase.PurchaseCheckBussiness(token).GetProductItemInfoByProductCode(dr["ProductCode"].ToString().Trim());
                if (dtView.Rows.Count > 0)
                {
                    dr["PName"] = dtView.Rows[0]["CName"].ToString().Trim();
                    dr["Specs"] = dtView.Rows[0]["Specs"].ToString().Trim();
                }
            }
            // These table names are the data source names the report template binds to when the
            // DataSet is registered.
            ds.Tables[0].TableName = "Main";
            ds.Tables[1].TableName = "View";
            report.RegisterData(ds);
            report.Prepare();
            // The PDF name combines the request's RecordId with a timestamp, so it depends on
            // client input.
            string fileName = RecordId + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
            FastReport.Export.Pdf.PDFExport pdfExport = new FastReport.Export.Pdf.PDFExport();
            string batchFolder = Path.GetFullPath(HttpContext.Current.Server.MapPath("..\\..\\Reports\\Reportfiles\\OrderBatchFiles\\"));
            // A trailing separator makes the StartsWith test below match only paths inside the
            // folder, not a sibling folder whose name begins the same way.
            if (!batchFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                batchFolder += Path.DirectorySeparatorChar;
            }
            string temppath = Path.GetFullPath(Path.Combine(batchFolder, fileName));
            // The combined path must stay inside the batch folder and keep exactly the built file
            // name. A RecordId containing path segments such as "..\" changes the result and gets
            // 400 Bad Request.
            if (!temppath.StartsWith(batchFolder, StringComparison.OrdinalIgnoreCase) || Path.GetFileName(temppath) != fileName)
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
            report.Export(pdfExport, temppath);
            string path = temppath;
            // The exported PDF is opened from disk and streamed back as an attachment named with
            // fileName.
            FileStream stream = new FileStream(path, FileMode.Open);//将打印单转换为数据流
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
        #endregion
    }
}
