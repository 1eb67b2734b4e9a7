/*
 * Serves the sales-amount report through two POST endpoints. GetList returns rows in a
 * ReturnResponse envelope, and Export runs the same query and returns it as an Excel download.
 * Both follow the same sequence: resolve the caller from the token, validate the date range,
 * narrow the requested seller IDs to those GetAllSellerID returns for that user, then pack them
 * into the quoted SellerID string before AmazonAmountStatisticsBussiness is called. The order
 * matters because the business call reads input.SellerID, which is set only after filtering.
 * GetList reports bad input through MessageCode and MessageContent, while Export throws and
 * rewraps every exception in its catch.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonAmountStatistics;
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
    [RoutePrefix("api/Reports/SaleStatistic/AmountStatistic")]
    public class AmazonAmountStatisticsController : BaseController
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

            // Resolves the caller from the request token. When nothing comes back, the request
            // stops with TokenException before any query runs.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }

            // An unset DateTime binds as DateTime.MinValue, which is how a missing start time is
            // detected here. The reply carries code 4002 and the message, with no Data.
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
            // same day still pass.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            SystemBussiness systemBussiness = new SystemBussiness(user);
            List<SellerIDResponse> SellerIDList = systemBussiness.GetAllSellerID(user.IsRegister, user.UserID);
            List<string> permittedSellerIDList = SellerIDList.Select(x => x.SellerID).ToList();
            // When no seller IDs are requested, every permitted seller ID is used.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = permittedSellerIDList;
            }
            else
            {
                List<string> requestedSellerIDList = input.SellerIDList;
                // Keeps the permitted IDs that match any requested ID while ignoring case, so the
                // result has the permitted spelling and order. A request for "ab1" against a
                // permitted "AB1" yields "AB1", and a requested ID that is not permitted is
                // dropped without error.
                input.SellerIDList = permittedSellerIDList.Where(id => requestedSellerIDList.Contains(id, StringComparer.OrdinalIgnoreCase)).ToList();
            }
            // Happens when the user has no permitted sellers or the request shares none with them.
            // The envelope is returned without Data and no query is run.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            // Wraps each ID in single quotes, doubles any quote inside it and joins them with
            // commas. For example, ["A1", "B'2"] becomes 'A1','B''2'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

            response.Data = new AmazonAmountStatisticsBussiness(user).GetList(input);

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

                // These checks match GetList but throw instead of setting MessageCode, so the text
                // reaches the caller inside the wrapper built by the catch below.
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
                // Unlike GetList, an empty seller list is an error for the export.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

                DataTable dataTable = new DataTable();
                ExportDataTableDto exportDataTableDto = new AmazonAmountStatisticsBussiness(user).GetDataTable(input, true);
                dataTable = exportDataTableDto.TableData;

                //不需要显示的列(但是数据仍然需要)
                List<string> HideColumns = new List<string> { "Sort" };

                //导出时生成总计行
                var footerColumns = exportDataTableDto.OtherDataNew.FooterColumns;
                // The total row is filled from the footer sums returned with the table and added
                // after every data row, so it is the last row in the sheet. Its SellerID cell
                // holds the label 总计.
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
                        // A SumValue that is null or not a decimal is written as 0. A footer
                        // column the table lacks is skipped.
                        dataRow[footerSumColumnDto.ColumnName] = decimal.TryParse(footerSumColumnDto.SumValue, out parsedValue) ? decimal.Parse(footerSumColumnDto.SumValue) : decimal.Zero;
                    }
                    // This is overwritten on each pass, so the total row shows the currency of the
                    // last footer column, or an empty string when there are no footer columns.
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
                // Applies the hidden columns and the display names. The currency rule below looks
                // for the names 店铺 and 币种, which are the display names set here, so the rule must
                // be built after this call.
                CommonMethed.GetConvertedTable(dataTable, HideColumns, ColumnNameList);

                System.IO.Stream stream = null;
                // The file name is the report prefix plus a timestamp down to milliseconds
                // (yyyyMMdd_HHmmss_fff), so exports made within the same second still get distinct
                // names.
                string strFileName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("销售金额统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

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
                    // Every column except the seller and currency columns is listed for the
                    // currency cell style. 币种 is named as the reference column that supplies each
                    // row's currency.
                    if (!dataColumn.ColumnName.Contains("店铺") && !dataColumn.ColumnName.Contains("币种"))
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
                // Lets browser scripts on another origin read Content-Disposition, and with it the
                // file name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The name is URL-encoded from its UTF-8 bytes, so the Chinese prefix is sent as
                // percent escapes in the header.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strFileName));
                return result;
            }
            catch (Exception ex)
            {
                // Concatenating ex calls its ToString, so the message contains the inner type,
                // message and stack trace. A TokenException raised above is also rethrown as a
                // plain Exception.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

    }
}
