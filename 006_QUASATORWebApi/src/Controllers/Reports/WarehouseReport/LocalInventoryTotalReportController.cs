/*
 * Serves the local-warehouse summary report through two POST endpoints that both require module
 * privilege 602304. GetList returns the report from LocalInventoryTotalReportBussiness inside a
 * response envelope, and Export turns the same query into an .xlsx download. Both endpoints first
 * resolve the caller from the request token. Both then require OrderDateFrom and OrderDateTo to
 * parse as dates and fold StoreList into the quoted, comma-joined Store string before calling the
 * business class. Export reads detail rows from table 1 and totals from table 2 of the returned
 * DataSet, computes three ratio columns in the controller and appends a totals row. It then hands
 * the table to CommonMethed for captioning and workbook generation.
 */
using Newtonsoft.Json;
using QUASATOR.Business.Reports.WarehouseReport;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Reports.WarehouseReport
{
    /// <summary>
    /// 本地仓报表-汇总
    /// </summary>
    [RoutePrefix("api/Reports/WarehouseReport/LocalInventoryTotalReport")]
    public class LocalInventoryTotalReportController : BaseController
    {
        #region "列表"

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [ModulePrivilegeAuthorize(ModulesID = "602304")]
        [HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            // The envelope carries either a validation message or the business result, and
            // GetResponse turns it into the action result in both cases.
            ReturnResponse<AllDataListResponse<OutputDto, OtherDataDto>> response = new ReturnResponse<AllDataListResponse<OutputDto, OtherDataDto>>();
            // A failed token lookup stops the request with TokenException before the input is read
            // or changed.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            DateTime tempPrestime = default(DateTime);
            // Both dates must be non-empty and parse with DateTime.TryParse under the server
            // culture. tempPrestime only receives the parse output and is not used afterwards. A
            // bad date returns a Validation message instead of throwing.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out tempPrestime) || !DateTime.TryParse(input.OrderDateTo, out tempPrestime))
            {
                response.MessageCode = WarningResultEnum.Validation;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }
            // Folds the store list into one string: ["A", " B'x "] becomes "'A','B''x'", with each
            // value trimmed, any embedded quote doubled and the values joined by commas. If the
            // client already sent Store, the values are appended after it rather than replacing
            // it.
            if (input.StoreList != null && input.StoreList.Count > 0)
            {
                foreach (string s in input.StoreList)
                {
                    // Blank entries are skipped, but a null element would throw on Trim.
                    if (!string.IsNullOrEmpty(s.Trim()))
                    {
                        if (string.IsNullOrEmpty(input.Store))
                            input.Store = "'" + s.Trim().Replace("'", "''") + "'";
                        else input.Store = input.Store + ",'" + s.Trim().Replace("'", "''") + "'";
                    }
                }
            }
            // The business class receives the prepared Store string and the original date strings.
            response.Data = new LocalInventoryTotalReportBussiness(tokenResponse).GetList(input);
            return response.GetResponse();
        }

        #endregion

        #region "Excel导出"

        /// <summary>
        /// Excel
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export")]
        [ModulePrivilegeAuthorize(ModulesID = "602304")]
        [HttpPost]
        public HttpResponseMessage Export(InputDto input)
        {
            // Every failure inside, including TokenException and the date check, surfaces as a
            // plain Exception whose message holds the original exception text.
            try
            {
                ReturnResponse<DataListResponse<OutputDto>> response = new ReturnResponse<DataListResponse<OutputDto>>();
                var tokenResponse = authBussiness.GetTokenResponse(Token());
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }

                DateTime tempPrestime = default(DateTime);
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out tempPrestime) || !DateTime.TryParse(input.OrderDateTo, out tempPrestime))
                {
                    // The date check throws here rather than returning a message, because this
                    // endpoint returns a file rather than the envelope.
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                // IsExport is set before the business call so that GetDataTable can tell an export
                // from a list request.
                input.IsExport = true;
                if (input.StoreList != null && input.StoreList.Count > 0)
                {
                    foreach (string s in input.StoreList)
                    {
                        if (!string.IsNullOrEmpty(s.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Store))
                                input.Store = "'" + s.Trim().Replace("'", "''") + "'";
                            else input.Store = input.Store + ",'" + s.Trim().Replace("'", "''") + "'";
                        }
                    }
                }
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                // The DataSet must hold at least three tables: index 1 supplies the detail rows
                // and index 2 the totals. A shorter set makes the indexing throw.
                ds = new LocalInventoryTotalReportBussiness(tokenResponse).GetDataTable(input);
                dt = ds.Tables[1];
                // The rows are mapped to OutputDto so that the derived ratios can be computed on
                // typed properties.
                var olist = dt.ToDataList<OutputDto>();
                // Turnover is outbound volume over average stock. With Start 100, End 300, FBA
                // outbound -50 and FBM outbound 150, it is (50 + 150) / ((100 + 300) / 2) =
                // 1.0000. Absolute values are used, so negative movements still count. When Start
                // + End is 0 or less, the ratio is 0 and no division happens.
                olist.ForEach(x=> { x.InventoryTurnover = x.StartInventoryQuantity + x.EndInventoryQuantity > 0 ?
                  Math.Round(((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity) / 2)), 4) : 0;
                    // Turnover days is the inclusive day span over turnover: a range of 1 to 30
                    // gives 29 + 1 = 30 days, and 30 / 1.0 = 30.00. It is 0 when turnover is 0.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((input.EndDate.Subtract(input.StartDate).Days + 1)) / x.InventoryTurnover, 2) : 0;
                    // Stock-to-sales ratio is closing stock over outbound volume, using the signed
                    // sum rather than absolute values. With End 300 and FBA + FBM = 100, the ratio
                    // is 3.0000. When the sum is 0 or negative, the ratio is 0.
                    x.InventorySalesRate = (x.FbaExwarehouse + x.FbmExwarehouse) > 0 ? Math.Round(x.EndInventoryQuantity / (x.FbaExwarehouse + x.FbmExwarehouse), 4) : 0;
                });
                DataTable dtExcel = new DataTable();
                // Converting back to a DataTable turns the computed properties into columns for
                // the export.
                dtExcel = olist.ToDataTable<OutputDto>();
                DataTable dtsum = ds.Tables[2];
                // Only these columns are copied into the totals row. The three ratio columns are
                // absent from the list, so they stay empty on that row.
                List<string> colNamesFalg = new List<string>() {     "StartInventoryQuantity",//期初库存
                "StartTransferFee",//期初转仓费
                "StartGoodsTotalValueFee",//期初货值
                "PurchaseWarehousing",//采购入库
                "TransferWarehousing",//调拨入库
                "ProfitAndLossWarehousing",//盘盈入库
                "InventoryAdjustment",//调剂入库
                "AdjustmentWarehousing",//调整入库
                "FbaCancelWarehousing",//FBA撤销入库
                "OtherWarehousing",//其它入库
                "FbmExwarehouse",//FBM出库

                "TransferExwarehouse",//调拨出库
                "PurchaseReturn",//采购退货
                "InventoryLossExwarehouse",//盘亏出库
                "InventoryAdjustmentExwarehouse",//调剂出库
                "AdjustmentExwarehouse",//调整出库
                "FbaExwarehouse",//FBA出库
                "OtherExwarehouse",//其它出库
                "TransferOnTheWay",//调拨在途
                "EndInventoryQuantity",//期末库存
                "EndTransferFee",//期末转仓费
                "EndGoodsTotalValueFee"//期末货值
                };
                // The totals row is added only when table 2 has a row, and only its first row is
                // read.
                if (dtsum != null && dtsum.Rows != null && dtsum.Rows.Count > 0)
                {
                    DataRow dr = dtExcel.NewRow();
                    // The total label goes in the warehouse column, but only if that column
                    // exists.
                    if (dtExcel.Columns.Contains("WarehouseID"))
                    {
                        dr["WarehouseID"] = "总计";
                    }
                    foreach (var flagStr in colNamesFalg)
                    {
                        // A column is copied only when both tables have it, so a mismatch leaves
                        // that cell empty instead of throwing.
                        if (dtsum.Columns.Contains(flagStr) && dtExcel.Columns.Contains(flagStr))
                        {
                            dr[flagStr] = dtsum.Rows[0][flagStr];
                        }
                    }
                    // Added after every detail row, so the totals row is always last in the sheet.
                    dtExcel.Rows.Add(dr);
                }


                // These names are passed to GetConvertedTable together with the captions below.
                List<string> jsonStrings = new List<string>() {
           "InventoryTurnoverStr" ,   //库存周转率显示格式
           "InventorySalesRateStr"   //存销比显示格式
                };

                // Each entry pairs a column name with the Chinese caption handed to
                // GetConvertedTable.
                List<DataValueDto> supportColumns = new List<DataValueDto>();
                supportColumns.Add(new DataValueDto() { Name = "WarehouseID", Value = "仓库" });
                supportColumns.Add(new DataValueDto() { Name = "StartInventoryQuantity", Value = "期初库存" });
                supportColumns.Add(new DataValueDto() { Name = "StartTransferFee", Value = "期初转仓费" });
                supportColumns.Add(new DataValueDto() { Name = "StartGoodsTotalValueFee", Value = "期初货值" });
                supportColumns.Add(new DataValueDto() { Name = "PurchaseWarehousing", Value = "采购入库" });

                supportColumns.Add(new DataValueDto() { Name = "TransferWarehousing", Value = "调拨入库" });
                supportColumns.Add(new DataValueDto() { Name = "ProfitAndLossWarehousing", Value = "盘盈入库" });
                supportColumns.Add(new DataValueDto() { Name = "InventoryAdjustment", Value = "调剂入库" });
                supportColumns.Add(new DataValueDto() { Name = "AdjustmentWarehousing", Value = "调整入库" });
                supportColumns.Add(new DataValueDto() { Name = "FbaCancelWarehousing", Value = "FBA撤销入库" });

                supportColumns.Add(new DataValueDto() { Name = "OtherWarehousing", Value = "其它入库" });
                supportColumns.Add(new DataValueDto() { Name = "FbmExwarehouse", Value = "FBM出库" });
                supportColumns.Add(new DataValueDto() { Name = "TransferExwarehouse", Value = "调拨出库" });
                supportColumns.Add(new DataValueDto() { Name = "PurchaseReturn", Value = "采购退货" });
                supportColumns.Add(new DataValueDto() { Name = "InventoryLossExwarehouse", Value = "盘亏出库" });

                supportColumns.Add(new DataValueDto() { Name = "InventoryAdjustmentExwarehouse", Value = "调剂出库" });
                supportColumns.Add(new DataValueDto() { Name = "AdjustmentExwarehouse", Value = "调整出库" });
                supportColumns.Add(new DataValueDto() { Name = "FbaExwarehouse", Value = "FBA出库" });
                supportColumns.Add(new DataValueDto() { Name = "OtherExwarehouse", Value = "其它出库" });
                supportColumns.Add(new DataValueDto() { Name = "TransferOnTheWay", Value = "调拨在途" });

                supportColumns.Add(new DataValueDto() { Name = "EndInventoryQuantity", Value = "期末库存" });
                supportColumns.Add(new DataValueDto() { Name = "EndTransferFee", Value = "期末转仓费" });
                supportColumns.Add(new DataValueDto() { Name = "EndGoodsTotalValueFee", Value = "期末货值" });
                supportColumns.Add(new DataValueDto() { Name = "InventoryTurnover", Value = "库存周转率" });
                supportColumns.Add(new DataValueDto() { Name = "InventoryDay", Value = "库存周转天数" });
                supportColumns.Add(new DataValueDto() { Name = "InventorySalesRate", Value = "存销比" });
                // The conversion runs after the totals row is added, so that row goes through it
                // as well.
                CommonMethed.GetConvertedTable(dtExcel, jsonStrings, supportColumns);
                Stream Outstream = null;
                // The millisecond timestamp keeps file names distinct between exports.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("本地仓报表汇总_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx"; //创建文件名称
                ExportExcelInputDto exportInput = new ExportExcelInputDto();
                exportInput.ExportData = new Dictionary<string, DataTable>();
                // The dictionary key is used as the sheet name.
                exportInput.ExportData.Add("本地仓报表汇总", dtExcel);
                exportInput.IsExcel2007 = true;
                exportInput.ExportRuleList = new List<ExportRuleDto>();
                var exportinput = new ExportRuleDto();
                // The percent style rule names the columns by caption. These strings must stay
                // identical to the captions given for InventoryTurnover and InventorySalesRate
                // above.
                exportinput.CellStyleType = "百分比";
                exportinput.ThisColumnNameList = new List<string>();
                exportinput.ThisColumnNameList.Add("库存周转率");
                exportinput.ThisColumnNameList.Add("存销比");
                exportInput.ExportRuleList.Add(exportinput);
                Outstream = CommonMethed.ExportToExcel(exportInput);
                HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
                result.Content = new StreamContent(Outstream);
                result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets browser script on another origin read the file
                // name under CORS.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The name is sent URL-encoded from its UTF-8 bytes, so the Chinese prefix reaches
                // the client as percent escapes.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileName));
                return result;
            }
            catch (Exception ex)
            {
                // The original exception is carried only as text in the new message, not as an
                // inner exception.
                throw new Exception("导出异常：异常信息：" + ex.ToString());
            }
        }
        #endregion


    }
}
