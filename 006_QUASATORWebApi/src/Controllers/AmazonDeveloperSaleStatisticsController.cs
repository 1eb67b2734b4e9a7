/*
 * Web API endpoints for the developer sales statistics report, under
 * api/Reports/SaleStatistic/DevpSaleStatistics. GetList and Export run the same steps in the same
 * order. Each resolves the caller from the token and checks the start and end dates. Each then
 * narrows the requested seller IDs to those the user owns and writes a quoted, comma-joined
 * SellerID string onto the input before calling AmazonDeveloperSaleStatisticsBussiness. GetList
 * answers bad input with code 4002 in the JSON envelope, while Export throws instead. Export also
 * adds a totals row, renames columns to Chinese headers and streams an .xlsx file with currency
 * cell styles.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain;
using AmazonDeveloperSaleStatistics = QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonDeveloperSaleStatistics;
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
using System.Web.Http.Controllers;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// 开发员销售统计
    /// </summary>
    [RoutePrefix("api/Reports/SaleStatistic/DevpSaleStatistics")]
    public class AmazonDeveloperSaleStatisticsController : BaseController
    {
        /// <summary>
        /// AmazonDeveloperSaleStatisticsController
        /// </summary>
        [Route("GetList"), HttpPost]
        public IHttpActionResult GetList(AmazonDeveloperSaleStatistics.InputDto input)
        {
            // The same ListDto type fills both type parameters of DataResponse; MessageCode starts
            // at 2000, so any return before Data is set still carries that code unless it is
            // changed.
            var response = new ReturnResponse<DataResponse<AmazonDeveloperSaleStatistics.ListDto, AmazonDeveloperSaleStatistics.ListDto>>();

            // A null token response means the caller's token was not recognised, and nothing below
            // can run without the resolved user.
            var tokenResponse = this.authBussiness.GetTokenResponse(this.Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // DateTime.MinValue is the default of an unbound DateTime, so here it stands for a
            // date that was not sent.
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
            // Only the date parts are compared, so a start of 18:00 and an end of 09:00 on the
            // same day pass, while a start one day after the end fails.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            // 若无[UI传递查询条件]SellerID则查询当前用户所有销售账号 否则按照[UI传递查询条件]SellerID中属于当前用户的销售账号进行查询
            {
                SystemBussiness systemBussiness = new SystemBussiness(tokenResponse);
                // The user's own seller accounts, looked up with the registration flag and user ID
                // from the token; they bound every query below.
                List<SellerIDResponse> lstSellerID = systemBussiness.GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                List<string> userSellerIDList = lstSellerID.Select(x => x.SellerID).ToList();
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    // With no filter from the UI, all of the user's accounts are queried.
                    input.SellerIDList = userSellerIDList;
                }
                else
                {
                    // Keeps only requested IDs that the user owns, matched case-insensitively and
                    // in the requested order; nulls and other IDs are dropped, and duplicates are
                    // kept. Example: if the user owns A1 and B2, a request for a1 and C3 leaves
                    // a1.
                    input.SellerIDList = input.SellerIDList.Where(x => x != null && userSellerIDList.Contains(x, StringComparer.OrdinalIgnoreCase)).ToList();
                }
            }

            // 将SellerID进行拼接
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                // No permitted account remains, so the envelope goes back with code 2000 and no
                // Data rather than with an error.
                return response.GetResponse();
            }
            else
            {
                // Wraps each ID in single quotes, doubles any quote inside it and joins the
                // results with commas. Example: A1 and B'2 become 'A1','B''2'.
                input.SellerID = @"'" + string.Join(@"','", input.SellerIDList.Select(x => x?.Replace("'", "''"))) + @"'";
            }

            // The business layer reads the filtered input, including the SellerID string built
            // just above.
            response.Data = new AmazonDeveloperSaleStatisticsBussiness(tokenResponse).GetList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// AmazonDeveloperSaleStatisticsController
        /// </summary>
        [Route("Export"), HttpPost]
        public HttpResponseMessage Export(AmazonDeveloperSaleStatistics.InputDto input)
        {
            // The catch rethrows any failure in this block, the token and date checks included, as
            // a plain Exception. Its message holds the prefix and the full text of the inner
            // exception.
            try
            {
                var tokenResponse = this.authBussiness.GetTokenResponse(this.Token());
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

                // 若无[UI传递查询条件]SellerID则查询当前用户所有销售账号 否则按照[UI传递查询条件]SellerID中属于当前用户的销售账号进行查询
                {
                    SystemBussiness systemBussiness = new SystemBussiness(tokenResponse);
                    List<SellerIDResponse> lstSellerID = systemBussiness.GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                    List<string> userSellerIDList = lstSellerID.Select(x => x.SellerID).ToList();
                    if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                    {
                        input.SellerIDList = userSellerIDList;
                    }
                    else
                    {
                        input.SellerIDList = input.SellerIDList.Where(x => x != null && userSellerIDList.Contains(x, StringComparer.OrdinalIgnoreCase)).ToList();
                    }
                }

                // 将SellerID进行拼接
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    // Unlike GetList, an export with no permitted account stops with an error.
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                else
                {
                    input.SellerID = @"'" + string.Join(@"','", input.SellerIDList.Select(x => x?.Replace("'", "''"))) + @"'";
                }
                DataTable dt = new DataTable();
                // Table 1 of the result becomes the sheet, and row 0 of table 2 supplies the
                // totals, so the set needs at least three tables.
                DataSet ds = new AmazonDeveloperSaleStatisticsBussiness(tokenResponse).GetDataTable(input, true);
                dt = ds.Tables[1];
                DataTable dtstatistics = new DataTable();
                dtstatistics = ds.Tables[2];
                List<string> Nowcol = new List<string>();
                // The totals row takes the detail table's schema, so it has the same columns; any
                // column not set below stays empty.
                DataRow newDataRow = dt.NewRow();
                if (dt.Columns.Contains("SellerID"))
                {
                    // The total label is written only when the SellerID column exists.
                    newDataRow["SellerID"] = "总计";
                }
                decimal valueNumber = 0;
                List<string> NumberColumNameslist = new List<string> { "SaleQty"
                                                                           , "SaleMoney", "USDSaleMoney", "RMBSaleMoney" };
                // Each numeric column present in the sheet takes its value from row 0 of the
                // statistics table. An empty statistics table, or text that does not parse as a
                // decimal, gives 0. Example: "12.50" gives 12.50, and a database null, whose text
                // is empty, gives 0.
                foreach (var ItemColumnNames in NumberColumNameslist)
                {
                    if (dt.Columns.Contains(ItemColumnNames))
                    { 
                        newDataRow[ItemColumnNames] = dtstatistics != null && dtstatistics.Rows != null && dtstatistics.Rows.Count>0 ? decimal.TryParse(dtstatistics.Rows[0][ItemColumnNames].ToString(), out valueNumber) ? decimal.Parse(dtstatistics.Rows[0][ItemColumnNames].ToString()) : 0m : 0m; }
                }
                // Added last, so the total is the final row of the sheet.
                dt.Rows.Add(newDataRow);
                // Pairs each data column name with the header text shown in the file; the export
                // rules below pick columns by these header texts.
                List<DataValueDto> listset = new List<DataValueDto>();
                listset.Add(new DataValueDto() { Name = "rows", Value = "序号" });//序号
                listset.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });//店铺
                listset.Add(new DataValueDto() { Name = "Currency", Value = "币种" });//币种
                listset.Add(new DataValueDto() { Name = "DeptCode", Value = "开发员" });//开发员
                listset.Add(new DataValueDto() { Name = "SaleQty", Value = "销售量" });//销售量
                listset.Add(new DataValueDto() { Name = "SaleMoney", Value = "销售额" });//销售额
                listset.Add(new DataValueDto() { Name = "USDSaleMoney", Value = "销售额(美元)" });//销售额(美元)
                listset.Add(new DataValueDto() { Name = "RMBSaleMoney", Value = "销售额(人民币)" });//销售额(人民币)
                    CommonMethed.GetConvertedTable(dt, Nowcol, listset);
                Stream stream = null;
                // The UTF-8 round trip leaves the prefix unchanged, and the yyyyMMdd_HHmmss_fff
                // suffix makes exports differ down to the millisecond.
                String fileDefaultName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("开发员销售统计_"));
                fileDefaultName += DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                var exportEntity = new ExportExcelInputDto();
                exportEntity.ExportData = new Dictionary<string, DataTable>();
                exportEntity.ExportData.Add("sheet1", dt);
                // A single sheet named sheet1 in the 2007 format, which matches the .xlsx
                // extension.
                exportEntity.IsExcel2007 = true;
                exportEntity.ExportRuleList = new List<ExportRuleDto>();
                // The USD and RMB columns each get one fixed style.
                var AllExportRuleDto = new ExportRuleDto();
                AllExportRuleDto.ThisColumnNameList = new List<string>();
                AllExportRuleDto.ThisColumnNameList.Add("销售额(美元)");
                AllExportRuleDto.CellStyleType = "USD";
                exportEntity.ExportRuleList.Add(AllExportRuleDto);
                var AllExportRuleDtoaost = new ExportRuleDto();
                AllExportRuleDtoaost.ThisColumnNameList = new List<string>();
                AllExportRuleDtoaost.ThisColumnNameList.Add("销售额(人民币)");
                AllExportRuleDtoaost.CellStyleType = "RMB";
                exportEntity.ExportRuleList.Add(AllExportRuleDtoaost);
                // The plain sales column takes its style row by row from the currency column,
                // through the dictionary that maps each currency to a cell style.
                var AllExportRuleDtoxs = new ExportRuleDto();
                AllExportRuleDtoxs.ThisColumnNameList = new List<string>();
                AllExportRuleDtoxs.ThisColumnNameList.Add("销售额");
                AllExportRuleDtoxs.HasReferenceColumn = true;
                AllExportRuleDtoxs.ReferenceColumnName = "币种";
                AllExportRuleDtoxs.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportEntity.ExportRuleList.Add(AllExportRuleDtoxs);
                stream = CommonMethed.ExportToExcel(exportEntity);
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType =new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                // Lets cross-origin browser scripts read Content-Disposition, and so the file
                // name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The name is URL-encoded from its UTF-8 bytes so the Chinese prefix survives in
                // the header; the client has to decode it.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileDefaultName));
                return result;
            }
            catch (Exception ex) { throw new Exception("导出异常：异常信息：" + ex); }
        }
    }
}
