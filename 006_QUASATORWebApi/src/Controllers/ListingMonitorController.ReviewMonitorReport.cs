/*
 * Serves the review-monitoring endpoints for listings: search, parent-ASIN sync, a rating trend
 * chart, an .xls export, and a daily good/bad review table and chart. Each action resolves the
 * caller from Token() through authBussiness and throws TokenException when no user comes back. It
 * then overwrites the request's CompanyID with the caller's company, so results are scoped by the
 * token rather than the request body. The work goes to a new ListingMonitorBussiness per call, and
 * the result is shaped into a ReturnResponse, Hashtables for a chart or table, or an HSSF workbook
 * stream. The daily endpoints bucket reviews over the 30 days ending yesterday, while the export
 * covers 31 days ending today.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using SqlSugar;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingMonitorController : BaseController
    {
        /// <summary>
        /// 搜索亚马逊评论监控数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("SearchAmazonReviewMonitorReport")]
        public IHttpActionResult SearchAmazonReviewMonitorReport(SearchAmazonReviewMonitorReport request)
        {
            // Data stays unset until the business call succeeds, so an exception thrown before
            // then leaves nothing partially filled.
            ReturnResponse<DataListResponse<AmazonReviewMonitorReport>> resp = new ReturnResponse<DataListResponse<AmazonReviewMonitorReport>>();
            // A null user throws before any query runs, so no business method is reached without a
            // resolved company.
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");

            // Replaces any CompanyID the client sent, so the search is always limited to the
            // caller's own company.
            request.CompanyID = currentUser.CompanyID;

            // Clamps the page number to at least 1. For example, PageNum 0 or -2 becomes 1, and
            // PageNum 3 stays 3.
            request.PageNum = request.PageNum > 1 ? request.PageNum : 1;
            // Only List and Total are copied into a fresh DataListResponse, so any other fields on
            // the business result are not returned.
            DataListResponse<AmazonReviewMonitorReport> reportData = new ListingMonitorBussiness().SearchAmazonReviewMonitorReport(request);
            resp.Data = new DataListResponse<AmazonReviewMonitorReport>();
            resp.Data.List = reportData.List;
            resp.Data.Total = reportData.Total;
            return resp.GetResponse();
        }

        /// <summary>
        /// 同步父ASIN
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("SynParentASIN")]
        public IHttpActionResult SynParentASIN(SynParentASIN request)
        {
            ReturnResponse<BaseResponse> resp = new ReturnResponse<BaseResponse>();
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");
            request.CompanyID = currentUser.CompanyID;
            // The raw token is passed on with the request. The AjaxResult's Status alone decides
            // whether the response is reported as Success or Exception.
            AjaxResult result = new ListingMonitorBussiness().SynParentASIN(request, Token());
            if (result.Status)
            {
                resp.MessageCode = ResponseType.Success;
                resp.MessageContent = result.Msg;
            }
            else
            {
                resp.MessageCode = ResponseType.Exception;
                // On failure the business message is kept but prefixed with "同步失败：", so the client
                // sees the reason after the fixed label.
                resp.MessageContent = "同步失败：" + result.Msg;
            }

            return resp.GetResponse();
        }

        /// <summary>
        /// 获取评分星星走势图
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("GetRatingStarChart")]
        [HttpPost]
        public IHttpActionResult GetRatingStarChart(QUASATOR.Model.ListingMonitor.Request.ReviewsStarChart request)
        {
            ReturnResponse<Hashtable> resp = new ReturnResponse<Hashtable>();
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");
            request.CompanyID = currentUser.CompanyID;

            // ShowDataType is read here only to pick the series name, so any effect it has on
            // which star values come back lies in GetReviewsStarList.
            List<QUASATOR.Model.ListingMonitor.Response.ReviewsStarChart> reportData = new ListingMonitorBussiness().GetReviewsStarList(request);

            Hashtable myData = new Hashtable();
            // Title is added even when no data comes back. An empty result therefore yields a
            // Hashtable with only Title and no xAxis or series keys.
            myData.Add("Title", string.Format("{0}评分走势", request.ASIN));

            if (reportData.Count > 0)
            {
                // Sorting by Addtime puts the labels and values in the same order, so each index
                // in xAxis matches the same index in the series data. Labels use a two-digit year,
                // yy-MM-dd.
                reportData = reportData.OrderBy(s => s.Addtime).ToList();
                myData.Add("xAxis", reportData.OrderBy(s => s.Addtime).Select(s => s.Addtime.ToString("yy-MM-dd")));
                List<Hashtable> series = new List<Hashtable>();
                Hashtable seriesData = new Hashtable();
                // ShowDataType 0 names the series "计算评分", and any other value names it "Rating评分".
                seriesData.Add("name", request.ShowDataType == 0 ? "计算评分" : "Rating评分");
                // Star values become an array in the same Addtime order as the xAxis labels, one
                // value per point.
                seriesData.Add("data", reportData.OrderBy(s => s.Addtime).Select(s => s.Star).ToArray());
                series.Add(seriesData);
                myData.Add("series", series);
            }

            resp.Data = myData;
            return resp.GetResponse();
        }

        /// <summary>
        /// 导出亚马逊评论监控数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("ExportAmazonReviewMonitorReport")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonReviewMonitorReport(SearchAmazonReviewMonitorReport request)
        {
            var response = new HttpResponseMessage();
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");
            request.CompanyID = currentUser.CompanyID;

            // A null or empty DataTable takes the else branch, which still returns a workbook with
            // only the header row.
            var dt = new ListingMonitorBussiness().ExportAmazonReviewMonitorReport(request);

            // The Guid in "N" format is 32 hex digits without hyphens, which makes each download
            // name unique.
            string fileName = "AmazonReviewMonintor_" + Guid.NewGuid().ToString("N") + ".xls";

            if (dt != null && dt.Rows.Count > 0)
            {
                // Star records are fetched once for all rows and then filtered in memory per ASIN
                // and marketplace, avoiding one query per listing.
                List<Amazon_Review_ASIN_Star> star30Data = new ListingMonitorBussiness().get30DayASINReviewStar(request);

                string sheetName = "Sheet1";
                NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = hssfworkbook.CreateSheet(sheetName);

                // Columns 0 to 12 are fixed fields. Columns 13 to 43 hold one date each.
                IRow rowHeader = sheet.CreateRow(0);

                rowHeader.CreateCell(0).SetCellValue("ASIN");
                rowHeader.CreateCell(1).SetCellValue("Title");
                rowHeader.CreateCell(2).SetCellValue("MarketPlaceName");
                rowHeader.CreateCell(3).SetCellValue("Rating评分");
                rowHeader.CreateCell(4).SetCellValue("Rating数");
                rowHeader.CreateCell(5).SetCellValue("父ASIN");
                rowHeader.CreateCell(6).SetCellValue("平均分");
                rowHeader.CreateCell(7).SetCellValue("差评数");
                rowHeader.CreateCell(8).SetCellValue("好评数");
                rowHeader.CreateCell(9).SetCellValue("添加人");
                rowHeader.CreateCell(10).SetCellValue("最近采集时间");
                rowHeader.CreateCell(11).SetCellValue("总评论数");
                rowHeader.CreateCell(12).SetCellValue("评论等级");
                // Counting i down from 30 to 0 places dates oldest first. For example, i=30 goes
                // to column 13 with today minus 30 days, and i=0 goes to column 43 with today.
                // Dates come from the server's local clock.
                for (int i = 30; i >= 0; i--)
                {
                    ICell cell = rowHeader.CreateCell(13 + (30 - i));
                    cell.SetCellValue(DateTime.Now.Date.AddDays(-i).ToString("yyyy-MM-dd"));
                }


                int rowindex = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string ASIN = dr["Asin"].ToString();
                    string MarketPlaceName = dr["MarketPlaceName"].ToString();
                    // Low means a star of 3 or below, so a 3-star review counts as low. High means
                    // above 3, so 4 and 5 count as high.
                    List<Amazon_Review_ASIN_Star> lowStar30Data = star30Data.Where(s => s.ASIN == ASIN && MarketPlaceName == s.MarketPlaceName
                    && !(s.Star > 3)).ToList();
                    List<Amazon_Review_ASIN_Star> hightStar30Data = star30Data.Where(s => s.ASIN == ASIN && MarketPlaceName == s.MarketPlaceName
                    && s.Star > 3).ToList();

                    // Each DataTable row yields two sheet rows: first a "好评" row with high-star
                    // counts, then a "差评" row with low-star counts.
                    IRow rowValue = sheet.CreateRow(rowindex);
                    rowValue.CreateCell(0).SetCellValue(ASIN);
                    rowValue.CreateCell(1).SetCellValue(dr["Title"].ToString());
                    rowValue.CreateCell(2).SetCellValue(MarketPlaceName);
                    // Values are read by column name. DataRow's indexer throws ArgumentException
                    // if the export query does not return a column with exactly this name.
                    rowValue.CreateCell(3).SetCellValue(dr["ShowStar"].ToString());
                    rowValue.CreateCell(4).SetCellValue(dr["Ratings"].ToString());
                    rowValue.CreateCell(5).SetCellValue(dr["父ASIN"].ToString());
                    rowValue.CreateCell(6).SetCellValue(dr["平均分"].ToString());
                    rowValue.CreateCell(7).SetCellValue(dr["差评数"].ToString());
                    rowValue.CreateCell(8).SetCellValue(dr["好评数"].ToString());
                    rowValue.CreateCell(9).SetCellValue(dr["添加人"].ToString());
                    rowValue.CreateCell(10).SetCellValue(dr["最近采集时间"].ToString());
                    rowValue.CreateCell(11).SetCellValue(dr["TotalCount"].ToString());
                    rowValue.CreateCell(12).SetCellValue("好评");
                    // Uses the same i-to-column mapping as the header, so each count lands under
                    // its date. A day with no records gets 0.
                    for (int i = 30; i >= 0; i--)
                    {
                        DateTime TempDate = DateTime.Now.Date.AddDays(-i);
                        // Comparing Date.Date to the loop day ignores the time of day on each star
                        // record.
                        IEnumerable<Amazon_Review_ASIN_Star> myCount = hightStar30Data.Where(s => s.Date.Date == TempDate.Date);
                        if (myCount != null)
                        {
                            rowValue.CreateCell(13 + (30 - i)).SetCellValue(myCount.Count());
                        }
                    }
                    // Moves to the second row of the pair. The same index is advanced again after
                    // that row so the next listing starts on a fresh row.
                    rowindex = rowindex + 1;
                    IRow rowValue2 = sheet.CreateRow(rowindex);
                    rowValue2.CreateCell(0).SetCellValue(ASIN);
                    rowValue2.CreateCell(1).SetCellValue(dr["Title"].ToString());
                    rowValue2.CreateCell(2).SetCellValue(MarketPlaceName);
                    rowValue2.CreateCell(3).SetCellValue(dr["ShowStar"].ToString());
                    rowValue.CreateCell(4).SetCellValue(dr["Ratings"].ToString());
                    rowValue2.CreateCell(5).SetCellValue(dr["父ASIN"].ToString());
                    rowValue2.CreateCell(6).SetCellValue(dr["平均分"].ToString());
                    rowValue2.CreateCell(7).SetCellValue(dr["差评数"].ToString());
                    rowValue2.CreateCell(8).SetCellValue(dr["好评数"].ToString());
                    rowValue2.CreateCell(9).SetCellValue(dr["添加人"].ToString());
                    rowValue2.CreateCell(10).SetCellValue(dr["最近采集时间"].ToString());
                    rowValue2.CreateCell(11).SetCellValue(dr["TotalCount"].ToString());
                    rowValue2.CreateCell(12).SetCellValue("差评");
                    for (int i = 30; i >= 0; i--)
                    {
                        DateTime TempDate = DateTime.Now.Date.AddDays(-i);
                        IEnumerable<Amazon_Review_ASIN_Star> myCount = lowStar30Data.Where(s => s.Date.Date == TempDate.Date);
                        if (myCount != null)
                        {
                            rowValue2.CreateCell(13 + (30 - i)).SetCellValue(myCount.Count());
                        }
                    }
                    // rowindex now points just past the pair, which is why the merge below uses
                    // rowindex - 2 and rowindex - 1.
                    rowindex = rowindex + 1;
                    //合并单元格
                    for (int i = 0; i < 10; i++)
                    {
                        // Merges columns 0 to 9 vertically across the two rows of the pair. For
                        // example, for the first listing rowindex is 3 at this point, so rows 1
                        // and 2 are merged. Columns 10 to 12 and the date columns stay unmerged.
                        CellRangeAddress region = new CellRangeAddress(rowindex - 2, rowindex - 1, i, i);
                        sheet.AddMergedRegion(region);
                    }
                }

                #region 输出Excel
                // The workbook is written to memory and rewound to position 0. Without the rewind,
                // StreamContent would read from the end and send an empty body.
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                hssfworkbook.Write(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                var result = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(ms) };
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                // Marks the body as an attachment so browsers download it. The file name is set on
                // this header below.
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                // Exposing Content-Disposition lets cross-origin browser script read the header
                // and so learn the file name.
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = fileName;
                return result;
                #endregion
            }
            else
            {
                // Builds the same header layout as the data branch, including the 31 date columns,
                // so an empty export has the same columns as a full one.
                string sheetName = "Sheet1";
                NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = hssfworkbook.CreateSheet(sheetName);

                IRow rowHeader = sheet.CreateRow(0);

                rowHeader.CreateCell(0).SetCellValue("ASIN");
                rowHeader.CreateCell(1).SetCellValue("Title");
                rowHeader.CreateCell(2).SetCellValue("MarketPlaceName");
                rowHeader.CreateCell(3).SetCellValue("Rating评分");
                rowHeader.CreateCell(4).SetCellValue("Rating数");
                rowHeader.CreateCell(5).SetCellValue("父ASIN");
                rowHeader.CreateCell(6).SetCellValue("平均分");
                rowHeader.CreateCell(7).SetCellValue("差评数");
                rowHeader.CreateCell(8).SetCellValue("好评数");
                rowHeader.CreateCell(9).SetCellValue("添加人");
                rowHeader.CreateCell(10).SetCellValue("最近采集时间");
                rowHeader.CreateCell(11).SetCellValue("总评论数");
                rowHeader.CreateCell(12).SetCellValue("评论等级");
                for (int i = 30; i >= 0; i--)
                {
                    ICell cell = rowHeader.CreateCell(13 + (30 - i));
                    cell.SetCellValue(DateTime.Now.Date.AddDays(-i).ToString("yyyy-MM-dd"));

                }

                #region 输出Excel
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                hssfworkbook.Write(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                var result = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(ms) };
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = fileName;
                return result;
                #endregion 
            }

        }

        /// <summary>
        /// 评论监控明细
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("AmazonReviewMonitorReportDetails")]
        [HttpPost]
        public IHttpActionResult AmazonReviewMonitorReportDetails(Model.ListingMonitor.Request.ShowAmazonReviewMonitorReport request)
        {
            ReturnResponse<Hashtable> resp = new ReturnResponse<Hashtable>();
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");

            request.CompanyID = currentUser.CompanyID;

            // Loads review records for one ASIN in one marketplace, limited to the caller's
            // company. Both the table and the chart endpoints use this call.
            List<Amazon_ReviewMonitoring> reportData = new ListingMonitorBussiness().GetReviewsDetailsList(request.MarketPlaceName, request.Asin, request.CompanyID);

            List<Dictionary<string, dynamic>> clientChipInRankList = new List<Dictionary<string, dynamic>>();

            // Each dictionary becomes one table row. "key" is its label column, and values1 to
            // values30 are added below as per-day cells.
            Dictionary<string, dynamic> allData = new Dictionary<string, dynamic>();
            allData.Add("key", "总评论");
            Dictionary<string, dynamic> hightData = new Dictionary<string, dynamic>();
            hightData.Add("key", "好评");
            Dictionary<string, dynamic> lowData = new Dictionary<string, dynamic>();
            lowData.Add("key", "差评");


            // Column definitions for the front-end table: a fixed-left label column bound to
            // "key", followed by one column per day.
            List<Hashtable> RankColumns = new List<Hashtable>();
            Hashtable keyColumn = new Hashtable();
            keyColumn.Add("title", "-");
            keyColumn.Add("dataIndex", "key");
            keyColumn.Add("sorter", false);
            keyColumn.Add("width", "68px");
            keyColumn.Add("fixed", "left");
            RankColumns.Add(keyColumn);
            // BeginDate is 31 days ago and EndDate is yesterday, both at midnight, so days is 30.
            // With i from 1 to 30, tempDate runs from 30 days ago to yesterday, and today is left
            // out.
            DateTime BeginDate = DateTime.Now.AddDays(-31).Date;
            DateTime EndDate = DateTime.Now.AddDays(-1).Date;
            int days = EndDate.Subtract(BeginDate).Days;
            for (int i = 1; i <= days; i++)
            {
                DateTime tempDate = DateTime.Now.AddDays(-31).AddDays(i).Date;
                // A record matches a day only when its Date equals that day's midnight exactly.
                // Good means a star not below 4, and bad means a star below 4.
                IEnumerable<Amazon_ReviewMonitoring> goodComments = reportData.Where(s => s.Date == tempDate && !(s.Star < 4));
                IEnumerable<Amazon_ReviewMonitoring> badComments = reportData.Where(s => s.Date == tempDate && s.Star < 4);
                int goodCount = 0;
                int badCount = 0;
                string cell1Value = "0";
                string cell2Value = "0";
                string cell3Value = "0";
                if (goodComments != null && goodComments.Count() > 0)
                {
                    goodCount = goodComments.Count();
                }
                if (badComments != null && badComments.Count() > 0)
                {
                    badCount = badComments.Count();
                }
                int AllCount = goodCount + badCount;
                // Nonzero counts are wrapped in a span with a CSS class, yellow for the total,
                // green for good and blue for bad, while zero stays the plain string "0". For
                // example, 5 good reviews become "<span class='green'>5</span>".
                cell1Value = AllCount > 0 ? "<span class='yellow'>" + AllCount + "</span>" : "0";
                cell2Value = goodCount > 0 ? "<span class='green'>" + goodCount + "</span>" : "0";
                cell3Value = badCount > 0 ? "<span class='blue'>" + badCount + "</span>" : "0";

                // The key "values" + i matches the dataIndex of the column added for the same day,
                // so each cell shows under its date.
                allData.Add("values" + i, cell1Value);
                hightData.Add("values" + i, cell2Value);
                lowData.Add("values" + i, cell3Value);
                string WeekName = "周" + "日一二三四五六".Substring((int)tempDate.DayOfWeek, 1);
                Hashtable weekColumn = new Hashtable();
                // Column titles use MM/dd with no year.
                weekColumn.Add("title", tempDate.ToString("MM/dd"));
                weekColumn.Add("dataIndex", "values" + i);
                weekColumn.Add("sorter", false);
                weekColumn.Add("width", "68px");
                RankColumns.Add(weekColumn);
            }

            // Rows are ordered bad, then good, then total. The chart endpoint uses the same series
            // order.
            clientChipInRankList.Add(lowData);
            clientChipInRankList.Add(hightData);
            clientChipInRankList.Add(allData);

            Hashtable myData2 = new Hashtable();
            myData2.Add("addColumns", RankColumns);

            // The response holds the rows under "List" and the column definitions under
            // OtherData.addColumns.
            Hashtable myData = new Hashtable();
            myData.Add("List", clientChipInRankList);
            myData.Add("OtherData", myData2);
            resp.Data = myData;
            return resp.GetResponse();
        }

        /// <summary>
        /// 评论监控明细-图表数据
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "81001")]
        [Route("AmazonReviewMonitorReportDetailsChart")]
        [HttpPost]
        public IHttpActionResult AmazonReviewMonitorReportDetailsChart(Model.ListingMonitor.Request.ShowAmazonReviewMonitorReport request)
        {
            ReturnResponse<Hashtable> resp = new ReturnResponse<Hashtable>();
            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");
            request.CompanyID = currentUser.CompanyID;

            // Uses the same data source and the same 30-day window as the detail table, so chart
            // points line up with table columns.
            List<Amazon_ReviewMonitoring> reportData = new ListingMonitorBussiness().GetReviewsDetailsList(request.MarketPlaceName,  request.Asin, request.CompanyID);

            Hashtable myData = new Hashtable();
            List<string> tempWeekDay = new List<string>();
            DateTime BeginDate = DateTime.Now.AddDays(-31).Date;
            DateTime EndDate = DateTime.Now.AddDays(-1).Date;
            int days = EndDate.Subtract(BeginDate).Days;
            // Labels are only added inside this branch, so with no records the response has an
            // empty xAxis and no series key.
            if (reportData.Count > 0)
            {
                List<int> GoodList = new List<int>();
                List<int> BadList = new List<int>();
                List<int> AllList = new List<int>();
                // Builds one label and three counts per day, from 30 days ago up to yesterday, so
                // all lists have 30 entries in the same order.
                for (int i = 1; i <= days; i++)
                {
                    DateTime tempDate = DateTime.Now.AddDays(-31).AddDays(i).Date;
                    tempWeekDay.Add(tempDate.ToString("MM/dd"));
                    // Uses the same rules as the table: exact midnight match on Date, with stars
                    // of 4 and up counted as good and below 4 as bad.
                    IEnumerable<Amazon_ReviewMonitoring> goodComments = reportData.Where(s => s.Date == tempDate && !(s.Star < 4));
                    IEnumerable<Amazon_ReviewMonitoring> badComments = reportData.Where(s => s.Date == tempDate && s.Star < 4);
                    int goodCount = 0;
                    int badCount = 0;
                    if (goodComments != null && goodComments.Count() > 0)
                    {
                        goodCount = goodComments.Count();
                    }
                    if (badComments != null && badComments.Count() > 0)
                    {
                        badCount = badComments.Count();
                    }
                    int myAllCount = goodCount + badCount;
                    GoodList.Add(goodCount);
                    BadList.Add(badCount);
                    AllList.Add(myAllCount);
                }

                // Series are ordered bad, good, then total, and each data list is indexed the same
                // as tempWeekDay.
                List<Hashtable> ds = new List<Hashtable>();
                Hashtable data = new Hashtable();
                data.Add("name", "差评");
                data.Add("data", BadList);
                ds.Add(data);

                Hashtable data2 = new Hashtable();
                data2.Add("name", "好评");
                data2.Add("data", GoodList);
                ds.Add(data2);

                Hashtable data3 = new Hashtable();
                data3.Add("name", "总评论");
                data3.Add("data", AllList);
                ds.Add(data3);
                myData.Add("series", ds);
            }

            // xAxis is always present, even as an empty list, while series exists only when there
            // were records.
            myData.Add("xAxis", tempWeekDay);
            resp.Data = myData;
            return resp.GetResponse();
        }

        /// <summary>
        /// 获取所有的亚马逊品类信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAllAmazonCategory(BaseRequest request)
        {
            ReturnResponse<DataListResponse<AmazonCategoryResponse>> resp = new ReturnResponse<DataListResponse<AmazonCategoryResponse>>();

            TokenResponse currentUser = authBussiness.GetTokenResponse(Token());
            if (currentUser == null)
                throw new TokenException("");
            // Categories are loaded for the caller's company only. The request body is not used.
            var data = new ListingMonitorBussiness().GetAllAmazonCategory(currentUser.CompanyID);

            resp.Data= new DataListResponse<AmazonCategoryResponse>();
            // Total is the full list count, since this endpoint does no paging.
            resp.Data.Total=data.Count;
            resp.Data.List = data;

            return resp.GetResponse();
        }
    }
}
