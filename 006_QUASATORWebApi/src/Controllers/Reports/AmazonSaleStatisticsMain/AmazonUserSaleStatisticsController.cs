/*
 * Provides salesperson sales statistics over four POST endpoints: a list and an order-detail query
 * that return JSON, and an Excel export for each. GetList and Export check the token and the
 * dates, then limit the seller IDs to the stores the token's user may access and quote them for
 * the business layer. The detail endpoints instead require one SellerID and one SellerSKU. Both
 * exports read the row table and the totals table from a DataSet and append a total row. They then
 * rename columns to display headers, attach currency cell-style rules keyed by those headers and
 * stream back an .xlsx file. The query endpoints report bad input as code 4002, while the exports
 * throw.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Web.Http;

using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.WebApi.Models;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonUserSaleStatistics;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Business;
using QUASATOR.Model.CommonUtils;
using System.IO;

namespace QUASATOR.WebApi.Controllers.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 亚马逊销量统计
    /// </summary>
    [RoutePrefix("api/Reports/SaleStatistic/UserSaleStatistics")]
    public class AmazonUserSaleStatisticsController : BaseController
    {
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList"), HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            ReturnResponse<DataResponse<ListDto, ListDto>> response = new ReturnResponse<DataResponse<ListDto, ListDto>>();

            // A null token throws a TokenException; the remaining checks return code 4002 with a
            // message instead.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());//获取token信息
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            //参数判空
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

            // Compares dates only, so a later start time on the same day as the end is accepted.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            // With no stores requested, every permitted store is used. Otherwise Intersect keeps
            // only permitted IDs, removes duplicates and keeps the order of the first occurrences
            // in the request.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                var sellerIDList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                input.SellerIDList = sellerIDList.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(s => s.SellerID)).ToList();
            }
            // No permitted store left returns a response with no data and no error code.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            // The business layer receives the quoted string in SellerID, e.g. ["A", "B"] becomes
            // 'A','B'.
            input.SellerID = ToQuotedList(input.SellerIDList);



            //返回数据
            response.Data = new AmazonUserSaleStatisticsBussiness(tokenResponse).GetList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// Quotes each ID and doubles embedded single quotes, e.g. O'K becomes 'O''K'. A null ID
        /// yields an empty entry.
        /// </summary>
        private static string ToQuotedList(IEnumerable<string> ids)
        {
            return "'" + string.Join("','", ids.Select(x => x == null ? x : x.Replace("'", "''"))) + "'";
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Export")]
        public HttpResponseMessage Export(InputDto input)
        {
            // Every exception thrown in the block, including the TokenException below, is caught
            // and rethrown as a plain Exception. That message carries the original exception's
            // full text.
            try
            {
                ReturnResponse<DataListResponse<object>> response = new ReturnResponse<DataListResponse<object>>();
                TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());//获取token信息
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }


                //参数判空
                if (input.StartTime == DateTime.MinValue)
                {
                    // Unlike GetList, bad input here throws and does not return a 4002 response.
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

                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    var sellerIDList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                    input.SellerIDList = sellerIDList.Select(x => x.SellerID).ToList();
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(s => s.SellerID)).ToList();
                }
                // With no permitted stores the export throws, whereas GetList returns an empty
                // response.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = ToQuotedList(input.SellerIDList);


                //返回数据
                DataTable dt = new DataTable();
                // Table 1 holds the data rows and table 2 the totals; table 0 is not used here.
                // Fewer than three tables makes the indexer throw.
                DataSet ds = new AmazonUserSaleStatisticsBussiness(tokenResponse).GetDataTable(input, true);
                dt = ds.Tables[1];
                DataTable totalDt = new DataTable();
                totalDt = ds.Tables[2];
                //合计
                DataRow newDr = dt.NewRow();
                if (dt.Columns.Contains("SellerID"))
                {
                    newDr["SellerID"] = "总计";
                }

                string thisValue = "";
                decimal thisMoney;
                // For each sum column present, the value comes from the first totals row. A value
                // that does not parse as decimal, e.g. DBNull giving "", becomes 0, as does a
                // missing or empty totals table. "1234.50" becomes 1234.50.
                List<string> sumColumns = new List<string>() { "SaleQty", "SaleMoney", "USDSaleMoney", "RMBSaleMoney" };
                foreach (string item in sumColumns)
                {
                    if (dt.Columns.Contains(item))
                    {
                        newDr[item] = totalDt != null && totalDt.Rows != null && totalDt.Rows.Count > 0 ? (decimal.TryParse(totalDt.Rows[0][item].ToString(), out thisMoney) ? decimal.Parse(totalDt.Rows[0][item].ToString()) : decimal.Zero) : decimal.Zero;
                    }
                }

                // The total is added after all data rows, so it is the last row on the sheet.
                dt.Rows.Add(newDr);//设置总计行




                #region 动态转换表格
                // Maps source column names to the header text written to the sheet. The cell-style
                // rules below name these converted headers, so changing a header here means
                // changing the matching rule.
                List<DataValueDto> convertDict = new List<DataValueDto>();
                convertDict.Add(new DataValueDto() { Name = "rows", Value = "序号" });
                convertDict.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                convertDict.Add(new DataValueDto() { Name = "Currency", Value = "币种" });
                convertDict.Add(new DataValueDto() { Name = "Lister", Value = "业务员" });

                convertDict.Add(new DataValueDto() { Name = "SellerSKU", Value = "Merchant SKU" });
                convertDict.Add(new DataValueDto() { Name = "SaleQty", Value = "销售量" });
                convertDict.Add(new DataValueDto() { Name = "SaleMoney", Value = "销售额" });
                convertDict.Add(new DataValueDto() { Name = "USDSaleMoney", Value = "销售额(美元)" });
                convertDict.Add(new DataValueDto() { Name = "RMBSaleMoney", Value = "销售额(人民币)" });

                List<string> returnDecimal = new List<string>();
                // The second argument is empty here, while ExportDetail passes SmallImageUrl and
                // MarketPlaceName in the same position.
                CommonMethed.GetConvertedTable(dt, returnDecimal, convertDict);
                #endregion

                Stream resultStream = null;
                //导出
                string exportFileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("业务员销售统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                ExportExcelInputDto exportInput = new ExportExcelInputDto()
                {
                    ExportData = new Dictionary<string, DataTable>()
                };
                // The whole table goes onto a single sheet named sheet1.
                exportInput.ExportData.Add("sheet1", dt);
                exportInput.IsExcel2007 = true;

                //设置单元格样式
                exportInput.ExportRuleList = new List<ExportRuleDto>();

                //创建列级别导出规则对象——有外币币种列时
                ExportRuleDto columnExportRuleUSD = new ExportRuleDto();
                // The USD style applies to the converted header 销售额(美元), not to the source column
                // USDSaleMoney.
                columnExportRuleUSD.ThisColumnNameList = new List<string>();
                columnExportRuleUSD.ThisColumnNameList.Add("销售额(美元)");
                columnExportRuleUSD.CellStyleType = "USD";
                exportInput.ExportRuleList.Add(columnExportRuleUSD);//加入列导出规则对象列表

                ExportRuleDto columnExportRuleRMB = new ExportRuleDto();
                columnExportRuleRMB.ThisColumnNameList = new List<string>();
                columnExportRuleRMB.ThisColumnNameList.Add("销售额(人民币)");
                columnExportRuleRMB.CellStyleType = "RMB";
                exportInput.ExportRuleList.Add(columnExportRuleRMB);//加入列导出规则对象列表

                ExportRuleDto columnExportRuleUnit = new ExportRuleDto();
                columnExportRuleUnit.ThisColumnNameList = new List<string>();
                columnExportRuleUnit.ThisColumnNameList.Add("销售额");
                // Each 销售额 cell's style is looked up from that row's 币种 value, through the
                // dictionary from GetCurrencyCellStyleDictionary.
                columnExportRuleUnit.HasReferenceColumn = true;
                columnExportRuleUnit.ReferenceColumnName = "币种";
                columnExportRuleUnit.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportInput.ExportRuleList.Add(columnExportRuleUnit);//加入列导出规则对象列表

                resultStream = CommonMethed.ExportToExcel(exportInput);

                // The stream is returned as an attachment. Access-Control-Expose-Headers lets
                // browser script on another origin read Content-Disposition and so the file name.
                HttpResponseMessage httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
                httpResponseMessage.Content = new StreamContent(resultStream);
                httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The file name is sent URL-encoded from its UTF-8 bytes, so the Chinese prefix
                // arrives as percent-escapes.
                httpResponseMessage.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(exportFileName));
                return httpResponseMessage;

            }
            catch (Exception ex)
            {
                // The rethrown message joins a fixed prefix with ex.ToString(), stack trace
                // included.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 获取详情列表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetDetailList"), HttpPost]
        public IHttpActionResult GetDetailList(DetailInputDto input)
        {
            // Loads the order rows for one store and SKU over the date range.
            ReturnResponse<DataResponse<DetailListDto, DetailListDto>> response = new ReturnResponse<DataResponse<DetailListDto, DetailListDto>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());//获取token信息
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            //参数判空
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

            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            // Both a store and a SKU are required. SellerID is passed on as the caller sent it,
            // without the quoting GetList applies.
            if (string.IsNullOrEmpty(input.SellerID) || string.IsNullOrEmpty(input.SellerSKU))
            {
                response.MessageCode = 4002;
                response.MessageContent = "传入的参数不能为空";
                return response.GetResponse();
            }



            //返回数据
            response.Data = new AmazonUserSaleStatisticsBussiness(tokenResponse).GetDetailList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("ExportDetail")]
        public HttpResponseMessage ExportDetail(DetailInputDto input)
        {
            // As in Export, any exception inside is rethrown as a plain Exception carrying the
            // original text.
            try
            {
                ReturnResponse<DataResponse<DetailListDto, DetailListDto>> response = new ReturnResponse<DataResponse<DetailListDto, DetailListDto>>();
                TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());//获取token信息
                if (tokenResponse == null)
                {
                    throw new TokenException("");
                }


                //参数判空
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

                // The message names the store or SKU, which the 4002 reply in GetDetailList does
                // not.
                if (string.IsNullOrEmpty(input.SellerID) || string.IsNullOrEmpty(input.SellerSKU))
                {
                    throw new Exception("传入的店铺或SKU不能为空！");
                }


                //返回数据
                DataTable dt = new DataTable();
                // The same layout as Export: table 1 holds the order rows and table 2 the totals.
                DataSet ds = new AmazonUserSaleStatisticsBussiness(tokenResponse).GetDetailDataTable(input, true);
                dt = ds.Tables[1];
                DataTable totalDt = new DataTable();
                totalDt = ds.Tables[2];
                // These columns go to GetConvertedTable in the position where Export passes an
                // empty list.
                List<string> hideColumns = new List<string>() { "SmallImageUrl", "MarketPlaceName" };

                //合计
                DataRow newDr = dt.NewRow();
                if (dt.Columns.Contains("SellerID"))
                {
                    newDr["SellerID"] = "总计";
                }

                string thisValue = "";
                decimal thisMoney;
                List<string> sumColumns = new List<string>() { "SaleQty", "SaleMoney", "USDSaleMoney", "RMBSaleMoney" };
                foreach (string item in sumColumns)
                {
                    if (dt.Columns.Contains(item))
                    {
                        // Totals are read as in Export: the first totals row is parsed as decimal,
                        // and an unparsable value or a missing row gives 0.
                        newDr[item] = totalDt != null && totalDt.Rows != null && totalDt.Rows.Count > 0 ? (decimal.TryParse(totalDt.Rows[0][item].ToString(), out thisMoney) ? decimal.Parse(totalDt.Rows[0][item].ToString()) : decimal.Zero) : decimal.Zero;
                    }
                }

                dt.Rows.Add(newDr);//设置总计行

                #region 动态转换表格
                List<DataValueDto> convertDict = new List<DataValueDto>();
                convertDict.Add(new DataValueDto() { Name = "rows", Value = "序号" });
                convertDict.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                convertDict.Add(new DataValueDto() { Name = "Currency", Value = "币种" });
                convertDict.Add(new DataValueDto() { Name = "Lister", Value = "业务员" });

                convertDict.Add(new DataValueDto() { Name = "SellerSKU", Value = "Merchant SKU" });
                convertDict.Add(new DataValueDto() { Name = "SaleQty", Value = "销售量" });
                convertDict.Add(new DataValueDto() { Name = "SaleMoney", Value = "销售额" });
                convertDict.Add(new DataValueDto() { Name = "USDSaleMoney", Value = "销售额(美元)" });
                convertDict.Add(new DataValueDto() { Name = "RMBSaleMoney", Value = "销售额(人民币)" });

                // Extra headers for the order-level columns, which are applied when those columns
                // exist in the detail table.
                convertDict.Add(new DataValueDto() { Name = "OrderId", Value = "订单号" });
                convertDict.Add(new DataValueDto() { Name = "OrderAmount", Value = "订单金额" });
                convertDict.Add(new DataValueDto() { Name = "PurchaseDate", Value = "订单日期" });
                convertDict.Add(new DataValueDto() { Name = "OrderStatus", Value = "订单状态" });

                CommonMethed.GetConvertedTable(dt, hideColumns, convertDict);
                #endregion

                Stream resultStream = null;
                //导出
                string exportFileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("订单明细_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                ExportExcelInputDto exportInput = new ExportExcelInputDto()
                {
                    ExportData = new Dictionary<string, DataTable>()
                };
                exportInput.ExportData.Add("sheet1", dt);
                exportInput.IsExcel2007 = true;

                //设置单元格样式
                exportInput.ExportRuleList = new List<ExportRuleDto>();

                //创建列级别导出规则对象——有外币币种列时
                ExportRuleDto columnExportRuleUSD = new ExportRuleDto();
                columnExportRuleUSD.ThisColumnNameList = new List<string>();
                columnExportRuleUSD.ThisColumnNameList.Add("销售额(美元)");
                columnExportRuleUSD.CellStyleType = "USD";
                exportInput.ExportRuleList.Add(columnExportRuleUSD);//加入列导出规则对象列表

                ExportRuleDto columnExportRuleRMB = new ExportRuleDto();
                columnExportRuleRMB.ThisColumnNameList = new List<string>();
                columnExportRuleRMB.ThisColumnNameList.Add("销售额(人民币)");
                columnExportRuleRMB.CellStyleType = "RMB";
                exportInput.ExportRuleList.Add(columnExportRuleRMB);//加入列导出规则对象列表

                ExportRuleDto columnExportRuleUnit = new ExportRuleDto();
                columnExportRuleUnit.ThisColumnNameList = new List<string>();
                columnExportRuleUnit.ThisColumnNameList.Add("销售额");
                // 订单金额 shares the currency rule with 销售额, so both take their style from the same
                // row's 币种 value.
                columnExportRuleUnit.ThisColumnNameList.Add("订单金额");
                columnExportRuleUnit.HasReferenceColumn = true;
                columnExportRuleUnit.ReferenceColumnName = "币种";
                columnExportRuleUnit.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportInput.ExportRuleList.Add(columnExportRuleUnit);//加入列导出规则对象列表

                resultStream = CommonMethed.ExportToExcel(exportInput);

                HttpResponseMessage httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
                httpResponseMessage.Content = new StreamContent(resultStream);
                httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The file name is URL-encoded as in Export, with the 订单明细_ prefix and a
                // millisecond timestamp.
                httpResponseMessage.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(exportFileName));
                return httpResponseMessage;

            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

    }
}
