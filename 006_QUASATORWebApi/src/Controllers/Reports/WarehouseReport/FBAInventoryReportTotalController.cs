/*
 * An HTTP API for an FBA inventory report, with four POST endpoints that all require module
 * privilege 602301. Each endpoint first turns the caller's token into a TokenResponse and checks
 * that OrderDateFrom and OrderDateTo parse as dates. GetList and the two export actions then fill
 * in the warehouse list if it is missing and write a quoted warehouse string into input.Store
 * before they call FBAInventoryReportTotalBussiness. GetList returns the business result as is.
 * Export and ExportDetail read tables from a DataSet by position, compute per-row ratios, append a
 * totals row, relabel the columns and stream an .xlsx file. The input DTO is changed in place, so
 * Store and IsExport must be set before the business call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.Business.Reports.WarehouseReport;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Business;
using System.Data;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System.Text;

namespace QUASATOR.WebApi.Controllers.Reports.WarehouseReport
{
    /// <summary>
    /// FBA库存报表_汇总
    /// </summary>
    [RoutePrefix("api/Reports/WarehouseReport/FBAInventoryReportTotal")]
    public class FBAInventoryReportTotalController : BaseController
    {
        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602301")]
        public IHttpActionResult GetList(InputDto input)
        {
            // The response is built first so that the date check and the empty-warehouse case can
            // return it early; Data is filled only at the very end.
            ReturnResponse<AllDataListResponse<ListDto, OtherDataDto>> response = new ReturnResponse<AllDataListResponse<ListDto, OtherDataDto>>();
            // Every later step depends on authResult: the fallback warehouse list, the price
            // privilege and the business class constructor. A null result stops the request with a
            // TokenException before any input is read.
            TokenResponse authResult = authBussiness.GetTokenResponse(Token());
            if (authResult == null)
                throw new TokenException("");

            #region 校验参数

            //校验查询时间
            DateTime dtTemp = new DateTime();
            // Both strings must be non-empty and must parse with DateTime.TryParse. The parsed
            // value in dtTemp is thrown away, so the original strings are what reach the business
            // layer. A failure returns message code 4002 instead of throwing.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dtTemp) || !DateTime.TryParse(input.OrderDateTo, out dtTemp))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }
            #endregion
            #region 参数处理

            // When the caller sends no warehouses, the query uses the Value of every entry that
            // GetSharedWarehouse returns for the logged-in user.
            if (input.StoreList == null || input.StoreList.Count == 0)
            {
                //获取当前登录人的仓库
                List<DataValueDto> values = new SystemBussiness(authResult).GetSharedWarehouse(authResult.IsRegister, authResult.UserID);
                input.StoreList = values.Select(x => x.Value).ToList();
            }

            // If the list is still empty after the fallback, the response goes back with Data
            // unset and the report is not queried.
            if (input.StoreList == null || input.StoreList.Count == 0)
            {
                return response.GetResponse();
            }

            // Builds input.Store as a comma-separated list of quoted names. Each entry is trimmed,
            // blank entries are skipped and embedded single quotes are doubled. For example, [" A
            // ", "", "B'C"] gives 'A','B''C'. New names are appended to whatever Store already
            // holds.
            foreach (string item in input.StoreList)
            {
                //拼接仓库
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

            //否查看价格权限
            input.IsShowPrice = authResult.authPrivilege != null ?
                authResult.authPrivilege.Contains("101005") : false;
            #endregion
            // Just above, IsShowPrice is set to true only when the token's authPrivilege contains
            // code 101005. It travels inside input to the business GetList together with Store and
            // the dates, and that call's result becomes the response Data.
            response.Data = new FBAInventoryReportTotalBussiness(authResult).GetList(input);

            return response.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        [Route("Export"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602301")]
        public HttpResponseMessage Export(InputDto input)
        {
            // The whole export runs inside this try, so any failure reaches the caller as the
            // wrapped exception built in the catch below.
            try
            {
                ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
                // The token is resolved exactly as in GetList. A TokenException thrown here is
                // also caught and wrapped below.
                TokenResponse authResult = authBussiness.GetTokenResponse(Token());
                if (authResult == null)
                    throw new TokenException("");
                #region 校验参数

                //校验查询时间
                DateTime dtTemp = new DateTime();
                // Unlike GetList, an invalid date throws here, because this action returns a file
                // rather than a response object.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dtTemp) || !DateTime.TryParse(input.OrderDateTo, out dtTemp))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                #endregion
                #region 参数处理

                // Uses the same fallback to the user's shared warehouses as GetList.
                if (input.StoreList == null || input.StoreList.Count == 0)
                {
                    //获取当前登录人的仓库
                    List<DataValueDto> values = new SystemBussiness(authResult).GetSharedWarehouse(authResult.IsRegister, authResult.UserID);
                    input.StoreList = values.Select(x => x.Value).ToList();
                }

                //增加导出类型
                input.IsExport = true;
                // IsExport is set just before this line, ahead of GetDataTable, so the business
                // call runs in export mode. ds starts with no tables and gets tables only when at
                // least one warehouse exists.
                DataSet ds = new DataSet();
                DataTable dtTable = new DataTable();
                // With no warehouse at all, GetDataTable is skipped and ds has zero tables. The
                // Tables[1] lookup below then throws, and the caller sees it as an export error.
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    // Uses the same quoting and joining as GetList: trimmed, blanks skipped,
                    // single quotes doubled, comma-separated.
                    foreach (string item in input.StoreList)
                    {
                        //拼接仓库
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

                    // The returned DataSet is read by position. This action exports table 1,
                    // ExportDetail exports table 2, and both take grand totals from table 3. If
                    // the business layer changes the order of its result sets, each export reads
                    // the wrong table.
                    ds = new FBAInventoryReportTotalBussiness(authResult).GetDataTable(input);
                }
                #endregion

                //最终的导出字段数据
                dtTable = ds.Tables[1];

                // ToDataList maps each row onto an OutputDto. The lambda below then overwrites the
                // derived ratio fields in place on each DTO.
                List<OutputDto> data = dtTable.ToDataList<OutputDto>();
                // When InventoryTurnoverType is "1", turnover is based on units: |OrdersQty| * 2 /
                // (BeginQty + EndQty) * 100. For example, OrdersQty -30, BeginQty 40 and EndQty 20
                // give 60 / 60 * 100 = 100. Any other value uses amounts: |OrdersQty| *
                // EndBuyPrice / the average of the begin and end goods values * 100. For example,
                // 10 units at 5 with goods values 40 and 60 give 50 / 50 * 100 = 100. A zero
                // denominator gives 0.
                data.ForEach(x =>
                {
                    //库存周转率计算
                    if (input.InventoryTurnoverType == "1")
                    {
                        //销售件数
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / (x.BeginQty + x.EndQty) * 100, 2) : 0;
                    }
                    else
                    {
                        //销售金额
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / ((x.BeginGoodsValue + x.EndGoodsValue) / 2) * 100, 2) : 0;
                    }
                    // The period length counts both ends: an EndDay 29 days after BeginDay gives
                    // 30 days. With a turnover of 100, that is 30 / 100 * 100 = 30.00. If turnover
                    // is zero or negative, the result is 0 and no division happens.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((x.EndDay.Subtract(x.BeginDay)).Days + 1) / x.InventoryTurnover * 100, 2) : 0;
                    // Ending stock as a percentage of the absolute quantity shipped. For example,
                    // EndQty 15 and OrdersQty -30 give 50.00, and no shipments gives 0.
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty) * 100, 2) : 0;
                    // The ratio of OrderSku to TotleSku, scaled by 100. A row with TotleSku of
                    // zero gets 0.
                    x.DynamicSalesRate = x.TotleSku > 0 ? Math.Round(x.OrderSku / x.TotleSku * 100, 2) : 0;
                    // The prices and goods values are rounded to four decimals after all the ratio
                    // formulas above have used the unrounded figures.
                    x.BeginBuyPrice = Math.Round(x.BeginBuyPrice, 4);
                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                    x.EndGoodsValue = Math.Round(x.EndGoodsValue, 4);
                });

                DataTable dt = new DataTable();
                // The table is rebuilt from the DTO list so that the computed ratio fields become
                // columns of the exported sheet.
                dt = data.ToDataTable();

                //汇总数据
                DataTable dtsum = ds.Tables[3];

                // These are the only columns the totals row receives. The ratio columns, unit
                // prices and ProductDisposition stay empty in that row.
                List<string> lstColName = new List<string> { "BeginQty", "BeginAvgFirstTranPrice", "BeginGoodsValue", "ReceivedQty", "CustomerReturns", "OrdersQty", "VendorReturns", "Adjustments", "Difference", "EndQty", "RoadQty", "InboundQty", "EndAvgFirstTranPrice", "EndGoodsValue" };

                // Only the first row of the totals table is used. A missing or empty totals table
                // means no totals row is added.
                if (dtsum != null && dtsum.Rows != null && dtsum.Rows.Count > 0)
                {
                    DataRow rows = dt.NewRow();

                    if (dt.Columns.Contains("FBAStoreAnother"))
                    {
                        // The totals row is marked with this label in the warehouse column, and
                        // only when that column exists in dt.
                        rows["FBAStoreAnother"] = "总计";
                    }
                    foreach (var item in lstColName)
                    {
                        // A column is copied only when both the totals table and dt have it, so a
                        // name missing from either side is skipped without an error.
                        if (dtsum.Columns.Contains(item) && dt.Columns.Contains(item))
                        {
                            rows[item] = dtsum.Rows[0][item];
                        }
                    }
                    // The totals row is added last, after every data row. Because this happens
                    // before GetConvertedTable, the row goes through the same column conversion.
                    dt.Rows.Add(rows);
                }

                // These column names are handed to GetConvertedTable along with the header map.
                List<string> colList = new List<string> { "MerchantId", "OrderSku", "TotleSku", "BeginDay", "EndDay", "InventoryTurnoverStr", "InventorySalesRateStr", "DynamicSalesRateStr", "IsShowPrice" };
                //否查看价格权限
                input.IsShowPrice = authResult.authPrivilege != null ?
                    authResult.authPrivilege.Contains("101005") : false;
                // Callers without privilege code 101005 get four more names in colList: both unit
                // prices and both goods values.
                if (!input.IsShowPrice)
                {
                    colList.Add("BeginBuyPrice");
                    colList.Add("BeginGoodsValue");
                    colList.Add("EndBuyPrice");
                    colList.Add("EndGoodsValue");
                }
                #region MyRegion

                // Each entry maps a DTO property name (Name) to the header text used in the sheet
                // (Value).
                List<DataValueDto> dataValueDto = new List<DataValueDto>();
                dataValueDto.Add(new DataValueDto() { Name = "FBAStoreAnother", Value = "仓库" });
                dataValueDto.Add(new DataValueDto() { Name = "ProductDisposition", Value = "库存属性" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginQty", Value = "期初库存" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginBuyPrice", Value = "期初产品单价" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginAvgFirstTranPrice", Value = "期初头程运费" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginGoodsValue", Value = "期初货值" });
                dataValueDto.Add(new DataValueDto() { Name = "ReceivedQty", Value = "货件补货" });
                dataValueDto.Add(new DataValueDto() { Name = "CustomerReturns", Value = "买家退货" });
                dataValueDto.Add(new DataValueDto() { Name = "OrdersQty", Value = "订单发货" });
                dataValueDto.Add(new DataValueDto() { Name = "VendorReturns", Value = "库存移除" });
                dataValueDto.Add(new DataValueDto() { Name = "Adjustments", Value = "库存调整" });
                dataValueDto.Add(new DataValueDto() { Name = "Difference", Value = "库存差异" });
                dataValueDto.Add(new DataValueDto() { Name = "EndQty", Value = "期末库存" });
                dataValueDto.Add(new DataValueDto() { Name = "RoadQty", Value = "期末在途" });
                dataValueDto.Add(new DataValueDto() { Name = "InboundQty", Value = "期末在途2" });
                dataValueDto.Add(new DataValueDto() { Name = "EndBuyPrice", Value = "期末产品单价" });
                dataValueDto.Add(new DataValueDto() { Name = "EndAvgFirstTranPrice", Value = "期末头程运费" });
                dataValueDto.Add(new DataValueDto() { Name = "EndGoodsValue", Value = "期末货值" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryTurnover", Value = "库存周转率" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryDay", Value = "库存周转天数" });
                dataValueDto.Add(new DataValueDto() { Name = "InventorySalesRate", Value = "存销比" });
                dataValueDto.Add(new DataValueDto() { Name = "DynamicSalesRate", Value = "动销率" });
                #endregion
                // This receives the finished table, including the totals row, together with
                // colList and the header map, just before the Excel export.
                CommonMethed.GetConvertedTable(dt, colList, dataValueDto);

                Stream stream = null;
                // The timestamp goes down to milliseconds, so two exports in the same second still
                // get different file names. The UTF-8 encode-and-decode returns the same prefix
                // text.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("FBA库存报表汇总_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto export = new ExportExcelInputDto();
                export.ExportData = new Dictionary<string, DataTable>();
                // The dictionary key becomes the sheet name, and dt is the only sheet.
                export.ExportData.Add("FBA库存报表汇总", dt);
                export.IsExcel2007 = true;
                export.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto exportRuleDto = new ExportRuleDto();
                // The percentage style is matched by header label, not by property name. These
                // three labels must stay identical to the Values in the header map above, or the
                // style no longer finds its columns.
                exportRuleDto.CellStyleType = "百分比";
                exportRuleDto.ThisColumnNameList = new List<string>();
                exportRuleDto.ThisColumnNameList.Add("库存周转率");
                exportRuleDto.ThisColumnNameList.Add("存销比");
                exportRuleDto.ThisColumnNameList.Add("动销率");
                export.ExportRuleList.Add(exportRuleDto);
                // ExportToExcel builds the workbook from the sheet dictionary and the style rules
                // and returns the stream sent below.
                stream = CommonMethed.ExportToExcel(export);

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                // The stream is wrapped as-is into the body of a 200 response.
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType =
                    new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition =
                    new ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser scripts on another origin read the
                // download name from the response.
                result.Content.Headers.Add(
                    "Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName =
                    HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileName));
                return result;
            }
            catch (Exception ex)
            {
                // Every failure, including the TokenException and the date error above, is
                // rethrown as a plain Exception. Its message carries the full text of the original
                // exception, so the original type is lost.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 导出明细
        /// </summary>
        /// <returns></returns>
        [Route("ExportDetail"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602301")]
        public HttpResponseMessage ExportDetail(InputDto input)
        {
            // Runs the same pipeline as Export, but takes its rows from a different table and
            // names the file and sheet differently.
            try
            {
                ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
                TokenResponse authResult = authBussiness.GetTokenResponse(Token());
                if (authResult == null)
                    throw new TokenException("");
                #region 校验参数

                //校验查询时间
                DateTime dtTemp = new DateTime();
                // Invalid dates throw here, as in Export, and the catch at the end wraps the
                // error.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dtTemp) || !DateTime.TryParse(input.OrderDateTo, out dtTemp))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                #endregion
                #region 参数处理

                // Uses the same fallback to the user's shared warehouses when no warehouse is
                // sent.
                if (input.StoreList == null || input.StoreList.Count == 0)
                {
                    //获取当前登录人的仓库
                    List<DataValueDto> values = new SystemBussiness(authResult).GetSharedWarehouse(authResult.IsRegister, authResult.UserID);
                    input.StoreList = values.Select(x => x.Value).ToList();
                }

                //增加导出类型
                input.IsExport = true;
                DataSet ds = new DataSet();
                DataTable dtTable = new DataTable();
                // With no warehouse, ds stays empty and the Tables[2] lookup just below throws,
                // which the catch turns into an export error.
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    foreach (string item in input.StoreList)
                    {
                        //拼接仓库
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

                    // The same DataSet call as Export, but this action exports table 2 and still
                    // takes its totals from table 3.
                    ds = new FBAInventoryReportTotalBussiness(authResult).GetDataTable(input);
                }
                #endregion
                //最终的导出字段数据
                dtTable = ds.Tables[2];

                // The per-row calculations are the same as Export, plus a relabeling of the
                // disposition.
                List<OutputDto> data = dtTable.ToDataList<OutputDto>();
                data.ForEach(x =>
                {
                    // Only the exact string "SELLABLE" maps to the sellable label. Every other
                    // value, including null or a different letter case, gets the other label.
                    x.ProductDisposition = x.ProductDisposition == "SELLABLE" ? "可售" : "不可售";
                    //库存周转率计算
                    if (input.InventoryTurnoverType == "1")
                    {
                        //销售件数
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / (x.BeginQty + x.EndQty) * 100, 2) : 0;
                    }
                    else
                    {
                        //销售金额
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / ((x.BeginGoodsValue + x.EndGoodsValue) / 2) * 100, 2) : 0;
                    }
                    // Uses the same inclusive day count and the same zero guard as Export.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((x.EndDay.Subtract(x.BeginDay)).Days + 1) / x.InventoryTurnover * 100, 2) : 0;
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty) * 100, 2) : 0;
                    x.DynamicSalesRate = x.TotleSku > 0 ? Math.Round(x.OrderSku / x.TotleSku * 100, 2) : 0;
                    x.BeginBuyPrice = Math.Round(x.BeginBuyPrice, 4);
                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                    x.EndGoodsValue = Math.Round(x.EndGoodsValue, 4);
                });

                DataTable dt = new DataTable();
                dt = data.ToDataTable();

                //汇总数据
                DataTable dtsum = ds.Tables[3];

                List<string> lstColName = new List<string> { "BeginQty", "BeginAvgFirstTranPrice", "BeginGoodsValue", "ReceivedQty", "CustomerReturns", "OrdersQty", "VendorReturns", "Adjustments", "Difference", "EndQty", "RoadQty", "InboundQty", "EndAvgFirstTranPrice", "EndGoodsValue" };

                // The totals row is built and appended in the same way as in Export, from the
                // first row of table 3.
                if (dtsum != null && dtsum.Rows != null && dtsum.Rows.Count > 0)
                {
                    DataRow rows = dt.NewRow();
                    if (dt.Columns.Contains("FBAStoreAnother"))
                    {
                        rows["FBAStoreAnother"] = "总计";
                    }
                    foreach (var item in lstColName)
                    {
                        if (dtsum.Columns.Contains(item) && dt.Columns.Contains(item))
                        {
                            rows[item] = dtsum.Rows[0][item];
                        }
                    }

                    dt.Rows.Add(rows);
                }

                // The same column list and price-privilege rule as Export apply to the detail
                // sheet.
                List<string> colList = new List<string> { "MerchantId", "OrderSku", "TotleSku", "BeginDay", "EndDay", "InventoryTurnoverStr", "InventorySalesRateStr", "DynamicSalesRateStr", "IsShowPrice" };
                //否查看价格权限
                input.IsShowPrice = authResult.authPrivilege != null ?
                    authResult.authPrivilege.Contains("101005") : false;
                if (!input.IsShowPrice)
                {
                    colList.Add("BeginBuyPrice");
                    colList.Add("BeginGoodsValue");
                    colList.Add("EndBuyPrice");
                    colList.Add("EndGoodsValue");
                }
                #region MyRegion
                List<DataValueDto> dataValueDto = new List<DataValueDto>();
                dataValueDto.Add(new DataValueDto() { Name = "FBAStoreAnother", Value = "仓库" });
                dataValueDto.Add(new DataValueDto() { Name = "ProductDisposition", Value = "库存属性" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginQty", Value = "期初库存" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginBuyPrice", Value = "期初产品单价" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginAvgFirstTranPrice", Value = "期初头程运费" });
                dataValueDto.Add(new DataValueDto() { Name = "BeginGoodsValue", Value = "期初货值" });
                dataValueDto.Add(new DataValueDto() { Name = "ReceivedQty", Value = "货件补货" });
                dataValueDto.Add(new DataValueDto() { Name = "CustomerReturns", Value = "买家退货" });
                dataValueDto.Add(new DataValueDto() { Name = "OrdersQty", Value = "订单发货" });
                dataValueDto.Add(new DataValueDto() { Name = "VendorReturns", Value = "库存移除" });
                dataValueDto.Add(new DataValueDto() { Name = "Adjustments", Value = "库存调整" });
                dataValueDto.Add(new DataValueDto() { Name = "Difference", Value = "库存差异" });
                dataValueDto.Add(new DataValueDto() { Name = "EndQty", Value = "期末库存" });
                dataValueDto.Add(new DataValueDto() { Name = "RoadQty", Value = "期末在途" });
                dataValueDto.Add(new DataValueDto() { Name = "InboundQty", Value = "期末在途2" });
                dataValueDto.Add(new DataValueDto() { Name = "EndBuyPrice", Value = "期末产品单价" });
                dataValueDto.Add(new DataValueDto() { Name = "EndAvgFirstTranPrice", Value = "期末头程运费" });
                dataValueDto.Add(new DataValueDto() { Name = "EndGoodsValue", Value = "期末货值" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryTurnover", Value = "库存周转率" });
                dataValueDto.Add(new DataValueDto() { Name = "InventoryDay", Value = "库存周转天数" });
                dataValueDto.Add(new DataValueDto() { Name = "InventorySalesRate", Value = "存销比" });
                dataValueDto.Add(new DataValueDto() { Name = "DynamicSalesRate", Value = "动销率" });
                #endregion
                // The converted table includes the appended totals row, as in Export.
                CommonMethed.GetConvertedTable(dt, colList, dataValueDto);
                Stream stream = null;
                // Only the file name prefix and the sheet name below differ from Export; the
                // timestamp format is the same.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("FBA库存报表汇总明细_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto export = new ExportExcelInputDto();
                export.ExportData = new Dictionary<string, DataTable>();
                // The header labels in this action's percentage rule below must also match the
                // header map, as in Export.
                export.ExportData.Add("FBA库存报表汇总明细", dt);
                export.IsExcel2007 = true;
                export.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto exportRuleDto = new ExportRuleDto();
                exportRuleDto.CellStyleType = "百分比";
                exportRuleDto.ThisColumnNameList = new List<string>();
                exportRuleDto.ThisColumnNameList.Add("库存周转率");
                exportRuleDto.ThisColumnNameList.Add("存销比");
                exportRuleDto.ThisColumnNameList.Add("动销率");
                export.ExportRuleList.Add(exportRuleDto);
                stream = CommonMethed.ExportToExcel(export);

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType =
                    new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition =
                    new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add(
                    "Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName =
                    HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileName));
                return result;
            }
            catch (Exception ex)
            {
                // Wraps failures the same way as Export, so callers see one plain exception whose
                // message includes the original text.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 获取报表头部统计数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetSellerStatisticDateList"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602301")]
        public IHttpActionResult GetSellerStatisticDateList(SellerStatisticDateInputDto input)
        {
            // This endpoint does no warehouse defaulting and no Store building. Its input type
            // carries only what the business statistic call needs.
            ReturnResponse<DataListResponse<SellerStatisticDateOutputDto>> response = new ReturnResponse<DataListResponse<SellerStatisticDateOutputDto>>();
            TokenResponse authResult = authBussiness.GetTokenResponse(Token());
            if (authResult == null)
                throw new TokenException("");

            #region 校验参数

            //校验查询时间
            DateTime dtTemp = new DateTime();
            // Uses the same date rule as GetList, returning message code 4002 rather than
            // throwing.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dtTemp) || !DateTime.TryParse(input.OrderDateTo, out dtTemp))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }
            #endregion


            // The business result becomes Data without any change, after the token and date checks
            // above.
            response.Data = new FBAInventoryReportTotalBussiness(authResult).GetSellerStatisticDateList(input);
            return response.GetResponse();
        }
    }
}
