/*
 * Handles two spreadsheet uploads and two paged follow-sell queries. The first upload stores
 * quantity-tier prices; the second stores minimum and maximum price limits. The template endpoints
 * load an .xls file from the site's Listing\Template folder, add a SellerID sheet listing the
 * caller's shops, save a copy under a dated log folder and stream that copy back as an attachment.
 * The min/max import turns each uploaded file into a DataTable and checks every row. Only if no
 * row fails does it pass the accepted rows to ImportMinMaxPriceInfo, which writes per-seller
 * header records, bulk-inserts the rows under one RecordID, copies the limits onto Amazon_Listing
 * and logs each row. Every public endpoint resolves the caller's token first and throws
 * TokenException when that gives null; the query endpoints then build a parameter dictionary whose
 * sort clause passes through QuoteSortField and NormalizeSortType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Http;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Net.Http;
using System.Net;
using System.Net.Http.Headers;
using System.IO;
using System.Data;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        #region 批量更新商品企业价格 BusinessPriceUpload

        /// <summary>
        /// Stores a batch of quantity-tier price rows under one RecordID and logs them. The order
        /// matters. One Amazon_ChangePriceTaskGenerated header per SellerID is saved first, then
        /// dtData is bulk-inserted into Amazon_ChangePriceTask. The SQL log script then reads those
        /// task rows back by RecordID, so it runs only when the insert reports success. Only rows
        /// whose RecordID equals PRecordID get log entries. An empty table does nothing at all.
        /// </summary>
        private void ImportBusinessPriceInfo(TokenResponse tokenResponse, string UserID, string PRecordID, DataTable dtData)
        {
            if (dtData.Rows.Count > 0) //生成表头记录
            {
                // Counts rows per SellerID, and each count becomes a header's TotalCount. For
                // example, rows for S1, S1 and S2 give {S1, 2} and {S2, 1}. Field<string> expects
                // the column to hold strings or DBNull; rows with a null SellerID form one group
                // of their own.
                var allAmazonMKT = dtData.AsEnumerable().GroupBy(p => new { SellerID = p.Field<string>("SellerID") }).Select(m =>
                   new
                   {
                       SellerID = m.Key.SellerID,
                       Count = m.Count(),
                   });
                foreach (var amazonmkt in allAmazonMKT)
                {
                    // Each header shares PRecordID with the detail rows and starts as Unsubmit.
                    // Headers are saved one call at a time before the bulk insert, so they are
                    // already stored even if that insert later returns false.
                    var model = new Amazon_ChangePriceTaskGenerated();
                    model.SellerID = amazonmkt.SellerID;
                    model.GenerateUserID = UserID;
                    model.GenerateTime = DateTime.Now;
                    model.TotalCount = amazonmkt.Count;
                    model.RecordID = PRecordID;
                    model.Status = "Unsubmit";
                    new ListingBussiness(tokenResponse).AddAmazonChangePriceTaskGenerated(model);
                }
                // Inserts the whole table into Amazon_ChangePriceTask over the connection string
                // decrypted from the token. The log script below finds its rows only if these rows
                // exist.
                bool result = UserDbHelperSQL.ExecuteTransactionScopeInsert(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), dtData, "Amazon_ChangePriceTask", 500);
                if (result)
                {
                    System.Text.StringBuilder OperationLog = new System.Text.StringBuilder();
                    // Cursor script over this batch's task rows. It writes one SystemLog row per
                    // task row under module '3015'. The description holds SellerID and sku plus
                    // only those tier fields that are not null. The format arguments are: {0} is
                    // PRecordID, {1} the user ID and {2} the client address. The last two have
                    // single quotes doubled so they stay inside their SQL literals.
                    OperationLog.Append(string.Format(@"

    declare @SellerID varchar(50),@sku varchar(50),@quantityPriceType varchar(50),@minquantity1 int, @quantityPrice1 decimal(18,2),@minquantity2 int, @quantityPrice2 decimal(18,2),@minquantity3 int, @quantityPrice3 decimal(18,2)
,@minquantity4 int, @quantityPrice4 decimal(18,2),@minquantity5 int, @quantityPrice5 decimal(18,2),@Description varchar(1000)
	set @Description=''
	DECLARE C1 CURSOR FOR
	select a.SellerID,a.sku,a.quantityPriceType,a.minquantity1,a.quantityPrice1,a.minquantity2,a.quantityPrice2,a.minquantity3,a.quantityPrice3,a.minquantity4,a.quantityPrice4,a.minquantity5,a.quantityPrice5
    from Amazon_ChangePriceTask a 
    where a.RecordID = '{0}'
	OPEN C1
	FETCH NEXT FROM C1 INTO @SellerID,@sku,@quantityPriceType,@minquantity1,@quantityPrice1,@minquantity2,@quantityPrice2,@minquantity3,@quantityPrice3,@minquantity4,@quantityPrice4,@minquantity5,@quantityPrice5

	WHILE @@FETCH_STATUS = 0
	BEGIN
	 set @Description='SellerID:'+@SellerID+',sku:'+@sku
	 if(@quantityPriceType!='' and @quantityPriceType is not null) begin  set @Description=@Description+',quantityPriceType:'+@quantityPriceType+' ' end
     if(@minquantity1 is not null)begin set @Description=@Description+',minquantity1:'+convert(varchar(50),@minquantity1)+' ' end
     if(@quantityPrice1 is not null)begin set @Description=@Description+',quantityPrice1:'+convert(varchar(50),@quantityPrice1)+' ' end
     if(@minquantity2 is not null)begin set @Description=@Description+',minquantity2:'+convert(varchar(50),@minquantity2)+' ' end
     if(@quantityPrice2 is not null)begin set @Description=@Description+',quantityPrice2:'+convert(varchar(50),@quantityPrice2)+' ' end
     if(@minquantity3 is not null)begin set @Description=@Description+',minquantity3:'+convert(varchar(50),@minquantity3)+' ' end
     if(@quantityPrice3 is not null)begin set @Description=@Description+',quantityPrice3:'+convert(varchar(50),@quantityPrice3)+' ' end
     if(@minquantity4 is not null)begin set @Description=@Description+',minquantity4:'+convert(varchar(50),@minquantity4)+' ' end
     if(@quantityPrice4 is not null)begin set @Description=@Description+',quantityPrice4:'+convert(varchar(50),@quantityPrice4)+' ' end
     if(@minquantity5 is not null)begin set @Description=@Description+',minquantity5:'+convert(varchar(50),@minquantity5)+' ' end
     if(@quantityPrice5 is not null)begin set @Description=@Description+',quantityPrice5:'+convert(varchar(50),@quantityPrice5)+' ' end

     set @Description=@Description+'\n'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
select @OperationLog = '用户 {1}在amazon批量更新下批量导入更新商品企业价 '+@Description 

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), '{1}', '{2}', '3015', @OperationLog)

	  FETCH NEXT FROM C1 INTO  @SellerID,@sku,@quantityPriceType,@minquantity1,@quantityPrice1,@minquantity2,@quantityPrice2,@minquantity3,@quantityPrice3,@minquantity4,@quantityPrice4,@minquantity5,@quantityPrice5

	END
	CLOSE C1
DEALLOCATE C1




",
                            PRecordID, (UserID ?? "").Replace("'", "''"), (System.Web.HttpContext.Current.Request.UserHostAddress ?? "").Replace("'", "''")));
                    // Runs the whole script in one ExecuteSql call; it writes log rows only and
                    // changes no price data.
                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), OperationLog.ToString());
                }
            }
        }


         
        /// <summary>
        /// 批量更新商品企业价格，获取临时文档模版
        /// </summary>
        /// <returns></returns>
        [Route("getBusinessPriceUploadTemplate")]
        [HttpPost]
        public HttpResponseMessage getBusinessPriceUploadTemplate()
        {
            // A null token state means the request is not authenticated; the exception carries an
            // empty message.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // The path ends in .xls, so the check below takes the HSSF (binary .xls) branch. Only
            // a file name containing .xlsx after the first character would switch to XSSF.
            string filePath = System.Web.HttpContext.Current.Server.MapPath("~/") + "\\Listing\\Template\\BusinessPriceUpload.xls";
            NPOI.SS.UserModel.IWorkbook wk = null;
            using (FileStream fs = System.IO.File.OpenRead(filePath))
            {
                //根据文件流创建excel数据结构,NPOI的工厂类WorkbookFactory会自动识别excel版本，创建出不同的excel数据结构
                if (filePath.IndexOf(".xlsx") > 0)
                    wk = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                else
                    wk = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            }


            //创建参考数据表
            var result = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            // Writes the sellers returned by GetAllSellerID for this user and registration flag
            // into a new sheet named SellerID. The 店铺 column of Sheet1 is then linked to the whole
            // of column A of that sheet ($A:$A).
            var allSellerID = ExtendMethod.ToDataTable(result);
            wk = Common.Excel.NPOIHelper.DataTableToSheet(wk, "SellerID", allSellerID);
            wk = Common.Excel.NPOIHelper.AddFormula(wk, "Sheet1", "店铺", "SellerID!$A:$A", "SellerID");
            // The name carries CompanyID, so callers from one company on the same day write to the
            // same file. FileMode.Create below overwrites it each time.
            string excelName = "BusinessPriceUpload_" + tokenResponse.CompanyID + ".xls";

            //文件路径
            string path = $@"log\{System.DateTime.Now.ToString("yyyy-MM-dd")}\{ModuNameTypeEnum.Listing}\{tokenResponse.CompanyID}\";
            string fileFullPath = System.Web.HttpContext.Current.Server.MapPath("~/") + path + excelName;//完整路径
            // Creates the dated folder on first use; CreateDirectory also builds any missing
            // parent folders.
            if (!Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("~/") + path))
            {
                Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("~/") + path);
            }
            using (var fileStream = new FileStream(fileFullPath, FileMode.Create, FileAccess.ReadWrite))
            {
                wk.Write(fileStream);
            }

            // Serves the saved copy rather than the in-memory workbook.
            // Access-Control-Expose-Headers lets cross-origin browser script read
            // Content-Disposition and so learn the file name.
            var stream = FileHelper.FileToStream(fileFullPath);
            var result2 = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(stream) };
            result2.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result2.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result2.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result2.Content.Headers.ContentDisposition.FileName = excelName;
            return result2;
        }
        #endregion


        #region 批量更新价格上下限 MinPriceMaxPrice

        /// <summary>
        /// 导入批量更新价格上下限临时数据
        /// </summary>
        /// <returns></returns>
        [Route("ImportAmazonListingMinMaxPrice")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingMinMaxPrice()
        {
            // One response object is shared by every uploaded file. With several files, the last
            // one that sets a code or data decides what the client receives; with no files it is
            // returned unchanged.
            var response = new ReturnResponse<DataListResponse<FailureListfoMinMaxPriceResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new QUASATOR.Common.Method.TokenException("");
            }

            // Only multipart form posts are accepted; any other content type gets 415 Unsupported
            // Media Type.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            string SellerID = System.Web.HttpContext.Current.Request.Params["SellerID"] != null ?
            System.Web.HttpContext.Current.Request.Params["SellerID"] : "";

            System.Web.HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                for (int i = 0; i < files.Count; i++)
                {

                    System.Web.HttpPostedFile file = files[i];
                    //多文件上传
                    System.IO.Stream stream = file.InputStream;
                    // Reads each upload fully into memory before parsing it into a DataTable.
                    var bytes =FileHelper.StreamToBytes(stream);

                    DataTable dtData = Common.Excel.NPOIHelper.ExcelToDataTable2(bytes);
                    // The header must contain SellerID, SKU, MinPrice and MaxPrice, and column
                    // names are matched case-insensitively. A file missing any of them gets code
                    // 4002 with a request to download the latest template, and none of its rows
                    // are processed.
                    if (!dtData.Columns.Contains("SellerID") || !dtData.Columns.Contains("SKU") || !dtData.Columns.Contains("MinPrice") || !dtData.Columns.Contains("MaxPrice"))
                    {
                        response.MessageCode = 4002;
                        response.MessageContent = "请下载最新模板";
                    }
                    else
                    {
                        // A sheet with a header but no rows leaves the response untouched.
                        if (dtData.Rows.Count > 0)
                        {

                            string UserID = tokenResponse.UserID;

                            // One GUID per file tags every accepted row of this upload;
                            // ImportMinMaxPriceInfo uses it to find those rows again.
                            string PRecordID = Guid.NewGuid().ToString();
                            // Staging table laid out for Amazon_ChangePriceTask, with
                            // decimal-typed MinPrice and MaxPrice and a DataType that marks the
                            // rows as MinMaxPrice.
                            DataTable dt = new DataTable();
                            dt.Columns.Add(new DataColumn("SellerID", typeof(string)));
                            dt.Columns.Add(new DataColumn("Sku", typeof(string)));
                            dt.Columns.Add(new DataColumn("MinPrice", typeof(decimal)));
                            dt.Columns.Add(new DataColumn("MaxPrice", typeof(decimal)));
                            dt.Columns.Add(new DataColumn("DataType", typeof(string)));
                            dt.Columns.Add(new DataColumn("AddUser", typeof(string)));
                            dt.Columns.Add(new DataColumn("AddTime", typeof(DateTime)));
                            dt.Columns.Add(new DataColumn("Status", typeof(string)));
                            dt.Columns.Add(new DataColumn("RecordID", typeof(string)));
                            // count tallies accepted rows for the success message. failureCount
                            // rises only for rows that fail the format checks, and it is not
                            // returned.
                            List<FailureListfoMinMaxPriceResponse> FailureList = new List<FailureListfoMinMaxPriceResponse>();
                            int count = 0;
                            int failureCount = 0;
                            try
                            {
                                // j numbers the rows that pass the SellerID and SKU checks, from 0
                                // upward, and becomes the ID of their result item.
                                int j = 0;
                                foreach (DataRow row in dtData.Rows)
                                {

                                    StringBuilder sbError = new StringBuilder();

                                    bool flag = true;
                                    // A row with an empty SellerID, an unknown SellerID or an
                                    // empty SKU goes neither into dt nor into FailureList. Such
                                    // rows are neither imported nor reported, and they do not
                                    // block the rest of the file.
                                    if (!string.IsNullOrEmpty(row["SellerID"].ToString()))
                                    {
                                        // SellerID is trimmed for this lookup and for the stored
                                        // value, while the result item keeps the raw text.
                                        if (!new ListingBussiness(tokenResponse).ExistsSellerID(row["SellerID"].ToString().Trim()))
                                        {
                                            flag = false;
                                            sbError.Append("SellerID 不存在;");
                                        }
                                        else
                                        {

                                            if (!string.IsNullOrEmpty(row["SKU"].ToString()))
                                            {
                                                // The pattern accepts digits with an optional dot
                                                // followed by digits: 12, 12.50 and 0 match, while
                                                // -1, .5, 12. and 1e3 fail. Emptiness is tested on
                                                // the trimmed text but the match uses the raw text.
                                                // So ' 12' fails, while an empty cell passes and
                                                // means no value.
                                                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d+(\.\d+)?$");
                                                if (row.Table.Columns.Contains("MinPrice") && !string.IsNullOrEmpty(row["MinPrice"].ToString().Trim()) && !regex.IsMatch(row["MinPrice"].ToString()))
                                                {
                                                    flag = false;
                                                    sbError.Append("MinPrice 必须为正数;");
                                                }
                                                if (row.Table.Columns.Contains("MaxPrice") && !string.IsNullOrEmpty(row["MaxPrice"].ToString().Trim()) && !regex.IsMatch(row["MaxPrice"].ToString()))
                                                {
                                                    flag = false;
                                                    sbError.Append("MaxPrice 必须为正数;");
                                                }
                                                // The item is built for both outcomes so a rejected
                                                // row can be returned with its values. TryParse uses
                                                // the current culture and leaves MaxPrice or
                                                // MinPrice null for an empty or unparsable cell; for
                                                // example, 'abc' gives null.
                                                FailureListfoMinMaxPriceResponse item = new FailureListfoMinMaxPriceResponse();
                                                item.ID = j;
                                                item.SellerID = row["SellerID"].ToString();
                                                item.SKU = row["SKU"].ToString();
                                                item.Quantity = null;
                                                item.Price = null;
                                                decimal maxPrice;
                                                item.MaxPrice = decimal.TryParse(row["MaxPrice"].ToString(), out maxPrice) ? maxPrice : null;
                                                decimal minPrice;
                                                item.MinPrice = decimal.TryParse(row["MinPrice"].ToString(), out minPrice) ? minPrice : null;
                                                // A row that failed a format check is reported with
                                                // its collected messages and is never checked for
                                                // duplicates.
                                                if (!flag)
                                                {
                                                    failureCount++;
                                                    item.Errorinfo = sbError.ToString();
                                                    FailureList.Add(item);
                                                }
                                                else
                                                {
                                                    // Runs only for rows that passed the format checks.
                                                    // It receives only SellerID and SKU, so it cannot
                                                    // see earlier rows of this file, which stay in dt
                                                    // until the loop ends. Two rows for one SKU in the
                                                    // same file therefore both pass. A match is reported
                                                    // with its own message but does not raise
                                                    // failureCount.
                                                    if (new ListingBussiness(tokenResponse).ExistsMinMaxPrice(row["SellerID"].ToString().Trim(), row["SKU"].ToString()))
                                                    {
                                                        flag = false;
                                                        item.Errorinfo += "该Sku修改请求已存在，请更换或稍后上传!";
                                                        FailureList.Add(item);
                                                    }
                                                    else
                                                    {
                                                        count++;
                                                        // SKU keeps the raw, untrimmed cell, and the indexer
                                                        // still finds the Sku column despite the different
                                                        // case. An empty price cell becomes DBNull, which
                                                        // the later UPDATE copies onto the listing as NULL.
                                                        DataRow dtRow = dt.NewRow();
                                                        dtRow["SellerID"] = row["SellerID"].ToString().Trim();
                                                        dtRow["SKU"] = row["SKU"];
                                                        dtRow["MinPrice"] = string.IsNullOrEmpty(row["MinPrice"].ToString()) ? DBNull.Value : row["MinPrice"];
                                                        dtRow["MaxPrice"] = string.IsNullOrEmpty(row["MaxPrice"].ToString()) ? DBNull.Value : row["MaxPrice"];
                                                        dtRow["AddUser"] = UserID;
                                                        dtRow["AddTime"] = DateTime.Now;
                                                        dtRow["Status"] = "Unsubmit";
                                                        dtRow["DataType"] = "MinMaxPrice";
                                                        dtRow["RecordID"] = PRecordID;
                                                        dt.Rows.Add(dtRow);
                                                    }
                                                }
                                                j++;
                                            }

                                        }
                                    }
                                }
                                // All or nothing per file. A single failed or duplicate row
                                // returns the whole failure list with code 2000 and imports none
                                // of the file's rows. Otherwise dt is imported and the count
                                // reported; for example, 3 accepted rows give 导入成功 3 条. If every
                                // row was skipped, dt is empty, the import does nothing and the
                                // message reports 0.
                                if (FailureList != null && FailureList.Count > 0)
                                {
                                    response.Data = new DataListResponse<FailureListfoMinMaxPriceResponse>();
                                    response.Data.Total = FailureList.Count;
                                    response.Data.List = FailureList;
                                    response.MessageCode = 2000;
                                }
                                else
                                {
                                    ImportMinMaxPriceInfo(tokenResponse, UserID, PRecordID, dt);
                                    response.MessageCode = 2000;
                                    response.MessageContent = "导入成功 " + count + " 条";
                                }

                            }
                            catch (Exception ex)
                            {
                                // Logs the full exception text with the token context before
                                // passing the exception on to the caller.
                                LogHelper.LogError("Listing/AmazonListingChangePriceImport/ImportInfo", tokenResponse,
                                  "Amazon 批量更新价格与数量 导入", "", "", ex.ToString());
                                throw ex;
                            }
                        }
                    }
                }
            }
            return response.GetResponse();
        }

        /// <summary>
        /// Uses the same header-then-bulk-insert order as ImportBusinessPriceInfo, but its script
        /// also writes prices. After a successful insert, it copies MinPrice and MaxPrice from this
        /// batch's task rows onto the Amazon_Listing rows matching SellerID and Sku = SellerSKU. It
        /// then logs one SystemLog entry per task row. Listings without a matching task row are
        /// untouched, and a task row from an empty cell sets that listing value to NULL.
        /// </summary>
        private static void ImportMinMaxPriceInfo(TokenResponse tokenResponse, string UserID, string PRecordID, DataTable dtData)
        {
            if (dtData.Rows.Count > 0) //生成表头记录
            {
                // One header per SellerID with its row count, the same grouping as the
                // business-price import.
                var allAmazonMKT = dtData.AsEnumerable().GroupBy(p => new { SellerID = p.Field<string>("SellerID") }).Select(m =>
                   new
                   {
                       SellerID = m.Key.SellerID,
                       Count = m.Count(),
                   });
                foreach (var amazonmkt in allAmazonMKT)
                {
                    var model = new Amazon_ChangePriceTaskGenerated();
                    model.SellerID = amazonmkt.SellerID;
                    model.GenerateUserID = UserID;
                    model.GenerateTime = DateTime.Now;
                    model.TotalCount = amazonmkt.Count;
                    model.RecordID = PRecordID;
                    model.Status = "Unsubmit";
                    new ListingBussiness(tokenResponse).AddAmazonChangePriceTaskGenerated(model);
                }
                // The UPDATE and the log cursor below read these rows by RecordID, so they run
                // only when this insert succeeds.
                bool result = UserDbHelperSQL.ExecuteTransactionScopeInsert(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), dtData, "Amazon_ChangePriceTask", 500);
                if (result)
                {
                    System.Text.StringBuilder OperationLog = new System.Text.StringBuilder();
                    // The UPDATE runs before the cursor in the same batch. The cursor's
                    // description contains sku plus each limit that is not null. For example, sku
                    // ABC with MinPrice 10 and no MaxPrice gives a description starting
                    // sku:ABC,MinPrice:10.00. {0}, {1} and {2} are filled as in the business-price
                    // script.
                    OperationLog.Append(string.Format(@"update b set b.MinPrice=a.MinPrice,b.MaxPrice=a.MaxPrice
                                            --select *
                                            from Amazon_ChangePriceTask a inner join Amazon_Listing b on a.SellerID = b.SellerID and a.Sku = b.SellerSKU
                                            where a.RecordID = '{0}'


    declare @MinPrice decimal(18,2),@MaxPrice decimal(18,2),@Sku nvarchar(50),@Description varchar(max)
	set @Description=''
	DECLARE C1 CURSOR FOR
	select a.MinPrice,a.MaxPrice,a.Sku
    from Amazon_ChangePriceTask a 
    where a.RecordID = '{0}'
	OPEN C1
	FETCH NEXT FROM C1 INTO @MinPrice,@MaxPrice,@Sku
	WHILE @@FETCH_STATUS = 0
	BEGIN
	 set @Description='sku:'+@sku
	 if(@MinPrice is not null) begin  set @Description=@Description+',MinPrice:'++convert(varchar(50),@MinPrice)+' ' end
     if(@MaxPrice is not null) begin set @Description=@Description+',MaxPrice:'+convert(varchar(50),@MaxPrice)+' ' end

     set @Description=@Description+'\n'

DECLARE @OperationLog NVARCHAR(max)--操作日志
select @OperationLog = '用户 {1}在amazon批量更新下批量导入更新价格上下限 '+@Description 

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), '{1}', '{2}', '3015', @OperationLog)

	  FETCH NEXT FROM C1 INTO  @MinPrice,@MaxPrice,@Sku
	END
	CLOSE C1
DEALLOCATE C1




",
                            PRecordID, (UserID ?? "").Replace("'", "''"), (System.Web.HttpContext.Current.Request.UserHostAddress ?? "").Replace("'", "''")));
                    // Price update and logging run together in one ExecuteSql call.
                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), OperationLog.ToString());
                }
            }
        }

        /// <summary>
        /// 批量更新价格上下限，获取临时文档模版
        /// </summary>
        /// <returns></returns>
        [Route("getMinPriceMaxPriceUploadTemplate")]
        [HttpPost]
        public HttpResponseMessage getMinPriceMaxPriceUploadTemplate()
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }

            // Same flow as the business-price template, reading MinPriceMaxPriceUpload.xls as the
            // source.
            string filePath = System.Web.HttpContext.Current.Server.MapPath("~/") + "\\Listing\\Template\\MinPriceMaxPriceUpload.xls";
            NPOI.SS.UserModel.IWorkbook wk = null;
            using (FileStream fs = System.IO.File.OpenRead(filePath))
            {
                //根据文件流创建excel数据结构,NPOI的工厂类WorkbookFactory会自动识别excel版本，创建出不同的excel数据结构
                if (filePath.IndexOf(".xlsx") > 0)
                    wk = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                else
                    wk = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            }


            //创建参考数据表
            var result = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            var allSellerID = ExtendMethod.ToDataTable(result);
            wk = Common.Excel.NPOIHelper.DataTableToSheet(wk, "SellerID", allSellerID);
            wk = Common.Excel.NPOIHelper.AddFormula(wk, "Sheet1", "店铺", "SellerID!$A:$A", "SellerID");
            // The name prefix differs from the business-price template, so the two downloads do
            // not overwrite each other in the shared dated folder.
            string excelName = "MinPriceMaxPriceUpload_" + tokenResponse.CompanyID + ".xls";

            //文件路径
            string path = $@"log\{System.DateTime.Now.ToString("yyyy-MM-dd")}\{ModuNameTypeEnum.Listing}\{tokenResponse.CompanyID}\";
            string fileFullPath = System.Web.HttpContext.Current.Server.MapPath("~/") + path + excelName;//完整路径
            if (!Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("~/") + path))
            {
                Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("~/") + path);
            }
            using (var fileStream = new FileStream(fileFullPath, FileMode.Create, FileAccess.ReadWrite))
            {
                wk.Write(fileStream);
            }

            var stream = FileHelper.FileToStream(fileFullPath);
            var result2 = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(stream) };
            result2.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result2.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result2.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result2.Content.Headers.ContentDisposition.FileName = excelName;
            return result2;
        }
        #endregion

        #region 未跟卖预警明细

        /// <summary>
        /// 获取未跟卖查询
        /// </summary>
        /// <param name="request">条件</param>
        /// <returns></returns>
        [Route("GetAmazonPreventFollowSellRemindList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150401")]
        [HttpPost]
        public IHttpActionResult GetAmazon_PreventFollowSellRemindList(AmazonPreventFollowSellAbnormalRemindListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<AmazonPreventFollowSellRemindResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            List<string> SellerID = new List<string>();
            // An empty SellerID in the request widens the search to every SellerID that
            // GetAllSellerID returns for the caller; otherwise only the given seller is used.
            if (string.IsNullOrEmpty(request.SellerID))
            {
                var sysbuss = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                foreach (var sysmodel in sysbuss)
                {
                    SellerID.Add(sysmodel.SellerID);
                }
            }
            else
            {
                SellerID.Add(request.SellerID);
            }

            var paramDic = new Dictionary<string, object>();
            paramDic.Add("PageSize", request.PageSize);
            paramDic.Add("PageIndex", request.PageNum);
            // The separator is ',' with each quote doubled, the escaped form used inside a T-SQL
            // string literal. For example, S1 and S2 become S1'',''S2, and an empty list gives an
            // empty string.
            paramDic.Add("SellerID", string.Join("'',''", SellerID.ToArray()));
            // NullToString turns missing filters into strings before they are stored; LogID is
            // always empty for this query.
            paramDic.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
            paramDic.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
            paramDic.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
            paramDic.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
            paramDic.Add("LogID", "");


            //排序处理
            string SortField = request.SortField;
            string SortType = request.SortType;
            // With no sort given, DataSort becomes ' [a].[UpdateTime] desc '. SortField 'a.Price'
            // with SortType 'ASC' gives ' [a].[Price] asc '.
            if (string.IsNullOrEmpty(SortField))
            {
                SortField = "a.UpdateTime";

            }
            if (string.IsNullOrEmpty(SortType))
            {
                SortType = "desc";
            }
            paramDic.Add("DataSort", string.Format(" {0} {1} ", QuoteSortField(SortField), NormalizeSortType(SortType)));


            var listInfo = new ListingBussiness(tokenResponse).GetAmazon_PreventFollowSellRemindList(paramDic);
            //站点
            var accountList = new SystemBussiness(tokenResponse).GetAccountInfoList();
            foreach (var item in listInfo.List)
            {
                // Fills MarketplaceName by matching SellerID in the account list, with an empty
                // string for sellers not found. The list is searched linearly for each result row.
                item.MarketplaceName = accountList.Find(u => u.SellerID == item.sellerID) != null ? accountList.Find(u => u.SellerID == item.sellerID).MarketplaceName : "";
            }
            response.Data = new DataListResponse<AmazonPreventFollowSellRemindResponse>();
            response.Data.Total = listInfo.Total;
            response.Data.List = listInfo.List;
            return response.GetResponse();
        }
        /// <summary>
        /// 获取监控记录
        /// </summary>
        /// <param name="request">条件</param>
        /// <returns></returns>
        [Route("GetAmazonPreventFollowSellLogList")]
        [ModulePrivilegeAuthorize(ModulesID = "30150401")]
        [HttpPost]
        public IHttpActionResult GetAmazon_PreventFollowSellLogList(GetAmazonPreventFollowSellLogListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<AmazonPreventFollowSellLogResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Only paging and sorting are passed for this query; no seller, keyword or date filter
            // is added.
            var paramDic = new Dictionary<string, object>();
            paramDic.Add("PageSize", request.PageSize);
            paramDic.Add("PageIndex", request.PageNum);
            //排序处理
            string SortField = request.SortField;
            string SortType = request.SortType;
            // The default sort is Updatetime descending, which QuoteSortField turns into
            // [Updatetime].
            if (string.IsNullOrEmpty(SortField))
            {
                SortField = "Updatetime";

            }
            if (string.IsNullOrEmpty(SortType))
            {
                SortType = "desc";
            }
            paramDic.Add("DataSort", string.Format(" {0} {1} ", QuoteSortField(SortField), NormalizeSortType(SortType)));
            var listInfo = new ListingBussiness(tokenResponse).GetAmazon_PreventFollowSellLogList(paramDic);
            response.Data = new DataListResponse<AmazonPreventFollowSellLogResponse>();
            response.Data.Total = listInfo.Total;
            response.Data.List = listInfo.List;
            return response.GetResponse();
        }

        /// <summary>
        /// Wraps each dot-separated part in square brackets so the result is read as identifiers.
        /// Spaces and outer brackets are trimmed first, and any remaining ] is doubled. For
        /// example, 'a.UpdateTime' becomes '[a].[UpdateTime]' and 'x]y' becomes '[x]]y]'. Empty
        /// parts become [], and callers supply a default before passing a null or empty field.
        /// </summary>
        private static string QuoteSortField(string field)
        {
            return string.Join(".", field.Split('.').Select(p => "[" + p.Trim().Trim('[', ']').Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// Returns only asc or desc. After trimming, any casing of asc gives asc ('ASC ' included);
        /// every other value, such as 'ascending' or 'desc;', gives desc. Callers replace null or
        /// empty values first, since Trim needs a string.
        /// </summary>
        private static string NormalizeSortType(string sortType)
        {
            return string.Equals(sortType.Trim(), "asc", StringComparison.OrdinalIgnoreCase) ? "asc" : "desc";
        }


        #endregion
    }
}
