/*
 * Serves the product sales-quantity report through a GetList endpoint and an Excel Export
 * endpoint. Both resolve the user from the token, reject missing or reversed dates, narrow seller
 * IDs to the user's permitted set and build the quoted SellerID string before
 * AmazonSalesStaticsBussiness runs. Export labels its total row in the ProductCode column. It
 * renames four columns, hides nothing and requests no cell formatting rule. Any failure in Export
 * is rethrown as a plain Exception carrying the original's full text.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics;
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
    [RoutePrefix("api/Reports/SaleStatistic/SalesStatics")]
    public class AmazonSalesStaticsController : BaseController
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

            // No user is resolved from the token, so the request ends with TokenException before
            // any validation or query.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }

            // DateTime.MinValue is what an unset date binds to, so it stands for a missing start
            // time. The reply carries code 4002 and no Data.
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
            // Only calendar dates are compared, so a same-day range whose start time is later than
            // its end time is accepted.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            SystemBussiness systemBussiness = new SystemBussiness(user);
            List<SellerIDResponse> SellerIDList = systemBussiness.GetAllSellerID(user.IsRegister, user.UserID);
            List<string> permittedSellerIDList = SellerIDList.Select(x => x.SellerID).ToList();
            // An absent or empty request list is replaced by every permitted seller ID.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = permittedSellerIDList;
            }
            else
            {
                List<string> requestedSellerIDList = input.SellerIDList;
                // Takes a case-insensitive intersection that walks the permitted list. Results
                // keep the permitted spelling and order, IDs the user may not see are dropped, and
                // repeating an ID in the request does not repeat it in the result.
                input.SellerIDList = permittedSellerIDList.Where(id => requestedSellerIDList.Contains(id, StringComparer.OrdinalIgnoreCase)).ToList();
            }
            // With no sellers left, the envelope is returned without Data and the business layer
            // is never called.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            // Each ID is single-quoted with inner quotes doubled, then joined with commas. For
            // example, ["X", "Y"] becomes 'X','Y'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

            response.Data = new AmazonSalesStaticsBussiness(user).GetList(input);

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

                // Export throws for the same date problems GetList reports, so the message arrives
                // wrapped by the catch at the end.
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
                // An empty seller list fails the export instead of producing an empty file.
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    throw new Exception("您没有任何店铺的数据查询权限！");
                }
                input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(id => id?.Replace("'", "''"))) + "'";

                DataTable dataTable = new DataTable();
                ExportDataTableDto exportDataTableDto = new AmazonSalesStaticsBussiness(user).GetDataTable(input, true);
                dataTable = exportDataTableDto.TableData;

                //不需要显示的列(但是数据仍然需要)
                List<string> HideColumns = new List<string>();

                //导出时生成总计行
                var footerColumns = exportDataTableDto.OtherDataNew.FooterColumns;
                // The total row is appended after the data rows. Its label goes into ProductCode
                // when that column exists.
                DataRow dataRow = dataTable.NewRow();
                if (dataTable.Columns.Contains("ProductCode"))
                {
                    dataRow["ProductCode"] = "总计";
                }
                string currency = "";
                decimal parsedValue = 0;
                foreach (FooterSumColumnDto footerSumColumnDto in footerColumns)
                {
                    if (dataTable.Columns.Contains(footerSumColumnDto.ColumnName))
                    {
                        // Each footer sum that parses as a decimal is written into its matching
                        // column, and any other value becomes 0. Footer columns the table lacks
                        // are skipped, and this report sets no currency cell on the total row.
                        dataRow[footerSumColumnDto.ColumnName] = decimal.TryParse(footerSumColumnDto.SumValue, out parsedValue) ? decimal.Parse(footerSumColumnDto.SumValue) : decimal.Zero;
                    }
                }
                dataTable.Rows.Add(dataRow);

                //导出需要显示的字段名称
                List<DataValueDto> ColumnNameList = new List<DataValueDto>();
                ColumnNameList.Add(new DataValueDto { Name = "ProductCode", Value = "产品编号" });
                ColumnNameList.Add(new DataValueDto { Name = "ProductCName", Value = "产品中文名" });
                ColumnNameList.Add(new DataValueDto { Name = "SubSalesQty", Value = "合计" });
                ColumnNameList.Add(new DataValueDto { Name = "AvgSalesQty", Value = "平均销量" });
                // Gives display names to ProductCode, ProductCName, SubSalesQty and AvgSalesQty.
                // HideColumns is empty here, so no column is hidden.
                CommonMethed.GetConvertedTable(dataTable, HideColumns, ColumnNameList);

                System.IO.Stream stream = null;
                // A millisecond timestamp follows the prefix, so repeated exports get distinct
                // file names.
                string strFileName = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes("销量统计_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto exportExcelInputDto = new ExportExcelInputDto();
                exportExcelInputDto.ExportData = new Dictionary<string, DataTable>();
                exportExcelInputDto.ExportData.Add("sheet1", dataTable);
                exportExcelInputDto.IsExcel2007 = true;

                // The rule list is left empty, so no currency formatting is asked for in this
                // sheet.
                exportExcelInputDto.ExportRuleList = new List<ExportRuleDto>();

                stream = CommonMethed.ExportToExcel(exportExcelInputDto);

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                // 设置下载文件的方式和文件名
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Makes Content-Disposition readable to cross-origin browser scripts that need the
                // file name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The file name is percent-encoded from its UTF-8 bytes so the Chinese prefix
                // survives in the header.
                result.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strFileName));
                return result;
            }
            catch (Exception ex)
            {
                // The wrapper's message contains ex.ToString(), including the stack trace. Even a
                // TokenException leaves as a plain Exception.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

    }
}
