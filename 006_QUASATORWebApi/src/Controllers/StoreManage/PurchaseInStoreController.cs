/*
 * Serves purchase receipts: a paged list decorated for display, header and detail reads, an Excel
 * export, saving header and detail lines, and cancelling a receipt. Each action resolves the
 * token, throws TokenException when it is null, and then calls a PurchaseInStoreBussiness bound to
 * it. Much of the work happens in the controller after the query. Vendor, send-number, status and
 * detail price fields are turned into HTML fragments with line breaks, spans and colour classes,
 * which the client receives as markup strings. Cancelling runs its checks in a fixed order. The
 * export takes its rows from the selection or the query filter and drops price columns unless the
 * caller holds the price privilege.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QUASATOR.Business.Purchase;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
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
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Controllers.StoreManage
{
    public class PurchaseInStoreController : BaseController
    {
        /// <summary>
        /// 获取采购入库单列表。此方法比较特殊，没有用到BaseRequest，请前端尽量按照其他方法规范写进来
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5020")]
        [HttpPost]
        public IHttpActionResult GetPurchaseInStoreList(QueryInStore request)
        {
            var response = new ReturnResponse<DataListResponse<BizStoreIO>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            DataListResponse<BizStoreIO> result = new PurchaseInStoreBussiness(token).GetPurchaseInStoreList(request);

            // Decorates every row in place with vendor text, send numbers, user names and a
            // coloured status label.
            result = AnalysisInStoreList(result);

            response.Data = new DataListResponse<BizStoreIO>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 解析入库单查询结果集，把InputUserID字段，转换成InputUserName可见的姓名
        /// </summary>
        /// <param name="Analysislist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizStoreIO> AnalysisInStoreList(DataListResponse<BizStoreIO> Analysislist)
        {

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The company user table is read once per call, but the vendor lookup below runs one
            // query per row.
            DataTable dt = new InStoreBussiness().GetCompanyUserList(token.CompanyID);
            var list = Analysislist.List;
            foreach (var item in list)
            {
                // Only the first vendor row is used, rendered as the vendor ID, a line break and a
                // grey span holding the name; a receipt with no vendor row keeps its existing
                // VendorName.
                DataTable dtPOVendor = new InStoreBussiness(token).GetVendorNameByIORecordID(item.RecordID);
                if (dtPOVendor.Rows.Count != 0)
                {
                    item.VendorName = dtPOVendor.Rows[0]["VendorID"] + "<br/><span class='text-gray'>" + dtPOVendor.Rows[0]["VendorName"].ToString() + "</span>";
                }
                // Full-width commas are normalised to ASCII before splitting, so "A1，B2" and
                // "A1,B2" both give ["A1","B2"]. Each part is then followed by <br/>, building
                // "A1<br/>B2<br/>".
                string[] arr = item.OrgSendNo.Trim().Replace('，', ',').Split(',');
                string sNo = string.Empty;
                for (int i = 0; i < arr.Length; i++)
                {
                    sNo = sNo + arr[i] + "<br/>";
                }
                // Trim takes a set of characters, not a substring. It strips any of '<', 'b', 'r',
                // '/', '>' from both ends, so "A1<br/>B2<br/>" becomes "A1<br/>B2".
                item.SendNO = sNo.Trim("<br/>".ToArray());

                // POInputUserID, InputUserID and AccountUserID are resolved alike: the first
                // matching row gives the trimmed UserName, otherwise a non-empty ID is shown as it
                // is.
                DataRow[] drow2 = dt.Select("UserID='" + item.POInputUserID + "'");
                if (drow2.Length != 0)
                {
                    item.POInputUserName = drow2[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.POInputUserID != "")
                        item.POInputUserName = item.POInputUserID;
                }
                DataRow[] drow = dt.Select("UserID='" + item.InputUserID + "'");
                if (drow.Length != 0)
                {
                    item.InputUserName = drow[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.InputUserID != "")
                        item.InputUserName = item.InputUserID;
                }

                DataRow[] drow3 = dt.Select("UserID='" + item.AccountUserID + "'");
                if (drow3.Length != 0)
                {
                    item.AccountUserName = drow3[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.AccountUserID != "")
                        item.AccountUserName = item.AccountUserID;
                }

                // Only InStoreStatus 1 is shown as received in green; every other value, including
                // 0, shows as not received in red.
                if (item.InStoreStatus == 1)
                {
                    item.InStoreStatusName = "<font class='green'>已入库</font>";
                }
                else
                {
                    item.InStoreStatusName = "<font class='red'>未入库</font>";
                }
            }
            return Analysislist;

        }

        /// <summary>
        /// 获取入库单明细
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetStoreIODetailByRecordId(Dictionary<string, string> dic)
        {
            ReturnResponse<DataListResponse<BizStoreIODetail>> response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The body must contain a RecordID key, otherwise the dictionary lookup throws
            // KeyNotFoundException.
            DataListResponse<BizStoreIODetail> data = new PurchaseInStoreBussiness(token).GetStoreIODetailByRecordId(dic["RecordID"]);
            foreach (var item in data.List)
            {
                // One product query per detail line fills ProductRecordID from the first match.
                // ImageUrl1 is replaced only when that product has a non-empty image.
                DataTable dt = new EmergencyPurchaseBussiness(token).GetProductItemInfoByCode(item.ProductCode);
                if (dt.Rows.Count > 0)
                {
                    item.ProductRecordID = dt.Rows[0]["RecordID"].ToString().Trim();
                    if (dt.Rows[0]["ImageUrl1"].ToString().Trim() != "")
                    {
                        item.ImageUrl1 = dt.Rows[0]["ImageUrl1"].ToString().Trim();
                    }
                }
                // Good and bad quantities are joined into one display string, for example "3 / 1".
                item.QuantityShould = item.ShouldInQtyGood + " / " + item.ShouldInQtyBad;
                item.Quantity = item.Qty + " / " + item.QtyBad;
                // PriceOrg must parse as a decimal and both ShouldIn quantities as ints, or the
                // request fails. Amount uses the expected quantities, not the received ones.
                // Example: PriceOrg "12.5" with 3 good and 1 bad gives 12.5 × 4 = 50 and "50.00".
                // The format 0.00## keeps two to four decimals, so 12.5 shows as "12.50".
                item.Price = decimal.Parse(item.PriceOrg.Trim()).ToString("0.00##");
                item.Amount = (decimal.Parse(item.PriceOrg.Trim()) * (int.Parse(item.ShouldInQtyGood.Trim()) + int.Parse(item.ShouldInQtyBad.Trim()))).ToString("0.00##");
                // Currency code "003" becomes RMB with the ￥ sign; any other code is labelled USD
                // with "$ ".
                item.CurrencyCode = item.CurrencyOrg.Trim() == "003" ? "RMB" : "USD";
                string cur = "￥";
                if (item.CurrencyCode == "USD")
                {
                    cur = "$ ";
                }
                item.Price = "<span>" + cur + item.Price + "</span>";
                item.Amount = "<span>" + cur + item.Amount + "</span>";
            }


            response.Data = new DataListResponse<BizStoreIODetail>();
            response.Data.List = data.List;
            return response.GetResponse();
        }

        [HttpPost]
        public HttpResponseMessage ExportPurchaseInStore(QueryInStore request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            string fileName = string.Empty;

            //文件名称
            fileName = "PurchaseInStore_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";

            DataTable exportTable = null;
            // Selected rows take precedence over the query filter; SelectedRowKeys must not be
            // null here.
            if (request.SelectedRowKeys.Count > 0)
            {
                exportTable = new PurchaseInStoreBussiness(token).ExportPurchaseInStoreByRecordIds(request.SelectedRowKeys);
            }
            else
            {
                exportTable = new PurchaseInStoreBussiness(token).ExportPurchaseInStore(request); //获取导出数据
            }

            //如果有价格的权限并且是非注册用户
            if (token.authPrivilege.Contains("101005") && !token.IsRegister)
            {
                // Price and SumPrice are kept, with Chinese headers, only when the caller holds
                // privilege 101005 and IsRegister is false. Otherwise both columns are removed
                // before the sheet is built. The export table must contain both columns for either
                // branch to succeed.
                exportTable.Columns["Price"].ColumnName = "单价";
                exportTable.Columns["SumPrice"].ColumnName = "金额";
            }
            else
            {
                exportTable.Columns.Remove("Price");
                exportTable.Columns.Remove("SumPrice");
            }

            stream = NPOIHelper.ExcelStream(exportTable, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Listing Content-Disposition in Access-Control-Expose-Headers lets cross-origin
            // browser script read that header and so the timestamped file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return (result);
        }

        /// <summary>
        /// 获取入库单信息
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryInStoreInfo(Dictionary<string, string> dic)
        {
            var response = new ReturnResponse<BizStoreIO>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            BizStoreIO data = new BizStoreIO();
            // An empty dictionary returns a blank BizStoreIO rather than an error; a non-empty one
            // must contain RecordID.
            if (dic.Count > 0)
            {
                data = new PurchaseInStoreBussiness(token).QueryInStoreInfo(dic["RecordID"]);
            }
            response.Data = data;

            return response.GetResponse();
        }

        /// <summary>
        /// 入库单明细
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryInStoreDetail(Dictionary<string, string> dic)
        {
            var response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataListResponse<BizStoreIODetail> data = new DataListResponse<BizStoreIODetail>();
            if (dic.Count > 0)
            {
                data = new PurchaseInStoreBussiness(token).QueryInStoreDetail(dic["RecordID"]);
                // Applies the same quantity, price and currency formatting as
                // GetStoreIODetailByRecordId, without the product lookup.
                foreach (var item in data.List)
                {
                    item.QuantityShould = item.ShouldInQtyGood + " / " + item.ShouldInQtyBad;
                    item.Quantity = item.Qty + " / " + item.QtyBad;
                    item.Price = decimal.Parse(item.PriceOrg.Trim()).ToString("0.00##");
                    item.Amount = (decimal.Parse(item.PriceOrg.Trim()) * (int.Parse(item.ShouldInQtyGood.Trim()) + int.Parse(item.ShouldInQtyBad.Trim()))).ToString("0.00##");
                    item.CurrencyCode = item.CurrencyOrg.Trim() == "003" ? "RMB" : "USD";
                    string cur = "￥";
                    if (item.CurrencyCode == "USD")
                    {
                        cur = "$ ";
                    }
                    item.Price = "<span>" + cur + item.Price + "</span>";
                    item.Amount = "<span>" + cur + item.Amount + "</span>";
                }
            }
            response.Data = new DataListResponse<BizStoreIODetail>();
            response.Data.List = data.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 编辑入库单表头+明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveInStore(PostMultipleForm<SaveInStore, SaveInStoreDetail> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            //合并原有明细和新增明细
            List<BizStoreIODetail> result = new List<BizStoreIODetail>();
            if (request.Data_1.sourceRows != null && request.Data_1.sourceRows.Count > 0)
            {
                result.AddRange(request.Data_1.sourceRows);
            }
            if (request.Data_1.newRows != null && request.Data_1.newRows.Count > 0)
            {
                result.AddRange(request.Data_1.newRows);
            }
            // The token's user is written as both input and update user, replacing whatever the
            // client sent.
            request.Data_0.InputUserID = token.UserID;
            request.Data_0.UpdateUserID = token.UserID;

            List<string> result_CheckInputQuantity = new List<string>();
            if (result_CheckInputQuantity.Count > 0)
            {
                response.MessageCode = 2001;
                response.MessageContent = string.Join("\\n", result_CheckInputQuantity.ToArray());
                return response.GetResponse();
            }

            var result2 = new PurchaseInStoreBussiness(token).SaveInStore(request.Data_0, request.Data_1);

            if (!result2.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result2.MessageData.ToString();
            }
            return response.GetResponse();
        }


        /// <summary>
        /// 采购入库单撤销
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CancelInStore(PostMultipleForm<SaveInStore, SaveInStoreDetail> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            string RecordID = request.Data_0.RecordID;
            string IONumber = request.Data_0.IONumber;
            string UserID = token.UserID;
            string PONumber = request.Data_0.PONumber;
            // Only an empty PCNumber gives false; any other value, null included, sets IsPC.
            bool IsPC = request.Data_0.PCNumber == "" ? false : true;
            // The client IP is read from the ASP.NET HttpContext stored under MS_HttpContext, so
            // this action only works when hosted on System.Web.
            string userIP = ((HttpContextWrapper)base.Request.Properties["MS_HttpContext"]).Request.UserHostAddress;

            // The checks stop at the first failure: already cancelled, then payable already
            // generated, then the cancel itself.
            if (new PurchaseInStoreBussiness(token).GetIsCacelInstore(RecordID))
            {
                response.MessageCode = 2001;
                response.MessageContent = "该采购入库单已经被撤销过！";
                return response.GetResponse();
            }

            string openReceivableFuction = new PurchaseInStoreBussiness(token).IsOpenNewFinancialFuctionStr();
            // The payable check runs only when the financial-function setting is "1" or "2"; any
            // other value skips it.
            if (openReceivableFuction == "1" || openReceivableFuction == "2")
            {
                if (new PurchaseInStoreBussiness(token).IsInPayableList(IONumber))
                {
                    response.MessageCode = 2001;
                    response.MessageContent = "该入库单已经生成了应付款，不能被撤销！";
                    return response.GetResponse();
                }
            }

            // The cancel receives the receipt number, user, client IP, PO number and the IsPC
            // flag; on failure its MessageData becomes the error text.
            var result = new PurchaseInStoreBussiness(token).CanelInStoreInfo(IONumber, UserID, userIP, PONumber, IsPC);

            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }

            return response.GetResponse();
        }
    }
}
