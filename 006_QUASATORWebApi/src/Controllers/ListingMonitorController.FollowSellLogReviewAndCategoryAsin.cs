/*
 * Serves the Amazon monitoring endpoints: follow-sell reminder and alarm-log queries, review
 * category and review list queries, review rating trend charts, and category-ranked ASIN searches,
 * plus Excel exports for three of them. Every action first resolves the caller's token and throws
 * TokenException when it is null, then either stamps the token's CompanyID onto the request or
 * passes it to a business class as an argument. List actions copy List and Total into a
 * DataListResponse wrapped by ReturnResponse. Chart actions build Hashtables of series and x-axis
 * labels, and exports return an xls stream as an attachment. The three date-ranged actions share
 * one normalisation of InputDateFrom and InputDateTo before querying.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
namespace QUASATOR.WebApi.Controllers
{
    ////业务中心-亚马逊监控
    public partial class ListingMonitorController : BaseController
    {
        /// <summary>
        /// 防跟卖、卖家信息监控
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810201")]
        [Route("GetAmazon_PreventFollowSellRemindList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<Amazon_PreventFollowSellRemindResponse>>))]
        public IHttpActionResult GetAmazon_PreventFollowSellRemindList(Amazon_PreventFollowSellRemindRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellRemindResponse>> ReturnResponse = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellRemindResponse>>();
            // The token is resolved before anything else, and a null result aborts with
            // TokenException, so the business query below runs only for a resolved token.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // CompanyID is taken from the token and overwrites whatever the client sent, so the
            // query receives the caller's own company.
            request.CompanyID = tokenResponse.CompanyID;
            // Reads the IsAmzListingLister system parameter through a ControlsHelper built from
            // the token; the returned display member is compared below as the string "1".
            var codeback = new ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");//是否销售岗
            // When the parameter is "1" and the token's IsRegister flag is false, Lister is
            // overwritten with the caller's UserID, so the business query receives that ID as its
            // Lister value; any other parameter value leaves the client's Lister as sent.
            if(codeback == "1"&&!tokenResponse.IsRegister)
            {
                request.Lister = tokenResponse.UserID;
            }
            // The business result already holds the page of rows and the total count; only those
            // two values are copied into the response envelope.
            var result = new Business.ListingMonitor.Amazon_PreventFollowSellListNewBussiness().GetAmazon_PreventFollowSellRemindList(request);
            ReturnResponse.Data = new DataListResponse<Amazon_PreventFollowSellRemindResponse>();
            ReturnResponse.Data.List = result.List;
            ReturnResponse.Data.Total = result.Total;

            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 防跟卖、卖家信息监控报警记录列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810201")]
        [Route("GetAmazon_PreventFollowSellLogList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<Amazon_PreventFollowSellLogNewResponse>>))]
        public IHttpActionResult GetAmazon_PreventFollowSellLogList(Amazon_PreventFollowSellLogNewRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellLogNewResponse>> ReturnResponse = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellLogNewResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            request.CompanyID = tokenResponse.CompanyID;
            // Uses the same company scoping as the reminder list but has no Lister override, so
            // the client's filters reach the business query unchanged apart from CompanyID.
            var result = new Business.ListingMonitor.Amazon_PreventFollowSellListNewBussiness().GetAmazon_PreventFollowSellLogList(request);
            ReturnResponse.Data = new DataListResponse<Amazon_PreventFollowSellLogNewResponse>();
            ReturnResponse.Data.List = result.List;
            ReturnResponse.Data.Total = result.Total;

            return ReturnResponse.GetResponse();
        }
        /// <summary>
        /// 防跟卖、卖家信息监控报警记录详情列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810201")]
        [Route("GetAmazon_PreventFollowSellLogDetailList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>>))]
        public IHttpActionResult GetAmazon_PreventFollowSellLogDetailList(Amazon_PreventFollowSellLogDtlNewRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>> ReturnResponse = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            request.CompanyID = tokenResponse.CompanyID;
            // The detail query gets the same company scoping; the other fields, such as LogID,
            // come from the client as sent.
            var result = new Business.ListingMonitor.Amazon_PreventFollowSellListNewBussiness().GetAmazon_PreventFollowSellLogDetailList(request);
            ReturnResponse.Data = new DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>();
            ReturnResponse.Data.List = result.List;
            ReturnResponse.Data.Total = result.Total;

            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 防跟卖、卖家信息监控报警记录详情导出
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810204")]
        [Route("ExportAmazon_PreventFollowSellLogDetailList")]
        [HttpPost]
        public System.Net.Http.HttpResponseMessage ExportAmazon_PreventFollowSellLogDetailList(Amazon_PreventFollowSellLogDtlNewRequest request)
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            Stream stream = null;
            DateTime now = DateTime.Now;
            request.CompanyID = tokenResponse.CompanyID;
            // The download name embeds the request's LogID: LogID 42 gives
            // Amazon_PreventFollowSellLog_42.xls, and a null LogID leaves the prefix followed
            // directly by .xls.
            string value = "Amazon_PreventFollowSellLog_" + request.LogID + ".xls";
            // Any exception from the query or the workbook build is answered as an error.
            try
            {
                var dataTable = new Business.ListingMonitor.Amazon_PreventFollowSellListNewBussiness().ExportAmazon_PreventFollowSellLogDetailList(request);
                // NPOIHelper turns the exported DataTable into an xls stream with a single sheet
                // named Sheet1.
                stream = NPOIHelper.ExcelStream(dataTable, "Sheet1", true);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
            HttpResponseMessage httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
            httpResponseMessage.Content = new StreamContent(stream);
            httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Access-Control-Expose-Headers lets browser script on another origin read the
            // Content-Disposition header, and with it the file name set on the next line.
            httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            httpResponseMessage.Content.Headers.ContentDisposition.FileName = $"{value}";
            return httpResponseMessage;
        }

        /// <summary>
        /// 获取review评论分类信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetReviewCategory(BaseRequest request)
        {
            ReturnResponse<DataListResponse<ReviewCategory>> ReturnResponse = new ReturnResponse<DataListResponse<ReviewCategory>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // This business object is constructed with the token and returns the whole category
            // list. Total is set to that list's Count, because no paging values are sent.
            var result = new Business.ListingMonitor.ListingMonitorBussiness(tokenResponse).GetReviewCategory();
            ReturnResponse.Data = new DataListResponse<Model.ListingMonitor.Response.ReviewCategory>();
            ReturnResponse.Data.Total = result.Count;
            ReturnResponse.Data.List = result;
            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 查询亚马逊Review评分列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult QueryAmazonReviewList(AmazonReviewListRequest request)
        {
            ReturnResponse<DataListResponse<AmazonReviewListResponse>> ReturnResponse = new ReturnResponse<DataListResponse<AmazonReviewListResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // CompanyID is passed as a separate argument here instead of being written onto the
            // request.
            var dataResponse = new Business.ListingMonitor.ListingMonitorBussiness().QueryAmazonReviewList(request, tokenResponse.CompanyID);

            // The user lookup is a dictionary keyed by user ID. It is fetched once per call for
            // the whole company rather than once per row.
            var dicUsers = new Business.SystemBussiness().GetUserListByCompanyID(tokenResponse.CompanyID);
            if (dataResponse.List != null && dataResponse.List.Count > 0)
            {
                foreach (var item in dataResponse.List)
                {
                    // Replaces each row's InputUserID with the mapped value when the ID is a key
                    // in the lookup. Unknown IDs stay unchanged, so the column can hold a mix of
                    // mapped values and raw IDs.
                    item.InputUserID = dicUsers.ContainsKey(item.InputUserID) ? dicUsers[item.InputUserID] : item.InputUserID;
                }
            }


            ReturnResponse.Data = new DataListResponse<AmazonReviewListResponse>();
            ReturnResponse.Data.Total = dataResponse.Total;
            ReturnResponse.Data.List = dataResponse.List;
            return ReturnResponse.GetResponse();

        }
        /// <summary>
        /// 导出亚马逊Review评分列表,最多导出30天数据
        /// </summary>
        /// <param name="request"></param>
        [HttpPost]
        public HttpResponseMessage ExportAmazonReviewList(AmazonReviewListRequest request)
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The workbook is written into this in-memory stream, which then becomes the response
            // body.
            MemoryStream stream = new MemoryStream();

            // The timestamp goes down to milliseconds, so downloads made in different milliseconds
            // get different names. The same string plus .xls becomes the download file name.
            string sheetName = "AmazonReviewList/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string starttime = request.InputDateFrom;//趋势图开始时间
            string endtime = request.InputDateTo;//趋势图结束时间
            ///如果不存在开始时间,则默认商品的最近30天;如果不结束时间,则默认是当天
            var isvalidate = DateTime.TryParse(starttime, out DateTime tempstarttime);
            if (!isvalidate)
            {
                tempstarttime = DateTime.Now.AddDays(-30);
            }
            var issecondvalidate = DateTime.TryParse(endtime, out DateTime tempendtime);
            if (!issecondvalidate)
            {
                tempendtime = DateTime.Now;
            }
            // TimeSpan.Days counts whole days and truncates, so a span of 30 days and a few hours
            // passes unchanged. A 45-day span moves the start to the end minus 30 days and keeps
            // the end.
            if (tempendtime.Subtract(tempstarttime).Days > 30)  ///开始时间与结束时间最多为30天
            {
                tempstarttime = tempendtime.AddDays(-30);
            }

            if (tempstarttime > tempendtime)///开始时间与结束时间兼容
            {
                // Swaps the two bounds so that later steps can rely on the start not being after
                // the end.
                DateTime dymetime = new DateTime();
                dymetime = tempstarttime;
                tempstarttime = tempendtime;
                tempendtime = dymetime;
            }
            // The request is rewritten with date-only strings, so the business queries receive
            // whole days with no time part.
            request.InputDateFrom = tempstarttime.ToString("yyyy-MM-dd");
            request.InputDateTo = tempendtime.ToString("yyyy-MM-dd");
            // The main table supplies the per-product columns read below by name. The detail table
            // supplies the daily counts, which are looked up per ASIN, day and marketplace.
            var dataResponse = new Business.ListingMonitor.ListingMonitorBussiness().ExportAmazonReviewTrend(request, tokenResponse.CompanyID);//主表
            var dataSecondResponse = new Business.ListingMonitor.ListingMonitorBussiness().ExportAmazonReviewTrendDetail(request, tokenResponse.CompanyID); //从表,有多少天就有多少行
            // Comparing the .Date values ignores the time of day, and both ends are included. A
            // 30-day range gives days = 30, and so 31 date columns with indexes 0 through 30.
            var days = tempendtime.Date.Subtract(tempstarttime.Date).Days;//开始日期与结束日期相差的天数   
            int rowSort = 1;///从第1行开始
            // HSSFWorkbook writes the legacy .xls format, which matches the
            // application/vnd.ms-excel content type and the .xls file name.
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            //初始化第0行
            IRow rowheader = sheet.CreateRow(0);
            // Columns 0 to 11 hold product fields and column 12 names each row's metric. Date
            // columns start at index 13.
            rowheader.CreateCell(0).SetCellValue("ASIN");
            rowheader.CreateCell(1).SetCellValue("分类");
            rowheader.CreateCell(2).SetCellValue("Title");
            rowheader.CreateCell(3).SetCellValue("MarketPlaceName");
            rowheader.CreateCell(4).SetCellValue("父ASIN");
            rowheader.CreateCell(5).SetCellValue("平均分");
            rowheader.CreateCell(6).SetCellValue("差评数");
            rowheader.CreateCell(7).SetCellValue("好评数");
            rowheader.CreateCell(8).SetCellValue("添加人");
            rowheader.CreateCell(9).SetCellValue("最近采集时间");
            rowheader.CreateCell(10).SetCellValue("总评论数");
            rowheader.CreateCell(11).SetCellValue("当前评分");
            rowheader.CreateCell(12).SetCellValue("评论等级/Rating百分比");
            for (int j = 0; j <= days; j++)
            {
                // Each date header is the start date plus j days, so header cell 13 + j names the
                // same day that body cell 13 + j is looked up for.
                rowheader.CreateCell(13 + j).SetCellValue(tempstarttime.AddDays(j).ToString("yyyy-MM-dd"));
            }

            //开始先遍历主表
            foreach (DataRow item in dataResponse.Rows)
            {
                string asin = item["ASIN"].ToString();
                string marketplace = item["MarketPlaceName"].ToString();
                // The two arrays are paired by index: row label markettypename[i] shows the values
                // from detail column markettype[i], e.g. i = 2 labels values from column Ratings.
                // Both have eight entries, matching the loop bound and the merge offset of 8
                // below.
                string[] markettypename = new string[] { "好评", "差评", "Ratings数", "5 Star", "4 Star", "3 Star", "2 Star", "1 Star" };//8个市场类别
                string[] markettype = new string[] { "GoodNumTotal", "PoorNumTotal", "Ratings", "Star5", "Star4", "Star3", "Star2", "Star1" };//8个市场类别
                // Each main row expands into eight sheet rows, one per metric. The product columns
                // are repeated on every one of them so that they can be merged afterwards.
                for (int i = 0; i < 8; i++)
                {
                    // 初始化当前行
                    IRow rowbody = sheet.CreateRow(rowSort);
                    rowbody.CreateCell(0).SetCellValue(asin);
                    rowbody.CreateCell(1).SetCellValue(item["分类"].ToString());
                    rowbody.CreateCell(2).SetCellValue(item["Title"].ToString());
                    rowbody.CreateCell(3).SetCellValue(marketplace);
                    rowbody.CreateCell(4).SetCellValue(item["父ASIN"].ToString());
                    rowbody.CreateCell(5).SetCellValue(DataConvert.ToDouble(item["平均分"]));
                    rowbody.CreateCell(6).SetCellValue(DataConvert.ToDouble(item["差评数"]));
                    rowbody.CreateCell(7).SetCellValue(DataConvert.ToDouble(item["好评数"]));
                    rowbody.CreateCell(8).SetCellValue(item["添加人"].ToString());
                    rowbody.CreateCell(9).SetCellValue(item["最近采集时间"].ToString());
                    rowbody.CreateCell(10).SetCellValue(DataConvert.ToDouble(item["总评论数"]));
                    rowbody.CreateCell(11).SetCellValue(DataConvert.ToDouble(item["当前评分"]));
                    rowbody.CreateCell(12).SetCellValue(markettypename[i]);
                    //初始化行内数据
                    for (int j = 0; j <= days; j++)
                    {
                        string daytime = tempstarttime.AddDays(j).ToString("yyyy-MM-dd");
                        // Filters the detail table on ASIN, the yyyy-MM-dd day string and the
                        // marketplace, with the values written inside quotes in a DataTable filter
                        // expression.
                        var thedaydata = dataSecondResponse.Select($" ASIN = '{asin}' AND  InputDate = '{daytime}' AND  MarketPlaceName = '{marketplace}'");
                        if (thedaydata != null && thedaydata.Length > 0)
                        {
                            // Only the first matching detail row is used, even if several rows
                            // match the same day.
                            var row = thedaydata[0];
                            // The (int) cast unboxes the cell, so the detail column must hold
                            // Int32 values. Days with no matching detail row get 0 rather than a
                            // blank cell.
                            rowbody.CreateCell(13 + j).SetCellValue((int)row[markettype[i]]);
                        }
                        else
                        {
                            rowbody.CreateCell(13 + j).SetCellValue(0);
                        }
                    }
                    // rowSort advances once per metric row, so after a product it points just past
                    // that product's eight rows.
                    rowSort++;
                }
                ///行内合并单元格
                for (int i = 0; i < 12; i++)
                {
                    // Merges columns 0 to 11 vertically over the product's eight rows. For the
                    // first product rowSort is 9 here, so the range covers rows 1 to 8. Column 12
                    // and the date columns stay unmerged because their values differ per row.
                    CellRangeAddress range1 = new CellRangeAddress(rowSort - 8, rowSort - 1, i, i);
                    sheet.AddMergedRegion(range1);
                }
            }
            workbook.Write(stream);
            // Write leaves the stream positioned at its end. Rewinding to 0 is needed, or
            // StreamContent would start reading at the end and send an empty body.
            stream.Seek(0, SeekOrigin.Begin);
            if (stream == null)
            {
                return new HttpResponseMessage(HttpStatusCode.NoContent);
            }
            var httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
            httpResponseMessage.Content = new StreamContent(stream);
            httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            // The download name is the timestamped sheetName with .xls appended.
            httpResponseMessage.Content.Headers.ContentDisposition.FileName = $"{sheetName}" + ".xls";
            return httpResponseMessage;

        }

        /// <summary>
        /// 获取Review评分趋势
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetReviewRatingDetails(GetReviewRatingDetailsRequest request)
        {
            ReturnResponse<Hashtable> ReturnResponse = new ReturnResponse<Hashtable>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // ASIN and MarketPlaceName are both required. A missing one returns MessageCode 2001
            // with a message instead of throwing, and nothing is queried.
            if (StringHelper.IsNull(request.ASIN))
            {
                ReturnResponse.MessageCode = 2001;
                ReturnResponse.MessageContent = "ASIN不能为空!请确认!";
                return ReturnResponse.GetResponse();
            }
            if (StringHelper.IsNull(request.MarketPlaceName))
            {
                ReturnResponse.MessageCode = 2001;
                ReturnResponse.MessageContent = "市场不能为空!请确认!";
                return ReturnResponse.GetResponse();
            }
            string starttime = request.InputDateFrom;//趋势图开始时间
            string endtime = request.InputDateTo;//趋势图结束时间
            ///如果不存在开始时间,则默认商品的最近30天;如果不结束时间,则默认是当天
            var isvalidate = DateTime.TryParse(starttime, out DateTime tempstarttime);
            if (!isvalidate)
            {
                tempstarttime = DateTime.Now.AddDays(-30);
            }
            var issecondvalidate = DateTime.TryParse(endtime, out DateTime tempendtime);
            if (!issecondvalidate)
            {
                tempendtime = DateTime.Now;
            }
            // This is the same normalisation as the review export: default to the last 30 days,
            // cut longer spans to 30 days ending at the end bound, then put the bounds in order.
            if (tempendtime.Subtract(tempstarttime).Days > 30)  ///开始时间与结束时间最多为30天
            {
                tempstarttime = tempendtime.AddDays(-30);
            }

            if (tempstarttime > tempendtime)///开始时间与结束时间兼容
            {
                DateTime dymetime = new DateTime();
                dymetime = tempstarttime;
                tempstarttime = tempendtime;
                tempendtime = dymetime;
            }
            request.InputDateFrom = tempstarttime.ToString("yyyy-MM-dd");
            request.InputDateTo = tempendtime.ToString("yyyy-MM-dd");
            // The query takes the rewritten date-only bounds, and its rows are matched below on
            // their InputDate column.
            var dataResponse = new Business.ListingMonitor.ListingMonitorBussiness().GetReviewRatingDetails(request, tokenResponse.CompanyID);
            Hashtable response = new Hashtable();
            List<int> ratingList = new List<int>();
            List<string> DayList = new List<string>();
            // When no rows come back, both lists stay empty, so the chart gets an empty series and
            // an empty x-axis rather than a row of zeros.
            if (dataResponse != null && dataResponse.Rows.Count > 0)//如果查询到的结果不为空,赋值相应的评论数量
            {
                // The point count is the full span truncated to whole days, plus one. The default
                // range of now minus 30 days to now gives 31 points.
                for (int i = 0; i <= tempendtime.Subtract(tempstarttime).Days; i++)
                {
                    DateTime newtime = tempstarttime.AddDays(i);
                    // newtime.Date is interpolated into the filter text in its default string
                    // form. Only the first matching row's Ratings value is used, and it is parsed
                    // with int.Parse.
                    var dr = dataResponse.Select($" InputDate = '{newtime.Date}'");
                    if (dr != null && dr.Length > 0)
                    {
                        ratingList.Add(int.Parse(dr[0]["Ratings"].ToString()));
                    }
                    else
                    {
                        ratingList.Add(0);
                    }
                    // One MM-dd label is added per point, so the x-axis and the data list always
                    // have the same length.
                    DayList.Add(newtime.ToString("MM-dd"));
                }
            }
            Hashtable Ratingitem = new Hashtable();
            // The chart payload is a series list of name and data pairs plus xAxis and Title keys,
            // all built as Hashtables. Here it holds a single Ratings series.
            Ratingitem.Add("data", ratingList);
            Ratingitem.Add("name", "Ratings");
            List<Hashtable> itemlist = new List<Hashtable>() { Ratingitem };
            response.Add("series", itemlist);
            response.Add("xAxis", DayList);
            response.Add("Title", "Ratings趋势");
            ReturnResponse.Data = response;
            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 获取Review各评分趋势
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetReviewStarDetails(GetReviewRatingDetailsRequest request)
        {
            ReturnResponse<Hashtable> ReturnResponse = new ReturnResponse<Hashtable>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            if (StringHelper.IsNull(request.ASIN))
            {
                ReturnResponse.MessageCode = 2001;
                ReturnResponse.MessageContent = "ASIN不能为空!请确认!";
                return ReturnResponse.GetResponse();
            }
            if (StringHelper.IsNull(request.MarketPlaceName))
            {
                ReturnResponse.MessageCode = 2001;
                ReturnResponse.MessageContent = "市场不能为空!请确认!";
                return ReturnResponse.GetResponse();
            }
            string starttime = request.InputDateFrom;//趋势图开始时间
            string endtime = request.InputDateTo;//趋势图结束时间
            ///如果不存在开始时间,则默认商品的最近30天;如果不结束时间,则默认是当天
            var isvalidate = DateTime.TryParse(starttime, out DateTime tempstarttime);
            if (!isvalidate)
            {
                tempstarttime = DateTime.Now.AddDays(-30);
            }
            var issecondvalidate = DateTime.TryParse(endtime, out DateTime tempendtime);
            if (!issecondvalidate)
            {
                tempendtime = DateTime.Now;
            }
            if (tempendtime.Subtract(tempstarttime).Days > 30)  ///开始时间与结束时间最多为30天
            {
                tempstarttime = tempendtime.AddDays(-30);
            }
            if (tempstarttime > tempendtime)///开始时间与结束时间兼容
            {
                DateTime dymetime = new DateTime();
                dymetime = tempstarttime;
                tempstarttime = tempendtime;
                tempendtime = dymetime;
            }
            request.InputDateFrom = tempstarttime.ToString("yyyy-MM-dd");
            request.InputDateTo = tempendtime.ToString("yyyy-MM-dd");
            // Star counts are matched below on a column named Date, unlike the Ratings trend,
            // which matches on InputDate.
            var dataResponse = new Business.ListingMonitor.ListingMonitorBussiness().GetReviewStarDetails(request, tokenResponse.CompanyID);
            Hashtable response = new Hashtable();
            List<int> star1List = new List<int>();
            List<int> star2List = new List<int>();
            List<int> star3List = new List<int>();
            List<int> star4List = new List<int>();
            List<int> star5List = new List<int>();
            List<string> DayList = new List<string>();
            // Five parallel lists are filled in step with one value per day each, so all five
            // series and the x-axis end up the same length; with no rows all stay empty.
            if (dataResponse != null && dataResponse.Rows.Count > 0)//如果查询到的结果不为空,赋值相应的评论数量
            {
                for (int i = 0; i <= tempendtime.Subtract(tempstarttime).Days; i++)
                {
                    DateTime newtime = tempstarttime.AddDays(i);
                    var dr = dataResponse.Select($" Date = '{newtime.Date}'");
                    if (dr != null && dr.Length > 0)
                    {
                        // Each star column of the first matching row is parsed with int.Parse into
                        // its own series.
                        star1List.Add(int.Parse(dr[0]["Star1"].ToString()));
                        star2List.Add(int.Parse(dr[0]["Star2"].ToString()));
                        star3List.Add(int.Parse(dr[0]["Star3"].ToString()));
                        star4List.Add(int.Parse(dr[0]["Star4"].ToString()));
                        star5List.Add(int.Parse(dr[0]["Star5"].ToString()));
                    }
                    else
                    {
                        // A day without a row adds 0 to all five series, which keeps them aligned
                        // with DayList.
                        star1List.Add(0);
                        star2List.Add(0);
                        star3List.Add(0);
                        star4List.Add(0);
                        star5List.Add(0);
                    }
                    DayList.Add(newtime.ToString("MM-dd"));
                }
            }
            Hashtable Star1item = new Hashtable();
            Star1item.Add("name", "1星");
            Star1item.Add("data", star1List);

            Hashtable Star2item = new Hashtable();
            Star2item.Add("name", "2星");
            Star2item.Add("data", star2List);

            Hashtable Star3item = new Hashtable();
            Star3item.Add("name", "3星");
            Star3item.Add("data", star3List);

            Hashtable Star4item = new Hashtable();
            Star4item.Add("name", "4星");
            Star4item.Add("data", star4List);

            Hashtable Star5item = new Hashtable();
            Star5item.Add("name", "5星");
            Star5item.Add("data", star5List);

            // The series run from 1 star to 5 stars, and that is the order the chart receives them
            // in.
            List<Hashtable> itemlist = new List<Hashtable>() { Star1item, Star2item, Star3item, Star4item, Star5item };
            response.Add("series", itemlist);
            response.Add("xAxis", DayList);
            response.Add("Title", "Star趋势");
            ReturnResponse.Data = response;
            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 搜索分类监控ASIN列表 1000
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810701")]
        [Route("SearchCategoryMonitoringASINList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<SearchCategoryMonitoringASINListResponse>>))]
        public IHttpActionResult SearchCategoryMonitoringASINList(SearchCategoryMonitoringASINListRequest request)
        {
            ReturnResponse<DataListResponse<SearchCategoryMonitoringASINListResponse>> ReturnResponse = new ReturnResponse<DataListResponse<SearchCategoryMonitoringASINListResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Company scoping comes from the token. Paging fields come from the client here,
            // unlike in the export, which overrides them.
            request.CompanyID = tokenResponse.CompanyID;
            var result = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().SearchCategoryMonitoringASINList(request);
            ReturnResponse.Data = new DataListResponse<SearchCategoryMonitoringASINListResponse>();
            ReturnResponse.Data.List = result.List;
            ReturnResponse.Data.Total = result.Total;

            return ReturnResponse.GetResponse();
        }

        /// <summary>
        /// 导出分类ASIN列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "810704")]
        [Route("ExportCategoryMonitoringASINList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<SearchCategoryMonitoringASINListResponse>>))]
        public System.Net.Http.HttpResponseMessage ExportCategoryMonitoringASINList(SearchCategoryMonitoringASINListRequest request)
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            request.CompanyID = tokenResponse.CompanyID;
            // The export always asks for page 1 with a page size of 10000, ignoring the client's
            // paging values.
            request.PageSize = 10000;
            request.PageNum = 1;
            DataListResponse<SearchCategoryMonitoringASINListResponse> response = new Business.ListingMonitor.Amazon_CategoryMonitoringBussiness().SearchCategoryMonitoringASINList(request);
            Stream stream = null;
            System.Data.DataTable data = new System.Data.DataTable();
            // The removals and renames below address columns by name. DataColumnCollection.Remove
            // throws when a name is missing, and a missing name in the indexer lookups yields
            // null.
            data = response.List.ToDataTable();

            // Columns are trimmed and reshaped only when there are rows. An empty table goes to
            // the workbook with its columns unchanged.
            if (data != null && data.Rows.Count > 0)
            {
                data.Columns.Remove("PRecordID");
                data.Columns.Remove("PID");
                data.Columns.Remove("ImageUrl");
                data.Columns.Remove("URL");
                data.Columns.Remove("InputDate");
                data.Columns.Remove("IsValid");
                data.Columns.Remove("UpdateUserID");
                data.Columns.Remove("UpdateTime");
                data.Columns.Remove("InputUserID");
                data.Columns.Remove("ErrorMessage");
                data.Columns.Remove("ErrorDateTime");
                data.Columns.Remove("CompanyID");
                data.Columns.Remove("GatherUrl");
                // ChangeTrend is added as a text column and filled for each row by comparing
                // Ranking2 with Ranking.
                data.Columns.Add("ChangeTrend");
                foreach (System.Data.DataRow item in data.Rows)
                {
                    // A null or empty Ranking2 gives the first-collection text. Otherwise both
                    // ranks are converted with Convert.ToInt32.
                    if (item["Ranking2"] != null && !string.IsNullOrEmpty(item["Ranking2"].ToString()))
                    {
                        var value = Convert.ToInt32(item["Ranking2"]);
                        var value2 = Convert.ToInt32(item["Ranking"]);

                        // value is Ranking2 and value2 is Ranking. Ranking2 5 with Ranking 8 gives
                        // 下降 3 位. Ranking2 8 with Ranking 5 gives (5 - 8) * -1 = 3, shown as 上升 3
                        // 位. Equal values give 未变化.
                        if (value == value2)
                        {
                            item["ChangeTrend"] = "未变化";
                        }
                        else if (value < value2)
                        {
                            item["ChangeTrend"] = string.Format("下降 {0} 位", value2 - value);
                        }
                        else
                        {
                            item["ChangeTrend"] = string.Format("上升 {0} 位", (value2 - value) * -1);
                        }
                    }
                    else
                    {
                        item["ChangeTrend"] = "首次采集,暂无数据";
                    }
                }
                // Fixes the first ten columns in display order. Any remaining columns follow them
                // in their existing relative order.
                data.Columns["ASIN"].SetOrdinal(0);
                data.Columns["Title"].SetOrdinal(1);
                data.Columns["CategoryName"].SetOrdinal(2);
                data.Columns["MarketPlaceName"].SetOrdinal(3);
                data.Columns["Price"].SetOrdinal(4);
                data.Columns["Ranking"].SetOrdinal(5);
                data.Columns["Ratings"].SetOrdinal(6);
                data.Columns["ShowStar"].SetOrdinal(7);
                data.Columns["InputDateTime"].SetOrdinal(8);
                data.Columns["ChangeTrend"].SetOrdinal(9);


                // Renaming comes after the reordering and after the trend loop, because both of
                // those address columns by their original names. ASIN, Title and MarketPlaceName
                // keep their names.
                data.Columns["CategoryName"].ColumnName = "品类";
                data.Columns["Price"].ColumnName = "价格";
                data.Columns["Ranking"].ColumnName = "排名";
                data.Columns["Ratings"].ColumnName = "总评论数";
                data.Columns["ShowStar"].ColumnName = "当前评分";
                data.Columns["InputDateTime"].ColumnName = "同步时间";
                data.Columns["ChangeTrend"].ColumnName = "变化趋势";
                // Ranking2 is dropped only now, because the trend loop above reads it.
                data.Columns.Remove("Ranking2");
            }
            try
            {
                // Any failure while building the stream is answered with status 500 and the
                // exception message.
                stream = NPOIHelper.ExcelStream(data, "Sheet1", true);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }

            // The file name joins the prefix, a timestamp with dashes and underscores, an
            // underscore, a compact yyyyMMddHHmmss timestamp and the current second, each taken
            // from its own DateTime.Now call.
            string sheetname = "Amazon_CategoryMonitoring" + DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + DateTime.Now.Second.ToString() + ".xls";
            var httpResponseMessage = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.OK);
            httpResponseMessage.Content = new StreamContent(stream);
            httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            httpResponseMessage.Content.Headers.ContentDisposition.FileName = $"{sheetname}";
            return httpResponseMessage;
        }

    }
}
