/*
 * Serves an inventory report over three POST actions. GetList returns the data as JSON, and Export
 * and ExportDetail return Excel workbooks built from different tables of the same data set. Each
 * action resolves the caller from the token, checks that both order dates parse, narrows the
 * requested stores to those the caller may see, maps the search text onto ASIN, SKU or FNSKU, and
 * may pin the query to the caller's own lister ID before handing InputDto to
 * FBAInventoryReportListBussiness. The export actions then compute ratio columns for each row,
 * append a totals row, relabel or hide columns, and stream the file. InputDto is changed in place
 * at each step, so the order of these steps matters.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.WarehouseReport;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportList;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using QUASATOR.Model.Response;
using System.IO;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Common;
using System.Web;
using Jalvavia.Domain;
using QUASATOR.Model;

namespace QUASATOR.WebApi.Controllers.Reports.WarehouseReport
{
    /// <summary>
    /// Every action here sits under this prefix and also requires module privilege 602302 through
    /// ModulePrivilegeAuthorize.
    /// </summary>
    [RoutePrefix("api/Reports/WarehouseReport/FBAInventoryReportList")]
    public class FBAInventoryReportListController : BaseController
    {
        /// <summary>
        ///  获取数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602302")]
        public IHttpActionResult GetList(InputDto input)
        {
            // This wrapper is returned through GetResponse on every normal exit: the date error,
            // the empty store case and the data case.
            var response = new ReturnResponse<AllDataListResponse<ListDto, OtherDataDto>>();
            // A null token result ends the request with a TokenException instead of a message code
            // in the response.
            var userInfo = authBussiness.GetTokenResponse(Token());
            if (userInfo == null)
            {
                throw new Common.Method.TokenException("");
            }


            //搜所条件
            DateTime dateValue;
            // Both dates must be non-empty and parse with DateTime.TryParse under the current
            // culture. The parsed value is thrown away, and the business layer still receives the
            // original strings. For example, an empty OrderDateTo or unparseable text fails here.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) 
                || !DateTime.TryParse(input.OrderDateFrom, out dateValue)
                || !DateTime.TryParse(input.OrderDateTo, out dateValue))
            {
                // The failure is reported as message code 4002 in a normal response, and nothing
                // after this point runs.
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            // The Value of each shared-warehouse entry is treated as a store key. A null result
            // becomes an empty list, so every requested store is then filtered out below.
            var shareWarehouse = new SystemBussiness(userInfo).GetSharedWarehouse(userInfo.IsRegister, userInfo.UserID);
            var permittedStores = shareWarehouse == null ? new List<string>() : shareWarehouse.Select(x => x.Value).ToList();
            // If no stores are requested, every permitted store is used. Otherwise only requested
            // entries matching a permitted one are kept. For example, requested [" A ", "Z"]
            // against permitted ["A"] leaves [" A "]; the untrimmed text survives and is trimmed
            // when quoted below.
            if (input.StoreList == null || input.StoreList.Count == 0)
            {
                input.StoreList = permittedStores;
            }
            else
            {
                input.StoreList = FilterPermittedStores(input.StoreList, permittedStores);
            }

            // When no store survives, the response is returned with no Data and the business layer
            // is never queried, so a request naming only foreign stores gets nothing.
            if (input.StoreList == null || input.StoreList.Count == 0)
            {
                return response.GetResponse();
            }
            // This builds a comma-separated list of SQL-quoted literals, with embedded quotes
            // doubled. For example, A and O'B become 'A','O''B'. Blank entries are skipped, and
            // any Store text already on input is discarded first.
            input.Store = null;
            foreach (var store in input.StoreList)
            {
                // On the requested path, FilterPermittedStores has already dropped null entries. A
                // whitespace-only entry trims to empty and is skipped here.
                if (!string.IsNullOrEmpty(store.Trim()))
                {
                    if (string.IsNullOrEmpty(input.Store))
                    {
                        input.Store = "'" + store.Trim().Replace("'", "''") + "'";
                    }
                    else
                    {
                        input.Store += ",'" + store.Trim().Replace("'", "''") + "'";
                    }
                }
            }
            // The search text goes, trimmed, into only the field chosen by SearchType. The
            // comparison is case-sensitive, so "asin" or an unknown type leaves ASIN, SKU and
            // FNSKU as the client sent them.
            if (!string.IsNullOrEmpty(input.SearchContent))
            {
                if (input.SearchType == "ASIN") //asin
                {
                    input.ASIN = input.SearchContent.Trim();
                }
                else if (input.SearchType == "SKU") //sku
                {
                    input.SKU = input.SearchContent.Trim();
                }
                else if (input.SearchType == "FNSKU") //FNSKU
                {
                    input.FNSKU = input.SearchContent.Trim();
                }
            }
            // This may replace ListerList, so it must run before the business call for the
            // restriction to take effect.
            LimitToOwnListings(userInfo, input);
            // Set from the token's privileges, overriding any client value: true only when the
            // list exists and contains 101005.
            input.IsShowPrice = userInfo.authPrivilege == null ? false : userInfo.authPrivilege.Contains("101005");
            // The business layer receives the fully prepared input: dates, the quoted Store text,
            // the search field, ListerList and IsShowPrice.
            response.Data = new FBAInventoryReportListBussiness(userInfo).GetList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602302")]
        public HttpResponseMessage Export(InputDto input)
        {
            // Any failure inside, including a missing token, is rethrown at the end as a plain
            // Exception whose message embeds the original exception's full text.
            try
            {
                var response = new ReturnResponse<DataListResponse<OutputDto>>();
                var userInfo = authBussiness.GetTokenResponse(Token());
                if (userInfo == null)
                {
                    throw new Common.Method.TokenException("");
                }

                //搜所条件
                DateTime dateValue;
                // Unlike GetList, a bad or missing date throws instead of returning code 4002, so
                // the caller gets no file.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo)
                    || !DateTime.TryParse(input.OrderDateFrom, out dateValue)
                    || !DateTime.TryParse(input.OrderDateTo, out dateValue))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                // Store resolution and filtering follow the same rules as in GetList.
                var shareWarehouse = new SystemBussiness(userInfo).GetSharedWarehouse(userInfo.IsRegister, userInfo.UserID);
                var permittedStores = shareWarehouse == null ? new List<string>() : shareWarehouse.Select(x => x.Value).ToList();
                if (input.StoreList == null || input.StoreList.Count == 0)
                {
                    input.StoreList = permittedStores;
                }
                else
                {
                    input.StoreList = FilterPermittedStores(input.StoreList, permittedStores);
                }

                // Search text goes into ASIN, SKU or FNSKU under the same case-sensitive
                // SearchType match as in GetList.
                if (!string.IsNullOrEmpty(input.SearchContent))
                {
                    if (input.SearchType == "ASIN") //asin
                    {
                        input.ASIN = input.SearchContent.Trim();
                    }
                    else if (input.SearchType == "SKU") //sku
                    {
                        input.SKU = input.SearchContent.Trim();
                    }
                    else if (input.SearchType == "FNSKU") //FNSKU
                    {
                        input.FNSKU = input.SearchContent.Trim();
                    }

                }
                // The own-listing limit is applied before IsExport is set, and both reach
                // GetDataTable through the same input object.
                LimitToOwnListings(userInfo, input);
                input.IsExport = true;
                var ds = new DataSet();
                DataTable dt = new DataTable();
                // The quoted Store text is built and the data set fetched only when at least one
                // store remains.
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    input.Store = null;
                    foreach (var store in input.StoreList)
                    {
                        if (!string.IsNullOrEmpty(store.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Store))
                            {
                                input.Store = "'" + store.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.Store += ",'" + store.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                    // The returned DataSet is read by position: this action takes rows from table
                    // 1 and totals from table 3, while ExportDetail takes rows from table 2.
                    ds = new FBAInventoryReportListBussiness(userInfo).GetDataTable(input);
                }
                dt = ds.Tables[1];
                // ToDataList maps table columns onto OutputDto properties by name, and the ratio
                // fields are then filled in for each row.
                List<OutputDto> list = dt.ToDataList<OutputDto>();
                list.ForEach(x =>
                {
                    // Type "1" is quantity based: |OrdersQty| × 2 ÷ (BeginQty + EndQty) × 100. For
                    // example, OrdersQty −30, BeginQty 40 and EndQty 20 give 30 × 2 ÷ 60 × 100 =
                    // 100. A non-positive stock sum gives 0 and avoids dividing by zero.
                    if (input.InventoryTurnoverType == "1")
                    {
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / (x.BeginQty + x.EndQty) * 100, 2) : 0;
                    }
                    else
                    {
                        // Any other type, including null, is value based: |OrdersQty| ×
                        // EndBuyPrice ÷ the mean of BeginGoodsValue and EndGoodsValue × 100. For
                        // example, 30 × 5 ÷ ((200 + 100) ÷ 2) × 100 = 100. A non-positive value
                        // sum gives 0.
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / ((x.BeginGoodsValue + x.EndGoodsValue) / 2) * 100, 2) : 0;
                    }
                    // The period length is the whole days from BeginDay to EndDay plus one,
                    // divided by the turnover and multiplied by 100. For example, EndDay 29 days
                    // after BeginDay and a turnover of 100 give 30 ÷ 100 × 100 = 30. A zero
                    // turnover yields 0.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round((Convert.ToDecimal((x.EndDay.Subtract(x.BeginDay)).Days) + 1) / x.InventoryTurnover * 100, 2) : 0;
                    // End stock over shipped quantity: EndQty 20 with OrdersQty −40 gives 20 ÷ 40
                    // × 100 = 50. No orders yields 0.
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty) * 100, 2) : 0;
                    // Rounding to four places happens after the ratios are computed, so turnover
                    // uses the unrounded prices and goods values.
                    x.BeginBuyPrice = Math.Round(x.BeginBuyPrice, 4);
                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                    x.EndGoodsValue =Math.Round(x.EndGoodsValue,4);
                });
                DataTable exportDT = new DataTable();
                // The table is rebuilt from the DTOs, so its columns follow OutputDto properties
                // rather than the source table.
                exportDT = list.ToDataTable<OutputDto>();

                // The totals come ready-made from table 3; nothing is summed here. Only the first
                // row is used.
                DataTable dtTotal = ds.Tables[3];
                // Only these columns are copied into the totals row. The ratio and price columns
                // stay empty in it, because averaging them is not done here.
                List<string> tbColumnForTotal = new List<string> {
                    "BeginQty","BeginAvgFirstTranPrice","BeginGoodsValue","ReceivedQty","CustomerReturns","OrdersQty","VendorReturns","Adjustments","Difference","EndQty","RoadQty","InboundQty","EndAvgFirstTranPrice","EndGoodsValue"};
                if (dtTotal != null && dtTotal.Rows != null && dtTotal.Rows.Count > 0)
                {
                    // The new row is added after all data rows, so it appears at the bottom of the
                    // sheet. Its ASIN cell carries the total label.
                    DataRow dr = exportDT.NewRow();
                    if (exportDT.Columns.Contains("ASIN"))
                        dr["ASIN"] = "总计";
                    foreach (string tbCol in tbColumnForTotal)
                    {
                        // A listed column missing from either table is skipped silently rather
                        // than throwing.
                        if (dtTotal.Columns.Contains(tbCol) && exportDT.Columns.Contains(tbCol))
                        {
                            dr[tbCol] = dtTotal.Rows[0][tbCol];
                        }
                    }
                    exportDT.Rows.Add(dr);

                }

                // These column names are handed to GetConvertedTable together with the header map.
                List<string> currencyList = new List<string> { "MerchantId", "BeginDay", "EndDay", "InventoryTurnoverStr", "InventorySalesRateStr","IsShowPrice" };

                // This is set only after GetDataTable has run, so the data call saw whatever
                // IsShowPrice the request carried. This value steers only the column list.
                input.IsShowPrice = userInfo.authPrivilege == null ? false : userInfo.authPrivilege.Contains("101005");
                // Without privilege 101005, the begin and end buy-price and goods-value columns
                // join the list as well.
                if (!input.IsShowPrice)
                {
                    currencyList.Add("BeginBuyPrice");
                    currencyList.Add("BeginGoodsValue");
                    currencyList.Add("EndBuyPrice");
                    currencyList.Add("EndGoodsValue");
                }
                //M列表对应的中文名
                List<DataValueDto> navigatedColumn = new List<DataValueDto>();
                // Name is the OutputDto property and Value is the header text for the sheet. The
                // percentage rule further down refers to columns by this header text, so changing
                // a Value here needs the same change in ThisColumnNameList.
                navigatedColumn.Add(new DataValueDto { Name = "ASIN", Value = "ASIN" });
                navigatedColumn.Add(new DataValueDto { Name = "SKU", Value = "SKU" });
                navigatedColumn.Add(new DataValueDto { Name = "FNSKU", Value = "FNSKU" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductCName", Value = "产品中文名称" });
                navigatedColumn.Add(new DataValueDto { Name = "FBAStoreAnother", Value = "仓库" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductTypeName", Value = "分类" });
                navigatedColumn.Add(new DataValueDto { Name = "Brand", Value = "品牌" });
                navigatedColumn.Add(new DataValueDto { Name = "Lister", Value = "业务员" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductDisposition", Value = "库存属性" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginQty", Value = "期初库存" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginBuyPrice", Value = "期初产品单价" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginAvgFirstTranPrice", Value = "期初头程运费" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginGoodsValue", Value = "期初货值" });
                navigatedColumn.Add(new DataValueDto { Name = "ReceivedQty", Value = "货件补货" });
                navigatedColumn.Add(new DataValueDto { Name = "CustomerReturns", Value = "买家退货" });
                navigatedColumn.Add(new DataValueDto { Name = "OrdersQty", Value = "订单发货" });
                navigatedColumn.Add(new DataValueDto { Name = "VendorReturns", Value = "库存移除" });
                navigatedColumn.Add(new DataValueDto { Name = "Adjustments", Value = "库存调整" });
                navigatedColumn.Add(new DataValueDto { Name = "Difference", Value = "库存差异" });
                navigatedColumn.Add(new DataValueDto { Name = "EndQty", Value = "期末库存" });
                navigatedColumn.Add(new DataValueDto { Name = "RoadQty", Value = "期末在途" });
                navigatedColumn.Add(new DataValueDto { Name = "InboundQty", Value = "期末在途2" });
                navigatedColumn.Add(new DataValueDto { Name = "EndBuyPrice", Value = "期末产品单价" });
                navigatedColumn.Add(new DataValueDto { Name = "EndAvgFirstTranPrice", Value = "期末头程运费" });
                navigatedColumn.Add(new DataValueDto { Name = "EndGoodsValue", Value = "期末货值" });
                navigatedColumn.Add(new DataValueDto { Name = "InventoryTurnover", Value = "库存周转率" });
                navigatedColumn.Add(new DataValueDto { Name = "InventoryDay", Value = "库存周转天数" });
                navigatedColumn.Add(new DataValueDto { Name = "InventorySalesRate", Value = "存销比" });
                // The return value is not used, so only changes GetConvertedTable makes to
                // exportDT itself reach the workbook.
                CommonMethed.GetConvertedTable(exportDT, currencyList, navigatedColumn);
                Stream fileStream = null;
                // The UTF-8 round trip leaves the text unchanged. The local-time stamp down to
                // milliseconds keeps repeated exports distinct.
                string strFileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("SKU_FBA库存报表_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                // The single dictionary entry pairs this name with the one table being exported.
                exportExcelInputDto.ExportData.Add("SKU_FBA库存报表", exportDT);
                exportExcelInputDto.IsExcel2007 = true;
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto exportRuleDto = new ExportRuleDto();
                // This style is applied to the two ratio columns, which are found by their
                // converted header text and not by property name.
                exportRuleDto.CellStyleType = "百分比";
                exportRuleDto.ThisColumnNameList = new List<string>();
                exportRuleDto.ThisColumnNameList.Add("库存周转率");
                exportRuleDto.ThisColumnNameList.Add("存销比");
                exportExcelInputDto.ExportRuleList.Add(exportRuleDto);
                // The workbook is produced as a stream that the response content wraps directly,
                // without copying it here.
                fileStream = CommonMethed.ExportToExcel(exportExcelInputDto);
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(fileStream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser scripts on another origin read the
                // file name under CORS.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The name is URL-encoded from its UTF-8 bytes, so its non-ASCII part arrives
                // percent-encoded and the client must decode it.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strFileName));


                return result;

            }
            catch (Exception ex)
            {
                // Wrapping in a plain Exception means callers can no longer tell a token failure
                // from any other failure.
                throw new Exception("导出异常："+"异常信息："+ex);

            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("ExportDetail"), HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "602302")]
        public HttpResponseMessage ExportDetail(InputDto input)
        {
            // This follows the same steps as Export, apart from the source table, the disposition
            // text, and the file and sheet names.
            try
            {
                var response = new ReturnResponse<DataListResponse<OutputDto>>();
                var userInfo = authBussiness.GetTokenResponse(Token());
                if (userInfo == null)
                {
                    throw new Common.Method.TokenException("");
                }

                //搜所条件
                DateTime dateValue;
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo)
                    || !DateTime.TryParse(input.OrderDateFrom, out dateValue)
                    || !DateTime.TryParse(input.OrderDateTo, out dateValue))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                var shareWarehouse = new SystemBussiness(userInfo).GetSharedWarehouse(userInfo.IsRegister, userInfo.UserID);
                var permittedStores = shareWarehouse == null ? new List<string>() : shareWarehouse.Select(x => x.Value).ToList();
                if (input.StoreList == null || input.StoreList.Count == 0)
                {
                    input.StoreList = permittedStores;
                }
                else
                {
                    input.StoreList = FilterPermittedStores(input.StoreList, permittedStores);
                }

                if (!string.IsNullOrEmpty(input.SearchContent))
                {
                    if (input.SearchType == "ASIN") //asin
                    {
                        input.ASIN = input.SearchContent.Trim();
                    }
                    else if (input.SearchType == "SKU") //sku
                    {
                        input.SKU = input.SearchContent.Trim();
                    }
                    else if (input.SearchType == "FNSKU") //FNSKU
                    {
                        input.FNSKU = input.SearchContent.Trim();
                    }

                }
                LimitToOwnListings(userInfo, input);
                input.IsExport = true;
                var ds = new DataSet();
                DataTable dt = new DataTable();
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    input.Store = null;
                    foreach (var store in input.StoreList)
                    {
                        if (!string.IsNullOrEmpty(store.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Store))
                            {
                                input.Store = "'" + store.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.Store += ",'" + store.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                    ds = new FBAInventoryReportListBussiness(userInfo).GetDataTable(input);
                }
                // The detail rows come from table 2 of the same data set; the totals still come
                // from table 3.
                dt = ds.Tables[2];
                List<OutputDto> list = dt.ToDataList<OutputDto>();
                list.ForEach(x =>
                {
                    // Only the exact value "SELLABLE" maps to the first label. Any other value,
                    // including null or a different case, becomes the second.
                    x.ProductDisposition = x.ProductDisposition == "SELLABLE" ? "可售" : "不可售";
                    if (input.InventoryTurnoverType == "1")
                    {
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / (x.BeginQty + x.EndQty) * 100, 2) : 0;
                    }
                    else
                    {
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / ((x.BeginGoodsValue+x.EndGoodsValue) / 2) * 100, 2) : 0;
                    }
                    // This uses the same period-over-turnover formula as Export, with 0 when the
                    // turnover is 0.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round((Convert.ToDecimal((x.EndDay.Subtract(x.BeginDay)).Days) + 1) / x.InventoryTurnover * 100, 2) : 0;
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty) * 100, 2) : 0;
                    x.BeginBuyPrice = Math.Round(x.BeginBuyPrice,4);
                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                    x.EndGoodsValue = Math.Round(x.EndGoodsValue, 4);
                });

                DataTable exportDT = new DataTable();
                exportDT = list.ToDataTable<OutputDto>();

                // The totals row is the same as in Export, so it does not change with the detail
                // granularity.
                DataTable dtTotal = ds.Tables[3];
                List<string> tbColumnForTotal = new List<string> {
                    "BeginQty","BeginAvgFirstTranPrice","BeginGoodsValue","ReceivedQty","CustomerReturns","OrdersQty","VendorReturns","Adjustments","Difference","EndQty","RoadQty","InboundQty","EndAvgFirstTranPrice","EndGoodsValue"};
                if (dtTotal != null && dtTotal.Rows != null && dtTotal.Rows.Count > 0)
                {
                    DataRow dr = exportDT.NewRow();
                    if (exportDT.Columns.Contains("ASIN"))
                        dr["ASIN"] = "总计";
                    foreach (string tbCol in tbColumnForTotal)
                    {
                        if (dtTotal.Columns.Contains(tbCol) && exportDT.Columns.Contains(tbCol))
                        {
                            dr[tbCol] = dtTotal.Rows[0][tbCol];
                        }
                    }
                    exportDT.Rows.Add(dr);

                }

                // As in Export, the price columns are added to this list when privilege 101005 is
                // missing.
                List<string> currencyList = new List<string> { "MerchantId", "BeginDay", "EndDay", "InventoryTurnoverStr", "InventorySalesRateStr", "IsShowPrice" };
                input.IsShowPrice = userInfo.authPrivilege == null ? false : userInfo.authPrivilege.Contains("101005");
                if (!input.IsShowPrice)
                {
                    currencyList.Add("BeginBuyPrice");
                    currencyList.Add("BeginGoodsValue");
                    currencyList.Add("EndBuyPrice");
                    currencyList.Add("EndGoodsValue");
                }

                //M列表对应的中文名
                List<DataValueDto> navigatedColumn = new List<DataValueDto>();
                navigatedColumn.Add(new DataValueDto { Name = "ASIN", Value = "ASIN" });
                navigatedColumn.Add(new DataValueDto { Name = "SKU", Value = "SKU" });
                navigatedColumn.Add(new DataValueDto { Name = "FNSKU", Value = "FNSKU" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductCName", Value = "产品中文名称" });
                navigatedColumn.Add(new DataValueDto { Name = "FBAStoreAnother", Value = "仓库" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductTypeName", Value = "分类" });
                navigatedColumn.Add(new DataValueDto { Name = "Brand", Value = "品牌" });
                navigatedColumn.Add(new DataValueDto { Name = "Lister", Value = "业务员" });
                navigatedColumn.Add(new DataValueDto { Name = "ProductDisposition", Value = "库存属性" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginQty", Value = "期初库存" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginBuyPrice", Value = "期初产品单价" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginAvgFirstTranPrice", Value = "期初头程运费" });
                navigatedColumn.Add(new DataValueDto { Name = "BeginGoodsValue", Value = "期初货值" });
                navigatedColumn.Add(new DataValueDto { Name = "ReceivedQty", Value = "货件补货" });
                navigatedColumn.Add(new DataValueDto { Name = "CustomerReturns", Value = "买家退货" });
                navigatedColumn.Add(new DataValueDto { Name = "OrdersQty", Value = "订单发货" });
                navigatedColumn.Add(new DataValueDto { Name = "VendorReturns", Value = "库存移除" });
                navigatedColumn.Add(new DataValueDto { Name = "Adjustments", Value = "库存调整" });
                navigatedColumn.Add(new DataValueDto { Name = "Difference", Value = "库存差异" });
                navigatedColumn.Add(new DataValueDto { Name = "EndQty", Value = "期末库存" });
                navigatedColumn.Add(new DataValueDto { Name = "RoadQty", Value = "期末在途" });
                navigatedColumn.Add(new DataValueDto { Name = "InboundQty", Value = "期末在途2" });
                navigatedColumn.Add(new DataValueDto { Name = "EndBuyPrice", Value = "期末产品单价" });
                navigatedColumn.Add(new DataValueDto { Name = "EndAvgFirstTranPrice", Value = "期末头程运费" });
                navigatedColumn.Add(new DataValueDto { Name = "EndGoodsValue", Value = "期末货值" });
                navigatedColumn.Add(new DataValueDto { Name = "InventoryTurnover", Value = "库存周转率" });
                navigatedColumn.Add(new DataValueDto { Name = "InventoryDay", Value = "库存周转天数" });
                navigatedColumn.Add(new DataValueDto { Name = "InventorySalesRate", Value = "存销比" });
                CommonMethed.GetConvertedTable(exportDT, currencyList, navigatedColumn);
                Stream fileStream = null;
                // The detail file and its sheet use their own name prefix, so the two exports can
                // be told apart.
                string strFileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("SKU_FBA库存报表明细_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                exportExcelInputDto.ExportData.Add("SKU_FBA库存报表明细", exportDT);
                exportExcelInputDto.IsExcel2007 = true;
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();

                ExportRuleDto exportRuleDto = new ExportRuleDto();
                exportRuleDto.CellStyleType = "百分比";
                exportRuleDto.ThisColumnNameList = new List<string>();
                exportRuleDto.ThisColumnNameList.Add("库存周转率");
                exportRuleDto.ThisColumnNameList.Add("存销比");
                exportExcelInputDto.ExportRuleList.Add(exportRuleDto);
                // The rest matches Export: one sheet, the percentage rule on the two ratio
                // headers, and a URL-encoded attachment name.
                fileStream = CommonMethed.ExportToExcel(exportExcelInputDto);
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(fileStream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strFileName));


                return result;

            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：" + "异常信息：" + ex);

            }
        }

        /// <summary>
        /// Reads the IsAmzProductLister system parameter. When it is "1", the caller is not a
        /// registered user, and their privileges lack 301007 but include 301002, ListerList is
        /// replaced by the caller's own UserID alone, discarding any list the client sent. In every
        /// other case ListerList is left as sent.
        /// </summary>
        private static void LimitToOwnListings(TokenResponse userInfo, InputDto input)
        {
            var isAmzProductLister = new ControlsHelper(userInfo).FindDisplayMemberByValueMember(CodeTableName.SystemParameter,
                    "IsAmzProductLister");
            if (!userInfo.IsRegister && isAmzProductLister == "1"
                && !userInfo.authPrivilege.Contains("301007") && userInfo.authPrivilege.Contains("301002"))
            {
                input.ListerList = new List<string>();
                input.ListerList.Add(userInfo.UserID);
            }
        }

        /// <summary>
        /// Keeps each requested entry that equals some permitted entry after both are trimmed,
        /// using case-sensitive comparison. Null entries on either side never match. Order and
        /// duplicates are preserved, so ["A", "A"] against ["A"] stays ["A", "A"] and is quoted
        /// twice later.
        /// </summary>
        private static List<string> FilterPermittedStores(List<string> requested, List<string> permitted)
        {
            return requested
                .Where(s => s != null && permitted.Any(p => p != null && p.Trim() == s.Trim()))
                .ToList();
        }
    }
}
