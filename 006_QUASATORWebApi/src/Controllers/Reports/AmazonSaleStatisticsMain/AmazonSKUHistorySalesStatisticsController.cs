/*
 * Exposes three POST endpoints under the SKU history sales statistics route: a paged list query,
 * an Excel export and a lookup of the allowed date range. Each endpoint resolves the caller's
 * token first and throws TokenException when no user comes back. The list and export paths check
 * the start and end dates and narrow the requested sellers to those the user may see through
 * GetPermittedSellerIDList. They then pass the sellers to AmazonSKUHistorySalesStatisticsBussiness
 * as a quoted, comma-separated SellerID string. Export also caps the date span, appends a totals
 * row, relabels the columns and streams the result back as an .xlsx workbook.
 */
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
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
    [RoutePrefix("api/Reports/SaleStatistic/SKUHistorySalesStatistics")]
    public class AmazonSKUHistorySalesStatisticsController : BaseController
    {
        #region 查询列表

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [HttpPost]
        public IHttpActionResult GetList(QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics.InputDto input)
        {
            ReturnResponse<AllDataListResponse<object, OtherDataNewDto>> response = new ReturnResponse<AllDataListResponse<object, OtherDataNewDto>>();

            TokenResponse tokenmodel = authBussiness.GetTokenResponse(Token());
            if (tokenmodel == null) throw new TokenException("");
            // An unbound or omitted DateTime arrives as DateTime.MinValue, so that value is
            // treated as "not supplied" and answered with code 4002.
            if (input.StartTime == DateTime.MinValue)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能为空";
                return response.GetResponse();
            }
            if (input.EndTime == DateTime.MinValue)
            {
                response.MessageCode = 4002;
                response.MessageContent = "结束时间不能为空";
                return response.GetResponse();
            }
            // Only the Date parts are compared, so a start later in the day than the end on the
            // same date still passes.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }
            // The client's seller list is replaced by its intersection with the sellers this user
            // is allowed to see, or by all allowed sellers when none were requested.
            input.SellerIDList = GetPermittedSellerIDList(tokenmodel, input.SellerIDList);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                // With no permitted seller, the response goes back without Data instead of
                // querying the business layer.
                return response.GetResponse();
            }
            // Each ID is wrapped in single quotes with embedded quotes doubled and nulls turned
            // into empty strings, e.g. ["A1", "B'2"] becomes 'A1','B''2'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'";
            response.Data = new AmazonSKUHistorySalesStatisticsBussiness(tokenmodel).GetList(input);
            return response.GetResponse();
        }

        #endregion

        #region 导出

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export")]
        [HttpPost]
        public HttpResponseMessage Export(QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics.InputDto input)
        {
            // Every failure inside, including the validation messages below, is rethrown wrapped
            // in a new Exception, so callers get no structured error response here.
            try
            {
                ReturnResponse<DataListResponse<object>> response = new ReturnResponse<DataListResponse<object>>();

                TokenResponse tokenmodel = authBussiness.GetTokenResponse(Token());
                if (tokenmodel == null) throw new TokenException("");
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
                // The span counts both ends: a start and end 30 days apart give 31, and .Days
                // truncates any partial day.
                int dateRange = (input.EndTime - input.StartTime).Days + 1;
                // "day" granularity allows up to 732 days, about two years; any other value (week
                // or month) allows 1826 days, about five years.
                int ceil = input.DayOrMonth == "day" ? 732 : 1826;
                if (dateRange > ceil)
                {
                    if (ceil == 732)
                    {
                        throw new Exception("按日查询时，日期范围不能超过两年！");
                    }
                    else
                    {
                        throw new Exception("按周或按月查询时，日期范围不能超过五年！");
                    }
                }
                // Unlike GetList, an empty permitted set is an error here, because an export needs
                // data to write.
                input.SellerIDList = GetPermittedSellerIDList(tokenmodel, input.SellerIDList);
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? "").Replace("'", "''"))) + "'";

                DataTable tableData = new DataTable();
                // The true argument goes to GetDataTable, which returns both the rows and footer
                // metadata; OtherDataNew.FooterColumns feeds the totals row below.
                ExportDataTableDto dataTable = new AmazonSKUHistorySalesStatisticsBussiness(tokenmodel).GetDataTable(input, true);
                tableData = dataTable.TableData;

                // These columns are passed to GetConvertedTable along with the title list.
                List<string> ignoreColumnList = new List<string>() { "bgcolor", "CurrentPrice", "Flagged", "SmallImageUrl", "MarketPlaceName" };
                List<FooterSumColumnDto> footerColumns = dataTable.OtherDataNew.FooterColumns;

                // The totals row is labelled in the SellerID column and filled only for columns
                // that actually exist in the table.
                DataRow dr = tableData.NewRow();
                if (tableData.Columns.Contains("SellerID"))
                {
                    dr["SellerID"] = "总计";
                }
                string currency = "";
                foreach (var item in footerColumns)
                {
                    // A footer entry sets both its own column, with SumValue, and a matching
                    // column suffixed 金额, with OtherSumValue, when that column exists.
                    if (tableData.Columns.Contains(item.ColumnName))
                    {
                        dr[item.ColumnName] = item.SumValue;
                    }
                    if (tableData.Columns.Contains(item.ColumnName + "金额"))
                    {
                        dr[item.ColumnName + "金额"] = item.OtherSumValue;
                    }
                    // Currency ends up as that of the last footer entry, and stays empty when
                    // there are no footer columns.
                    currency = item.Currency;
                }
                if (tableData.Columns.Contains("Currency"))
                {
                    dr["Currency"] = currency;
                }
                // The row is appended before conversion so that it gets the same column handling
                // as the data rows.
                tableData.Rows.Add(dr);

                // Each entry maps a DataTable column name to the Chinese header text used in the
                // sheet.
                List<DataValueDto> titleList = new List<DataValueDto>();
                titleList.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                titleList.Add(new DataValueDto() { Name = "SellerSKU", Value = "\tSKU" });
                titleList.Add(new DataValueDto() { Name = "ASIN", Value = "ASIN" });
                titleList.Add(new DataValueDto() { Name = "PASIN", Value = "父ASIN" });
                titleList.Add(new DataValueDto() { Name = "ProductCode", Value = "产品编号" });
                titleList.Add(new DataValueDto() { Name = "ParentProductCode", Value = "父产品" });
                titleList.Add(new DataValueDto() { Name = "FlagName", Value = "标签" });
                titleList.Add(new DataValueDto() { Name = "Title", Value = "标题" });
                titleList.Add(new DataValueDto() { Name = "SumQty", Value = "合计" });
                titleList.Add(new DataValueDto() { Name = "ProductCName", Value = "产品中文名" });
                titleList.Add(new DataValueDto() { Name = "FlagName", Value = "标记" });
                titleList.Add(new DataValueDto() { Name = "ProductTypeName", Value = "产品分类" });
                titleList.Add(new DataValueDto() { Name = "Lister", Value = "业务员" });
                titleList.Add(new DataValueDto() { Name = "DeptCode", Value = "开发员" });
                titleList.Add(new DataValueDto() { Name = "SmallTypeRank", Value = "小类排名" });
                titleList.Add(new DataValueDto() { Name = "Currency", Value = "币种" });
                // Conversion runs before the export rules are built, so the column names checked
                // afterwards are the ones it leaves in the table.
                CommonMethed.GetConvertedTable(tableData, ignoreColumnList, titleList);
                #region 导出EXCEL
                Stream stream = null;
                // The timestamp goes down to milliseconds, so exports made in the same second get
                // different names.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("产品销量统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                ExportExcelInputDto input2 = new ExportExcelInputDto();
                input2.ExportData = new Dictionary<string, DataTable>();
                input2.ExportData.Add("sheet1", tableData);
                input2.IsExcel2007 = true;
                input2.ExportRuleList = new List<ExportRuleDto>();
                // This rule gathers every column whose name contains 金额 and styles it by currency.
                ExportRuleDto item2 = new ExportRuleDto();
                item2.ThisColumnNameList = new List<string>();
                foreach (DataColumn dc in tableData.Columns)
                {
                    if (dc.ColumnName.Contains("金额"))
                    {
                        item2.ThisColumnNameList.Add(dc.ColumnName);
                    }
                }
                item2.HasReferenceColumn = true;
                // The reference column is named by its Chinese header, the same text titleList
                // gives the Currency column.
                item2.ReferenceColumnName = "币种";
                item2.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                input2.ExportRuleList.Add(item2);
                // The 开发员 and 业务员 columns are listed for translation through TransDataList.
                input2.NeedTransColumnList = new List<string>();
                input2.NeedTransColumnList.Add("开发员");
                input2.NeedTransColumnList.Add("业务员");
                input2.TransDataList = new List<DataValueDto>();
                // Each user of the caller's company adds one pair to TransDataList, with UserID as
                // Name and UserName as Value.
                var items = new SystemBussiness().GetAllUserByCompanyID(tokenmodel.CompanyID);
                foreach (var item3 in items)
                {
                    input2.TransDataList.Add(new DataValueDto() { Name = item3.UserID, Value = item3.UserName });
                }
                stream = CommonMethed.ExportToExcel(input2);
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Without this header, browser scripts on another origin could not read
                // Content-Disposition and so would not see the file name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The UTF-8 bytes of the name are URL-encoded so that the Chinese prefix survives
                // in the header.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileName));
                return result;
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        #endregion

        #region 获取限制日期范围

        /// <summary>
        /// 获取限制日期范围
        /// </summary>
        /// <returns></returns>
        [Route("GetDateRange")]
        [HttpPost]
        public IHttpActionResult GetDateRange()
        {
            ReturnResponse<QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics.DateRangeOutputDto> response = new ReturnResponse<QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics.DateRangeOutputDto>();

            TokenResponse tokenmodel = authBussiness.GetTokenResponse(Token());
            if (tokenmodel == null) throw new TokenException("");

            // Only the token is checked; the business class works out the range itself.
            response.Data = new AmazonSKUHistorySalesStatisticsBussiness(tokenmodel).GetDateRange();
            return response.GetResponse();
        }

        #endregion

        /// <summary>
        /// Builds the list of seller IDs the caller may query, optionally filtered down to those
        /// the client asked for.
        /// </summary>
        private List<string> GetPermittedSellerIDList(TokenResponse tokenmodel, List<string> requested)
        {
            List<SellerIDResponse> allSellerID = new SystemBussiness(tokenmodel).GetAllSellerID(tokenmodel.IsRegister, tokenmodel.UserID);
            // A null result from GetAllSellerID is treated as an empty list, so the caller ends up
            // with no permitted sellers instead of an exception.
            List<string> permitted = (allSellerID ?? new List<SellerIDResponse>()).Select(x => x.SellerID).ToList();
            if (requested == null || requested.Count == 0)
            {
                // With no sellers requested, every permitted ID is returned, including any null
                // IDs.
                return permitted;
            }
            // The match ignores case but keeps the permitted list's spelling and order, e.g.
            // permitted ["A1","B2"] and requested ["a1"] give ["A1"]; requested IDs the user may
            // not see are dropped silently.
            return permitted.Where(x => x != null && requested.Contains(x, StringComparer.OrdinalIgnoreCase)).ToList();
        }
    }
}
