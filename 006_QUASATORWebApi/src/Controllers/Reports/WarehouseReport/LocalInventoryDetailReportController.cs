/*
 * Exposes three POST endpoints for a local warehouse inventory report: GetList returns rows plus
 * summary data as a JSON response, while Export and ExportDetail build an Excel file from the same
 * search. Each action reads the caller from the request token, checks that both order dates parse,
 * and folds StoreList into a quoted, comma-separated Store string before handing the input to
 * LocalInventoryDetailReportBussiness. The two export actions then take one result table from the
 * returned DataSet, compute three ratio columns per row, append a totals row, rename columns to
 * display headers and stream the workbook back as an attachment. They differ only in which table
 * they read and in the file and sheet names.
 */
using NPOI.OpenXmlFormats.Vml;
using NPOI.OpenXmlFormats.Vml.Office;
using QUASATOR.Business.Reports.WarehouseReport;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport;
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

namespace QUASATOR.WebApi.Controllers.Reports.WarehouseReport
{
    /// <summary>
    /// 本地仓报表列表
    /// </summary>
    [RoutePrefix("api/Reports/WarehouseReport/LocalInventoryDetailReport")]
    public class LocalInventoryDetailReportController : BaseController
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input">搜索条件</param>
        /// <returns>返回列表和汇总</returns>
        [Route("GetList"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602303")]
        public IHttpActionResult GetList(InputDto input)
        {
            // The response wrapper is filled either with an error code and message or with the
            // business result, and its GetResponse call produces the action result in both cases.
            ReturnResponse<AllDataListResponse<ListDto, OtherDataDto>> response = new ReturnResponse<AllDataListResponse<ListDto, OtherDataDto>>();
            // The caller's identity comes from the request token; a null result stops the request
            // with a TokenException before any input is inspected.
            var userInfo = authBussiness.GetTokenResponse(Token());
            if (userInfo == null)
                throw new Common.Method.TokenException("");
            // The parsed value is discarded; TryParse is used only to reject date strings that
            // cannot be read.
            DateTime dateTimeTemp = default(DateTime);
            // Both dates must be non-empty and parseable, and either failure gives message code
            // 4002 instead of running the query; the order of the two dates is not compared here.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dateTimeTemp) || !DateTime.TryParse(input.OrderDateTo, out dateTimeTemp))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }
            // StoreList is merged into Store as a comma-separated list of single-quoted names,
            // e.g. [" A ", "", "B'C"] becomes 'A','B''C'. Blank entries are skipped, each name is
            // trimmed, and embedded single quotes are doubled.
            if (input.StoreList != null && input.StoreList.Count > 0)
            {
                foreach (var item in input.StoreList)
                {
                    // Trim is called before the emptiness check, so a null entry in StoreList
                    // throws here rather than being skipped.
                    if (!string.IsNullOrEmpty(item.Trim()))
                    {
                        // The first non-blank name starts the list; after that a leading comma is
                        // added. If the client already sent a Store value, the new names are
                        // appended to it rather than replacing it.
                        if (string.IsNullOrEmpty(input.Store))
                        {
                            input.Store = "'" + item.Trim().Replace("'", "''") + "'";
                        }
                        else
                        {
                            input.Store = input.Store + ",'" + item.Trim().Replace("'", "''") + "'";
                        }
                    }
                }
            }
            // The user info is passed into the business object, which receives the input with
            // Store already built.
            response.Data = new LocalInventoryDetailReportBussiness(userInfo).GetList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input">搜索条件</param>
        /// <returns>返回导出结果Excel文件</returns>
        [Route("Export"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602303")]
        public HttpResponseMessage Export(InputDto input)
        {
            try
            {
                // The response object is created but never filled or returned, because this action
                // returns the file directly.
                ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
                var userInfo = authBussiness.GetTokenResponse(Token());
                // Because this and every later step run inside the try block, a missing token is
                // rethrown by the catch below as a plain Exception, not as a TokenException.
                if (userInfo == null)
                    throw new Common.Method.TokenException("");
                DateTime dateTimeTemp = default(DateTime);
                // Same date check as GetList, but a failure throws, so the client gets an error
                // instead of a coded JSON message.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dateTimeTemp) || !DateTime.TryParse(input.OrderDateTo, out dateTimeTemp))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                // IsExport is set before the query so the business layer can tell an export apart
                // from a list request; Store is built the same way as in GetList.
                input.IsExport = true;
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    foreach (var item in input.StoreList)
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Store))
                            {
                                input.Store = "'" + item.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.Store = input.Store + ",'" + item.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                }
                var customOutput = new DataSet();
                // GetDataTable returns a DataSet whose tables are read by position: this action
                // takes table 1 for the rows and table 3 for the totals.
                customOutput= new LocalInventoryDetailReportBussiness(userInfo).GetDataTable(input);

                var mainData = new DataTable();
                mainData = customOutput.Tables[1];
                // ToDataList maps the table's columns onto OutputDto properties so the ratios can
                // be computed on typed values.
                List<OutputDto> outputList = mainData.ToDataList<OutputDto>();

                #region 计算库存周转率,库存周转天数,存销比
                outputList.ForEach(x =>
                {
                    // Turnover is outbound quantity, FBA plus FBM taken as absolute values,
                    // divided by the average of start and end stock, rounded to 4 places. Example:
                    // start 40, end 60, FBA -30, FBM -20 gives 50 / 50 = 1.0000. When start plus
                    // end is zero or negative the ratio is set to 0, which also avoids dividing by
                    // zero.
                    x.InventoryTurnover = x.StartInventoryQuantity + x.EndInventoryQuantity <= 0 ? 0 : Math.Round((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity) / 2),4);
                    // Turnover days is the inclusive day count of the period divided by the
                    // turnover, rounded to 2 places. Example: StartDate on the 1st and EndDate on
                    // the 30th gives 29 + 1 = 30 days, and 30 / 1.0000 = 30.00. A turnover of 0 or
                    // less gives 0 days.
                    x.InventoryDay = x.InventoryTurnover <= 0 ? 0 : Math.Round(Convert.ToDecimal((input.EndDate.Subtract(input.StartDate).Days + 1)) / x.InventoryTurnover,2);
                    // The stock-to-sales ratio divides end stock by the signed sum of FBA and FBM
                    // outbound, unlike turnover, which uses absolute values. Example: end 60, FBA
                    // 30, FBM 20 gives 60 / 50 = 1.2000, while a sum of 0 or less yields 0.
                    x.InventorySalesRate = x.FbaExwarehouse + x.FbmExwarehouse <= 0 ? 0 : Math.Round(x.EndInventoryQuantity / (x.FbaExwarehouse + x.FbmExwarehouse),4);
                });
                #endregion

                var dt = new DataTable();
                // The table is rebuilt from the DTOs so the computed ratio columns are part of
                // what gets exported.
                dt = outputList.ToDataTable();

                // Table 3 holds the precomputed totals, and only its first row is used.
                var totalTable = customOutput.Tables[3];

                // These are the only columns copied into the totals row. Unit prices and the three
                // ratios are left empty in that row, because averaging them would not equal a sum.
                List<String> numColumn = new List<string>() { "StartInventoryQuantity", "StartTransferFee", "StartGoodsTotalValueFee", "PurchaseWarehousing", "TransferWarehousing", "ProfitAndLossWarehousing", "InventoryAdjustment", "AdjustmentWarehousing", "FbaCancelWarehousing", "OtherWarehousing", "FbmExwarehouse", "TransferExwarehouse", "PurchaseReturn", "InventoryLossExwarehouse", "InventoryAdjustmentExwarehouse", "AdjustmentExwarehouse", "FbaExwarehouse", "OtherExwarehouse", "TransferOnTheWay", "EndInventoryQuantity", "EndTransferFee", "EndGoodsTotalValueFee" };
                // Without any totals row, the sheet contains just the data rows.
                if (totalTable != null && totalTable.Rows != null && totalTable.Rows.Count > 0)
                {
                    DataRow dr = dt.NewRow();
                    // The label goes into ProductCode only if that column exists, so the totals
                    // row is marked in the first identifying column.
                    if (dt.Columns.Contains("ProductCode"))
                    {
                        dr["ProductCode"] = "总计";
                    }
                    foreach (string column in numColumn)
                    {
                        // A column is copied only if it exists in both tables, so a name missing
                        // from either side is skipped instead of throwing.
                        if (totalTable.Columns.Contains(column) && dt.Columns.Contains(column))
                        {
                            dr[column] = totalTable.Rows[0][column];
                        }
                    }
                    // The totals row is added after all data rows, so it comes out as the last row
                    // of the sheet.
                    dt.Rows.Add(dr);
                }

                //不需要生成的字段可加入此列中
                List<string> columsToRemove = new List<string>() { "ParentId", "InventoryTurnoverStr", "InventorySalesRateStr" };

                //列标题
                List<DataValueDto> dataValueDto = new List<DataValueDto>();

                // Each entry maps a DataTable column name (Name) to its display header (Value).
                // The percent rule further down refers to columns by these display headers.
                dataValueDto.Add(new DataValueDto() { Name = "ProductCode", Value = "产品编号" });
                dataValueDto.Add(new DataValueDto() { Name = "WarehouseID", Value = "仓库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAttribute", Value = "库存属性" });
                dataValueDto.Add(new DataValueDto() { Name = "StartInventoryQuantity", Value = "期初库存" });
                dataValueDto.Add(new DataValueDto() { Name = "StartUnitPrice", Value = "期初单价" });
                dataValueDto.Add(new DataValueDto() { Name = "StartTransferFee", Value = "期初转仓费" });
                dataValueDto.Add(new DataValueDto() { Name = "StartGoodsTotalValueFee", Value = "期初货值" });
                dataValueDto.Add(new DataValueDto() { Name = "PurchaseWarehousing", Value = "采购入库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferWarehousing", Value = "调拨入库" });
                dataValueDto.Add(new DataValueDto() { Name = "ProfitAndLossWarehousing", Value = "盘盈入库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAdjustment", Value = "调剂入库" });
                dataValueDto.Add(new DataValueDto() { Name = "AdjustmentWarehousing", Value = "调整入库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbaCancelWarehousing", Value = "FBA撤销入库" });
                dataValueDto.Add(new DataValueDto() { Name = "OtherWarehousing", Value = "其它入库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbmExwarehouse", Value = "FBM出库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferExwarehouse", Value = "调拨出库" });
                dataValueDto.Add(new DataValueDto() { Name = "PurchaseReturn", Value = "采购退货" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryLossExwarehouse", Value = "盘亏出库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAdjustmentExwarehouse", Value = "调剂出库" });
                dataValueDto.Add(new DataValueDto() { Name = "AdjustmentExwarehouse", Value = "调整出库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbaExwarehouse", Value = "FBA出库" });
                dataValueDto.Add(new DataValueDto() { Name = "OtherExwarehouse", Value = "其它出库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferOnTheWay", Value = "调拨在途" });
                dataValueDto.Add(new DataValueDto() { Name = "EndInventoryQuantity", Value = "期末库存" });
                dataValueDto.Add(new DataValueDto() { Name = "EndUnitPrice", Value = "期末单价" });
                dataValueDto.Add(new DataValueDto() { Name = "EndTransferFee", Value = "期末转仓费" });
                dataValueDto.Add(new DataValueDto() { Name = "EndGoodsTotalValueFee", Value = "期末货值" });
                // The three computed ratio columns get their headers here. The export rule below
                // depends on the first and third of these header texts.
                dataValueDto.Add(new DataValueDto() { Name = "InventoryTurnover", Value = "库存周转率" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryDay", Value = "库存周转天数" });
                dataValueDto.Add(new DataValueDto() { Name = "InventorySalesRate", Value = "存销比" });

                //转换字段标题,并移除不需要生成的列
                CommonMethed.GetConvertedTable(dt, columsToRemove, dataValueDto);

                Stream stream = null;
                string _fileName = string.Empty;
                // The file name is a fixed prefix plus a local timestamp down to milliseconds,
                // e.g. prefix_20240105_093012_123.xlsx. Encoding to UTF-8 bytes and decoding back
                // yields the same string.
                _fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("本地仓报表列表数据_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                var exportInput = new ExportExcelInputDto()
                {
                    ExportData = new Dictionary<string, DataTable>()
{
{ "本地仓报表列表数据",dt}
},
                    IsExcel2007 = true,
                    ExportRuleList = new List<ExportRuleDto>()
                    {
                        new ExportRuleDto
                        {
                            // The percent cell style is applied to columns matched by their
                            // converted display headers. If a header text in dataValueDto is
                            // renamed, this list has to be changed too, or the style will no
                            // longer match.
                            CellStyleType="百分比",
                            ThisColumnNameList=new List<string>(){ "库存周转率","存销比"}
                        }
                    }
                };
                // ExportToExcel returns the stream that becomes the response body.
                stream = CommonMethed.ExportToExcel(exportInput);
                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                // The content type is the legacy Excel type, even though the file name ends in
                // .xlsx.
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser scripts on another origin read the
                // header and take the file name from it.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The file name is URL-encoded from its UTF-8 bytes so the non-ASCII prefix can be
                // sent in the header, and the client has to URL-decode it.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(_fileName));
                return result;
            }
            catch (Exception ex)
            {
                // Every failure, including the date and token checks above, is rethrown as a
                // general Exception whose message holds the prefix plus the full text of the
                // original exception, stack trace included.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 导出明细
        /// </summary>
        /// <param name="input">搜索条件</param>
        /// <returns>返回导出结果Excel文件</returns>
        [Route("ExportDetail"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602303")]
        public HttpResponseMessage ExportDetail(InputDto input)
        {
            // ExportDetail follows the same steps as Export; it differs in the source table (2
            // instead of 1) and in the file and sheet names.
            try
            {
                ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
                // As in Export, a missing user causes a TokenException that the catch at the end
                // turns into a plain Exception.
                var userInfo = authBussiness.GetTokenResponse(Token());
                if (userInfo == null)
                    throw new Common.Method.TokenException("");
                DateTime dateTimeTemp = default(DateTime);
                // The date check throws instead of returning message code 4002, just as in Export.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dateTimeTemp) || !DateTime.TryParse(input.OrderDateTo, out dateTimeTemp))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                // IsExport and the Store list are set the same way as in Export, before the
                // business call reads them.
                input.IsExport = true;
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    foreach (var item in input.StoreList)
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Store))
                            {
                                input.Store = "'" + item.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.Store = input.Store + ",'" + item.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                }
                var customOutput = new DataSet();
                var mainData = new DataTable();
                customOutput = new LocalInventoryDetailReportBussiness(userInfo).GetDataTable(input);
                // The detail rows come from table 2 of the same DataSet, while the totals still
                // come from table 3, so both exports end with the same totals row.
                mainData = customOutput.Tables[2];

                List<OutputDto> outputList = mainData.ToDataList<OutputDto>();

                #region 计算库存周转率,库存周转天数,存销比
                outputList.ForEach(x =>
                {
                    // Same turnover formula as Export: absolute FBA plus FBM outbound divided by
                    // the average of start and end stock, or 0 when that stock sum is not
                    // positive.
                    x.InventoryTurnover = x.StartInventoryQuantity + x.EndInventoryQuantity <= 0 ? 0 : Math.Round((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity) / 2), 4);
                    // Turnover days again count the period inclusively from input.StartDate and
                    // input.EndDate and are 0 when the turnover is 0 or less.
                    x.InventoryDay = x.InventoryTurnover <= 0 ? 0 : Math.Round(Convert.ToDecimal((input.EndDate.Subtract(input.StartDate).Days + 1)) / x.InventoryTurnover, 2);
                    // The stock-to-sales ratio again uses the signed outbound sum, so it falls to
                    // 0 whenever that sum is 0 or negative.
                    x.InventorySalesRate = x.FbaExwarehouse + x.FbmExwarehouse <= 0 ? 0 : Math.Round(x.EndInventoryQuantity / (x.FbaExwarehouse + x.FbmExwarehouse), 4);
                });
                #endregion

                var dt = new DataTable();
                dt = outputList.ToDataTable();

                var totalTable = customOutput.Tables[3];

                // This column list must match the one in Export for the two sheets' totals rows to
                // contain the same figures.
                List<string> numColumn = new List<string>() { "StartInventoryQuantity", "StartTransferFee", "StartGoodsTotalValueFee", "PurchaseWarehousing", "TransferWarehousing", "ProfitAndLossWarehousing", "InventoryAdjustment", "AdjustmentWarehousing", "FbaCancelWarehousing", "OtherWarehousing", "FbmExwarehouse", "TransferExwarehouse", "PurchaseReturn", "InventoryLossExwarehouse", "InventoryAdjustmentExwarehouse", "AdjustmentExwarehouse", "FbaExwarehouse", "OtherExwarehouse", "TransferOnTheWay", "EndInventoryQuantity", "EndTransferFee", "EndGoodsTotalValueFee" };
                if (totalTable != null && totalTable.Rows != null && totalTable.Rows.Count > 0)
                {
                    DataRow dr = dt.NewRow();
                    if (dt.Columns.Contains("ProductCode"))
                    {
                        // The totals row is labelled in ProductCode and placed after the detail
                        // rows.
                        dr["ProductCode"] = "总计";
                    }
                    foreach (string column in numColumn)
                    {
                        if (totalTable.Columns.Contains(column) && dt.Columns.Contains(column))
                        {
                            dr[column] = totalTable.Rows[0][column];
                        }
                    }
                    dt.Rows.Add(dr);
                }

                //不需要生成的字段可加入此列中
                List<string> columsToRemove = new List<string>() { "ParentId", "InventoryTurnoverStr", "InventorySalesRateStr" };

                //列标题
                List<DataValueDto> dataValueDto = new List<DataValueDto>();

                dataValueDto.Add(new DataValueDto() { Name = "ProductCode", Value = "产品编号" });
                dataValueDto.Add(new DataValueDto() { Name = "WarehouseID", Value = "仓库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAttribute", Value = "库存属性" });
                dataValueDto.Add(new DataValueDto() { Name = "StartInventoryQuantity", Value = "期初库存" });
                dataValueDto.Add(new DataValueDto() { Name = "StartUnitPrice", Value = "期初单价" });
                dataValueDto.Add(new DataValueDto() { Name = "StartTransferFee", Value = "期初转仓费" });
                dataValueDto.Add(new DataValueDto() { Name = "StartGoodsTotalValueFee", Value = "期初货值" });
                dataValueDto.Add(new DataValueDto() { Name = "PurchaseWarehousing", Value = "采购入库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferWarehousing", Value = "调拨入库" });
                dataValueDto.Add(new DataValueDto() { Name = "ProfitAndLossWarehousing", Value = "盘盈入库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAdjustment", Value = "调剂入库" });
                dataValueDto.Add(new DataValueDto() { Name = "AdjustmentWarehousing", Value = "调整入库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbaCancelWarehousing", Value = "FBA撤销入库" });
                dataValueDto.Add(new DataValueDto() { Name = "OtherWarehousing", Value = "其它入库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbmExwarehouse", Value = "FBM出库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferExwarehouse", Value = "调拨出库" });
                dataValueDto.Add(new DataValueDto() { Name = "PurchaseReturn", Value = "采购退货" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryLossExwarehouse", Value = "盘亏出库" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryAdjustmentExwarehouse", Value = "调剂出库" });
                dataValueDto.Add(new DataValueDto() { Name = "AdjustmentExwarehouse", Value = "调整出库" });
                dataValueDto.Add(new DataValueDto() { Name = "FbaExwarehouse", Value = "FBA出库" });
                dataValueDto.Add(new DataValueDto() { Name = "OtherExwarehouse", Value = "其它出库" });
                dataValueDto.Add(new DataValueDto() { Name = "TransferOnTheWay", Value = "调拨在途" });
                dataValueDto.Add(new DataValueDto() { Name = "EndInventoryQuantity", Value = "期末库存" });
                dataValueDto.Add(new DataValueDto() { Name = "EndUnitPrice", Value = "期末单价" });
                dataValueDto.Add(new DataValueDto() { Name = "EndTransferFee", Value = "期末转仓费" });
                dataValueDto.Add(new DataValueDto() { Name = "EndGoodsTotalValueFee", Value = "期末货值" });
                // These ratio headers must stay identical to the names in the percent rule below
                // for the percent formatting to apply.
                dataValueDto.Add(new DataValueDto() { Name = "InventoryTurnover", Value = "库存周转率" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryDay", Value = "库存周转天数" });
                dataValueDto.Add(new DataValueDto() { Name = "InventorySalesRate", Value = "存销比" });

                //转换字段标题,并移除不需要生成的列
                CommonMethed.GetConvertedTable(dt, columsToRemove, dataValueDto);

                Stream stream = null;
                string _fileName = string.Empty;
                // Same naming scheme as Export, with a detail prefix, so two exports started in
                // the same millisecond would still get the same name.
                _fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("本地仓报表列表明细数据_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                var exportInput = new ExportExcelInputDto()
                {
                    ExportData = new Dictionary<string, DataTable>()
{
{ "本地仓报表列表明细数据",dt}
},
                    IsExcel2007 = true,
                    ExportRuleList = new List<ExportRuleDto>()
                    {
                        new ExportRuleDto
                        {
                            // The percent style is again matched on the converted header names of
                            // the turnover and stock-to-sales columns.
                            CellStyleType="百分比",
                            ThisColumnNameList=new List<string>(){ "库存周转率","存销比"}
                        }
                    }
                };
                stream = CommonMethed.ExportToExcel(exportInput);
                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                // The response wraps the stream returned by ExportToExcel without copying it; its
                // headers are set the same way as in Export.
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The client must URL-decode this file name to recover the original text.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(_fileName));
                return result;
            }
            catch (Exception ex)
            {
                // As in Export, the original exception text is embedded in the message of the new
                // general Exception.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }
    }
}
