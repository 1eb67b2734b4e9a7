/*
 * Serves an Amazon SKU sales report over five POST endpoints: a summary list, its Excel export, an
 * order-detail list, its Excel export, and chart data for the detail page. Every action follows
 * the same path. It resolves the caller from the token, checks the date range, and narrows the
 * requested sellers to those the user may see. It then turns them into a quoted, comma-joined
 * SellerID string and hands the input to AmazonSKUSalesStatisticsBussiness. The query actions
 * report bad input as a 4002 response. The export actions throw instead, then add a totals row,
 * rename columns, and stream an .xlsx file built by CommonMethed.ExportToExcel.
 */
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;
using QUASATOR.Model.Response;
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

namespace QUASATOR.WebApi.Controllers.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// Action routes combine with this prefix, so the list endpoint is
    /// api/Reports/SaleStatistic/GetList. The class declares no fields, so all state lives in each
    /// request's input object. Each action repeats the full validation itself, which means a change
    /// to a rule must be made in all five.
    /// </summary>
    [RoutePrefix("api/Reports/SaleStatistic")]
    public class AmazonSKUSalesStatisticsController : BaseController
    {
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            // Each validation failure below sets MessageCode 4002 and a message and returns early,
            // leaving Data unset.
            ReturnResponse<AllDataListResponse<object, OtherDataNewDto>> result = new ReturnResponse<AllDataListResponse<object, OtherDataNewDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            // An unresolvable token aborts the request with TokenException, not a 4002 response,
            // before any input field is read.
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // A non-nullable DateTime that is absent from the posted body stays at its default,
            // DateTime.MinValue, so this test detects a missing start time.
            if (input.StartTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能为空";
                return result.GetResponse();
            }
            if (input.EndTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "结束时间不能为空";
                return result.GetResponse();
            }
            // Only the date parts are compared. A start and end on the same day pass this check
            // even when the start's time of day is later than the end's.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能大于结束时间";
                return result.GetResponse();
            }
            // Counts days inclusively; TimeSpan.Days drops any partial day. Start and end at the
            // same midnight gives 0 + 1 = 1. An end exactly 731 days after the start gives 732,
            // the largest span accepted for "day".
            int dayRange = (input.EndTime - input.StartTime).Days + 1;
            // Only the exact, case-sensitive string "day" selects 732. Any other DayOrMonth value,
            // including null, gets 1826 and the week/month message.
            int maxDayRange = (input.DayOrMonth == "day") ? 732 : 1826;
            if (dayRange > maxDayRange)
            {
                // The message is picked by comparing the limit, not by re-reading DayOrMonth, so
                // changing the 732 constant above also requires changing this comparison.
                if (maxDayRange == 732)
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按日查询时，日期范围不能超过两年！";
                    return result.GetResponse();
                }
                else
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按周或按月查询时，日期范围不能超过五年";
                    return result.GetResponse();
                }
            }
            // The sellers this user may query, looked up by the token's IsRegister flag and
            // UserID; only their SellerID values are kept.
            var allowedSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(x => x.SellerID).ToList();
            // An empty or missing request list means all permitted sellers. Otherwise the request
            // list is intersected with the permitted ones, keeping its order and any duplicates.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = allowedSellerIDs;
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDs.Contains(x)).ToList();
            }
            // If nothing is left, the response goes back with no data and no message code set
            // here, instead of reporting an error.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return result.GetResponse();
            }
            // Wraps each seller in single quotes, doubles any quote inside it, and joins with
            // commas. For example, A1 and B'2 become 'A1','B''2'. The business layer receives this
            // string and SellerIDList together.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'";
            result.Data = new Business.Reports.AmazonSaleStatisticsMain.AmazonSKUSalesStatisticsBussiness(tokenResponse).GetList(input);
            return result.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export")]
        [HttpPost]
        public HttpResponseMessage Export(InputDto input)
        {
            // The whole export runs inside this try, so every throw below, TokenException
            // included, ends in the catch at the bottom.
            try
            {
                ReturnResponse<DataListResponse<object>> result = new ReturnResponse<DataListResponse<object>>();
                TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }
                // Unlike GetList, the export reports validation failures by throwing, with the
                // same texts plus a trailing exclamation mark.
                if (input.StartTime == DateTime.MinValue)
                {
                    throw new Exception("起始时间不能为空！");
                }
                if (input.EndTime == DateTime.MinValue)
                {
                    throw new Exception("结束时间不能为空！");
                }
                if (input.StartTime.Date > input.EndTime.Date)
                {
                    throw new Exception("起始时间不能大于结束时间！");
                }
                int dayRange = (input.EndTime - input.StartTime).Days + 1;
                int maxDayRange = (input.DayOrMonth == "day") ? 732 : 1826;
                if (dayRange > maxDayRange)
                {
                    if (maxDayRange == 732)
                    {
                        throw new Exception("按日查询时，日期范围不能超过两年！");
                    }
                    else
                    {
                        throw new Exception("按周或按月查询时，日期范围不能超过五年！");
                    }
                }
                // Seller narrowing is identical to GetList and must run before SellerID is built,
                // because the quoted string is read from the narrowed list.
                var allowedSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(x => x.SellerID).ToList();
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    input.SellerIDList = allowedSellerIDs;
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDs.Contains(x)).ToList();
                }
                // Here an empty result is an error: an export with no permitted seller throws
                // instead of returning an empty file.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'";
                DataTable dt = new DataTable();
                // The returned object carries the rows in TableData and the totals in
                // OtherDataNew.FooterColumns; both feed the sheet below.
                var GetList = new Business.Reports.AmazonSaleStatisticsMain.AmazonSKUSalesStatisticsBussiness(tokenResponse).GetDataTable(input, true);
                dt = GetList.TableData;
                //过滤的列
                List<string> DefaultColumes = new List<string>() { "rows", "detailRow", "bgcolor", "CurrentPrice", "Flagged", "SmallImageUrl", "Unsellable", "Working", "MarketPlaceName" };
                var footerColumns = GetList.OtherDataNew.FooterColumns;
                //创建一个新的DataRow来表示汇总行  
                DataRow summaryRow = dt.NewRow();
                // The totals row is filled by raw column names such as SellerID. It must therefore
                // be added before GetConvertedTable, because the rules further down refer to
                // converted headers like 币种.
                if (dt.Columns.Contains("SellerID"))
                {
                    summaryRow["SellerID"] = "总计";
                }
                var currency = "";
                // For each footer entry, SumValue goes into the column of the same name and
                // OtherSumValue into that name plus 金额. Columns absent from the table are skipped.
                // For a footer column A with SumValue 120 and OtherSumValue 3500, the row gets A =
                // 120 and A金额 = 3500.
                foreach (var item in footerColumns)
                {
                    if (dt.Columns.Contains(item.ColumnName))
                    {
                        summaryRow[item.ColumnName] = item.SumValue;
                    }
                    if (dt.Columns.Contains(item.ColumnName + "金额"))
                    {
                        summaryRow[item.ColumnName + "金额"] = item.OtherSumValue;
                    }
                    // The currency from the last footer entry wins. With no footer entries, the
                    // totals row's Currency stays empty.
                    currency = item.Currency;
                }
                if (dt.Columns.Contains("Currency"))
                {
                    summaryRow["Currency"] = currency;
                }
                //将汇总行添加到DataTable末尾  
                dt.Rows.Add(summaryRow);
                // Each entry pairs a raw column name (Name) with its sheet header (Value). Later
                // rules use these headers, for example 币种 for Currency, 开发员 for DeptCode and 业务员
                // for Lister.
                var ColumnNameList = new List<DataValueDto>();
                ColumnNameList.Add(new DataValueDto { Name = "SellerID", Value = "店铺" });
                ColumnNameList.Add(new DataValueDto { Name = "SellerSKU", Value = "\tSKU" });
                ColumnNameList.Add(new DataValueDto { Name = "ASIN", Value = "ASIN" });
                ColumnNameList.Add(new DataValueDto { Name = "PASIN", Value = "父ASIN" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductCode", Value = "产品编号" });
                ColumnNameList.Add(new DataValueDto { Name = "ParentProductCode", Value = "父产品" });
                ColumnNameList.Add(new DataValueDto { Name = "FlagName", Value = "标签" });
                ColumnNameList.Add(new DataValueDto { Name = "Title", Value = "标题" });
                ColumnNameList.Add(new DataValueDto { Name = "Fulfillable", Value = "FBA可售" });
                ColumnNameList.Add(new DataValueDto { Name = "Reserved", Value = "预留" });
                ColumnNameList.Add(new DataValueDto { Name = "Receiving", Value = "接收中" });
                ColumnNameList.Add(new DataValueDto { Name = "Inbound", Value = "在途" });
                ColumnNameList.Add(new DataValueDto { Name = "平均销量金额", Value = "平均销售金额" });
                ColumnNameList.Add(new DataValueDto { Name = "ChildProductCode", Value = "子产品编号" });
                ColumnNameList.Add(new DataValueDto { Name = "IsCombo", Value = "是否组合品" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductCName", Value = "产品中文名" });
                ColumnNameList.Add(new DataValueDto { Name = "FlagName", Value = "标记" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductName", Value = "产品名称" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductTypeName", Value = "产品分类" });
                ColumnNameList.Add(new DataValueDto { Name = "Lister", Value = "业务员" });
                ColumnNameList.Add(new DataValueDto { Name = "DeptCode", Value = "开发员" });
                ColumnNameList.Add(new DataValueDto { Name = "SmallTypeRank", Value = "小类排名" });
                ColumnNameList.Add(new DataValueDto { Name = "TotalStar", Value = "评分" });
                ColumnNameList.Add(new DataValueDto { Name = "Currency", Value = "币种" });
                QUASATOR.Common.CommonMethed.GetConvertedTable(dt, DefaultColumes, ColumnNameList);

                //以下是导出数据
                Stream excelStream = null;

                // The file name is the prefix plus a local timestamp in the pattern
                // yyyyMMdd_HHmmss_fff with an .xlsx extension, so exports made within the same
                // millisecond share a name.
                string defaultName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("产品销量统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcel = new ExportExcelInputDto();
                exportExcel.ExportData = new Dictionary<string, DataTable>();
                exportExcel.ExportData.Add("sheet1", dt);
                exportExcel.IsExcel2007 = true;
                exportExcel.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto exportRule = new ExportRuleDto();
                exportRule.ThisColumnNameList = new List<string>();
                // This runs after conversion, so it matches header names. Every column whose
                // header contains 金额 gets the currency rule, including the A金额 columns filled in
                // the totals row.
                foreach (DataColumn actRow in dt.Columns)
                {
                    if (actRow.ColumnName.Contains("金额"))
                    {
                        exportRule.ThisColumnNameList.Add(actRow.ColumnName);
                    }
                }
                // The reference column name has to equal the header given to Currency above.
                // Renaming that header without changing this line would separate the money columns
                // from their currency.
                exportRule.HasReferenceColumn = true;
                exportRule.ReferenceColumnName = "币种";
                exportRule.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportExcel.ExportRuleList.Add(exportRule);
                // These headers are the converted names of DeptCode and Lister. Their cell values
                // are mapped through TransDataList, which pairs a UserID with a UserName.
                exportExcel.NeedTransColumnList = new List<string>();
                exportExcel.NeedTransColumnList.Add("开发员");
                exportExcel.NeedTransColumnList.Add("业务员");
                exportExcel.TransDataList = new List<DataValueDto>();
                //需要获取用户信息
                var userList = new Business.SystemBussiness().GetAllUserByCompanyID(tokenResponse.CompanyID);
                foreach (var actRow in userList)
                {
                    exportExcel.TransDataList.Add(new DataValueDto { Name = actRow.UserID, Value = actRow.UserName });
                }
                // The workbook stream becomes the response body directly. Nothing here reads or
                // rewinds it before it is sent.
                excelStream = CommonMethed.ExportToExcel(exportExcel);

                var response = new HttpResponseMessage(HttpStatusCode.OK);
                response.Content = new StreamContent(excelStream);
                response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Cross-origin browser code can read only the response headers the server exposes,
                // which is why Content-Disposition is listed here before the file name is set.
                response.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");//自定义的头部名称为Content-Disposition.在httpclient得到响应之前一定要执行这句话，否则会报错。  
                // The file name is URL-encoded from its UTF-8 bytes, so the Chinese prefix travels
                // as %XX sequences in the header. The client has to decode it to show the original
                // name.
                response.Content.Headers.ContentDisposition.FileName = System.Web.HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(defaultName));
                return response;
            }
            catch (Exception ex)
            {
                // The new message includes ex.ToString(), so the original type, message and stack
                // trace reach whoever handles this Exception, while the original exception type
                // itself is lost.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetDetailPageList")]
        [HttpPost]
        public IHttpActionResult GetDetailPageList(DetailPageInputDto input)
        {
            // Validation and seller narrowing match GetList. Only how SellerID and
            // DataClickSearchContent are prepared differs.
            ReturnResponse<AllDataListResponse<object, OtherDataNewDto>> result = new ReturnResponse<AllDataListResponse<object, OtherDataNewDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            if (input.StartTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能为空";
                return result.GetResponse();
            }
            if (input.EndTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "结束时间不能为空";
                return result.GetResponse();
            }
            if (input.StartTime.Date > input.EndTime.Date)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能大于结束时间";
                return result.GetResponse();
            }
            int dayRange = (input.EndTime - input.StartTime).Days + 1;
            int maxDayRange = (input.DayOrMonth == "day") ? 732 : 1826;
            if (dayRange > maxDayRange)
            {
                if (maxDayRange == 732)
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按日查询时，日期范围不能超过两年！";
                    return result.GetResponse();
                }
                else
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按周或按月查询时，日期范围不能超过五年";
                    return result.GetResponse();
                }
            }
            var allowedSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(x => x.SellerID).ToList();
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = allowedSellerIDs;
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDs.Contains(x)).ToList();
            }
            // As in GetList, no permitted seller means a response with no data and no error code.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return result.GetResponse();
            }
            // On a summary-row request every narrowed seller is used. Otherwise input.SellerID
            // must be a comma-separated list, and each item that is not a permitted seller is
            // dropped. Items are not trimmed, so "S1, S2" keeps S1 but drops " S2". For example,
            // S1,S9 with only S1 and S2 permitted becomes 'S1'.
            input.SellerID = input.IsSumRow ? "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "'" + string.Join("','", input.SellerID.Split(',').Where(x => allowedSellerIDs.Contains(x)).Select(x => x.Replace("'", "''"))) + "'";
            // A summary-row request blanks the click content. A normal row passes it through
            // unchanged.
            input.DataClickSearchContent = input.IsSumRow ? "" : input.DataClickSearchContent;
            // The business layer reads the rebuilt SellerID and the click content set just above,
            // so both lines must stay before this call.
            result.Data = new Business.Reports.AmazonSaleStatisticsMain.AmazonSKUSalesStatisticsBussiness(tokenResponse).GetDetailPageList(input);
            return result.GetResponse();
        }

        /// <summary>
        /// 详情页导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("DetailPageExport")]
        [HttpPost]
        public HttpResponseMessage DetailPageExport(DetailPageInputDto input)
        {
            // Follows Export step for step, with the detail data, its own hidden columns and
            // headers, and two money rules.
            try
            {
                ReturnResponse<DataListResponse<object>> result = new ReturnResponse<DataListResponse<object>>();
                TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }
                if (input.StartTime == DateTime.MinValue)
                {
                    throw new Exception("起始时间不能为空！");
                }
                if (input.EndTime == DateTime.MinValue)
                {
                    throw new Exception("结束时间不能为空！");
                }
                if (input.StartTime.Date > input.EndTime.Date)
                {
                    throw new Exception("起始时间不能大于结束时间！");
                }
                int dayRange = (input.EndTime - input.StartTime).Days + 1;
                int maxDayRange = (input.DayOrMonth == "day") ? 732 : 1826;
                if (dayRange > maxDayRange)
                {
                    if (maxDayRange == 732)
                    {
                        throw new Exception("按日查询时，日期范围不能超过两年！");
                    }
                    else
                    {
                        throw new Exception("按周或按月查询时，日期范围不能超过五年！");
                    }
                }
                var allowedSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(x => x.SellerID).ToList();
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    input.SellerIDList = allowedSellerIDs;
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDs.Contains(x)).ToList();
                }
                // With no permitted seller, the detail export throws as well instead of producing
                // an empty file.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                // The same seller string rule as GetDetailPageList: all narrowed sellers for the
                // summary row, otherwise the posted comma list filtered by permission.
                input.SellerID = input.IsSumRow ? "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "'" + string.Join("','", input.SellerID.Split(',').Where(x => allowedSellerIDs.Contains(x)).Select(x => x.Replace("'", "''"))) + "'";
                input.DataClickSearchContent = input.IsSumRow ? "" : input.DataClickSearchContent;
                DataTable dt = new DataTable();
                // Returns the order-detail rows together with the footer totals used for the last
                // row.
                var GetList = new Business.Reports.AmazonSaleStatisticsMain.AmazonSKUSalesStatisticsBussiness(tokenResponse).GetDetailPageDataTable(input, true);
                dt = GetList.TableData;
                //过滤的列
                List<string> DefaultColumes = new List<string>() { "SmallImageUrl", "OrderItemId", "bgColor", "CurrentPrice", "IsBusinessOrder", "IsTest", "MarketPlaceName" };
                var footerColumns = GetList.OtherDataNew.FooterColumns;
                //创建一个新的DataRow来表示汇总行  
                DataRow summaryRow = dt.NewRow();
                if (dt.Columns.Contains("SellerID"))
                {
                    summaryRow["SellerID"] = "总计";
                }
                // Only SumValue is copied here. Unlike Export there is no 金额 companion and no
                // currency, so the totals row's Currency cell stays empty.
                foreach (var item in footerColumns)
                {
                    if (dt.Columns.Contains(item.ColumnName))
                    {
                        summaryRow[item.ColumnName] = item.SumValue;
                    }
                }
                //将汇总行添加到DataTable末尾  
                dt.Rows.Add(summaryRow);
                // The headers 销售金额, 订单金额 and their (美元) versions that come from this list are the
                // exact names the two export rules below look up.
                var ColumnNameList = new List<DataValueDto>();
                ColumnNameList.Add(new DataValueDto { Name = "SellerID", Value = "店铺" });
                ColumnNameList.Add(new DataValueDto { Name = "SellerSKU", Value = "\tSKU" });
                ColumnNameList.Add(new DataValueDto { Name = "ASIN", Value = "ASIN" });
                ColumnNameList.Add(new DataValueDto { Name = "PASIN", Value = "父ASIN" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductCode", Value = "产品编号" });
                ColumnNameList.Add(new DataValueDto { Name = "ParentProductCode", Value = "父产品编号" });
                ColumnNameList.Add(new DataValueDto { Name = "FlagName", Value = "标签" });
                ColumnNameList.Add(new DataValueDto { Name = "Title", Value = "标题" });
                ColumnNameList.Add(new DataValueDto { Name = "SaleQty", Value = "销量" });
                ColumnNameList.Add(new DataValueDto { Name = "SaleMoney", Value = "销售金额" });
                ColumnNameList.Add(new DataValueDto { Name = "USDSaleMoney", Value = "销售金额(美元)" });
                ColumnNameList.Add(new DataValueDto { Name = "OrderAmount", Value = "订单金额" });
                ColumnNameList.Add(new DataValueDto { Name = "USDOrderAmount", Value = "订单金额(美元)" });
                ColumnNameList.Add(new DataValueDto { Name = "OrderId", Value = "所属订单" });
                ColumnNameList.Add(new DataValueDto { Name = "PurchaseDate", Value = "订单时间" });
                ColumnNameList.Add(new DataValueDto { Name = "BuyerEmail", Value = "买家邮箱" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductCName", Value = "产品中文名" });
                ColumnNameList.Add(new DataValueDto { Name = "OrderStatus", Value = "订单状态" });
                ColumnNameList.Add(new DataValueDto { Name = "Currency", Value = "币种" });
                ColumnNameList.Add(new DataValueDto { Name = "IsBusinessOrder", Value = "是否企业订单" });
                ColumnNameList.Add(new DataValueDto { Name = "IsTest", Value = "是否测评订单" });
                QUASATOR.Common.CommonMethed.GetConvertedTable(dt, DefaultColumes, ColumnNameList);

                //以下是导出数据
                Stream excelStream = null;

                // The same naming pattern as Export, with a different prefix.
                string defaultName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("订单明细_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcel = new ExportExcelInputDto();
                exportExcel.ExportData = new Dictionary<string, DataTable>();
                exportExcel.ExportData.Add("sheet1", dt);
                exportExcel.IsExcel2007 = true;
                exportExcel.ExportRuleList = new List<ExportRuleDto>();
                // The local-currency money columns take their style from each row's 币种 value
                // through the currency style dictionary.
                ExportRuleDto exportRule1 = new ExportRuleDto();
                exportRule1.ThisColumnNameList = new List<string>();
                exportRule1.ThisColumnNameList.Add("销售金额");
                exportRule1.ThisColumnNameList.Add("订单金额");
                exportRule1.HasReferenceColumn = true;
                exportRule1.ReferenceColumnName = "币种";
                exportRule1.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportExcel.ExportRuleList.Add(exportRule1);

                // The US-dollar columns get the fixed USD style with no reference column, so they
                // keep that format whatever the row's currency is.
                ExportRuleDto exportRule2 = new ExportRuleDto();
                exportRule2.ThisColumnNameList = new List<string>();
                exportRule2.ThisColumnNameList.Add("销售金额(美元)");
                exportRule2.ThisColumnNameList.Add("订单金额(美元)");
                exportRule2.CellStyleType = "USD";
                exportExcel.ExportRuleList.Add(exportRule2);

                // Both rules go in one call, and the workbook has a single sheet named sheet1.
                excelStream = CommonMethed.ExportToExcel(exportExcel);

                var response = new HttpResponseMessage(HttpStatusCode.OK);
                response.Content = new StreamContent(excelStream);
                response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                response.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");//自定义的头部名称为Content-Disposition.在httpclient得到响应之前一定要执行这句话，否则会报错。  
                response.Content.Headers.ContentDisposition.FileName = System.Web.HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(defaultName));
                return response;
            }
            catch (Exception ex)
            {
                // As in Export, every failure, including a missing token, leaves this action as a
                // plain Exception that carries the original's full text.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 获取详情页图表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetSaleEchartData")]
        [HttpPost]
        public IHttpActionResult GetSaleEchartData(DetailPageInputDto input)
        {
            // Chart data comes back in an EchartOutputDto. Validation and seller handling are the
            // same as GetDetailPageList.
            ReturnResponse<EchartOutputDto> result = new ReturnResponse<EchartOutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            if (input.StartTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能为空";
                return result.GetResponse();
            }
            if (input.EndTime == DateTime.MinValue)
            {
                result.MessageCode = 4002;
                result.MessageContent = "结束时间不能为空";
                return result.GetResponse();
            }
            if (input.StartTime.Date > input.EndTime.Date)
            {
                result.MessageCode = 4002;
                result.MessageContent = "起始时间不能大于结束时间";
                return result.GetResponse();
            }
            int dayRange = (input.EndTime - input.StartTime).Days + 1;
            int maxDayRange = (input.DayOrMonth == "day") ? 732 : 1826;
            if (dayRange > maxDayRange)
            {
                if (maxDayRange == 732)
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按日查询时，日期范围不能超过两年！";
                    return result.GetResponse();
                }
                else
                {
                    result.MessageCode = 4002;
                    result.MessageContent = "按周或按月查询时，日期范围不能超过五年";
                    return result.GetResponse();
                }
            }
            var allowedSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(x => x.SellerID).ToList();
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = allowedSellerIDs;
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDs.Contains(x)).ToList();
            }
            // With no permitted seller the chart response has no data, the same as the list
            // actions.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return result.GetResponse();
            }
            // The summary row uses every narrowed seller; any other row uses the posted comma
            // list, kept only where the user has permission.
            input.SellerID = input.IsSumRow ? "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'" : "'" + string.Join("','", input.SellerID.Split(',').Where(x => allowedSellerIDs.Contains(x)).Select(x => x.Replace("'", "''"))) + "'";
            input.DataClickSearchContent = input.IsSumRow ? "" : input.DataClickSearchContent;
            // Unlike the list actions, the chart result holds no list or footer totals, only the
            // EchartOutputDto returned by the business layer.
            result.Data = new Business.Reports.AmazonSaleStatisticsMain.AmazonSKUSalesStatisticsBussiness(tokenResponse).GetSaleEchartData(input);
            return result.GetResponse();
        }
    }
}
