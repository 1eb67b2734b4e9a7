/*
 * Serves the ad report as a JSON list, as a one-sheet Excel export, and as a zipped workbook of
 * detail rows with one sheet per seller. Each action first checks the token and that both order
 * dates parse. It then narrows the requested seller IDs to those the current user may access, or
 * takes all of them when none are given. Those IDs are joined into a quoted, comma-separated
 * string on input.SellerID before AdReportBussiness is called. The exports rename columns with
 * CommonMethed.GetConvertedTable, describe the file in an ExportExcelInputDto and stream the
 * result back as an attachment.
 */
using FastReport;
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Reports.AdReports;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AdReports;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Concurrent;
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

namespace QUASATOR.WebApi.Reports
{
    /// <summary>
    /// 广告报告
    /// </summary>
    [RoutePrefix("api/Reports/AdReport")]
    public class AdReportController : BaseController
    {
        #region 列表/明细/导出

        /// <summary>
        /// 列表查询（调试通过）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "603601")]
        public IHttpActionResult GetList(InputDto input)
        {
            // The early exits below return this object with Data still unset, so the client gets
            // an empty payload rather than an error.
            ReturnResponse<AllDataListResponse<Object, OtherDataDto>> returnResponse = new ReturnResponse<AllDataListResponse<object, OtherDataDto>>();
            //获取当前UserID
            TokenResponse currentuser = authBussiness.GetTokenResponse(Token());
            //Token验证
            if (currentuser == null)
            {
                // A missing or unknown token throws instead of producing a response, leaving the
                // handling to whatever catches TokenException.
                throw new TokenException("");
            }

            //时间判断
            DateTime time;
            // Both dates must be non-empty and parse with DateTime.TryParse; the parsed value is
            // thrown away, so only validity is checked and the raw strings on input go on to the
            // business layer unchanged.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                !DateTime.TryParse(input.OrderDateFrom, out time) || !DateTime.TryParse(input.OrderDateTo, out time))
            {
                // The list endpoint reports a bad date as a message code and text in a normal
                // response, while the two exports throw instead.
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "查询日期为空或者格式不合法";
                return returnResponse.GetResponse();
            }

            //处理销售账号
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //获取销售账户
                List<SellerIDResponse> workSellerList = new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID);
                // An empty or missing list means all sellers the user can access.
                input.SellerIDList = workSellerList.Select(x => x.SellerID).ToList();
            }
            else
            {
                // Intersect drops IDs the user does not own and also removes duplicates: a request
                // of [A, A, X] with access to [A, B] becomes [A].
                input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID).Select(s => s.SellerID)).ToList();
            }
            // When nothing is left after filtering, no query is run.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return returnResponse.GetResponse();
            }
            //账号拼接
            input.SellerID = null;
            // SellerID is reset to null first, so any value the client sent is replaced. Blank
            // entries are skipped, each ID is trimmed and its single quotes are doubled: [" A ",
            // "O'B"] becomes "'A','O''B'".
            foreach (string sellerID in input.SellerIDList)
            {
                if (!string.IsNullOrEmpty(sellerID.Trim()))
                {
                    if (string.IsNullOrEmpty(input.SellerID))
                    {
                        input.SellerID = "'" + sellerID.Trim().Replace("'", "''") + "'";
                    }
                    else
                    {
                        input.SellerID = input.SellerID + ",'" + sellerID.Trim().Replace("'", "''") + "'";

                    }
                }
            }

            // The business call receives both the filtered SellerIDList and the joined SellerID
            // string.
            returnResponse.Data = new AdReportBussiness(currentuser).GetList(input);
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "603601")]
        public HttpResponseMessage Export(InputDto input)
        {
            // Every failure in this action, including a bad token or bad dates, is rethrown as a
            // plain Exception whose message carries the text of the original exception.
            try
            {
                ReturnResponse<DataListResponse<Object>> returnResponse = new ReturnResponse<DataListResponse<Object>>();
                //获取当前UserID
                TokenResponse currentuser = authBussiness.GetTokenResponse(Token());
                //Token验证
                if (currentuser == null)
                {
                    throw new TokenException("");
                }

                //时间判断
                DateTime time;
                // Unlike GetList, invalid dates throw here, and the catch below wraps the error.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                    !DateTime.TryParse(input.OrderDateFrom, out time) || !DateTime.TryParse(input.OrderDateTo, out time))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                //处理销售账号
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    //获取销售账户
                    List<SellerIDResponse> workSellerList = new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID);
                    input.SellerIDList = workSellerList.Select(x => x.SellerID).ToList();
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID).Select(s => s.SellerID)).ToList();
                }

                // IsExport is set before the query so the business layer can tell an export from a
                // list request.
                input.IsExport = true;
                DataTable result = new DataTable();
                // If no accessible sellers remain, result stays an empty DataTable with no
                // columns, and the export still goes ahead with that empty table.
                if (input.SellerIDList != null && input.SellerIDList.Count > 0)
                {
                    //账号拼接
                    input.SellerID = null;
                    foreach (string sellerID in input.SellerIDList)
                    {
                        if (!string.IsNullOrEmpty(sellerID.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.SellerID))
                            {
                                input.SellerID = "'" + sellerID.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.SellerID = input.SellerID + ",'" + sellerID.Trim().Replace("'", "''") + "'";

                            }
                        }
                    }
                    // Only the TableData part of the business result is used for the file.
                    result =
                        new AdReportBussiness(currentuser).GetDataTable(input).TableData;
                }

                //转换表头格式
                List<String> listNoNeedFind = new List<string>() { "sort" };
                // Three source columns get display captions. "sort" is passed as the exclusion
                // list for the conversion.
                List<DataValueDto> defineNames = new List<DataValueDto>();
                defineNames.Add(new DataValueDto() { Name = "SellerID", Value = "店铺" });
                defineNames.Add(new DataValueDto() { Name = "ReportType", Value = "广告报告维度" });
                defineNames.Add(new DataValueDto() { Name = "TotalData", Value = "总计" });
                // This must run before the rules below are built, because they match rows on the
                // caption "广告报告维度", which exists only after ReportType has been renamed.
                CommonMethed.GetConvertedTable(result, listNoNeedFind, defineNames);

                Stream FileStream = null;

                // The name is a fixed prefix plus the local time to the millisecond and an .xlsx
                // extension. The UTF-8 encode and decode round trip returns the same string.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("amzon广告报告_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                //导出
                ExportExcelInputDto exportExcelInput = new ExportExcelInputDto();
                exportExcelInput.ExportData = new Dictionary<string, System.Data.DataTable>();
                // The whole report goes on a single sheet named "sheet1".
                exportExcelInput.ExportData.Add("sheet1", result);
                exportExcelInput.IsExcel2007 = true;
                //百分比
                exportExcelInput.ExportRuleList = new List<ExportRuleDto>();
                // The three rules below share the same column range and differ only in their row
                // condition. The row whose dimension caption equals the given value gets a cell
                // style: percent for the ACoS row, and input.Currency for the cost and sales rows.
                ExportRuleDto ruleAcos = new ExportRuleDto();
                ruleAcos.IsColumnRule = true;
                ruleAcos.ColumnStart = 2;//从第二列开始 广告报告维度的下一列
                // ColumnEnd is read after conversion, so it is the final column count; for the
                // empty-table case it is 0.
                ruleAcos.ColumnEnd = result.Columns.Count;
                ruleAcos.WhereList = new List<WhereDto>();
                ruleAcos.WhereList.Add(new WhereDto() { ColumnName = "广告报告维度", ColumnValue = "广告Acos", EqualType = "=", IsNum = false });
                ruleAcos.CellStyleType = "百分比";
                exportExcelInput.ExportRuleList.Add(ruleAcos);
                //货币
                ExportRuleDto ruleCost = new ExportRuleDto();
                ruleCost.IsColumnRule = true;
                ruleCost.ColumnStart = 2;//从第二列开始 广告报告维度的下一列
                ruleCost.ColumnEnd = result.Columns.Count;
                ruleCost.WhereList = new List<WhereDto>();
                ruleCost.WhereList.Add(new WhereDto() { ColumnName = "广告报告维度", ColumnValue = "广告费", EqualType = "=", IsNum = false });
                ruleCost.CellStyleType = input.Currency;
                exportExcelInput.ExportRuleList.Add(ruleCost);

                ExportRuleDto ruleCountAll = new ExportRuleDto();
                ruleCountAll.IsColumnRule = true;
                ruleCountAll.ColumnStart = 2;//从第二列开始 广告报告维度的下一列
                ruleCountAll.ColumnEnd = result.Columns.Count;
                ruleCountAll.WhereList = new List<WhereDto>();
                ruleCountAll.WhereList.Add(new WhereDto() { ColumnName = "广告报告维度", ColumnValue = "广告销售额", EqualType = "=", IsNum = false });
                ruleCountAll.CellStyleType = input.Currency;
                exportExcelInput.ExportRuleList.Add(ruleCountAll);

                // The stream returned by the helper is handed straight to the response as its
                // content.
                FileStream = CommonMethed.ExportToExcel(exportExcelInput);

                var response = new HttpResponseMessage(HttpStatusCode.OK);

                response.Content = new StreamContent(FileStream);
                // Access-Control-Expose-Headers lets browser script read Content-Disposition in
                // cross-origin requests, which it needs in order to get the file name.
                response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                response.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The name is URL-encoded from its UTF-8 bytes so its non-ASCII characters survive
                // in the header, which means the client has to decode it.
                response.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(fileName));
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：异常信息：" + ex);
            }

        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("ExportDetail")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "603601")]
        public HttpResponseMessage ExportDetail(InputDto input)
        {
            // As in Export, any failure is wrapped into a plain Exception that includes the text
            // of the original error.
            try
            {
                ReturnResponse<DataListResponse<Object>> returnResponse = new ReturnResponse<DataListResponse<Object>>();
                //获取当前UserID
                TokenResponse currentuser = authBussiness.GetTokenResponse(Token());
                //Token验证
                if (currentuser == null)
                {
                    throw new TokenException("");
                }

                //时间判断
                DateTime time;
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) ||
                    !DateTime.TryParse(input.OrderDateFrom, out time) || !DateTime.TryParse(input.OrderDateTo, out time))
                {
                    // Invalid dates throw, and the catch below wraps the error.
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                //处理销售账号
                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    //获取销售账户
                    List<SellerIDResponse> workSellerList = new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID);
                    input.SellerIDList = workSellerList.Select(x => x.SellerID).ToList();
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(currentuser).GetAllSellerID(currentuser.IsRegister, currentuser.UserID).Select(s => s.SellerID)).ToList();
                }

                input.IsExport = true;
                DataTable result = new DataTable();
                //账号列表 生成sheet页
                List<string> sheetSellerIDList = new List<string>();
                if (input.SellerIDList != null && input.SellerIDList.Count > 0)
                {
                    //账号拼接
                    input.SellerID = null;
                    foreach (string sellerID in input.SellerIDList)
                    {
                        if (!string.IsNullOrEmpty(sellerID.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.SellerID))
                            {
                                input.SellerID = "'" + sellerID.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.SellerID = input.SellerID + ",'" + sellerID.Trim().Replace("'", "''") + "'";
                            }
                            sheetSellerIDList.Add(sellerID.Trim());
                        }
                    }
                    // The detail table comes back as a DataTable directly. It keeps its SellerID
                    // column because defineNames does not rename it, and the per-seller split
                    // below filters on that column.
                    result =
                        new AdReportBussiness(currentuser).GetExportDetailTable(input);
                }

                //转换表头格式
                List<String> listNoNeedFind = new List<string>() { };
                List<DataValueDto> defineNames = new List<DataValueDto>();
                defineNames.Add(new DataValueDto() { Name = "ReportDate", Value = "日期" });
                defineNames.Add(new DataValueDto() { Name = "name", Value = "广告活动" });
                defineNames.Add(new DataValueDto() { Name = "targetingType", Value = "投放类型" });
                defineNames.Add(new DataValueDto() { Name = "state", Value = "状态" });
                defineNames.Add(new DataValueDto() { Name = "CurrencyCode", Value = "货币" });
                defineNames.Add(new DataValueDto() { Name = "startDate", Value = "起始日期" });
                defineNames.Add(new DataValueDto() { Name = "endDate", Value = "结束日期" });
                defineNames.Add(new DataValueDto() { Name = "dailyBudget", Value = "每日预算" });
                defineNames.Add(new DataValueDto() { Name = "Impressions", Value = "展现量" });
                defineNames.Add(new DataValueDto() { Name = "Clicks", Value = "点击" });
                defineNames.Add(new DataValueDto() { Name = "Cost", Value = "花费" });
                defineNames.Add(new DataValueDto() { Name = "Orders", Value = "销量" });
                defineNames.Add(new DataValueDto() { Name = "Sales", Value = "销售额" });
                defineNames.Add(new DataValueDto() { Name = "CPC", Value = "每次点击成本(CPC)" });
                defineNames.Add(new DataValueDto() { Name = "CvRate", Value = "转换率" });
                defineNames.Add(new DataValueDto() { Name = "CTR", Value = "点击率(CTR)" });
                defineNames.Add(new DataValueDto() { Name = "ACoS", Value = "广告成本销售比(ACoS)" });
                CommonMethed.GetConvertedTable(result, listNoNeedFind, defineNames);

                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("amzon广告报告_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";
                // Only the Upload root is created here. The GUID subfolder used for the zip is a
                // separate path under it.
                string filePath = HttpContext.Current.Server.MapPath("./Upload/") + fileName;

                if (!Directory.Exists(HttpContext.Current.Server.MapPath("./Upload/")))
                {
                    Directory.CreateDirectory(HttpContext.Current.Server.MapPath("./Upload/"));
                }

                //导出
                ExportExcelInputDto exportExcelInput = new ExportExcelInputDto();
                exportExcelInput.ExportData = new Dictionary<string, System.Data.DataTable>();
                // Each seller gets its own sheet. Clone copies only the schema, matching rows are
                // copied in through ItemArray, and then the SellerID column is dropped, since the
                // sheet name already identifies the seller.
                foreach (string storeName in sheetSellerIDList)
                {
                    DataTable storeResult = new DataTable();
                    storeResult = result.Clone();
                    // In this DataTable.Select filter expression, single quotes in the ID are
                    // doubled so that an ID with an apostrophe still matches itself literally.
                    DataRow[] dr = result.Select("SellerID='" + storeName.Replace("'", "''") + "'");
                    foreach (DataRow drr in dr)
                    {
                        storeResult.Rows.Add(drr.ItemArray);
                    }
                    if (storeResult.Columns.Contains("SellerID"))
                    {
                        // The column is removed only after the rows have been added, because each
                        // ItemArray still holds a SellerID value and has to match the cloned
                        // schema.
                        storeResult.Columns.Remove("SellerID");
                    }
                    // The sheet key is the trimmed seller ID plus a fixed suffix, for example
                    // "S1_广告明细数据".
                    exportExcelInput.ExportData.Add(storeName + "_广告明细数据", storeResult);
                }
                exportExcelInput.IsExcel2007 = true;
                exportExcelInput.ExportRuleList = new List<ExportRuleDto>();
                // The columns to translate are named by their converted captions (status and
                // targeting type). TransDataList pairs raw campaign values such as enabled,
                // paused, auto and manual with their display text.
                exportExcelInput.NeedTransColumnList = new List<string> { "状态", "投放类型" };
                exportExcelInput.IsShowResignedEmployeeName = true;
                exportExcelInput.IsNeedToLower = true;
                exportExcelInput.TransDataList = new List<DataValueDto>() { new DataValueDto() { Name = "enabled", Value = "已启用" },
                    new DataValueDto() { Name = "paused", Value = "已暂停" }, new DataValueDto() { Name = "archived", Value = "已归档" },
                    new DataValueDto() { Name = "auto", Value = "自动" }, new DataValueDto() { Name = "manual", Value = "手动" }
                };

                // One timestamp feeds both FullFilePath and FileName so they match. The fresh GUID
                // folder gives each export its own directory.
                DateTime nowTime = DateTime.Now;
                string guidStr = Guid.NewGuid().ToString();
                exportExcelInput.FilePath = HttpContext.Current.Server.MapPath("./Upload/" + guidStr + "/");
                exportExcelInput.FullFilePath = HttpContext.Current.Server.MapPath("./Upload/" + guidStr + "/") + "amazon广告报告_" + nowTime.ToString("yyyyMMddHHmmssfff") + ".zip";
                exportExcelInput.FileName = "amazon广告报告_" + nowTime.ToString("yyyyMMddHHmmssfff") + ".zip";
                // The helper writes the zip to FullFilePath. The response below re-reads that file
                // from disk instead of using the returned stream.
                Stream FileStream = CommonMethed.ExportToExcelZip(exportExcelInput);

                var response = new HttpResponseMessage(HttpStatusCode.OK);

                // The file is loaded completely into memory so the temporary folder can be deleted
                // before the response is sent.
                byte[] buffer;
                //因为本地测试异常，需要先关闭流再读取
                using (FileStream fsRead = File.OpenRead(exportExcelInput.FullFilePath))
                {
                    buffer = new byte[fsRead.Length];
                    int r = fsRead.Read(buffer, 0, buffer.Length);
                    fsRead.Close();
                }

                // This deletes the GUID folder recursively, including the zip that was just read.
                if (Directory.Exists(exportExcelInput.FilePath))
                {
                    DirectoryInfo dir = new DirectoryInfo(exportExcelInput.FilePath);
                    dir.Delete(true);
                }

                // The in-memory copy becomes the response body, sent as a generic binary
                // attachment.
                Stream fs = new MemoryStream(buffer);

                response.Content = new StreamContent(fs);
                response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                response.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                // The download name is the zip name, URL-encoded from UTF-8 like in Export.
                response.Content.Headers.ContentDisposition.FileName = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(exportExcelInput.FileName));
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("导出异常：异常信息：" + ex);
            }

        }




        #endregion


    }
}
