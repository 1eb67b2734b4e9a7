/*
 * Serves the shipment list report under module privilege 602305, plus two lookup endpoints for
 * accounts and carriers. GetList and Export both check the token and require two parseable dates.
 * When SellerID contains "||", they split it into OrderType and SellerID. They then fold StoreList
 * and CarrierList into quoted, comma-joined strings before calling ShipmentReportBussiness.
 * GetList returns the business result in an envelope. Export takes table 1 of the returned
 * DataSet, attaches Chinese captions through CommonMethed and streams the result as an .xlsx
 * attachment. GetAllPlatformAcount and GetCarrierList take no filters and return the account list
 * and the ShippingMethod code-table rows.
 */
using Newtonsoft.Json;
using QUASATOR.Business.Reports.WarehouseReport;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Dto.WarehouseReport.ShipmentReport;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using QUASATOR.Model.CommonUtils;

namespace QUASATOR.WebApi.Controllers.Reports.WarehouseReport
{
    /// <summary>
    /// 本地仓报表-发货
    /// </summary>
    [RoutePrefix("api/Reports/WarehouseReport/ShipmentReport")]
    public class ShipmentReportController : BaseController
    {
        #region "列表"

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetList")]
        [ModulePrivilegeAuthorize(ModulesID = "602305")]
        [HttpPost]
        public IHttpActionResult GetList(InputDto input)
        {
            // The envelope carries either a validation message or the business result, and
            // GetResponse turns it into the action result in both cases.
            ReturnResponse<AllDataListResponse<OutputDto, OtherDataDto>> response = new ReturnResponse<AllDataListResponse<OutputDto, OtherDataDto>>();
            // A null token lookup ends the request with TokenException before any input is read.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            DateTime tempPrestime= default(DateTime);
            // Both dates must be non-empty and parse with DateTime.TryParse. The parsed value is
            // discarded, and a failure returns a Validation message.
            if (string.IsNullOrEmpty(input.OrderDateFrom) || string.IsNullOrEmpty(input.OrderDateTo) || !DateTime.TryParse(input.OrderDateFrom, out tempPrestime)|| !DateTime.TryParse(input.OrderDateTo, out tempPrestime))
            {
                response.MessageCode = WarningResultEnum.Validation;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            // A combined value such as "X||Y" is split into OrderType "X" and SellerID "Y", with
            // both parts trimmed. Segments after the second are ignored. A value without "||" is
            // passed through unchanged.
            if (!string.IsNullOrEmpty(input.SellerID) && input.SellerID.Contains("||"))
            {
                // Because Contains("||") passed, the split always yields at least two segments, so
                // indexing segs[1] cannot go out of range.
                List<string> segs = input.SellerID.Trim().Split(new string[] { "||" },StringSplitOptions.None).ToList();
                input.OrderType = segs[0].ToString().Trim();
                input.SellerID = segs[1].ToString().Trim();
            }

            // Turns the store list into a string like "'A','B''x'": each value is trimmed, any
            // embedded quote is doubled and blanks are skipped. Values are appended to any Store
            // the client already sent, and a null element would throw on Trim.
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

            // Carriers are folded into Carrier by the same rule as stores, and they also extend
            // any value the client already supplied.
            if (input.CarrierList != null && input.CarrierList.Count > 0)
            {
                foreach (string c in input.CarrierList)
                {
                    if (!string.IsNullOrEmpty(c.Trim()))
                    {
                        if (string.IsNullOrEmpty(input.Carrier))
                            input.Carrier = "'" + c.Trim().Replace("'", "''") + "'";
                        else input.Carrier = input.Carrier + ",'" + c.Trim().Replace("'", "''") + "'";
                    }
                }
            }
            // The business class receives the rewritten SellerID, OrderType, Store and Carrier
            // values.
            response.Data = new ShipmentReportBussiness(tokenResponse).GetList(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("Export")]
        [ModulePrivilegeAuthorize(ModulesID = "602305")]
        [HttpPost]
        public HttpResponseMessage Export(InputDto input)
        {
            // Any failure inside, including the token and date checks, is rethrown as a plain
            // Exception carrying the original text.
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
                    // This endpoint throws rather than returning a message, because it answers
                    // with a file stream.
                    throw new Exception("查询日期为空或者格式不合法！");
                }
                // IsExport is set before the business call so that GetDataTable can tell an export
                // from a list request.
                input.IsExport = true;

                // The SellerID split, store folding and carrier folding repeat GetList exactly, so
                // both endpoints send the business class the same filter.
                if (!string.IsNullOrEmpty(input.SellerID) && input.SellerID.Contains("||"))
                {
                    List<string> segs = input.SellerID.Trim().Split(new string[] { "||" }, StringSplitOptions.None).ToList();
                    input.OrderType = segs[0].ToString().Trim();
                    input.SellerID = segs[1].ToString().Trim();
                }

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

                if (input.CarrierList != null && input.CarrierList.Count > 0)
                {
                    foreach (string c in input.CarrierList)
                    {
                        if (!string.IsNullOrEmpty(c.Trim()))
                        {
                            if (string.IsNullOrEmpty(input.Carrier))
                                input.Carrier = "'" + c.Trim().Replace("'", "''") + "'";
                            else input.Carrier = input.Carrier + ",'" + c.Trim().Replace("'", "''") + "'";
                        }
                    }
                }
                // Only table index 1 of the returned DataSet is exported. The set must contain at
                // least two tables or the indexing throws.
                DataTable dt = new ShipmentReportBussiness(tokenResponse).GetDataTable(input).Tables[1];
                // An empty list is passed to GetConvertedTable in the slot that the summary report
                // fills with its display-format names.
                List<string> dateStrings = new List<string>() { };
                // Each entry pairs a column name with the Chinese caption handed to
                // GetConvertedTable.
                List<DataValueDto> supportColumns = new List<DataValueDto>();
                supportColumns.Add(new DataValueDto() { Name = "OrderID", Value = "订单编号" });
                supportColumns.Add(new DataValueDto() { Name = "SellerID", Value = "账号" });
                supportColumns.Add(new DataValueDto() { Name = "OrderDate", Value = "订单日期" });
                supportColumns.Add(new DataValueDto() { Name = "GenerateDate", Value = "打印日期" });
                supportColumns.Add(new DataValueDto() { Name = "Country", Value = "国家" });
                supportColumns.Add(new DataValueDto() { Name = "Carrier", Value = "物流方式" });
                supportColumns.Add(new DataValueDto() { Name = "TrackingNumber", Value = "跟踪号" });
                supportColumns.Add(new DataValueDto() { Name = "ProductCode", Value = "产品编号" });
                supportColumns.Add(new DataValueDto() { Name = "ProductName", Value = "产品名称" });
                supportColumns.Add(new DataValueDto() { Name = "OrderStatus", Value = "订单状态" });
                supportColumns.Add(new DataValueDto() { Name = "PackageWeighUserID", Value = "称重人" });
                supportColumns.Add(new DataValueDto() { Name = "PackageWeighDate", Value = "称重日期" });
                supportColumns.Add(new DataValueDto() { Name = "Weight", Value = "重量" });
                supportColumns.Add(new DataValueDto() { Name = "PackageWeight", Value = "实际重量" });
                supportColumns.Add(new DataValueDto() { Name = "ProductQty", Value = "产品数量" });
                // The table is converted in place, and that same table object is the one exported
                // below.
                CommonMethed.GetConvertedTable(dt, dateStrings, supportColumns);             
                Stream Outstream = null;
                // The millisecond timestamp keeps file names distinct between exports.
                string fileName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes("发货清单_")) + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx"; //创建文件名称
                ExportExcelInputDto exportInput = new ExportExcelInputDto();
                exportInput.ExportData = new Dictionary<string, DataTable>();
                // The dictionary key is used as the sheet name.
                exportInput.ExportData.Add("发货清单", dt);
                exportInput.IsExcel2007 = true;
                // No ExportRuleList is set, so no column gets a special cell style.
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
                // The original exception is kept only as text in the new message, not as an inner
                // exception.
                throw new Exception("导出异常：异常信息：" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取所有账号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAllPlatformAcount")]
        [HttpPost]
        public IHttpActionResult GetAllPlatformAcount(BaseRequest request)
        {
            ReturnResponse<DataListResponse<DataValueExtendDto>> response = new ReturnResponse<DataListResponse<DataValueExtendDto>>();

            // This endpoint carries no ModulePrivilegeAuthorize attribute, so the token check is
            // its only gate.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // The request body is accepted but not read: the account list depends only on the
            // token.
            List<DataValueExtendDto> dtos = new ShipmentReportBussiness(tokenResponse).GetAllPlatformAcount();

            response.Data = new DataListResponse<DataValueExtendDto>();
            // Total is the full count of the returned list, since nothing is paged here.
            response.Data.Total = dtos.Count;
            response.Data.List = dtos;

            return response.GetResponse();
        }

        /// <summary>
        /// 获取承运商
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetCarrierList")]
        [HttpPost]
        public IHttpActionResult GetCarrierList(BaseRequest request)
        {
            ReturnResponse<DataListResponse<MemberValueDto>> response = new ReturnResponse<DataListResponse<MemberValueDto>>();

            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Carriers come from the ShippingMethod code table through ControlsHelper, not from
            // ShipmentReportBussiness.
            DataTable dt = new ControlsHelper(tokenResponse).GetDataByTableName(CodeTableName.ShippingMethod);
            // The rows are mapped onto MemberValueDto by ToDataList.
            List<MemberValueDto> dtos = dt.ToDataList<MemberValueDto>();
            response.Data = new DataListResponse<MemberValueDto>();
            // Only List is filled here; Total is left unset, unlike in GetAllPlatformAcount.
            response.Data.List = dtos;
            return response.GetResponse();
        }
        #endregion
    }
}
