/*
 * Serves the product-problem report over Web API: a paged query, an Excel download and the list of
 * problem types. GetList and Export both resolve the caller from the request token and check that
 * both order date bounds parse. They then narrow the requested seller IDs to those the user may
 * see and fold them into one quoted, comma-separated string in SellerID before handing the
 * InputDto to ProductProblemBussiness. Export then reshapes the returned table's headers, adds
 * user-name translation and a currency format rule, and streams the workbook back as an
 * attachment.
 */
using QUASATOR.Business;
using QUASATOR.Business.Reports.CRMReports;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.CRMReports.ProductProblem;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Reports.CRMReports
{
    /// <summary>
    /// All three actions sit under this prefix and require the same module privilege, so a user
    /// granted it can query, export and read problem types alike.
    /// </summary>
    [RoutePrefix("api/Reports/CRMReports/ProductProblem")]
    public class ProductProblemController : BaseController
    {
        /// <summary>
        /// 获取产品问题统计数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "603002")]
        public IHttpActionResult GetList(InputDto input)
        {
            // The envelope is filled in along the way; each early return still goes out through
            // GetResponse, with MessageCode and Data as they stand at that point.
            ReturnResponse<DataListResponse<OutputDto>> back = new ReturnResponse<DataListResponse<OutputDto>>();

            // The resolved user supplies the IsRegister, UserID and CompanyID used below; when no
            // user is found the request ends with a TokenException before any input is read.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }

            #region 参数判断
            // dt only receives TryParse output and is not read; the date strings pass on
            // unchanged, so this check rejects missing or unparsable bounds but not a From later
            // than To.
            DateTime dt = new DateTime();
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dt) || !DateTime.TryParse(input.OrderDateTo, out dt))
            {
                back.MessageCode = ResultCode.ValidataFail;
                back.MessageContent = "查询日期为空或者格式不合法";
                return back.GetResponse();
            }

            // An empty or missing selection stands for every seller the user can see.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                List<SellerIDResponse> models = new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID);
                input.SellerIDList = models.Select(x => x.SellerID).ToList();
            }
            else
            {
                // Intersect keeps only IDs the user can see and also drops duplicates, comparing
                // strings exactly: a request of A, B, A, X against allowed A, B becomes A, B.
                input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID).Select(s => s.SellerID)).ToList();
            }

            // When nothing is left, for example every requested ID was outside the user's set, the
            // response goes out with Data unset instead of querying with an empty filter.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return back.GetResponse();
            }
            #endregion

            // SellerID is rebuilt from scratch, so any value the client sent is discarded. Each
            // non-blank ID is trimmed, its single quotes doubled, then wrapped in single quotes
            // and joined by commas: A and O'B give 'A','O''B'. Blank entries are skipped.
            input.SellerID = null;
            foreach (string item in input.SellerIDList)
            {
                if (!string.IsNullOrEmpty(item.Trim()))
                {
                    if (string.IsNullOrEmpty(input.SellerID))
                    {
                        input.SellerID = "'" + item.Trim().Replace("'", "''") + "'";
                    }
                    else
                    {
                        input.SellerID = input.SellerID + ",'" + item.Trim().Replace("'", "''") + "'";
                    }
                }
            }

            // The business layer takes its seller filter from the SellerID string built just
            // above, together with the dates and other fields of the same input.
            back.Data = new ProductProblemBussiness(user).GetList(input);
            return back.GetResponse();
        }


        /// <summary>
        /// 导出产品问题统计数据报表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "603002")]
        public HttpResponseMessage Export(InputDto input)
        {
            try
            {

                ReturnResponse<DataListResponse<Object>> back = new ReturnResponse<DataListResponse<object>>();

                TokenResponse user = authBussiness.GetTokenResponse(Token());
                if (user == null)
                {
                    throw new TokenException(CommonMethed.TokenExceptionMessage);
                }

                #region 参数判断
                DateTime dt = new DateTime();
                // Unlike GetList, a bad date here aborts with an exception instead of a
                // ValidataFail message.
                if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out dt) || !DateTime.TryParse(input.OrderDateTo, out dt))
                {
                    throw new Exception("查询日期为空或者格式不合法！");
                }

                if (input.SellerIDList == null || input.SellerIDList.Count == 0)
                {
                    List<SellerIDResponse> models = new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID);
                    input.SellerIDList = models.Select(x => x.SellerID).ToList();
                }
                else
                {
                    input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID).Select(s => s.SellerID)).ToList();
                }
                #endregion

                // Apart from IsExport, the business layer receives the same prepared input as in
                // GetList.
                input.IsExport= true;

                DataTable dt_Result = new DataTable();
                // With no visible sellers the query is skipped, and an empty DataTable still goes
                // through the header and export steps, so the client gets a workbook either way.
                if (input.SellerIDList != null && input.SellerIDList.Count > 0)
                {
                    input.SellerID = null;
                    foreach (string item in input.SellerIDList)
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.SellerID))
                            {
                                input.SellerID = "'" + item.Trim().Replace("'", "''") + "'";
                            }
                            else
                            {
                                input.SellerID = input.SellerID + ",'" + item.Trim().Replace("'", "''") + "'";
                            }
                        }
                    }
                    // Only the second table of the returned DataSet is exported; any error here is
                    // caught and rethrown below.
                    dt_Result = new ProductProblemBussiness(user).GetDataTable(input).Tables[1];//获取列表
                }

                #region 处理表头
                //要移除的列名列表
                List<string> removeColumnNameList = new List<string>
                {
                    "ID","RowNum"
                };
                //要显示的列
                List<DataValueDto> ColumnList = new List<DataValueDto>();
                // Name is the column in the query result, Value the header shown in the sheet. The
                // later export settings refer to columns by these header texts, so renaming a
                // header here means renaming it in NeedTransColumnList and the currency rule too.
                ColumnList.Add(new DataValueDto { Name = "SellerID", Value = "店铺" });
                ColumnList.Add(new DataValueDto { Name = "RecordDate", Value = "日期" });
                ColumnList.Add(new DataValueDto { Name = "OrderID", Value = "订单编号" });
                ColumnList.Add(new DataValueDto { Name = "OrderAmount", Value = "金额" });
                ColumnList.Add(new DataValueDto { Name = "OrderCurrency", Value = "币种" });
                ColumnList.Add(new DataValueDto { Name = "ShippingDate", Value = "发货日期" });
                ColumnList.Add(new DataValueDto { Name = "Carrier", Value = "物流商" });
                ColumnList.Add(new DataValueDto { Name = "TrackingNumber", Value = "跟踪号" });
                ColumnList.Add(new DataValueDto { Name = "BuyerName", Value = "买家编号" });
                ColumnList.Add(new DataValueDto { Name = "SKU", Value = "Merchant SKU" });
                ColumnList.Add(new DataValueDto { Name = "ProductCode", Value = "产品编码" });
                ColumnList.Add(new DataValueDto { Name = "ParentProductCode", Value = "父产品编码" });
                ColumnList.Add(new DataValueDto { Name = "ProductName", Value = "产品名称" });
                ColumnList.Add(new DataValueDto { Name = "Problem", Value = "产品问题" });
                ColumnList.Add(new DataValueDto { Name = "lister", Value = "业务员" });
                ColumnList.Add(new DataValueDto { Name = "Remark", Value = "备注" });
                ColumnList.Add(new DataValueDto { Name = "AddUser", Value = "添加人" });

                // Receives the table, the columns to drop and the name-to-header pairs; the return
                // value is not kept, and dt_Result itself is what gets exported.
                CommonMethed.GetConvertedTable(dt_Result, removeColumnNameList, ColumnList);
                #endregion

                #region 导出excel的配置

                Stream stream = null;
                // Only the Chinese prefix is URL-encoded from its UTF-8 bytes, keeping the header
                // ASCII; the millisecond timestamp and .xlsx are appended as is.
                string strFileName = HttpUtility.UrlEncode(System.Text.Encoding.UTF8.GetBytes("产品问题统计报表_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx";

                ExportExcelInputDto inputDto = new ExportExcelInputDto();

                inputDto.ExportData = new Dictionary<string, DataTable>();
                // The dictionary key is the sheet name.
                inputDto.ExportData.Add("产品问题统计报表", dt_Result);
                inputDto.IsExcel2007 = true;

                inputDto.ExportRuleList = new List<ExportRuleDto>();
                inputDto.IsShowResignedEmployeeName = true;
                inputDto.NeedTransColumnList = new List<string>();
                // Both user columns hold user IDs; TransDataList below pairs each UserID with its
                // UserName so these columns can be translated.
                inputDto.NeedTransColumnList.Add("业务员");
                inputDto.NeedTransColumnList.Add("添加人");
                inputDto.TransDataList = new List<DataValueDto>();
                // The lookup covers every user of the caller's company, not only those appearing
                // in the exported rows.
                List<SalesManResponse> list = new SystemBussiness().GetAllUserByCompanyID(user.CompanyID);
                foreach (var item in list)
                {
                    inputDto.TransDataList.Add(new DataValueDto { Name = item.UserID, Value = item.UserName });
                }


                #region 固定配置，格式设置百分比,"#,##0.00"，日期格式化等等自定义...
                // The list is created again here and ends up holding just this one rule.
                inputDto.ExportRuleList = new List<ExportRuleDto>();
                ExportRuleDto modelRule = new ExportRuleDto();
                // Amounts are styled according to the currency value in the same row, using the
                // style map that GetCurrencyCellStyleDictionary returns.
                modelRule.ThisColumnNameList = new List<string> { "金额" };
                modelRule.HasReferenceColumn = true;//是否依赖其他列的值
                modelRule.ReferenceColumnName = "币种";
                modelRule.CellStyleTypeDictionary = new Dictionary<string, string>();
                modelRule.CellStyleTypeDictionary = CommonMethed.GetCurrencyCellStyleDictionary();//当前设置币种与金额的样式规则配置
                inputDto.ExportRuleList.Add(modelRule);
                #endregion

                // All settings on inputDto above must be in place before this call builds the
                // workbook stream.
                stream = CommonMethed.ExportToExcel(inputDto);

                #endregion

                #region 生成文件
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
                // Attachment disposition makes browsers download the file; exposing
                // Content-Disposition lets cross-origin scripts read the file name.
                result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = strFileName;

                return result;
                #endregion

            }
            catch (Exception ex)
            {
                // Every failure in the try block, including the TokenException and the date check
                // above, leaves as a plain Exception whose message carries the original exception
                // text with its stack trace.
                throw new Exception("导出异常：异常信息：" + ex);
            }
        }

        /// <summary>
        /// 获取问题类型列表，不存在则返回空列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetProblemTypeList"), HttpPost, ModulePrivilegeAuthorize(ModulesID = "603002")]
        public IHttpActionResult GetProblemTypeList(InputDto input)
        {
            ReturnResponse<DataListResponse<DataValueDto>> back = new ReturnResponse<DataListResponse<DataValueDto>>();

            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException(CommonMethed.TokenExceptionMessage);
            }

            // The input parameter is not read; the problem types depend only on the resolved user.
            back.Data = new ProductProblemBussiness(user).GetCodeNoteItem();
            return back.GetResponse();
        }


    }
}
