/*
 * Web API controller for Amazon report screens: paged report queries, Excel and zip downloads, a
 * CSV settlement import, and on-demand profit report generation. An action resolves the caller's
 * token, builds a parameter dictionary or typed arguments, and passes them to a business class
 * created with that token. Results come back as DataListResponse pages or as DataTables. The
 * controller reshapes those tables before mapping them to response models or writing them into
 * NPOI workbooks built from templates under /Reports/Template/: it renames columns, merges rows
 * across sellers, and adds labels, formulas and totals. Generated and uploaded files go under
 * /Reports/Reportfiles/, and downloads are returned as attachment streams with Content-Disposition
 * exposed to cross-origin script.
 */
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QUASATOR.Business;
using QUASATOR.Business.Reports;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Reports;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.Reports;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Each [HttpPost] action starts the same way. The request token is resolved through
    /// authBussiness, and a null result throws TokenException before any work is done. Business
    /// objects are then created per call with that TokenResponse, so they act for the caller's
    /// account.
    /// </summary>
    [RoutePrefix("api/web/Reports")]
    public class ReportsController : BaseController
    {
        #region 亚马逊营收报表

        #region  亚马逊营收报表GetListingSalesReport
        /// <summary>
        /// 查询业务报表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "60")]
        [HttpPost]
        public IHttpActionResult QueryAmazonBusinessReport(QueryAmazonBusinessReportRequest request)
        {
            var response = new ReturnResponse<DataListResponse<QueryBusinessReportResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Preset ranges other than today and yesterday are turned into a concrete pair by
            // GetReportDateType, replacing any pair the client sent. For today and yesterday the
            // client's CustomTimeValue is used as given.
            if (!string.IsNullOrEmpty(Token()) && (request.CustomTimeType != DateTypeEnum.Tooday && request.CustomTimeType != DateTypeEnum.YesterDay))
            {
                request.CustomTimeValue = GetReportDateType(request.CustomTimeType);
            }

            response.Data = new DataListResponse<QueryBusinessReportResponse>();

            // Values are stored as strings here, unlike the object dictionaries of the other list
            // queries, because GetBusinessReportPage takes an IDictionary<string, string>.
            IDictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("PageIndex", request.PageNum.ToString());
            dic.Add("PageSize", request.PageSize.ToString());
            var sortfield = request.SortField;
            var sorttype = request.SortType;
            // The sort column is formatted straight into the DataSort text, so it is kept only if
            // it consists of letters, digits, underscores and dots. Null, or any value with spaces
            // or quotes, falls back to Sessions. Any sort type other than a case-insensitive asc
            // becomes desc, and the kept text is not normalised: SortField "Title" with SortType
            // "ASC" yields " Title ASC ".
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^[A-Za-z0-9_.]+$"))
                sortfield = "Sessions";
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase))
                sorttype = "desc";
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            dic.Add("Lister", request.SalesMan);
            // CustomTimeValue is read as a two-element range, with index 0 as the start and index
            // 1 as the end; a shorter array throws here.
            if (request.CustomTimeValue != null)
            {
                dic.Add("ReportDateStart", request.CustomTimeValue[0].ToString());
                dic.Add("ReportDateEnd", request.CustomTimeValue[1].ToString());
            }
            else
            {
                // Without a range, both bounds are sent as 0001-01-01, the date of
                // DateTime.MinValue, rather than being left out of the dictionary.
                dic.Add("ReportDateStart", "0001-01-01");
                dic.Add("ReportDateEnd", "0001-01-01");
            }
            dic.Add("SellerID", request.SellerID);
            dic.Add("Asin", request.Asin);
            dic.Add("Title", request.Title);

            var list = new QUASATOR.Business.Reports.ListingBussiness(tokenResponse).GetBusinessReportPage(dic);
            response.Data.Total = list.Total;
            response.Data.List = list.List;

            // MessageCode is set to Success explicitly here, whereas several other query actions
            // in this controller return without setting it.
            response.MessageCode = (int)ResponseCode.Code.Success;

            return response.GetResponse();
        }
        #endregion

        #region 查询亚马逊回款报表
        /// <summary>
        /// 查询亚马逊回款报表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonReceivableReport(Models.Request.Reports.QueryAmazonReceivableReportRequest request)
        {
            var response = new ReturnResponse<DataListResponse<AmazonReceivableReportReponse>>();


            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Both dates default to the current time, and DateTime.Parse failures are swallowed,
            // including the ArgumentNullException for a null string. If the start parses but the
            // end does not, the start keeps its parsed value and the end stays at DateTime.Now.
            DateTime OrderStartDate = DateTime.Now;
            DateTime OrderEndDate = DateTime.Now;
            try
            {
                OrderStartDate = DateTime.Parse(request.OrderStartDate);
                OrderEndDate = DateTime.Parse(request.OrderEndDate);
            }
            catch { }
            //查询条件
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("PageSize", request.PageSize);
            dic.Add("PageIndex", request.PageNum);
            dic.Add("IsCount", "1");
            dic.Add("OrderStartDate", OrderStartDate);
            dic.Add("OrderEndDate", OrderEndDate);
            // SellerID arrives as a comma-separated string and is passed through
            // StringHelper.NullToString, then rewritten. Each single quote becomes four quotes,
            // and the parts are joined with '',''. For example, "A,B" becomes A'',''B and "O'K"
            // becomes O''''K.
            dic.Add("SellerID", String.Join("'',''", StringHelper.NullToString(request.SellerID).Replace("'", "''''").Split(',')));
            dic.Add("DateType", StringHelper.NullToString(request.DateType));
            // The settlement ID filter is added only for DateType "3". For any other type the key
            // is absent from the dictionary, not empty.
            if (StringHelper.NullToString(request.DateType) == "3")
            {
                dic.Add("settlementid", StringHelper.NullToString(request.settlementid));

            }
            ////排序字段及排序类型
            var sortfield = request.SortField;
            var sorttype = request.SortType;
            // Same sort handling as the business report, with ID as the fallback column.
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^[A-Za-z0-9_.]+$"))
                sortfield = "ID";
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase))
                sorttype = "desc";
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            DataListResponse<AmazonReceivableReportReponse> list = new Amazon_CustomTransactionBussiness(tokenResponse).GetAmazonReceivableReportList(dic);
            response.Data = new DataListResponse<AmazonReceivableReportReponse>();
            response.Data.Total = list.Total;
            response.Data.List = list.List;
            return response.GetResponse();
        }
        #endregion


        #region 查询亚马逊回款报表联动的结算日期

        /// <summary>
        /// 查询亚马逊回款报表联动的结算日期
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonSettlementPeriod(Models.Request.Reports.SettlementPeriodRequest request)
        {
            var response = new ReturnResponse<DataListResponse<SettlementPeriodResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // SellerID is boxed into an object and turned back into a string with ToString inside
            // the try below. A null SellerID therefore throws there and ends in the null return.
            object sellerid = request.SellerID;
            List<SettlementPeriodResponse> list = new List<SettlementPeriodResponse>();
            try
            {
                DataTable dt_Settlement = new Amazon_ProfitTaskBussiness(tokenResponse).GetAmazonSettlementPeriodBySellerID(sellerid.ToString());
                // The account lookup runs once, and only when there is at least one settlement
                // row; its MarketplaceName drives the time-zone conversion for every row.
                if (dt_Settlement != null && dt_Settlement.Rows.Count > 0)
                {
                    var modelAccount = new SystemBussiness(tokenResponse).GetAccountInfoBySellerID(sellerid.ToString());
                    foreach (DataRow row in dt_Settlement.Rows)
                    {
                        SettlementPeriodResponse model = new SettlementPeriodResponse();
                        // The display text is start~end (deposit), each formatted yyyy-MM-dd.
                        // Start and end are converted from UTC to the marketplace's site time,
                        // while the deposit date is printed as parsed, with no conversion. The
                        // settlement ID becomes the option value.
                        model.text = systemBussiness.ConvertUTCTimeToSiteTimeByMarketPalceName(modelAccount.MarketplaceName, DateTime.Parse(row["settlementstartdate"].ToString()), TimeZoneInfo.Utc).ToString("yyyy-MM-dd") + "~" + systemBussiness.ConvertUTCTimeToSiteTimeByMarketPalceName(modelAccount.MarketplaceName, DateTime.Parse(row["settlementenddate"].ToString()), TimeZoneInfo.Utc).ToString("yyyy-MM-dd") + " (" + DateTime.Parse(row["depositdate"].ToString()).ToString("yyyy-MM-dd") + ")";
                        model.value = row["settlementid"].ToString();
                        list.Add(model);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns null instead of a response object, whether it is a lookup, a
                // missing column or an unparsable date. Rows built before the failure are
                // discarded.
                return null;
            }

            response.Data = new DataListResponse<SettlementPeriodResponse>();
            response.Data.List = list;
            return response.GetResponse();
        }

        /// <summary>
        /// Text/value pair with the same property names as the SettlementPeriodResponse items built
        /// above.
        /// </summary>
        public class SettlementPeriod
        {
            public string text { get; set; }

            public string value { get; set; }
        }
        #endregion

        #region 回款报表导出Excel
        /// <summary>
        /// Exports receivable data through GetAmazon_ReceivableReportNew with typed arguments.
        /// Unlike the paged query there is no paging, no sort and no quote rewriting of SellerID,
        /// while the date fallback to DateTime.Now works the same way.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage AmazonReceivableReportExportData(Models.Request.Reports.QueryAmazonReceivableReportRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            Stream streamCsv = null;
            //定义导出的文件名称
            string strFileName = string.Empty;
            // The timestamp in the download name has second resolution; nothing is written to disk
            // under this name here.
            strFileName = @"AmazonReceivableReport" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
            DateTime OrderStartDate = DateTime.Now;
            DateTime OrderEndDate = DateTime.Now;
            try
            {
                OrderStartDate = DateTime.Parse(request.OrderStartDate);
                OrderEndDate = DateTime.Parse(request.OrderEndDate);
            }
            catch { }
            DataTable dt = new Amazon_CustomTransactionBussiness(tokenResponse).GetAmazon_ReceivableReportNew(OrderStartDate, OrderEndDate, request.SellerID, request.DateType, request.settlementid);
            // NPOIHelper.ExcelStream turns the table into a stream for a worksheet named Sheet1.
            // The response labels it application/vnd.ms-excel with an .xls name.
            streamCsv = NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(streamCsv);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Access-Control-Expose-Headers lets browser script on another origin read
            // Content-Disposition, and so the file name. It is added to the content headers
            // collection.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = strFileName + ".xls";
            return result;
        }
        #endregion
        #endregion

        #region 亚马逊得分指数
        #region 保存利润率/运营费用初始值
        /// <summary>
        /// 保存利润率/运营费用初始值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveAmazon_ScoreIndexAdjust(Models.Request.Reports.Amazon_ScoreIndexAdjustRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // Both values go to the business layer in one call. Any positive affected-row count
            // counts as success, and zero sends the failure message.
            var rows = new AmazonScoreIndexStandardBussiness(tokenResponse).SaveAmazon_ScoreIndexAdjust(request.RatingStartValue, request.OperateFeeValue);
            if (rows > 0)
            {
                response.MessageCode = (int)ResponseCode.Code.Success;
            }
            else
            {
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = "修改失败！";
            }
            return response.GetResponse();
        }
        #endregion

        #region 查询利润率/运营费用初始值
        /// <summary>
        /// 查询利润率/运营费用初始值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazon_ScoreIndexAdjust(Models.Request.PageBaseRequest request)
        {
            var response = new ReturnResponse<GetAmazon_ScoreIndexAdjustResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // Only Rows[0] of the adjust table is read, so an empty table throws. Each value must
            // parse as a decimal, or decimal.Parse throws.
            var row = new AmazonScoreIndexStandardBussiness(tokenResponse).GetAmazon_ScoreIndexAdjust();
            response.Data = new GetAmazon_ScoreIndexAdjustResponse();
            response.Data.OperateFeeValue = decimal.Parse(row.Rows[0]["OperateFeeValue"].ToString());
            response.Data.RatingStartValue = decimal.Parse(row.Rows[0]["RatingStartValue"].ToString());
            return response.GetResponse();
        }
        #endregion
        #region 查询商品信息
        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazon_ScoreIndexImportProductList(GetAmazon_ScoreIndexImportProductListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<GetAmazon_ScoreIndexImportProductListResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            object sellerid = request.SellerID;
            // Unlike the receivable actions, the dates are parsed with no fallback, so a missing
            // or unparsable date throws. Only List is copied; Total is left unset.
            var list = new AmazonScoreIndexStandardBussiness(tokenResponse).GetAmazon_ScoreIndexImportProductList(sellerid.ToString(), DateTime.Parse(request.OrderStartDate), DateTime.Parse(request.OrderEndDate));
            response.Data = new DataListResponse<GetAmazon_ScoreIndexImportProductListResponse>();
            response.Data.List = list.List;
            return response.GetResponse();
        }
        #endregion
        #region 查询顶级类目
        /// <summary>
        /// 查询顶级类目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazon_ScoreIndxTopLevelStandard(GetAmazon_ScoreIndxTopLevelStandardRequest request)
        {
            var response = new ReturnResponse<DataListResponse<GetAmazon_ScoreIndxTopLevelStandardResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            var list = new AmazonScoreIndexStandardBussiness(tokenResponse).GetAmazon_ScoreIndxTopLevelStandard();
            response.Data = new DataListResponse<GetAmazon_ScoreIndxTopLevelStandardResponse>();
            response.Data.List = list.List;
            return response.GetResponse();
        }
        #endregion

        #region 保存顶级类目
        /// <summary>
        /// 保存顶级类目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveAmazon_ScoreIndxTopLevelStandard(GetAmazon_ScoreIndxTopLevelStandardRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // A null editChangeRows reports Success without calling the business layer. Otherwise
            // the whole request is passed on, and a zero row count reports failure.
            if (request.editChangeRows != null)
            {
                var rows = new AmazonScoreIndexStandardBussiness(tokenResponse).SaveAmazon_ScoreIndxTopLevelStandard(request);
                if (rows > 0)
                {
                    response.MessageCode = (int)ResponseCode.Code.Success;
                }
                else
                {
                    response.MessageCode = (int)ResponseCode.Code.Failed;
                    response.MessageContent = "修改失败！";
                }
            }
            else
            {
                response.MessageCode = (int)ResponseCode.Code.Success;
            }

            return response.GetResponse();

        }
        #endregion
        #endregion

        #region 亚马逊CSV导入回款报表


        #region 查询亚马逊CSV导入回款报表列表信息
        /// <summary>
        /// 查询亚马逊CSV导入回款报表列表信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonCustomTransactionImportList(Models.Request.Reports.QueryAmazonCustomTransactionImportListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<Amazon_CustomTransactionImportResponse>>();


            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            //查询条件
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("PageSize", request.PageSize);
            dic.Add("PageIndex", request.PageNum);
            // IsCount is "0" here while the receivable query sends "1"; the flag is passed to the
            // business layer unchanged.
            dic.Add("IsCount", "0");
            // SellerID gets the same quote quadrupling and '','' joining as in the receivable
            // query.
            dic.Add("SellerID", String.Join("'',''", StringHelper.NullToString(request.SellerID).Replace("'", "''''").Split(',')));
            ////排序字段及排序类型
            var sortfield = request.SortField;
            var sorttype = request.SortType;
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^[A-Za-z0-9_.]+$"))
                sortfield = "ID";
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase))
                sorttype = "desc";
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            DataListResponse<Amazon_CustomTransactionImportResponse> list = new Amazon_CustomTransactionImportBussiness(tokenResponse).GetAmazonCustomTransactionImportList(dic);
            response.Data = new DataListResponse<Amazon_CustomTransactionImportResponse>();
            response.Data.Total = list.Total;
            response.Data.List = list.List;
            return response.GetResponse();
        }
        #endregion

        #region 导出亚马逊CSV导入回款报表
        /// <summary>
        /// 导出亚马逊CSV导入回款报表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage GetAmazonCustomTransactionExport(Models.Request.Reports.AmazonCustomTransactionExportRequest request)
        {

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            Stream streamCsv = null;
            //定义导出的文件名称
            string strFileName = string.Empty;
            strFileName = @"AmazonCustomTransaction_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");

            // The rows are selected by RecordID alone; ImportAmazonCustomTransaction gives every
            // import a new GUID RecordID.
            DataTable dt = new Amazon_CustomTransactionImportBussiness(tokenResponse).GetAmazonCustomTransactionExport(request.RecordID);
            streamCsv = NPOIHelper.ExcelStream(dt, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(streamCsv);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = strFileName + ".xls";
            return result;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除已上传文件数据
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult DeleteAmazonCustomTransactionExport(Models.Request.Reports.AmazonCustomTransactionExportRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // The current user ID is passed along with the record ID, and a false result sends the
            // failure message.
            bool result = new Amazon_CustomTransactionImportBussiness(tokenResponse).DeleteAmazonCustomTransactionExport(request.RecordID, tokenResponse.UserID);

            if (result == true)
                response.MessageCode = (int)ResponseCode.Code.Success;
            else
            {
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = "修改失败！";
            }
            return response.GetResponse();
        }
        #endregion

        #region 检验&&导入CSV文件
        /// <summary>
        /// 检验&&导入CSV文件
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult ImportAmazonCustomTransaction()
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Only multipart bodies are accepted; anything else is answered with 415 before any
            // file is read.
            if (!this.Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            // SellerID is read from Request.Params, which merges query string, form fields,
            // cookies and server variables, so it can come from any of them. A missing value
            // becomes an empty string.
            string SellerID = HttpContext.Current.Request.Params["SellerID"] != null ? HttpContext.Current.Request.Params["SellerID"] : "";

            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                // Success is set once before the loop and never set back. A failure on any file
                // therefore leaves the whole response Failed, carrying the message of the last
                // failure.
                response.MessageCode = (int)ResponseCode.Code.Success;
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFile file = files[i];
                    Stream streamFile = file.InputStream;
                    // Each upload is read fully into memory and written to disk, because
                    // CheckAndRemoveLines and OpenCSV below work on a file path, not on a stream.
                    var filebyte = FileHelper.StreamToBytes(streamFile);
                    string saveFileName;
                    // The saved name combines the company ID with a second-resolution timestamp.
                    // Two files handled within the same second get the same name, and
                    // FileMode.Create replaces the earlier one.
                    string fileName = "AmazonCustomTransaction_" + tokenResponse.CompanyID + DateTime.Now.ToString("_yyyyMMddHHmmss") + ".csv";
                    // The file is saved under /Reports/Reportfiles/ below the site, and the folder
                    // is created first when it does not exist.
                    saveFileName = HttpContext.Current.Server.MapPath("/Reports/Reportfiles/");
                    if (!Directory.Exists(HttpContext.Current.Server.MapPath("~/") + "\\Reports\\Reportfiles\\"))
                        Directory.CreateDirectory(HttpContext.Current.Server.MapPath("~/") + "\\Reports\\Reportfiles\\");
                    FileStream fs = new FileStream(saveFileName + fileName, FileMode.Create);
                    fs.Write(filebyte, 0, filebyte.Length);
                    fs.Dispose();

                    DataTable dt = new DataTable();
                    try
                    {
                        // The seller's account supplies the marketplace name, which the CSV check,
                        // the empty-row cleanup and the refund update all take.
                        var accountinfo = new SystemBussiness(tokenResponse).GetAccountInfoBySellerID(SellerID); //获取账号站点


                        string marketplacename = accountinfo.MarketplaceName;

                        // 验证csv文件
                        Amazon_CustomTransactionBussiness.CheckAndRemoveLines(saveFileName + fileName, marketplacename);

                        // OpenCSV reads the file only after CheckAndRemoveLines has had the chance
                        // to rewrite it for the marketplace, so the order of these two calls
                        // matters. Both are static and take no token.
                        dt = Amazon_CustomTransactionBussiness.OpenCSV(saveFileName + fileName);


                        // A null or empty table returns at once with the response code set so far.
                        // Any later files in the same request are not processed.
                        if (dt == null)
                        {
                            return response.GetResponse();
                        }
                        if (dt.Rows.Count == 0)
                        {
                            return response.GetResponse();
                        }

                        // A new GUID identifies this import. It is passed to RemoveEmptyRow
                        // together with the seller, user and marketplace, and reused as the batch
                        // header's RecordID, which links the rows to the header.
                        string recordid = DefaultFunction.GetGuid();
                        string inputuser = tokenResponse.UserID;
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            dt = Amazon_CustomTransactionBussiness.RemoveEmptyRow(dt, marketplacename, SellerID, inputuser, recordid);
                        }
                        Amazon_CustomTransactionImport customtrans = new Amazon_CustomTransactionImport();
                        customtrans.RecordID = recordid;
                        customtrans.SellerID = SellerID;
                        customtrans.InputUserID = inputuser;
                        customtrans.InputDate = DateTime.Now;
                        // TotalCount is taken after RemoveEmptyRow, so it counts the rows that
                        // remain, not the lines in the uploaded file.
                        customtrans.TotalCount = dt.Rows.Count;
                        new Amazon_CustomTransactionBussiness(tokenResponse).BatchAddAmazon_CustomTransaction(dt, customtrans);
                        try
                        {
                            // The refund update runs after the batch insert and has its own catch.
                            // If it fails, the response is marked Failed with its message, but the
                            // rows and header already inserted stay in place. It receives the
                            // token's DBconnstr after ToDBConneactionDESDecrype.
                            new Amazon_CustomTransactionBussiness(tokenResponse).UpdateOrderRefundByTransaction(customtrans.RecordID, marketplacename, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                        }
                        catch (Exception oex)
                        {
                            response.MessageCode = (int)ResponseCode.Code.Failed;
                            response.MessageContent = oex.Message;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure anywhere else for this file marks the response Failed,
                        // including the account lookup, the CSV check and the insert. The loop
                        // then moves on to the next file.
                        response.MessageCode = (int)ResponseCode.Code.Failed;
                        response.MessageContent = ex.Message;

                    }
                }
            }
            else
            {
                // An empty Files collection is reported as a Failed message, not as an error
                // status.
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = "没有上传文件！";

            }

            return response.GetResponse();
        }
        #endregion

        #region 批量删除导入列表
        [HttpPost]
        public IHttpActionResult DelBatchAmazonCustomTransaction(DelAmazonCustomTransactionRequest request)
        {
            var response = new ReturnResponse<long>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // The empty check is made on SelectedRowKeys, while the records deleted come from
            // selectedRows, with one Delete call per row.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = (int)ResponseCode.Code.Failed;
                return response.GetResponse();
            }
            List<QUASATOR.Model.Reports.Request.AmazonCustomTransactionModel> RowList = request.selectedRows;
            List<string> SelectedRowKeyList = request.SelectedRowKeys;

            // isSuccess is overwritten by each Delete, so the response carries the last row's
            // result: deletes returning false, false, true report Success.
            bool isSuccess = false;
            foreach (var row in RowList)
            {
                isSuccess = new QUASATOR.Business.Reports.Amazon_CustomTransactionImportBussiness(tokenResponse).Delete(row.RecordID, tokenResponse.UserID);
            }

            if (isSuccess == true)
                response.MessageCode = (int)ResponseCode.Code.Success;
            else
            {
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = "删除失败";
            }
            return response.GetResponse();
        }
        #endregion

        #endregion

        #region 实时手工生成亚马逊财务报表

        #region 查询手工生成亚马逊财务报表
        /// <summary>
        /// 查询手工生成亚马逊财务报表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazon_ManualProfitTask(QueryAmazon_ManualProfitTaskRequest request)
        {
            var response = new ReturnResponse<DataListResponse<Amazon_ManualProfitTaskResponse>>();


            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            //查询条件
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("PageSize", request.PageSize);
            dic.Add("PageIndex", request.PageNum);
            dic.Add("IsCount", "0");
            // SellerID gets the same quote quadrupling and '','' joining as the other list
            // queries, and the sort falls back to ID in the same way.
            dic.Add("SellerID", String.Join("'',''", StringHelper.NullToString(request.SellerID).Replace("'", "''''").Split(',')));
            ////排序字段及排序类型
            var sortfield = request.SortField;
            var sorttype = request.SortType;
            if (string.IsNullOrEmpty(sortfield) || !Regex.IsMatch(sortfield, "^[A-Za-z0-9_.]+$"))
                sortfield = "ID";
            if (!string.Equals(sorttype, "asc", StringComparison.OrdinalIgnoreCase))
                sorttype = "desc";
            dic.Add("DataSort", string.Format(" {0} {1} ", sortfield, sorttype));
            DataListResponse<Amazon_ManualProfitTaskResponse> list = new Amazon_ManualProfitTaskBussiness(tokenResponse).GetAmazon_ManualProfitTask(dic);
            response.Data = new DataListResponse<Amazon_ManualProfitTaskResponse>();
            response.Data.Total = list.Total;
            response.Data.List = list.List;
            return response.GetResponse();
        }
        #endregion

        #region 生成报表
        #region V1
        [HttpPost]
        public IHttpActionResult GenerateOrderManually(GenerateOrderManuallyRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            response.MessageCode = (int)ResponseCode.Code.Success;
            try
            {
                // The SellerID check sits inside the try, and its early return bypasses the
                // logging catch. The response object is returned directly here and at the end, not
                // through GetResponse as in the query actions.
                if (string.IsNullOrEmpty(request.SellerID))
                {
                    response.MessageCode = (int)ResponseCode.Code.Failed;
                    response.MessageContent = "请选择店铺";
                    return response;
                }
             
                Amazon_ManualProfitTask model = new Amazon_ManualProfitTask();
                // The task is recorded with status Submitted and the trimmed seller ID. The end
                // date is moved one day forward, so a To value parsed as midnight of day D becomes
                // midnight of D+1 and day D lies before the bound.
                model.SellerID = request.SellerID.Trim();
                model.OrderStartDate = DateTime.Parse(request.OrderDateFrom);
                model.OrderEndDate = DateTime.Parse(request.OrderDateTo).AddDays(1);
                model.OrderType = request.OrderType;
                model.RequestUser = tokenResponse.UserID;
                model.RequestDate = DateTime.Now;
                model.TaskStatus = "Submitted";

                // These calls must run in this order. Add returns the new task ID,
                // ExecuteManualOrderProfitTask executes that task with the drop time type, and
                // ExecuteManualTaskResult reads back a DataSet. Its first table is the main
                // report; its second holds SKU rows with OrderID, Sku, ProductCode, EName, CName,
                // Lister and NetWeight.
                int taskID = new Amazon_ManualProfitTaskBussiness(tokenResponse).Add(model);
                new Amazon_ManualProfitTaskBussiness(tokenResponse).ExecuteManualOrderProfitTask(taskID, tokenResponse.UserID, request.dropTimeType);

                //报表获取
                var ds = new Amazon_ManualProfitTaskBussiness(tokenResponse).ExecuteManualTaskResult(taskID);
                DataTable MainTable = ds.Tables[0];
                DataTable SKUTable = ds.Tables[1];
                //为主表附加统计值

                MainTable.Columns.Add("业务员");
                // 业务员 is a new column and starts as DBNull. In the concatenations below a DBNull
                // cell contributes nothing, since object-plus-string uses ToString, which is empty
                // for DBNull. Sku, 产品编号, 产品名称, 产品中文名称 and 产品重量 must already exist in the main
                // table.
                foreach (DataRow row in MainTable.Rows)
                {
                    #region 查询订单对应销售sku,产品编码
                    // SKU rows are matched on the order number after Trim and
                    // RemoveBlankBetweenInput, with the value quoted inside the DataTable.Select
                    // filter.
                    DataRow[] skurow = SKUTable.Select("OrderID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["订单编号"].ToString().Trim()) + "'");

                    decimal nweight = 0;
                    if (skurow != null && skurow.Length != 0)
                    {
                        // Values from the matched SKU rows are appended, with a full-width
                        // semicolon between them, after whatever the main row already held. With
                        // an empty Sku cell and SKU rows A and B the result is A；B. A cell already
                        // holding X becomes XA；B, because the first append has no separator.
                        for (int i = 0; i < skurow.Length; i++)
                        {
                            string str = string.Empty;
                            if (i > 0)
                                str = "；";
                            row["Sku"] = row["Sku"] + str + skurow[i]["Sku"].ToString().Trim();
                            row["产品编号"] = row["产品编号"] + str + skurow[i]["ProductCode"].ToString().Trim();
                            row["产品名称"] = row["产品名称"] + str + skurow[i]["EName"].ToString().Trim();
                            row["产品中文名称"] = row["产品中文名称"] + str + skurow[i]["CName"].ToString().Trim();
                            row["业务员"] = row["业务员"] + str + skurow[i]["Lister"].ToString().Trim();

                            // Net weights of all matched SKU rows are summed as decimals, so 0.2
                            // and 0.35 give 0.55. An empty or non-numeric weight makes
                            // decimal.Parse throw and sends the request into the catch. 产品重量 is
                            // written only when at least one SKU row matched.
                            nweight = nweight + decimal.Parse(skurow[i]["NetWeight"].ToString().Trim());
                        }
                        row["产品重量"] = nweight;
                    }
                    #endregion
                }

                if (MainTable != null && MainTable.Rows.Count > 0)
                {
                    //临时报表
                    string excelFileName = request.SellerID + "-" + (DateTime.Parse(request.OrderDateFrom)).ToString("MM-dd") + "-" + (DateTime.Parse(request.OrderDateTo)).ToString("MM-dd") + "-实时-订单利润明细表.xlsx";
                    string excelFileNamePath = System.Web.HttpContext.Current.Server.MapPath("/Reports/Reportfiles/") + excelFileName;
                    NPOIHelper.ExportDataToExcelTemplate(System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/") + "订单利润明细导出模版(实时).xlsx", MainTable, excelFileNamePath);

                    // The file name is stored on the task and returned in MessageContent, which is
                    // how the caller learns what was generated. With no main rows, no file is made
                    // and MessageContent is not set while the code stays Success.
                    new Amazon_ManualProfitTaskBussiness(tokenResponse).UpdateTaskFileName(taskID, excelFileName);
                    response.MessageContent = excelFileName;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the request path and the report labels, then reported as
                // Failed with the exception message. The task row added before the failure stays
                // as it is.
                LogHelper.LogError(HttpContext.Current.Request.Url.LocalPath + "/btnRequest_Click", tokenResponse, "订单利润明细（实时）", "btnRequest", "生成报表", ex.Message);
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = ex.Message;
            }

            return response;
        }
        #endregion

        #region V2
        [HttpPost]
        public IHttpActionResult GenerateOrderManuallyV2(GenerateOrderManuallyRequest request)
        {
            var response = new ReturnResponse<QUASATOR.Model.Response.BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            response.MessageCode = (int)ResponseCode.Code.Success;
            try
            {
                if (string.IsNullOrEmpty(request.SellerID))
                {
                    response.MessageCode = (int)ResponseCode.Code.Failed;
                    response.MessageContent = "请选择店铺";
                    return response;
                }

                Amazon_ManualProfitTask model = new Amazon_ManualProfitTask();
                model.SellerID = request.SellerID.Trim();
                model.OrderStartDate = DateTime.Parse(request.OrderDateFrom);
                model.OrderEndDate = DateTime.Parse(request.OrderDateTo).AddDays(1);
                model.OrderType = request.OrderType;
                model.RequestUser = tokenResponse.UserID;
                model.RequestDate = DateTime.Now;
                model.TaskStatus = "Submitted";

                int taskID = new Amazon_ManualProfitTaskBussiness(tokenResponse).Add(model);
                // V2 follows the same steps with its own execute and result calls and its own
                // template, but fills the rows differently, as below.
                new Amazon_ManualProfitTaskBussiness(tokenResponse).ExecuteManualOrderProfitTaskV2(taskID, tokenResponse.UserID, request.dropTimeType);

                //报表获取
                var ds = new Amazon_ManualProfitTaskBussiness(tokenResponse).ExecuteManualTaskResultV2(taskID);
                DataTable MainTable = ds.Tables[0];
                DataTable SKUTable = ds.Tables[1];
                //为主表附加统计值

                MainTable.Columns.Add("业务员");
                foreach (DataRow row in MainTable.Rows)
                {
                    #region 查询订单对应销售sku,产品编码
                    DataRow[] OrderIDskurow = SKUTable.Select("OrderID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["订单编号"].ToString().Trim()) + "'");

                    // This second filter narrows the SKU rows to the row's order and its own Sku.
                    // The main row's Sku is used as-is, and 产品重量 takes the NetWeight text of the
                    // first row matching both, without summing.
                    DataRow[] Sku = SKUTable.Select("OrderID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["订单编号"].ToString().Trim()) + "' and Sku='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["Sku"].ToString().Trim()) + "'");

                    if (Sku != null && Sku.Length != 0)
                    {
                        string strweight = Sku[0]["NetWeight"].ToString().Trim();
                        row["产品重量"] = strweight;
                    }

                    // Product code, names and 业务员 are still collected across all SKU rows of the
                    // order, so they can list SKUs other than the row's own. Sku itself is not
                    // changed.
                    if (OrderIDskurow != null && OrderIDskurow.Length != 0)
                    {
                        for (int i = 0; i < OrderIDskurow.Length; i++)
                        {
                            string str = string.Empty;
                            if (i > 0)
                                str = "；";

                            row["产品编号"] = row["产品编号"] + str + OrderIDskurow[i]["ProductCode"].ToString().Trim();
                            row["产品名称"] = row["产品名称"] + str + OrderIDskurow[i]["EName"].ToString().Trim();
                            row["产品中文名称"] = row["产品中文名称"] + str + OrderIDskurow[i]["CName"].ToString().Trim();
                            row["业务员"] = row["业务员"] + str + OrderIDskurow[i]["Lister"].ToString().Trim();
                        }
                    }
                    #endregion
                }

                if (MainTable != null && MainTable.Rows.Count > 0)
                {
                    //临时报表
                    string excelFileName = request.SellerID + "-" + (DateTime.Parse(request.OrderDateFrom)).ToString("MM-dd") + "-" + (DateTime.Parse(request.OrderDateTo)).ToString("MM-dd") + "-实时-订单利润明细表V2.xlsx";
                    string excelFileNamePath = System.Web.HttpContext.Current.Server.MapPath("/Reports/Reportfiles/") + excelFileName;
                    // The V2 template and a V2 file name keep this output apart from the
                    // GenerateOrderManually file for the same seller and dates.
                    NPOIHelper.ExportDataToExcelTemplate(System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/") + "订单利润明细导出模版V2(实时).xlsx", MainTable, excelFileNamePath);

                    new Amazon_ManualProfitTaskBussiness(tokenResponse).UpdateTaskFileName(taskID, excelFileName);
                    response.MessageContent = excelFileName;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(HttpContext.Current.Request.Url.LocalPath + "/btnRequestV2_Click", tokenResponse, "订单利润明细（实时）", "btnRequestV2", "生成报表V2", ex.Message);
                response.MessageCode = (int)ResponseCode.Code.Failed;
                response.MessageContent = ex.Message;
            }

            return response;
        }
        #endregion

        #endregion

        #endregion

        #region 实时汇总报表

        #region 查询汇总报表
        /// <summary>
        /// 查询汇总报表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonManualProfitSummary(QueryAmazonManualProfitSummaryRequest request)
        {
            ReturnResponse<DataListResponse<QueryAmazonManualProfitSummaryResponse>> response = new ReturnResponse<DataListResponse<QueryAmazonManualProfitSummaryResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DataTable DtMainData = null;
            DataTable DtMainDetail = null;
            // All accounts are loaded once, so the merge can find each row's MerchantId with an
            // in-memory Select by SellerID.
            DataTable DtAllAccount = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllAccount();
            List<string> plListMerchantID = new List<string>();
            // Each seller ID runs its own summary request over the same From and To dates, without
            // the extra day the SKU report adds. ConvertDataForManual merges each result into
            // DtMainData and DtMainDetail, which stay null until the first seller is processed.
            // The merchant list is shared across sellers, so cost adjustments depend on which
            // merchants were seen earlier.
            foreach (string strSellerID in request.SellerID)
            {
                DataSet ds = new Amazon_CustomTransactionBussiness(tokenResponse).ExecuteManualProfitSummaryRequest(strSellerID, tokenResponse.UserID, DateTime.Parse(request.OrderDateFrom), DateTime.Parse(request.OrderDateTo), "1", "");

                ConvertDataForManual(ds, plListMerchantID, ref DtMainData, ref DtMainDetail, DtAllAccount, tokenResponse);
            }

           
            // With no seller IDs, DtMainData stays null and Data is left unset.
            if (DtMainData != null)
            {
                // A closing row labelled Total(RMB) in TransferFee carries the sum of TotalRMB
                // over the merged rows; for example, 100, 80 and 20 give 200. It is appended after
                // mapping, so Total counts only the seller rows.
                QueryAmazonManualProfitSummaryResponse firstRow = new QueryAmazonManualProfitSummaryResponse();
                firstRow.TransferFee = "Total(RMB)";
                firstRow.TotalRMB = DtMainData.Compute("sum(TotalRMB)", "").ToString();
                response.Data = new DataListResponse<QueryAmazonManualProfitSummaryResponse>();
                response.Data.Total = DtMainData.Rows.Count;
                response.Data.List = DtMainData.ToDataList<QueryAmazonManualProfitSummaryResponse>();
                response.Data.List.Add(firstRow);
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 绑定数据表前，合并平台月租
        /// </summary>
        /// <param name="ds"></param>
        private void ConvertDataForManual(DataSet ds, List<string> listMerchantID, ref DataTable MainData, ref DataTable MainDetail, DataTable AllAmazonAccount, TokenResponse tokenResponse)
        {
            // On the first call the DataSet's tables are adopted by reference and become the
            // accumulators. Only the first row's SellerID is looked up, and its MerchantId is
            // registered unless the marketplace is amazon.co.uk in any letter case. That table
            // needs at least one row because Rows[0] is read, and its blank TotalRMB values are
            // left as they are.
            if (MainData == null)
            {
                MainData = ds.Tables[0];
                MainDetail = ds.Tables[1];
                // The SellerID has its quotes doubled before it goes into the Select filter, and
                // the same doubled value is passed to GetAccountBySellerID.
                DataRow[] rows = AllAmazonAccount.Select("SellerID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(MainData.Rows[0]["SellerID"].ToString().Replace("'", "''")) + "'");

                DataTable accounttable = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAccountBySellerID(InputCheck.RemoveBlankBetweenInput(MainData.Rows[0]["SellerID"].ToString().Replace("'", "''")));
                string marketplacename = "";
                if (accounttable.Rows.Count > 0)
                {
                    marketplacename = accounttable.Rows[0]["MarketplaceName"].ToString();
                }

                if (rows.Length != 0 && marketplacename.ToLower() != "amazon.co.uk")
                    listMerchantID.Add(rows[0]["MerchantId"].ToString().Trim());
            }
            else
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A blank TotalRMB is set to 0 first, so the subtraction below can parse it.
                    if (string.IsNullOrEmpty(row["TotalRMB"].ToString()))
                    {
                        row["TotalRMB"] = 0;
                    }


                    DataRow[] rows = AllAmazonAccount.Select("SellerID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["SellerID"].ToString().Replace("'", "''")) + "'");

                    DataTable accounttable = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAccountBySellerID(InputCheck.RemoveBlankBetweenInput(row["SellerID"].ToString().Replace("'", "''")));
                    string marketplacename = "";
                    if (accounttable.Rows.Count > 0)
                    {
                        marketplacename = accounttable.Rows[0]["MarketplaceName"].ToString();
                    }
                    // For a non-UK account whose MerchantId is already in the list,
                    // NoNAmazonProductCostRMB is taken out of TotalRMB and then zeroed: TotalRMB
                    // 100 with a cost of 20 becomes 80 and 0. A merchant not yet seen is added and
                    // keeps its cost. UK accounts and sellers missing from AllAmazonAccount are
                    // copied unchanged.
                    if (rows.Length != 0 && marketplacename.ToLower() != "amazon.co.uk")
                    {
                        if (listMerchantID.Contains(rows[0]["MerchantId"].ToString().Trim()))
                        {
                            row["TotalRMB"] = decimal.Parse(row["TotalRMB"].ToString()) - decimal.Parse(row["NoNAmazonProductCostRMB"].ToString());
                            row["NoNAmazonProductCostRMB"] = 0;
                        }
                        else
                        {
                            listMerchantID.Add(rows[0]["MerchantId"].ToString().Trim());
                        }
                    }
                    // Rows are copied into the accumulators by value through ItemArray, which
                    // relies on every table having the first table's column order.
                    MainData.Rows.Add(row.ItemArray);
                }

                // Detail rows are appended without any adjustment.
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    MainDetail.Rows.Add(row.ItemArray);
                }
            }
        }
        #endregion

        #region 汇总报表导出Excel
        /// <summary>
        /// 汇总报表导出Excel
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage AmazonManualProfitSummaryExportData(QueryAmazonManualProfitSummaryRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DataTable DtMainData = null;
            DataTable DtMainDetail = null;
            DataTable DtAllAccount = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllAccount();
            List<string> plListMerchantID = new List<string>();
            // Same per-seller merge as QueryAmazonManualProfitSummary, without the Total(RMB) row,
            // since the export works from the detail table.
            foreach (string strSellerID in request.SellerID)
            {
                DataSet ds = new Amazon_CustomTransactionBussiness(tokenResponse).ExecuteManualProfitSummaryRequest(strSellerID, tokenResponse.UserID, DateTime.Parse(request.OrderDateFrom), DateTime.Parse(request.OrderDateTo), "1", "");
                ConvertDataForManual(ds, plListMerchantID, ref DtMainData, ref DtMainDetail, DtAllAccount, tokenResponse);
            }

            Stream streamExcel = null;
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // The export writes the detail table, not the merged summary rows. When it is null or
            // empty the response is a 200 with no content.
            DataTable exportTable = DtMainDetail;
            if (exportTable != null && exportTable.Rows.Count > 0)
            {
                // ConvertForExport renames the detail columns and copies MISC and the adjusted
                // NoNAmazonProductCostRMB from the summary rows, so DtMainData must be merged
                // first.
                ConvertForExport(exportTable, DtMainData);
                string templatePath = System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/手工FBA财务报表设计_模板.xlsx");
                //定义导出的文件名称
                string strFileName = "TransactionSummary" + DateTime.Parse(request.OrderDateFrom).ToString("yyyy-MM-dd ~ ") + DateTime.Parse(request.OrderDateTo).ToString("yyyy-MM-dd") + "_" + tokenResponse.CompanyID + Guid.NewGuid().ToString("N") + ".xlsx";
                streamExcel = ExcelStream(exportTable, templatePath);
                result.Content = new StreamContent(streamExcel);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = strFileName;
            }
            return result;
        }
        #endregion

        #region 导入报表
        /// <summary>
        /// 导入报表
        /// </summary>
        /// <param name="table"></param>
        /// <param name="sourcePath"></param>
        /// <returns></returns>
        public Stream ExcelStream(DataTable table, string sourcePath)
        {
            try
            {
                // The template is loaded into a workbook and the file closed; an .xlsx path
                // selects XSSF and any other path HSSF. Only the first sheet is used. Its layout
                // is transposed: column 0 of each row names a field, and table row j fills column
                // j+1.
                IWorkbook templateWorkbook = null;
                using (FileStream fs = System.IO.File.OpenRead(sourcePath))
                {
                    if (sourcePath.IndexOf(".xlsx") > 0)
                        templateWorkbook = new XSSFWorkbook(fs);
                    else
                        templateWorkbook = new HSSFWorkbook(fs);
                }

                var sheet = templateWorkbook.GetSheetAt(0);
                int startRow = sheet.FirstRowNum, lastRow = sheet.LastRowNum;
                int count = sheet.GetRow(0).LastCellNum;

                // Rows from FirstRowNum up to, but not including, LastRowNum are visited, so the
                // template's last row keeps its template content. Missing rows are skipped.
                for (int i = startRow; i < lastRow; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                    {
                        continue;
                    }
                    var c = row.GetCell(0);

                    // Row 0 is handled as the header and gets each table row's SellerID. Any other
                    // row is filled only when its first cell exists.
                    if (i <= 0 || c != null)
                    {
                        for (int j = 0; j < table.Rows.Count; j++)
                        {
                            #region 添加表头
                            if (i == 0)
                            {
                                row.CreateCell(j + 1).SetCellValue(table.Rows[j][table.Columns.IndexOf("SellerID")].ToString());
                                continue;
                            }
                            #endregion

                            string colName = c.ToString().Trim();
                            if (colName == "TotalSales" || colName == "Total" || colName == "TotalRMB")
                            {
                                // 公式列由模板计算，略过
                            }
                            else
                            {
                                // Field names not found in the table are left as the template has
                                // them. Decimal, double and int columns become numeric cells
                                // through double.Parse, and an empty value creates no cell; other
                                // types are written as text.
                                int index = table.Columns.IndexOf(colName);
                                if (index != -1)
                                {
                                    if (table.Columns[index].DataType == typeof(decimal) || table.Columns[index].DataType == typeof(double) || table.Columns[index].DataType == typeof(int))
                                    {
                                        string strvalue = table.Rows[j][index].ToString();
                                        if (!string.IsNullOrEmpty(strvalue))
                                        {
                                            row.CreateCell(j + 1, CellType.Numeric).SetCellValue(double.Parse(strvalue));
                                        }
                                    }
                                    else
                                        row.CreateCell(j + 1).SetCellValue(table.Rows[j][index].ToString());
                                }
                            }
                        }
                        // Columns after the last filled one, up to column 25, are blanked so
                        // template sample values do not show. With 3 table rows, columns 1 to 3
                        // carry data and 4 to 25 are cleared; with 25 or more rows nothing is
                        // cleared.
                        for (int j = table.Rows.Count + 1; j < 26; j++)
                        {
                            var cell = row.GetCell(j);
                            if (cell != null)
                            {
                                cell.SetCellType(CellType.Blank);
                                cell.SetCellValue("");
                            }
                        }
                    }
                }

                // ForceFormulaRecalculation makes the spreadsheet application recompute template
                // formulas, such as the skipped total rows, from the new values when the file is
                // opened.
                sheet.ForceFormulaRecalculation = true;

                // The workbook is written to a MemoryStream and rewound to position 0, so
                // StreamContent sends it from the start.
                MemoryStream stream = new MemoryStream();
                templateWorkbook.Write(stream);
                stream.Seek(0, SeekOrigin.Begin);
                return stream;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 转换为导入数据
        /// </summary>
        /// <param name="table"></param>
        /// <param name="MainData"></param>
        private void ConvertForExport(DataTable table, DataTable MainData)
        {
            // The renaming only runs while ConvertRate is absent, so a table already converted is
            // left untouched. Rate, ProductCharges and the other source columns must exist, or the
            // rename throws.
            if (!table.Columns.Contains("ConvertRate"))
            {
                table.Columns["Rate"].ColumnName = "ConvertRate";
                table.Columns["ProductCharges"].ColumnName = "Sales";
                table.Columns["TotalSoldQty"].ColumnName = "SoldQty";
                table.Columns["TotalReturnQty"].ColumnName = "ReturnQty";
                table.Columns["ShippingFee"].ColumnName = "Shipping";
                table.Columns["StorageFee"].ColumnName = "INVTCharge";
                table.Columns["FBAInventoryPlacement"].ColumnName = "INVTPlacement";
                table.Columns["SubscriptionFee"].ColumnName = "MonthlyFee";

                // MISC is a new decimal column filled per seller from the summary rows; sellers
                // with no summary row leave it empty.
                table.Columns.Add("MISC", typeof(decimal));

                foreach (DataRow row in table.Rows)
                {
                    // SettlementPeriod is split on spaces and rejoined with CRLF, so "a b c" shows
                    // as three lines within the cell.
                    row["SettlementPeriod"] = string.Join("\r\n", row["SettlementPeriod"].ToString().Split(' '));

                    // The first summary row with the same SellerID supplies MISC and
                    // NoNAmazonProductCostRMB, including any zeroing done by ConvertDataForManual
                    // for repeated merchants.
                    DataRow[] rows = MainData.Select("SellerID='" + QUASATOR.Common.Method.InputCheck.RemoveBlankBetweenInput(row["SellerID"].ToString().Replace("'", "''")) + "'");
                    if (rows.Length != 0)
                    {
                        row["MISC"] = rows[0]["MISC"];
                        row["NoNAmazonProductCostRMB"] = rows[0]["NoNAmazonProductCostRMB"];
                    }

                }

            }
        }
        #endregion
        #endregion

        #region 实时SKU利润报表
        #region SKU利润报表
        /// <summary>
        /// 查询SKU利润报表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonSKUManualProfitSummary(QueryAmazonSKUManualProfitSummaryRequest request)
        {
            ReturnResponse<DataListResponse<QueryAmazonSKUManualProfitSummaryResponse>> response = new ReturnResponse<DataListResponse<QueryAmazonSKUManualProfitSummaryResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DataTable DtMainData = null;

            DataTable DtAllAccount = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllAccount();
            List<string> plListMerchantID = new List<string>();
            foreach (string strSellerID in request.SellerID)
            {
                // Unlike the summary report, the end date is moved one day forward, and the
                // product code, seller SKU and salesman filters are passed through. Only the first
                // table of the DataSet is used.
                DataSet ds = new Amazon_CustomTransactionBussiness(tokenResponse).ExecuteManualSKUProfitSummaryRequest(strSellerID, tokenResponse.UserID, DateTime.Parse(request.OrderDateFrom), DateTime.Parse(request.OrderDateTo).AddDays(1), "1", "",
                    request.ProductCode, request.SellerSKU, request.SalesMan
                    );

                DataTable DtDetailData = ds.Tables[0];

                // Each seller's table gets its fee labels and comma trimming before merging, so
                // the labelled rows sit at the end of each seller's block, not only at the end of
                // the combined table.
                ConvertBindTableForManual(DtDetailData);

                #region 业务员、开发员去逗号
                ConvertTable(DtDetailData);
                #endregion


                // The first seller's table becomes the accumulator and later ones are appended by
                // ItemArray. This relies on every table having the same columns in the same order,
                // OtherFeeName included.
                if (DtMainData == null)
                {
                    DtMainData = DtDetailData;
                }
                else
                {
                    if (DtDetailData != null && DtDetailData.Rows.Count > 0)
                    {
                        foreach (DataRow row in DtDetailData.Rows)
                        {
                            DtMainData.Rows.Add(row.ItemArray);
                        }
                    }
                }
            }

            if (DtMainData != null)
            {
                // The profit columns are renamed to forms without parentheses or a percent sign,
                // which a C# property name cannot contain, before mapping to
                // QueryAmazonSKUManualProfitSummaryResponse.
                DtMainData.Columns["利润(RMB)"].ColumnName = "利润RMB";
                DtMainData.Columns["利润率%"].ColumnName = "利润率";
                response.Data = new DataListResponse<QueryAmazonSKUManualProfitSummaryResponse>();
                response.Data.Total = DtMainData.Rows.Count;
                response.Data.List = DtMainData.ToDataList<QueryAmazonSKUManualProfitSummaryResponse>();
            }
            return response.GetResponse();
        }
        #endregion


        #region SKU利润报表导出Excel
        [HttpPost]
        public HttpResponseMessage AmazonSKUManualProfitSummaryExportData(QueryAmazonSKUManualProfitSummaryRequest request)
        {
            ReturnResponse<DataListResponse<QueryAmazonSKUManualProfitSummaryResponse>> response = new ReturnResponse<DataListResponse<QueryAmazonSKUManualProfitSummaryResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            List<string> listExportPath = new List<string>();
            foreach (string strSellerID in request.SellerID)
            {

                // Each seller gets its own query and file. ConvertBindTableForManual and
                // ConvertTable are not applied here, so the exported table has no OtherFeeName
                // column and keeps the commas in 业务员 and 开发员.
                DataTable DtMainData = new Amazon_CustomTransactionBussiness(tokenResponse).ExecuteManualSKUProfitSummaryRequest(strSellerID, tokenResponse.UserID, DateTime.Parse(request.OrderDateFrom), DateTime.Parse(request.OrderDateTo).AddDays(1), "1", "",
                    request.ProductCode, request.SellerSKU, request.SalesMan
                    ).Tables[0];

                #region SKU利润报表导出Excel
                // Sellers with no rows produce no file and are left out of the download.
                if (DtMainData.Rows.Count > 0)
                {
                    //导出

                    string sellerid = strSellerID.Replace("/", " ").Replace(@"\", " ").Replace(":", " ").Replace("$", " ")
                        .Replace("*", " ").Replace("?", " ").Replace("\"", " ").Replace("<", " ").Replace(">", " ").Replace(@"|", " ");

                    //定义导出的文件名称

                    string strFileName = sellerid + @"_实时SKU利润汇总" + (DateTime.Parse(request.OrderDateFrom)).ToString("yyyy-MM-dd ~ ") + (DateTime.Parse(request.OrderDateTo)).ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString("N") + ".xls";
                    // The seller ID above had / \ : $ * ? " < > and | replaced with spaces before
                    // being used in the name. The GUID makes each export's name distinct.
                    string toFileName = System.Web.HttpContext.Current.Server.MapPath("/Reports/ReportFiles/") + strFileName;

                    string resTemplateFilePath = System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/") + "手工SKU利润汇总模版.xls";
                    // The template must be an .xls file, because
                    // ExportDataToExcelTemplateForManual casts the sheet to HSSFSheet.
                    ExportDataToExcelTemplateForManual(resTemplateFilePath, DtMainData, toFileName);
                    listExportPath.Add(strFileName);
                }
                #endregion
            }
            List<FileInfo> fileInfos = new List<FileInfo>();

            Stream streamCsv = null;
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);

            // Exactly one file is served directly under its own name; zero or several files take
            // the zip branch.
            if (listExportPath.Count == 1)
            {
                streamCsv = FileToStream(System.Web.HttpContext.Current.Server.MapPath("/Reports/ReportFiles/") + listExportPath[0]);
                result.Content = new StreamContent(streamCsv);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = listExportPath[0];
            }
            else
            {
                #region 多个文件压缩导出
                foreach (string strFileName in listExportPath)
                {
                    string toFileName = System.Web.HttpContext.Current.Server.MapPath("/Reports/ReportFiles/") + strFileName;
                    if (System.IO.File.Exists(toFileName))
                    {
                        FileInfo fileInfo = new FileInfo(toFileName);
                        fileInfos.Add(fileInfo);
                    }
                }


                // Files that exist are zipped by FileCompression.Compress under a name built from
                // the MM-dd dates and the user ID, with no year or GUID. When no seller produced a
                // file, the action returns null instead of a response message.
                if (fileInfos.Count > 0)
                {
                    DateTime startDate = DateTime.Parse(request.OrderDateFrom);
                    DateTime endDate = DateTime.Parse(request.OrderDateTo);
                    string ZipFileName = startDate.ToString("MM-dd") + "-" + endDate.ToString("MM-dd") + "-" + tokenResponse.UserID + "-Amazon财务报表(实时)-SKU利润汇总报表.zip";

                    string toZipFileName = System.Web.HttpContext.Current.Server.MapPath("/Reports/ReportFiles/") + ZipFileName;

                    FileCompression.Compress(fileInfos, toZipFileName, 5, 5);
                    streamCsv = FileToStream(toZipFileName);
                    result.Content = new StreamContent(streamCsv);
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                    result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                    result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                    result.Content.Headers.ContentDisposition.FileName = ZipFileName;
                }
                #endregion
                else
                {
                    return null;
                }
            }
            return result;
        }
        #endregion
        #region 绑定数据表前，设置其它费用名称
        private void ConvertBindTableForManual(DataTable dt)
        {
            // OtherFeeName is added to every table, but labels are written only when there are at
            // least 8 rows. They go by position from the end, skipping the last row. With 10 rows,
            // index 2 gets 平台月租, 3 广告费, 4 秒杀费, 5 优惠券, 6 仓储费, 7 合仓费 and 8 多渠道配送费, while indexes 0,
            // 1 and 9 stay empty.
            dt.Columns.Add("OtherFeeName");
            int count = dt.Rows.Count;
            if (count >= 8)
            {
                dt.Rows[count - 2]["OtherFeeName"] = "多渠道配送费";

                dt.Rows[count - 3]["OtherFeeName"] = "合仓费";
                dt.Rows[count - 4]["OtherFeeName"] = "仓储费";
                dt.Rows[count - 5]["OtherFeeName"] = "优惠券";
                dt.Rows[count - 6]["OtherFeeName"] = "秒杀费";
                dt.Rows[count - 7]["OtherFeeName"] = "广告费";
                dt.Rows[count - 8]["OtherFeeName"] = "平台月租";


            }
        }

        #endregion

        #region 业务员、开发员去逗号
        private void ConvertTable(DataTable dt)
        {
            // Leading and trailing commas are stripped from 业务员 and 开发员, so ",A,B," becomes "A,B"
            // while inner commas stay. Both columns must exist whenever the table has rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    row["业务员"] = row["业务员"].ToString().Trim(',');
                    row["开发员"] = row["开发员"].ToString().Trim(',');
                }
            }
        }
        #endregion

        #region 无需批量导出
        /// <summary>
        /// Writes the SKU profit table into a copy of an .xls template: one sheet row per table row
        /// from row 1, values typed by column type, formulas for 净额, 利润(RMB) and 利润率%, and cell
        /// comments on the fee rows near the end. The result is saved to exportFileName.
        /// </summary>
        public static void ExportDataToExcelTemplateForManual(string tempaltePath, DataTable data, string exportFileName)
        {
            IWorkbook templateWorkbook = null;
            HSSFSheet sheet = null;

            HSSFComment comment1 = null;

            using (FileStream fs = System.IO.File.OpenRead(tempaltePath))
            {
                if (tempaltePath.IndexOf(".xlsx") > 0)
                    templateWorkbook = new XSSFWorkbook(fs);
                else
                    templateWorkbook = new HSSFWorkbook(fs);
            }

            if (templateWorkbook != null)
            {
                // The cast to HSSFSheet succeeds only for an .xls template. An .xlsx path opens as
                // XSSF and then throws InvalidCastException here.
                sheet = (HSSFSheet)templateWorkbook.GetSheetAt(0);
            }
            else
            {
                return;
            }
            // One 9-point 宋体 font is created and applied to every comment text. The single drawing
            // patriarch created next holds all comment shapes on the sheet.
            IFont font = templateWorkbook.CreateFont();
            font.FontHeightInPoints = 9;
            font.FontName = "宋体";

            HSSFPatriarch patr = sheet.CreateDrawingPatriarch() as HSSFPatriarch;

            for (int i = 0; i < data.Rows.Count; i++)
            {
                // Sheet row i+1 is used because row 0 keeps the template header.
                IRow dataRow = sheet.CreateRow(i + 1);
                for (int j = 0; j < data.Columns.Count; j++)
                {

                    var cell = dataRow.CreateCell(j);

                    // Int columns become integer cells and decimal or double columns become double
                    // cells; everything else is written as text. An empty numeric value leaves the
                    // new cell blank, and continue then skips the formula and comment steps for
                    // that column.
                    if (data.Columns[j].DataType == typeof(int))
                    {
                        string strvalue = data.Rows[i][j].ToString();
                        if (string.IsNullOrEmpty(strvalue))
                            continue;
                        cell.SetCellValue(int.Parse(strvalue));
                    }
                    else if (data.Columns[j].DataType == typeof(decimal) || data.Columns[j].DataType == typeof(double))
                    {
                        string strvalue = data.Rows[i][j].ToString();
                        if (string.IsNullOrEmpty(strvalue))
                            continue;
                        cell.SetCellValue(double.Parse(strvalue));
                    }
                    else
                        cell.SetCellValue(data.Rows[i][j].ToString());


                    // Formulas use A1 references, and i+2 is the 1-based Excel row of sheet row
                    // i+1, so table row 0 lands on Excel row 2. For 净额, rows count-8 to count-2,
                    // the positions ConvertBindTableForManual labels, take only their own J cell
                    // (for i = 7, SUM(J9)). Every other row sums G to O and R.
                    if (data.Columns[j].ColumnName == "净额")
                    {
                        //PA总销售额公式
                        if (i >= data.Rows.Count - 8 && i <= data.Rows.Count - 2)
                        {
                            //不是PA行求总和
                            cell.CellFormula = string.Format("SUM(J{0})", i + 2);
                        }
                        else
                        {
                            cell.CellFormula = string.Format("SUM(G{0}+H{0}+I{0}+J{0}+K{0}+L{0}+M{0}+N{0}+O{0}+R{0})", i + 2);
                        }


                    }

                    // 利润(RMB) gets a rounded formula over fixed template columns whenever its cell
                    // was written, replacing the table's value. 利润率% gets a formula only when 产品金额
                    // is non-empty and the row is not the last; the formula appends "%", so the
                    // cell shows text such as 12.5%.
                    if (data.Columns[j].ColumnName == "利润(RMB)")
                    {
                        cell.CellFormula = string.Format("ROUND(((S{0}-O{0}-T{0}-U{0}-V{0}-X{0})*AG{0}-AA{0}-AB{0}-AE{0}-AF{0}),2)", i + 2);
                    }
                    if (data.Columns[j].ColumnName == "利润率%" && !string.IsNullOrEmpty(data.Rows[i]["产品金额"].ToString()) && i < data.Rows.Count - 1)
                    {
                        cell.CellFormula = string.Format("ROUND((AH{0}/(G{0}*AG{0})*100),2)&\"%\"", i + 2);
                    }

                    // Row count-9 gets a comment on the 亚马逊其它费用 cell itself, anchored across
                    // columns j+1 to j+5 and rows i+1 to i+17. comment1 holds it, but SetComments
                    // receives comment1 by value and never changes it.
                    if (i == data.Rows.Count - 9 && data.Columns[j].ColumnName == "亚马逊其它费用")
                    {

                        comment1 = patr.CreateCellComment(new HSSFClientAnchor(0, 0, 0, 0, j + 1, i + 1, j + 5, i + 17)) as HSSFComment;
                        comment1.String = new HSSFRichTextString("亚马逊其它费用");
                        comment1.Author = "";
                        comment1.String.ApplyFont(font);
                        cell.CellComment = comment1;
                    }
                    else if (i == data.Rows.Count - 8 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        // For rows count-8 to count-2, the cell left of 亚马逊其它费用 is overwritten
                        // with a fee label and given its own comment naming the source fee.
                        // GetCell(j-1) finds the cell created earlier in this loop, since cells
                        // are created left to right.
                        ICell cell5 = dataRow.GetCell(j-1);
                        SetComments(cell5, comment1, patr, font, i, j, "平台月租", "Service Fee中的SellerPayments_Report_Fee_Subscription(平台月租)");
                    }
                    else if (i == data.Rows.Count - 7 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "广告费", "ServiceFee中的Cost of Advertising(广告费)");
                    }
                    else if (i == data.Rows.Count - 6 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "秒杀费", "Lightning Deal Fee(秒杀费)");
                    }
                    else if (i == data.Rows.Count - 5 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "优惠券", "CouponRedemptionFee(优惠券)");
                    }
                    else if (i == data.Rows.Count - 4 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "仓储费", "FBA Inventory Fee中的FBA Inventory Storage Fee(仓储费)");
                    }
                    else if (i == data.Rows.Count - 3 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "合仓费", "FBA Inventory Fee中的FBA Inventory Placement Service Fee(仓储费)");
                    }
                    else if (i == data.Rows.Count - 2 && j == data.Columns.IndexOf("亚马逊其它费用"))
                    {
                        ICell cell5 = dataRow.GetCell(j - 1);
                        SetComments(cell5, comment1, patr, font, i, j, "多渠道配送费", "Order中的ShipmentFees(多渠道配送费)");
                    }

                }
            }
            // FileMode.Create replaces an existing file at exportFileName, and the using block
            // closes the stream once the workbook is written.
            using (FileStream fs = new System.IO.FileStream(exportFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                templateWorkbook.Write(fs);
            }
        }
        #endregion

        #region 批注
        /// <summary>
        /// Writes the label text, then creates a comment in the shared patriarch anchored from
        /// column j to j+4 and rows i+1 to i+5, and attaches it to the cell. The comment parameter
        /// serves only as a local variable.
        /// </summary>
        private static void SetComments(ICell cell, HSSFComment comment, HSSFPatriarch patr, IFont font, int i, int j, string strText, string strComment)
        {
            cell.SetCellValue(strText);
            comment = patr.CreateCellComment(new HSSFClientAnchor(0, 0, 0, 0, j, i + 1, j + 4, i + 5)) as HSSFComment;
            comment.String = new HSSFRichTextString(strComment);
            comment.Author = "";
            comment.String.ApplyFont(font);
            cell.CellComment = comment;
        }
        #endregion

        #region 文件转成流
        /// <summary>
        /// Reads the whole file into a byte array and closes it, so the returned MemoryStream does
        /// not keep the file open while the response is sent. FileShare.Read lets other readers
        /// open the file meanwhile.
        /// </summary>
        public Stream FileToStream(string fileName)
        {
            // 打开文件 
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // 读取文件的 byte[]
            byte[] bytes = new byte[fileStream.Length];
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();
            // 把 byte[] 转换成 Stream
            Stream stream = new MemoryStream(bytes);
            return stream;
        }
        #endregion

        #endregion

        #region 下拉列表（查询销售员，开发员）
        /// <summary>
        /// 查询销售员（查询有301002权限的用户）
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetSalesManListByPrivilegeID(SalesManRequest request)
        {
            var response = new ReturnResponse<DataListResponse<SalesManResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            //销售员权限301002  开发员权限为101002

            List<SalesManResponse> list = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, "301002");

            // The list is filtered by the caller's CompanyID and privilege 301002 through the
            // systemBussiness member, not a token-scoped instance. Total is the list's count, and
            // the request's paging fields are not applied.
            response.Data = new DataListResponse<SalesManResponse>();
            response.Data.Total = list.Count;
            response.Data.List = list;

            return response.GetResponse();
        }
        /// <summary>
        /// 查询开发员（查询有101002权限的用户）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetDevpListByPrivilegeID(SalesManRequest request)
        {
            var response = new ReturnResponse<DataListResponse<SalesManResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            // Same lookup as the salesman list, for privilege 101002 instead.
            List<SalesManResponse> list = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, "101002");

            response.Data = new DataListResponse<SalesManResponse>();
            response.Data.Total = list.Count;
            response.Data.List = list;

            return response.GetResponse();
        }
        #endregion

        #region 亚马逊数据统计（月度 店铺总利润）
        #region 查询亚马逊数据统计
        /// <summary>
        /// 查询亚马逊数据统计（月度 店铺总利润）
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "603101")]
        [HttpPost]
        public IHttpActionResult QueryAmazonPerformanceReport(PageBaseModelRequest request)
        {
            var response = new ReturnResponse<DataListResponse<AmazonPerformanceReportResponse>>();


            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // The client's SellerIDList is replaced by every seller ID returned for the caller's
            // IsRegister flag and user ID. The report therefore covers that whole set regardless
            // of what was sent.
            var list = new Business.SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            request.SellerIDList = list.Select(o => o.SellerID).ToList();

            DataListResponse<AmazonPerformanceReportResponse> data = new AmazonPerformanceReportBussiness(tokenResponse).QueryAmazonPerformanceReport(request);

            response.Data = new DataListResponse<AmazonPerformanceReportResponse>();

            response.Data.Total = data.Total;
            response.Data.List = data.List;

            return response.GetResponse();
        }
        #endregion


        #endregion

    }
}
