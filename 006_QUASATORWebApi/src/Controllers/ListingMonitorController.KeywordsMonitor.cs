/*
 * HTTP endpoints for monitoring Amazon keyword rankings: exporting daily ranks to an Excel file,
 * deleting products and keywords, toggling PPC monitoring, building trend-chart series, reading
 * and saving remarks, and pausing or starting keywords. Most actions first resolve the caller from
 * `authBussiness.GetTokenResponse(Token())` and throw `TokenException` when it is null. The two
 * remark actions skip that check. JSON actions report through `ReturnResponse`, using
 * `MessageCode` 2000 for success and 4002 for failure or bad input. The export instead writes a
 * workbook to disk and streams that file back, and `ChartData` shapes the rows used by the
 * trend-chart action.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Script.Serialization;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingMonitorController : BaseController
    {
        #region 批量导出关键词排名情况

        /// <summary>
        /// 批量导出关键词排名情况
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportKeywordsRank")]
        [HttpPost]
        public HttpResponseMessage ExportKeywordsRank(AmazonKeywordsMonitoringAsinRequest request)
        {
            // The token is resolved before any path or file is created, so an unauthenticated call
            // leaves nothing on disk.
            var token = this.authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }

            Stream file = null;
            var date = DateTime.Now;
            // The name joins the user ID, a timestamp down to the second, and then the second
            // again without padding. For example, a timestamp ending in 09 is followed by "9".
            string fileName = "KeywordRank_" + token.UserID + date.ToString("yyyyMMddHHmmss") + DateTime.Now.Second + ".xls";
            string virtualpath = GenerationPath(Model.Enum.ExportOrImportEunm.Export, Model.Enum.ModuNameTypeEnum.ListingMonitor, "");
            // The export is written to a physical file on the server, then reopened below to
            // stream it back, so it stays on disk after the response.
            string filepath = HttpContext.Current.Server.MapPath(virtualpath) + fileName;

            // The company always comes from the token and overrides any value the client sent.
            request.CompanyID = token.CompanyID;
            // When the system parameter `IsAmzListingLister` is "1" and the token is not
            // `IsRegister`, `Lister` is forced to the caller's user ID. Otherwise `Lister` keeps
            // the value sent in the request.
            var isCooperation = new ControlsHelper(token).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (isCooperation == "1" && !token.IsRegister)
            {
                request.Lister = token.UserID;
            }

            try
            {
                // If no rows come back, no file is created, and the `File.Exists` check after the
                // try block turns that into 204 NoContent.
                var Rankdata = new ListingMonitorBussiness().ExportKeywordsRank(request);
                if (Rankdata != null && Rankdata.Count > 0)
                {
                    var sheetName = "Sheet1";
                    var headIndex = 0;

                    var DataIndex = 0;
                    ISheet sheettemp = null;
                    IWorkbook workbook = null;
                    #region Excel的sheet命名问题
                    // `FileMode.Create` truncates any existing file with the same name. The
                    // `using` block closes the stream before the file is reopened for the
                    // response.
                    using (FileStream nfs = new FileStream(filepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                    {
                        // `fileName` always ends in ".xls", so the binary `HSSFWorkbook` is used
                        // unless the mapped folder path itself contains ".xlsx".
                        if (filepath.IndexOf(".xlsx") > 0)
                        {
                            workbook = new XSSFWorkbook();
                        }
                        else
                        {
                            workbook = new HSSFWorkbook();
                        }

                        // Row 0 holds the header: five fixed columns, then 31 day columns.
                        sheettemp = workbook.CreateSheet(sheetName);
                        var headerrow = sheettemp.CreateRow(headIndex);
                        headerrow.CreateCell(0).SetCellValue("ASIN");
                        headerrow.CreateCell(1).SetCellValue("Title");
                        headerrow.CreateCell(2).SetCellValue("MarketPlaceName");
                        headerrow.CreateCell(3).SetCellValue("关键词");
                        headerrow.CreateCell(4).SetCellValue("是否PPC");
                        // The column is `5 + 30 - i`, so i = 30 puts today minus 30 days in column
                        // 5, and i = 0 puts today in column 35, giving oldest-to-newest from left
                        // to right.
                        for (int i = 30; i >= 0; i--)
                        {
                            var cell = headerrow.CreateCell(5 + 30 - i);
                            date = DateTime.Now;
                            // Taking `.Date` drops the time of day, so every header is a calendar
                            // day counted back from the server's current date.
                            date = date.Date;
                            date = date.AddDays(-i);
                            cell.SetCellValue(date.ToString("yyyy-MM-dd"));
                        }
                        DataIndex = 1;
                        // One entry per ASIN and marketplace pair. When titles differ within a
                        // pair, `Max` picks the greatest string so that each group shows a single
                        // title.
                        var groupbyasin = Rankdata.GroupBy(s => new { ASIN = s.ASIN, MarketPlaceName = s.MarketPlaceName })
                            .Select(x => new KeywordsRandResponse()
                            {
                                ASIN = x.Key.ASIN,
                                MarketPlaceName = x.Key.MarketPlaceName,
                                Title = x.Max(y => y.Title)
                            });
                        foreach (var item in groupbyasin)
                        {
                            // The first group starts directly at row 1. Every later group is
                            // preceded by one empty separator row, which is created but never
                            // filled.
                            if (DataIndex > 1)
                            {
                                var emptyrow = sheettemp.CreateRow(DataIndex);
                                DataIndex++;
                            }

                            // `GroupBy` keeps first-appearance order, so keywords are listed in
                            // the order their rows arrive from the business call.
                            var keywordsgrouphjh = Rankdata.Where(s => s.ASIN == item.ASIN && s.MarketPlaceName == item.MarketPlaceName)
                                .GroupBy(s => s.SearchKeywords).ToList();

                            var keywordsgroup = keywordsgrouphjh.ToList().Select(s => s.Key).ToList();
                            foreach (var keyword in keywordsgroup)
                            {
                                // Rows with `RankType` 0 feed the row marked "否" in the PPC
                                // column. Rows with `RankType` 1 feed the row marked "是". A
                                // keyword can produce one, both or neither of these rows.
                                var datawhere = Rankdata.Where(s => s.ASIN == item.ASIN
                    && s.MarketPlaceName == item.MarketPlaceName
                    && s.SearchKeywords == keyword
                    && s.RankType == 0
                    ).ToList();
                                var datawherejinzhan = Rankdata.Where(s => s.ASIN == item.ASIN
                    && s.MarketPlaceName == item.MarketPlaceName
                    && s.SearchKeywords == keyword
                    && s.RankType == 1
                    ).ToList();
                                if (datawhere != null && datawhere.Count > 0)
                                {
                                    var contentrow = sheettemp.CreateRow(DataIndex);
                                    contentrow.CreateCell(0).SetCellValue(item.ASIN);
                                    contentrow.CreateCell(1).SetCellValue(item.Title);
                                    contentrow.CreateCell(2).SetCellValue(item.MarketPlaceName);
                                    contentrow.CreateCell(3).SetCellValue(keyword);
                                    contentrow.CreateCell(4).SetCellValue("否");

                                    for (int i = 30; i >= 0; i--)
                                    {
                                        date = DateTime.Now;
                                        date = date.Date;
                                        DateTime TempDate = date.AddDays(-i);
                                        // Only the first record for each day is used, compared by
                                        // date alone. Days with no record get no cell at all, so
                                        // they appear blank.
                                        var dataitem = datawhere.Where(s => s.InputDate.Date == TempDate.Date).FirstOrDefault();
                                        if (dataitem != null)
                                        {
                                            contentrow.CreateCell(5 + 30 - i).SetCellValue(dataitem.Rank);
                                        }
                                    }
                                    // `DataIndex` is advanced only when a row was actually
                                    // written, so keywords with no `RankType` 0 data leave no gap.
                                    DataIndex++;
                                }
                                if (datawherejinzhan != null && datawherejinzhan.Count > 0)
                                {
                                    var contentrow = sheettemp.CreateRow(DataIndex);
                                    contentrow.CreateCell(0).SetCellValue(item.ASIN);
                                    contentrow.CreateCell(1).SetCellValue(item.Title);
                                    contentrow.CreateCell(2).SetCellValue(item.MarketPlaceName);
                                    contentrow.CreateCell(3).SetCellValue(keyword);
                                    contentrow.CreateCell(4).SetCellValue("是");

                                    for (int i = 30; i >= 0; i--)
                                    {
                                        date = DateTime.Now;
                                        date = date.Date;
                                        DateTime TempDate = date.AddDays(-i);
                                        // The same 31-day lookup as the non-PPC row, but over
                                        // `RankType` 1 records.
                                        var dataitem = datawherejinzhan.Where(s => s.InputDate.Date == TempDate.Date).FirstOrDefault();
                                        if (dataitem != null)
                                        {
                                            contentrow.CreateCell(5 + 30 - i).SetCellValue(dataitem.Rank);
                                        }
                                    }
                                    DataIndex++;
                                    // Runs only when both rows were written for this keyword.
                                    // Because `DataIndex` has already moved past the PPC row, the
                                    // pair sits at `DataIndex - 2` and `DataIndex - 1`. For
                                    // example, non-PPC row 3 and PPC row 4 leave `DataIndex` at 5,
                                    // so rows 3–4 are merged in columns 0–3 (ASIN, Title,
                                    // MarketPlaceName, keyword).
                                    if (datawhere.Count > 0)
                                    {
                                        for (int i = 0; i < 4; i++)
                                        {
                                            //合并单元格-起始行-结束行-起始列-结束列
                                            CellRangeAddress item1 = new CellRangeAddress(DataIndex - 2, DataIndex - 1, i, i);
                                            sheettemp.AddMergedRegion(item1);
                                        }
                                    }
                                }

                            }
                        }

                        // The workbook is serialized into the open stream only after all rows and
                        // merges exist. Nothing reaches the file before this call.
                        workbook.Write(nfs);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the serialized request, then rethrown so the client
                // receives an error rather than a partial download.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri, token, "Amazon 关键词监控", "导出关键词排名", ("参数:" + JsonConvert.SerializeObject(request)), ex.ToString());
                throw;
            }

            // A missing file here means the query returned no rows, since that is the only path
            // that skips writing.
            if (!System.IO.File.Exists(filepath))
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }
            // The opened stream is handed to `StreamContent`, which reads it when the response
            // body is sent.
            file = System.IO.File.OpenRead(filepath);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(file);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition =
                new ContentDispositionHeaderValue("attachment");
            // Exposing `Content-Disposition` lets cross-origin browser scripts read the header and
            // take the download name from it.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }
        #endregion

        #region 根据id删除一条记录
        /// <summary>
        /// 根据id删除一条记录
        /// </summary>
        /// <returns></returns>
        [Route("DeleteProductByID")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801803")]
        public IHttpActionResult DeleteProductByID(DeleteProductByIDRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var result = this.authBussiness.GetTokenResponse(Token());
            if (result == null)
            {
                throw new Common.Method.TokenException("");
            }
            // `NullToString` turns a null `ID` into an empty string, so both null and empty IDs
            // are rejected with 4002 without calling the business layer.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ID)))
            {
                // Company and user come from the token, and the client address from the current
                // HTTP request. None of them are taken from the request body.
                request.CompanyID = result.CompanyID;
                request.UserID = result.UserID;
                request.IP = HttpContext.Current.Request.UserHostAddress;
                try
                {
                    new ListingMonitorBussiness().DeleteProductByID(request);
                    returnResponse.MessageCode = 2000;
                    returnResponse.MessageContent = "删除成功";
                }
                catch (Exception e)
                {
                    // The exception is not logged. Its message is returned to the client under
                    // code 4002.
                    returnResponse.MessageCode = 4002;
                    returnResponse.MessageContent = "执行删除发生异常：" + e.Message;
                }
            }
            else
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "请选择你要删除的记录";
            }
            return returnResponse.GetResponse();
        }
        #endregion

        /// <summary>
        /// 列表界面设为PPC监控勾选
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("SyncCheckBoxChange")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801802")]
        public IHttpActionResult SyncCheckBoxChange(UpdateSyncPPCStatusRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var result = this.authBussiness.GetTokenResponse(Token());
            if (result == null)
            {
                throw new Common.Method.TokenException("");
            }
            request.CompanyID = result.CompanyID;
            // The message prefix depends on whether monitoring is being set or cleared, and the
            // outcome suffix is appended after the update.
            string textTemp = request.ischecked ? "设为PPC监控" : "取消PPC监控";
            try
            {
               int ret= new ListingMonitorBussiness().UpdateSyncPPCStatus(request);
               
                // A return of 0 (no rows changed) counts as failure with 4002, even though no
                // exception occurred.
                if (ret > 0)
                {
                    textTemp += "：成功！";
                    returnResponse.MessageCode = 2000;
                }
                else
                {
                    textTemp += "：失败！";
                    returnResponse.MessageCode = 4002;
                }
                returnResponse.MessageContent = textTemp;
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                // On an exception the text becomes the prefix followed by ":失败：" and the exception
                // message.
                returnResponse.MessageContent = textTemp + ":失败：" + ex.Message;
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 基本资料修改界面设为PPC监控勾选
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("SetASINCheckBoxChange")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801802")]
        public IHttpActionResult SetASINCheckBoxChange(SetASINCheckBoxChangeRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var result = this.authBussiness.GetTokenResponse(Token());
            if (result == null)
            {
                throw new Common.Method.TokenException("");
            }
            string textTemp = request.ischecked ? "设为PPC监控" : "取消PPC监控";
            try
            {
                // This overload takes the product ID, the token's company and the checked flag
                // directly, so nothing is copied onto the request object.
                var data = new ListingMonitorBussiness().UpdateSyncPPCStatus(request.productID, result.CompanyID, request.ischecked);
                if (data > 0)
                {
                    textTemp += "：成功！";
                    returnResponse.MessageCode = 2000;
                }
                else
                {
                    textTemp += "：失败！";
                    returnResponse.MessageCode = 4002;
                }
                returnResponse.MessageContent = textTemp;
            }
            catch (Exception ex)
            {
                // On an exception the text gets "：发生错误！" appended and then ":失败：" plus the
                // exception message, so both failure markers appear.
                textTemp += "：发生错误！";
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = textTemp + ":失败：" + ex.Message;
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// Amazon 关键词监控趋势图
        /// </summary>
        /// <returns></returns>
        [Route("GetAmazonKeywordsGraphs")]
        [HttpPost]
        public IHttpActionResult GetAmazonKeywordsGraphs(GetMarketDataRequest request)
        {
            ReturnResponse<Hashtable> returnResponse = new ReturnResponse<Hashtable>();
            var result = this.authBussiness.GetTokenResponse(Token());
            if (result == null)
            {
                throw new Common.Method.TokenException("");
            }
            // `IsPPC` decides whether a PPC series may be added at all. `StartTime` and `EndTime`
            // are parsed with `DateTime.Parse`, so an unparsable string throws out of the action.
            bool IsPPC = new ListingMonitorBussiness().IsPPC(request.PRecordID);
            //Amazon_KeywordsMonitoring 表的 RecordID
            var data = new ListingMonitorBussiness().GetAmazonKeywordsRankStatistic(request.PRecordID, DateTime.Parse(request.StartTime), DateTime.Parse(request.EndTime));

            // The returned shape is `{ name: PRecordID, series: [ { name: "自然", data }, { name:
            // "PPC", data, color: "#FF0000" } ] }`. Each series is present only when it has rows,
            // so `series` can be empty.
            Hashtable hashtable2 = new Hashtable();
            hashtable2.Add("name", request.PRecordID);
            List<Hashtable> hashtableList = new List<Hashtable>();
            // Here `RankType` is compared as the string "0" or "1". Points are sorted by
            // `InputDateTime` ascending so each series is in time order.
            var DataList1 = data.List.Where(w => w.RankType == "0").OrderBy(s => s.InputDateTime).ToList();
            if (DataList1 != null && DataList1.Count > 0)
            {
                Hashtable hashItem = new Hashtable();
                hashItem.Add("name", "自然");
                hashItem.Add("data", ChartData(DataList1, 0));
                hashtableList.Add(hashItem);
            }
            #region PPC监控查看
            if (IsPPC)
            {
                // PPC points are built with `ChartData(..., 1)`, so their ranks are converted to
                // an overall position across pages.
                var DataList2 = data.List.Where(w => w.RankType == "1").OrderBy(s => s.InputDateTime).ToList();
                if (DataList2 != null && DataList2.Count > 0)
                {
                    Hashtable hashItem = new Hashtable();
                    hashItem.Add("name", "PPC");
                    hashItem.Add("data", ChartData(DataList2, 1));
                    hashItem.Add("color", "#FF0000");
                    hashtableList.Add(hashItem);
                }
            }
            #endregion
            hashtable2.Add("series", hashtableList);

            JavaScriptSerializer serialize = new JavaScriptSerializer();
            string resultstr = serialize.Serialize(hashtable2);
            returnResponse.Data = hashtable2;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// Builds one `[time, rank]` pair per row, with the time formatted as "yyyy-MM-dd HH:mm"
        /// and the rank as a string. A null or empty list yields an empty list.
        /// </summary>
        public List<ArrayList> ChartData(List<GetMarketDataResponse> rowSelect, int IsPPC)
        {
            StringBuilder stringBuilderdata = new StringBuilder();
            List < ArrayList > dataList = new List<ArrayList>();
            if (rowSelect != null && rowSelect.Count > 0)
            {
                for (int ii = 0; ii < rowSelect.Count; ii++)
                {
                    DateTime InputDateTime = DateTime.Parse(rowSelect[ii].InputDateTime.ToString());
                    string TempParentCategoryRank;
                    TempParentCategoryRank = rowSelect[ii].Rank.ToString();
                    if (IsPPC == 1)
                    {
                        // In PPC mode the position becomes `(Page - 1) * 4 + Rank`, counting four
                        // slots per page. For example, `Page` 3 and `Rank` 2 give 2 * 4 + 2 = 10.
                        // Non-PPC ranks are kept as they are.
                        var Page = (int.Parse(rowSelect[ii].Page.ToString()) - 1) * 4;
                        var Rank = Page + int.Parse(rowSelect[ii].Rank.ToString());
                        TempParentCategoryRank = Rank.ToString();
                    }
                    if (ii != 0)
                    {
                        stringBuilderdata.Append(",");
                    }
                    var cc = new ArrayList();
                    // The formatted minute-level time is the x value and the rank string is the y
                    // value of the chart point.
                    cc.Add(InputDateTime.ToString("yyyy-MM-dd HH:mm"));
                    cc.Add(TempParentCategoryRank);
                    dataList.Add(cc);
                }
            }
            return dataList;
        }

        #region 操作日志

        #region 获取操作日志
        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <returns></returns>
        [Route("GetRemarkInfo")]
        [HttpPost]
        public IHttpActionResult GetRemarkInfo(RemarkInfoRequest request)
        {
            //这里就不用检查权限了
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();

            // A missing `KeyValue` or `Type` returns 4002 with no content. No token is required to
            // read a remark.
            if (string.IsNullOrEmpty(StringHelper.NullToString(request.KeyValue)) || string.IsNullOrEmpty(StringHelper.NullToString(request.Type)))
            {
                returnResponse.MessageCode = 4002;
            }
            else
            {
                // Only "AMZKeywords" reads the `Remark` column of `Amazon_KeywordsMonitoring` for
                // the given record ID. Any other type still returns 2000, with no message content.
                switch (request.Type)
                {
                    case "AMZKeywords":
                        returnResponse.MessageContent = new ListingMonitorBussiness().GetRemarkByRecordID(request.KeyValue, "Amazon_KeywordsMonitoring", "Remark");
                        break;
                    default: break;
                }
                returnResponse.MessageCode = 2000;
            }
            return returnResponse.GetResponse();
        }
        #endregion


        #region 保存操作日志
        /// <summary>
        /// 保存操作日志
        /// </summary>
        /// <returns></returns>
        [Route("SaveRemarkInfo")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801802")]
        public IHttpActionResult SaveRemarkInfo(RemarkInfoRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            // The same validation as `GetRemarkInfo`. This action also carries no token check, but
            // it is guarded by module privilege 801802.
            if (string.IsNullOrEmpty(StringHelper.NullToString(request.KeyValue)) || string.IsNullOrEmpty(StringHelper.NullToString(request.Type)))
            {
                returnResponse.MessageCode = 4002;
            }
            else
            {
                // Only "AMZKeywords" writes `request.Remark` to the `Remark` column for the
                // record. Unknown types return 2000 without saving anything.
                switch (request.Type)
                {
                    case "AMZKeywords":
                        new ListingMonitorBussiness().UpdateRemarkByRecordID(StringHelper.NullToString(request.KeyValue), "Amazon_KeywordsMonitoring", "Remark", request.Remark);
                        break;
                    default: break;
                }
                returnResponse.MessageCode = 2000;
            }
            return returnResponse.GetResponse();
        }
        #endregion


        #endregion

        #region Amazon 关键词监控
        /// <summary>
        /// 暂停/启动关键词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("UpdateKeywordsState")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801802")]
        public IHttpActionResult UpdateKeywordsState(KeywordsStateRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var token = this.authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            try
            {
                // Either a missing keyword ID or a status whose string form is empty is rejected
                // with 4002.
                if (string.IsNullOrEmpty(StringHelper.NullToString(request.keywordid)) || string.IsNullOrEmpty(StringHelper.NullToString(request.status.ToString())))
                {
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    // Only 0 and 1 are accepted. Any other status returns 4002 immediately, before
                    // the business layer is called.
                    if (request.status != 1 && request.status != 0)
                    {
                        returnResponse.MessageCode = 4002;
                        return returnResponse.GetResponse();
                    }
                    new ListingMonitorBussiness().StopOrStartByRecordID(request.keywordid, request.status);
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the keyword ID and status but not rethrown. The
                // response is still returned, without a `MessageCode` being assigned on this path.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri, token, "Amazon 关键词监控", "暂停/启动", ("参数:" + JsonConvert.SerializeObject(new object[] { request.keywordid, request.status })), ex.ToString());
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 删除 关键词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("DeleteKeywords")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "801803")]
        public IHttpActionResult DeleteKeywords(KeywordsStateRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var token = this.authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new Common.Method.TokenException("");
            }
            try
            {
                // Only the keyword ID is required here, and the status field of the shared request
                // type is ignored.
                if (string.IsNullOrEmpty(StringHelper.NullToString(request.keywordid)))
                {
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    string Ip = HttpContext.Current.Request.UserHostAddress;
                    // Deletion is passed the caller's user ID, client address and company from the
                    // token, not from the request body.
                    new ListingMonitorBussiness().DeleteByRecordID(request.keywordid, token.UserID, Ip, token.CompanyID);
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed like in `UpdateKeywordsState`, so the client
                // gets a response with no `MessageCode` set after a failed delete.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri, token, "Amazon 关键词监控", "删除关键字", ("参数:" + JsonConvert.SerializeObject(new object[] { request.keywordid })), ex.ToString());
            }
            return returnResponse.GetResponse();
        }
        #endregion
    }
}
