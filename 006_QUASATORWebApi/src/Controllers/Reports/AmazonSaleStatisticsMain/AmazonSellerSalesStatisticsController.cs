/*
 * Serves the per-seller sales report through GetList and an Excel Export. Both endpoints run the
 * same token check, date validation and seller-ID narrowing before
 * AmazonSellerSalesStatisticsBussiness is called with the quoted SellerID string. On export, each
 * footer column fills two cells of the total row: the column itself from SumValue, and a companion
 * column named with a 金额 suffix from OtherSumValue. Only columns whose names contain 金额 get the
 * currency cell style, keyed by each row's 币种 value.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSellerSalesStatistics;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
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
    /// 亚马逊销售统计控制器
    /// </summary>
    [RoutePrefix("api/Reports/SaleStatistic/SellerStatistic")]
    public class AmazonSellerSalesStatisticsController : BaseController
    {
        /// <summary>
        /// 获取列表的方法
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            ReturnResponse<AllDataListResponse<object, OtherDataNewDto>> response = new ReturnResponse<AllDataListResponse<object, OtherDataNewDto>>();

            // When the token yields no user, TokenException ends the request before anything else
            // runs.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }

            // A start time that was never supplied arrives as DateTime.MinValue. The reply then
            // carries code 4002 and no Data.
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
            // Times of day are ignored, so a range that starts later than it ends within the same
            // day passes.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            SystemBussiness systemBussiness = new SystemBussiness(user);
            List<SellerIDResponse> SellerIDList = systemBussiness.GetAllSellerID(user.IsRegister, user.UserID);
            List<string> permittedSellerIDList = SellerIDList.Select(x => x.SellerID).ToList();
            // When no seller IDs are sent, all seller IDs permitted for this user are used.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = permittedSellerIDList;
            }
            else
            {
                List<string> requestedSellerIDList = input.SellerIDList;
                // Intersects case-insensitively against the permitted list, keeping the permitted
                // spelling and order. Requested IDs outside that list disappear without an error.
                input.SellerIDList = permittedSellerIDList.Where(id => requestedSellerIDList.Contains(id, StringComparer.OrdinalIgnoreCase)).ToList();
            }
            // Nothing is left to query, so the envelope goes back without Data.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            // Produces a quoted, comma-separated list with embedded single quotes doubled. For
            // example, ["S1", "O'K"] becomes 'S1','O''K'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

            response.Data = new AmazonSellerSalesStatisticsBussiness(user).GetList(input);

            return response.GetResponse();
        }


        /// <summary>
        /// 导出
        /// </summary>
        [Route("Export")]
        [HttpPost]
        public HttpResponseMessage Export(InputDto input)
        {
            try
            {
                ReturnResponse<DataListResponse<object>> response = new ReturnResponse<DataListResponse<object>>();

                TokenResponse user = authBussiness.GetTokenResponse(Token());
                if (user == null)
                {
                    throw new TokenException("");
                }

                // These checks throw rather than set MessageCode, so the text is carried inside
                // the exception built by the catch.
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

                SystemBussiness systemBussiness = new SystemBussiness(user);
                List<SellerIDResponse> SellerIDList = systemBussiness.GetAllSellerID(user.IsRegister, user.UserID);
                List<string> permittedSellerIDList = SellerIDList.Select(x => x.SellerID).ToList();
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    input.SellerIDList = permittedSellerIDList;
                }
                else
                {
                    List<string> requestedSellerIDList = input.SellerIDList;
                    input.SellerIDList = permittedSellerIDList.Where(id => requestedSellerIDList.Contains(id, StringComparer.OrdinalIgnoreCase)).ToList();
                }
                // An export with no permitted sellers is treated as an error rather than an empty
                // file.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

                DataTable dataTable = new DataTable();
                ExportDataTableDto exportDataTableDto = new AmazonSellerSalesStatisticsBussiness(user).GetDataTable(input,true);
                dataTable = exportDataTableDto.TableData;

                //不需要显示的列(但是数据仍然需要)
                List<string> HideColumns = new List<string> { "Sort" };

                //导出时生成总计行
                var footerColumns = exportDataTableDto.OtherDataNew.FooterColumns;
                // The total row goes after all data rows, with the label 总计 in the SellerID cell.
                DataRow dataRow = dataTable.NewRow();
                if (dataTable.Columns.Contains("SellerID"))
                {
                    dataRow["SellerID"] = "总计";
                }
                string currency = "";
                decimal parsedValue = 0;
                foreach (FooterSumColumnDto footerSumColumnDto in footerColumns)
                {
                    if (dataTable.Columns.Contains(footerSumColumnDto.ColumnName))
                    {
                        // Fills the quantity column from SumValue. A value that does not parse as
                        // a decimal, including null, is written as 0.
                        dataRow[footerSumColumnDto.ColumnName] = decimal.TryParse(footerSumColumnDto.SumValue, out parsedValue) ? decimal.Parse(footerSumColumnDto.SumValue) : decimal.Zero;
                    }
                    // For a footer column "A", OtherSumValue goes into "A金额" if the table has that
                    // column. For example, SumValue "5" and OtherSumValue "12.50" give 5 in "A"
                    // and 12.50 in "A金额".
                    if (dataTable.Columns.Contains(footerSumColumnDto.ColumnName +"金额"))
                    {
                        dataRow[footerSumColumnDto.ColumnName + "金额"] = decimal.TryParse(footerSumColumnDto.OtherSumValue, out parsedValue) ? decimal.Parse(footerSumColumnDto.OtherSumValue) : decimal.Zero;
                    }
                    // The last footer column's currency wins. With no footer columns, the total
                    // row's currency stays empty.
                    currency = footerSumColumnDto.Currency;
                }
                if (dataTable.Columns.Contains("Currency"))
                {
                    dataRow["Currency"] = currency;
                } 
                dataTable.Rows.Add(dataRow);

                //导出需要显示的字段名称
                List<DataValueDto> ColumnNameList = new List<DataValueDto>();
                ColumnNameList.Add(new DataValueDto { Name = "SellerID", Value = "店铺" });
                ColumnNameList.Add(new DataValueDto { Name = "Currency", Value = "币种" });
                // Hides Sort and renames SellerID and Currency. The currency rule below depends on
                // the display name 币种 given here.
                CommonMethed.GetConvertedTable(dataTable, HideColumns, ColumnNameList);

                System.IO.Stream stream = null;
                // The millisecond timestamp keeps repeated exports from sharing a file name.
                string strFileName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("店铺销量统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                exportExcelInputDto.ExportData.Add("sheet1", dataTable);
                exportExcelInputDto.IsExcel2007 = true;

                //设置货币格式
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto exportRuleDto = new ExportRuleDto();
                exportRuleDto.ThisColumnNameList = new List<string>();
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // Only columns whose names contain 金额 get the currency style, so quantity
                    // columns have no rule. 币种 is named as the reference column for each row's
                    // currency.
                    if (dataColumn.ColumnName.Contains("金额"))
                    {
                        exportRuleDto.ThisColumnNameList.Add(dataColumn.ColumnName);
                    }
                }
                exportRuleDto.HasReferenceColumn = true;
                exportRuleDto.ReferenceColumnName = "币种";
                exportRuleDto.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();
                exportExcelInputDto.ExportRuleList.Add(exportRuleDto);

                stream = CommonMethed.ExportToExcel(exportExcelInputDto);

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                // 设置下载文件的方式和文件名
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Exposes Content-Disposition to cross-origin browser scripts so they can read the
                // file name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // Percent-encodes the UTF-8 file name so its Chinese prefix fits in the header.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strFileName));
                return result;
            }
            catch (Exception ex)
            {
                // Any failure, TokenException included, leaves as a plain Exception whose message
                // holds ex.ToString() with the stack trace.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

    }
}
