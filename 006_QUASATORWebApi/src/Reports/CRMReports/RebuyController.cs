/*
 * Serves a repurchase report: a list query, its Excel export, a per-buyer repurchase order list
 * and that list's Excel export. GetList and Export check both order dates, then narrow the
 * requested sellers to those the token's user may access via SystemBussiness. They also build a
 * quoted, comma-separated SellerID string before calling RebuyBussiness. Both exports read the
 * second table of the returned DataSet. Each export renames and drops columns with
 * CommonMethed.GetConvertedTable, then describes the sheet and any cell rules in an
 * ExportExcelInputDto. CommonMethed.ExportToExcel turns that into a stream, which is sent back as
 * an .xlsx attachment.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.CRMReports;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Reports.Dto.CRMReports.Rebuy;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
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
using System.Web.Http;

namespace QUASATOR.WebApi.Reports.CRMReports
{
    /// <summary>
    /// All four actions are POSTs gated by the same module ID and reject a missing token with
    /// TokenException.
    /// </summary>
    [RoutePrefix("api/Reports/CRMReports/Rebuy")]
    public class RebuyController : BaseController
    {

        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        [Route("GetList")]
        [ModulePrivilegeAuthorize(ModulesID = "603001")]
        [HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
            var tokendto = authBussiness.GetTokenResponse(Token());
            if (tokendto == null)
            {
                throw new TokenException("");
            }
            // dateTime only receives TryParse output and is not used afterwards; the check only
            // tests that both strings are present and parse. A value such as "abc" in either field
            // returns code 4002 with a message rather than an exception.
            DateTime dateTime = new DateTime();
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                !DateTime.TryParse(input.OrderDateFrom, out dateTime) || !DateTime.TryParse(input.OrderDateTo, out dateTime))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }
            // With no sellers requested, the user's full allowed list is used; otherwise Intersect
            // keeps only allowed sellers and drops duplicates. For example, a request of [A, B, A]
            // with allowed [A, C] becomes [A].
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                List<SellerIDResponse> sellerIDResponses = new SystemBussiness(tokendto).GetAllSellerID(tokendto.IsRegister, tokendto.UserID);
                input.SellerIDList = sellerIDResponses.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(tokendto).GetAllSellerID(tokendto.IsRegister, tokendto.UserID).Select(s => s.SellerID)).ToList();
            }
            // If no permitted seller remains, the response goes back with no Data and a default
            // message code, and no report query is run.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            // SellerID is reset so a caller-supplied value cannot prefix the list. Blank entries
            // are skipped, each ID is trimmed and its single quotes doubled, then wrapped in
            // quotes and comma-joined. For example, ["A1", " O'B "] becomes 'A1','O''B'.
            input.SellerID = null;
            foreach (var item in input.SellerIDList)
            {
                if (!string.IsNullOrEmpty(item.Trim()))
                {
                    if (string.IsNullOrEmpty(input.SellerID))
                    {
                        input.SellerID = "'" + item.Trim().Replace("'", "''") + "'";
                    }
                    else
                    {
                        input.SellerID += ",'" + item.Trim().Replace("'", "''") + "'";
                    }
                }
            }
            // RebuyBussiness receives both SellerIDList and the built SellerID string on the same
            // input object.
            response.Data = new RebuyBussiness(tokendto).GetList(input);
            return response.GetResponse();
        }


        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        [Route("Export")]
        [ModulePrivilegeAuthorize(ModulesID = "603001")]
        [HttpPost]
        public HttpResponseMessage Export(InputDto input)
        {
            // Every failure inside the try is caught and rethrown as a plain Exception whose
            // message embeds the original exception text. This includes the TokenException and the
            // validation exceptions below.
            try
            {
                ReturnResponse<DataListResponse<object>> response = new ReturnResponse<DataListResponse<object>>();
                var tokendto = authBussiness.GetTokenResponse(Token());
                if (tokendto == null)
                {
                    throw new TokenException("");
                }
                DateTime dateTime = new DateTime();
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                    !DateTime.TryParse(input.OrderDateFrom, out dateTime) || !DateTime.TryParse(input.OrderDateTo, out dateTime))
                {
                    // Unlike GetList, an invalid or missing date throws here instead of returning
                    // a message code.
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    List<SellerIDResponse> sellerIDResponses = new SystemBussiness(tokendto).GetAllSellerID(tokendto.IsRegister, tokendto.UserID);
                    input.SellerIDList = sellerIDResponses.Select(x => x.SellerID).ToList();
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(tokendto).GetAllSellerID(tokendto.IsRegister, tokendto.UserID).Select(s => s.SellerID)).ToList();
                }
                // IsExport is set on the input before it reaches RebuyBussiness, so the business
                // call can tell an export from a list query.
                input.IsExport = true;
                DataTable dataTable = new DataTable();
                // With no permitted seller the query is skipped, and dataTable stays a new empty
                // table that goes on to conversion and export as it is.
                if (input.SellerIDList != null && input.SellerIDList.Count > 0)
                {
                    input.SellerID = null;
                    foreach (var item in input.SellerIDList)
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.SellerID))
                            {
                                input.SellerID = "'" + item.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.SellerID += ",'" + item.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                    // GetDataTable returns a DataSet, and the export reads its second table (index
                    // 1), so the row data must stay at that position.
                    dataTable = new RebuyBussiness(tokendto).GetDataTable(input).Tables[1];
                }
                // Nothing is removed here; each DataValueDto pairs a source column Name with the
                // header text in Value. GetConvertedTable gets dataTable itself, its return value
                // is not kept, and that same object is what gets exported.
                List<string> RemoveColumnNameList = new List<string>();
                List<DataValueDto> ChangedColumnDataList = new List<DataValueDto>();
                ChangedColumnDataList.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "BuyerName", Value = "买家姓名" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "BuyerEmail", Value = "客户Email" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderedCount", Value = "购买次数" });
                CommonMethed.GetConvertedTable(dataTable, RemoveColumnNameList, ChangedColumnDataList);

                Stream stream = null;

                // The UTF-8 encode/decode round trip returns the prefix unchanged; the timestamp
                // down to milliseconds tells successive exports apart.
                string fileName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("amzon复购率报表_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                // The dictionary key becomes the sheet name and the table its content; only one
                // sheet is produced.
                exportExcelInputDto.ExportData.Add("复购率报表", dataTable);
                exportExcelInputDto.IsExcel2007 = true;
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();
                stream = CommonMethed.ExportToExcel(exportExcelInputDto);
                // The workbook stream is returned directly as the body with an attachment
                // disposition, not wrapped in a ReturnResponse.
                HttpResponseMessage httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
                httpResponseMessage.Content = new StreamContent(stream);
                httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser scripts on another origin read that
                // header, and with it the file name, under CORS.
                httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The file name is sent as URL-encoded UTF-8 bytes so the non-ASCII prefix
                // survives in the header; the client has to URL-decode it.
                httpResponseMessage.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(System.Text.Encoding.UTF8.GetBytes(fileName));
                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }


        /// <summary>
        /// 获取复购订单列表
        /// </summary>
        /// <returns></returns>
        [Route("GetRebuyOrderList")]
        [ModulePrivilegeAuthorize(ModulesID = "603001")]
        [HttpPost]
        public IHttpActionResult GetRebuyOrderList(InputDto input)
        {
            ReturnResponse<DataListResponse<OrderListOutputDto>> response = new ReturnResponse<DataListResponse<OrderListOutputDto>>();
            var tokendto = authBussiness.GetTokenResponse(Token());
            if (tokendto == null)
            {
                throw new TokenException("");
            }
            DateTime dateTime = new DateTime();
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                !DateTime.TryParse(input.OrderDateFrom, out dateTime) || !DateTime.TryParse(input.OrderDateTo, out dateTime))
            {
                // Here a bad date throws, and after that check the input goes to RebuyBussiness
                // unchanged, without the seller intersection that GetList and Export apply.
                throw new Exception("查询日期为空或者格式不合法！");
            }
            response.Data = new RebuyBussiness(tokendto).GetRebuyOrderList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 导出复购订单列表数据
        /// </summary>
        /// <returns></returns>
        [Route("ExportRebuyOrderList")]
        [ModulePrivilegeAuthorize(ModulesID = "603001")]
        [HttpPost]
        public HttpResponseMessage ExportRebuyOrderList(InputDto input)
        {
            try
            {
                ReturnResponse<DataListResponse<object>> response = new ReturnResponse<DataListResponse<object>>();
                var tokendto = authBussiness.GetTokenResponse(Token());
                if (tokendto == null)
                {
                    throw new TokenException("");
                }
                DateTime dateTime = new DateTime();
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                    !DateTime.TryParse(input.OrderDateFrom, out dateTime) || !DateTime.TryParse(input.OrderDateTo, out dateTime))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                // This export takes a single SellerID and a BuyerEmail supplied directly by the
                // caller; SellerID reaches the business layer as sent, with no list building.
                if (string.IsNullOrEmpty(input.SellerID))
                {
                    throw new Exception("店铺不能为空！");
                }
                if (string.IsNullOrEmpty(input.BuyerEmail))
                {
                    throw new Exception("邮箱不能为空！");
                }
                input.IsExport = true;
                DataTable dataTable = new DataTable();
                // As in Export, the rows come from the second table of the returned DataSet.
                dataTable = new RebuyBussiness(tokendto).GetRebuyOrderDataTable(input).Tables[1];
                // These columns are dropped from the sheet; the renames below then apply to the
                // remaining ones.
                List<string> RemoveColumnNameList = new List<string>() { "RowNum", "SalesChannel", "OrderItemID", "ShipService","Price",
                "Carrier", "Trackingnumber", "ShippingCountryCode", "ShipmentDate", "SmallImageUrl" };
                List<DataValueDto> ChangedColumnDataList = new List<DataValueDto>();
                ChangedColumnDataList.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "BuyerName", Value = "买家姓名" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "BuyerEmail", Value = "买家邮箱" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "PurchaseDate", Value = "订单日期" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderID", Value = "订单号" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "ShippingName", Value = "收件人" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "ASIN", Value = "ASIN" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "SKU", Value = "Merchant SKU" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "Title", Value = "标题" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderedQuantity", Value = "销售数量" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderAmount", Value = "销售金额" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderCurrency", Value = "币种" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "OrderStatus", Value = "订单状态" });
                ChangedColumnDataList.Add(new DataValueDto() { Name = "IsBusinessOrder", Value = "是否企业订单" });
                CommonMethed.GetConvertedTable(dataTable, RemoveColumnNameList, ChangedColumnDataList);

                Stream stream = null;

                string fileName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("复购订单导出_"))
                    + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                exportExcelInputDto.ExportData.Add("复购订单", dataTable);
                exportExcelInputDto.IsExcel2007 = true;
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();
                // The rule names columns by their renamed headers, because GetConvertedTable has
                // already run. It formats the sales-amount column using the currency column as its
                // reference, so changing either rename value requires the matching change here.
                ExportRuleDto exportRuleDto = new ExportRuleDto();
                exportRuleDto.ThisColumnNameList = new List<string>() { "销售金额" };
                exportRuleDto.HasReferenceColumn = true;
                exportRuleDto.ReferenceColumnName = "币种";
                exportRuleDto.CellStyleTypeDictionary = new Dictionary<string, string>();
                // The currency style dictionary replaces the empty one created just before it.
                exportRuleDto.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportExcelInputDto.ExportRuleList.Add(exportRuleDto);
                // Values in the renamed business-order column are translated through
                // TransDataList, where "True" and "False" become the two display words.
                exportExcelInputDto.NeedTransColumnList = new List<string>() { "是否企业订单" };
                exportExcelInputDto.IsShowResignedEmployeeName = true;
                exportExcelInputDto.IsNeedToLower = true;
                exportExcelInputDto.TransDataList = new List<DataValueDto>();
                exportExcelInputDto.TransDataList.Add(new DataValueDto() { Name = "True", Value = "是" });
                exportExcelInputDto.TransDataList.Add(new DataValueDto() { Name = "False", Value = "否" });
                // ExportToExcel applies the rule list, the translations and the other flags set on
                // exportExcelInputDto to the single sheet.
                stream = CommonMethed.ExportToExcel(exportExcelInputDto);
                HttpResponseMessage httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
                httpResponseMessage.Content = new StreamContent(stream);
                httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                httpResponseMessage.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(System.Text.Encoding.UTF8.GetBytes(fileName));
                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                // As in Export, any failure, including a missing token or the validation errors
                // above, surfaces as a plain Exception carrying the original exception's text.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }
    }
}
