/*
 * Accepts Excel uploads that stage Amazon listing price, quantity and sale-price changes as
 * pending tasks, deletes such tasks, and serves the upload template. Each upload action checks the
 * token, turns every posted workbook into a DataTable and validates each row. It then either
 * returns the per-row errors or, when a file has none, passes a staging table to ImportInfo or
 * ImportSalePrice. Those helpers write one generated-task record per seller, bulk insert the rows
 * into Amazon_ChangePriceTask under one shared RecordID, and then write SystemLog entries. Every
 * staged row gets the Unsubmit status, the same value the duplicate checks are given.
 */
using NPOI.SS.Formula.PTG;
using NPOI.SS.UserModel;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Security;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Enum;
using System.IO;
using System.Net;
using Jalvavia.Domain;
using System.Reflection.Emit;
using NPOI.SS.Formula.Functions;
using QUASATOR.WebApi.Filters;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Listing
    /// </summary>
    public partial class ListingController : BaseController
    {
        /// <summary>
        /// Resolves the caller's token, throwing TokenException when it is null, and returns the
        /// newly built response without filling its data.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "301502")]
        [HttpGet]
        public IHttpActionResult GetAmazonListingBusinessPriceList(int ID)
        {
            ReturnResponse<DataListResponse<AmazonListingChangePriceLogResponse>> returnResponse = new ReturnResponse<DataListResponse<AmazonListingChangePriceLogResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(""); //按具体情况手动抛出异常

            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 删除定时调价任务
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("DelAmazonChangePriceTask")]
        [ModulePrivilegeAuthorize(ModulesID = "30150203")]
        [HttpPost]
        public IHttpActionResult DelAmazonChangePriceTask(DelAmazonListingChangePriceLogRequest request)
        {
            // Deletes the tasks whose keys are listed in SelectedRowKeys; the business call
            // receives the ids, the user ID and the client IP, and a returned count above zero
            // means OK.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(""); //按具体情况手动抛出异常

            // A null or empty key list is rejected as ParamsError before any business call is
            // made.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                return returnResponse.GetResponse();
            }
            // Each key is converted to int with Convert.ToInt32 before being passed on.
            List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            int num = new ListingBussiness(tokenResponse).DelAmazonChangePriceTask(ids, tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress);
            // Zero affected rows is reported as ParamsError with the delete-failed text, so the
            // client sees a failure even though no exception occurred.
            if (num > 0)
            {
                returnResponse.MessageCode = (int)MessageCodeEnum.OK;
            }
            else
            {
                returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                returnResponse.MessageContent = "删除失败"; 
            }

            return returnResponse.GetResponse();
        }
        #region Amazon销售批量更新  上传
        /// <summary>
        /// Amazon 批量更新价格与数量 导入
        /// </summary>
        /// <returns></returns>
        [Route("ImportAmazonListingPriceAndQtyUpload")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingPriceAndQtyUpload()
        {
            // Every posted file writes into this single response object, so a later file's message
            // code and text replace an earlier file's, and an error list set by one file stays in
            // Data unless a later file sets another.
            ReturnResponse<DataListResponse<AmazonListingChangeImportInfoResponse>> returnResponse = new ReturnResponse<DataListResponse<AmazonListingChangeImportInfoResponse>>();

            #region 登录校验
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(""); //按具体情况手动抛出异常
            #endregion
            // Non-multipart bodies are refused with status 415 before the file collection is
            // touched.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            var sellerID = HttpContext.Current.Request.Params["SellerID"] != null ? HttpContext.Current.Request.Params["SellerID"] : "";
            var httpRequest = HttpContext.Current.Request;

            if (httpRequest.Files.Count > 0)
            {
                for (int i = 0; i < httpRequest.Files.Count; i++)
                {
                    // Each file is read fully into a byte array, and the column names of the table
                    // built from it are what the header checks below test.
                    var uploadedFile = httpRequest.Files[i];
                    // 创建一个Stream
                    System.IO.Stream stream = uploadedFile.InputStream;
                    // 创建一个byte[]数组用来放置Stream的数据
                    byte[] data = FileHelper.StreamToBytes(stream);

                    var dtData = NPOIHelper.ExcelToDataTable2(data);

                    // A file lacking any of the five required columns is skipped with ParamsError
                    // and the template message; the loop moves on to the next file.
                    if (!dtData.Columns.Contains("SellerID") || !dtData.Columns.Contains("SKU")
                   || !dtData.Columns.Contains("Price")
                   || !dtData.Columns.Contains("Quantity") || !dtData.Columns.Contains("EffectTime"))
                    {
                        returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                        returnResponse.MessageContent = "请下载最新模板";
                        continue;
                    }

                    // A SalePrice column marks a sale-price sheet; such a file is refused here and
                    // its rows are never read, because sale prices are handled by
                    // ImportAmazonListingSalePrice.
                    if (dtData.Columns.Contains("SalePrice"))
                    {
                        returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                        returnResponse.MessageContent = "导入数据失败！文件格式不正确，导入Standard Price和库存时，不能有Sale Price(促销价格)，请选择【导入促销价格】Tabs上传促销价格";
                    }
                    else
                    if (dtData.Rows.Count > 0)
                    {
                        string userId = tokenResponse.UserID;

                        // One GUID per file becomes the RecordID of every staged row and of each
                        // per-seller generated record, and it is the key the log cursor in
                        // ImportInfo selects on.
                        string guid = Guid.NewGuid().ToString();//获取全局ID
                        // The staging table is passed whole to the bulk insert into
                        // Amazon_ChangePriceTask; OldPrice and OldQuantity are filled only for
                        // rows without an EffectTime.
                        DataTable dtSvae = new DataTable();
                        dtSvae.Columns.Add(new DataColumn("SellerID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("Sku", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("ListingPrice", typeof(decimal)));
                        dtSvae.Columns.Add(new DataColumn("QuantityAvailable", typeof(int)));
                        dtSvae.Columns.Add(new DataColumn("AddUser", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("AddTime", typeof(DateTime)));
                        dtSvae.Columns.Add(new DataColumn("Status", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("RecordID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("CheckUserID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("CheckDate", typeof(DateTime)));
                        dtSvae.Columns.Add(new DataColumn("OldPrice", typeof(decimal)));
                        dtSvae.Columns.Add(new DataColumn("OldQuantity", typeof(int)));
                        dtSvae.Columns.Add(new DataColumn("EffectTime", typeof(DateTime)));
                        List<AmazonListingChangeImportInfoResponse> list = new List<AmazonListingChangeImportInfoResponse>();
                        int rowCount = 0;
                        int errorCount = 0;
                        try
                        {
                            // index counts only rows that enter the validation block, so it is a
                            // row's position among non-skipped rows, not its sheet row: if row 0
                            // is blank in both Price and Quantity and row 1 is filled, row 1 is
                            // reported with ID 0.
                            int index = 0;
                            foreach (DataRow dr in dtData.Rows)
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                bool rs = true;
                                // The SellerID and SKU checks use the untrimmed text, so a value
                                // made only of spaces counts as present here.
                                if (string.IsNullOrEmpty(dr["SellerID"].ToString()))
                                {
                                    rs = false;
                                    stringBuilder.Append("SellerID 不能为空;");
                                }
                                if (string.IsNullOrEmpty(dr["SKU"].ToString()))
                                {
                                    rs = false;
                                    stringBuilder.Append("SKU 不能为空;");
                                }
                                // A row whose Price and Quantity are both blank after trimming is
                                // skipped completely: it is not validated, reported, counted or
                                // staged.
                                if (!string.IsNullOrEmpty(dr["Quantity"].ToString().Trim()) || !string.IsNullOrEmpty(dr["Price"].ToString().Trim()))
                                {

                                    // ^\d+$ accepts digit strings only, so "0" and "007" pass
                                    // while "-3", "1.5" or " 5" with a leading space fail; a blank
                                    // Quantity is allowed, since the row may carry only a price.
                                    Regex regex = new Regex(@"^\d+$");
                                    if (!regex.IsMatch(dr["Quantity"].ToString()) && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                                    {
                                        rs = false;
                                        stringBuilder.Append("Quantity 必须为正整数;");
                                    }

                                    // ^\d+(\.\d+)?$ accepts "12" and "12.50" but rejects "12.",
                                    // ".5", "1,000" and negatives; a blank Price is allowed when
                                    // only a quantity is given.
                                    regex = new Regex(@"^\d+(\.\d+)?$");
                                    if (!regex.IsMatch(dr["Price"].ToString()) && !string.IsNullOrEmpty(dr["Price"].ToString()))
                                    {
                                        rs = false;
                                        stringBuilder.Append("Price 必须为正数;");
                                    }
                                    // EffectTime is optional; when given it must pass
                                    // PageValidate.IsDateTime, and a blank value later makes the
                                    // staged row carry OldPrice and OldQuantity.
                                    if (!string.IsNullOrEmpty(dr["EffectTime"].ToString().Trim()) && !PageValidate.IsDateTime(dr["EffectTime"].ToString().Trim()))
                                    {
                                        rs = false;
                                        stringBuilder.Append("EffectTime 必须为时间;");
                                    }

                                    // The response row is built for every validated row but added
                                    // to the list only when one of the failure branches below
                                    // applies.
                                    AmazonListingChangeImportInfoResponse errorResponse = new AmazonListingChangeImportInfoResponse();
                                    errorResponse.ID = index;
                                    errorResponse.SellerID = dr["SellerID"].ToString();
                                    errorResponse.SKU = dr["SKU"].ToString();


                                    int parsedQuantity;
                                    // Quantity and Price are echoed back only when they parse to
                                    // values above zero, so a "0" quantity passes the regex yet
                                    // appears unset in the response.
                                    if (!string.IsNullOrEmpty(dr["Quantity"].ToString()) && int.TryParse(dr["Quantity"].ToString(), out parsedQuantity) && parsedQuantity > 0)
                                    {
                                        errorResponse.Quantity = parsedQuantity;
                                    }


                                    decimal parsedPrice;
                                    if (!string.IsNullOrEmpty(dr["Price"].ToString()) && decimal.TryParse(dr["Price"].ToString(), out parsedPrice) && parsedPrice > 0)
                                    {
                                        errorResponse.Price = parsedPrice;
                                    }
                                    // Checks run in order and stop at the first failure: format
                                    // errors, then AmazonChangePriceExists for the same seller,
                                    // SKU, Unsubmit status and EffectTime, then the FBA check,
                                    // which applies only when a Quantity is supplied.
                                    if (!rs)
                                    {
                                        errorCount++;
                                        errorResponse.Errorinfo = stringBuilder.ToString();
                                        list.Add(errorResponse);
                                    }
                                    else if (new ListingBussiness(tokenResponse).AmazonChangePriceExists(dr["SellerID"].ToString().Trim(), dr["SKU"].ToString(), AmazonListingChangePriceEnum.Unsubmit.ToString(), dr["EffectTime"].ToString().Trim()))
                                    {
                                        errorCount++;
                                        errorResponse.Errorinfo += "该Sku修改请求已存在，请更换或稍后上传!";
                                        list.Add(errorResponse);
                                    }
                                    //非空查询该sku的FulfillmentChannel是否是AMAZON_NA
                                    else if (!string.IsNullOrEmpty(dr["Quantity"].ToString()) && new ListingBussiness(tokenResponse).IsFulfilledByAmazon(dr["SellerID"].ToString().Trim(), dr["SKU"].ToString()))
                                    {
                                        errorCount++;
                                        errorResponse.Errorinfo += "该Sku是FBA发货，无法更新库存!";
                                        list.Add(errorResponse);
                                    }
                                    else
                                    {
                                        // Only rows reaching this branch are counted and staged;
                                        // the count feeds the success message.
                                        rowCount++;

                                        // Trimmed strings are stored into typed columns, so the
                                        // DataTable converts them to decimal, int or DateTime; a
                                        // blank Price or Quantity stays DBNull, and the log in
                                        // ImportInfo then leaves that field out.
                                        DataRow drNew = dtSvae.NewRow();
                                        drNew["SellerID"] = dr["SellerID"].ToString().Trim();
                                        drNew["Sku"] = dr["SKU"].ToString().Trim();

                                        if (!string.IsNullOrEmpty(dr["Price"].ToString().Trim().Trim()))
                                        {
                                            drNew["ListingPrice"] = dr["Price"].ToString().Trim();
                                        }
                                        if (!string.IsNullOrEmpty(dr["Quantity"].ToString().Trim().Trim()))
                                        {
                                            drNew["QuantityAvailable"] = dr["Quantity"].ToString().Trim();
                                        }
                                        drNew["AddUser"] = userId;
                                        // AddUser and CheckUserID both receive the importing user,
                                        // and AddTime and CheckDate both receive the server's
                                        // local time.
                                        drNew["AddTime"] = DateTime.Now;
                                        drNew["CheckUserID"] = userId;
                                        drNew["CheckDate"] = DateTime.Now;
                                        // Unsubmit is the same status value passed to
                                        // AmazonChangePriceExists above, so rows saved with it are
                                        // what a later upload of the same seller, SKU and
                                        // EffectTime is checked against.
                                        drNew["Status"] = AmazonListingChangePriceEnum.Unsubmit.ToString();
                                        drNew["RecordID"] = guid;


                                        if (!string.IsNullOrEmpty(dr["EffectTime"].ToString().Trim()))
                                        {
                                            drNew["EffectTime"] = dr["EffectTime"].ToString().Trim();
                                        }
                                        else
                                        {
                                            // For a row without EffectTime, the Price and Quantity
                                            // in the first row returned by
                                            // GetListingPriceAndQtyBySellerIDAndSKU are copied
                                            // when non-blank; a null or empty result leaves both
                                            // columns DBNull.
                                            DataTable dtOldPriceInfo = new ListingBussiness(tokenResponse).GetListingPriceAndQtyBySellerIDAndSKU(dr["SellerID"].ToString().Trim(), dr["SKU"].ToString().Trim());
                                            if (dtOldPriceInfo != null && dtOldPriceInfo.Rows.Count > 0)
                                            {
                                                if (!string.IsNullOrEmpty(dtOldPriceInfo.Rows[0]["Price"].ToString().Trim()))
                                                {
                                                    drNew["OldPrice"] = dtOldPriceInfo.Rows[0]["Price"].ToString().Trim();
                                                }
                                                if (!string.IsNullOrEmpty(dtOldPriceInfo.Rows[0]["Quantity"].ToString().Trim()))
                                                {
                                                    drNew["OldQuantity"] = dtOldPriceInfo.Rows[0]["Quantity"].ToString().Trim();
                                                }
                                            }
                                        }
                                        dtSvae.Rows.Add(drNew);
                                    }
                                    index++;
                                }
                            }
                            // Any failing row means nothing from this file is saved; the whole
                            // error list is returned with MessageCode OK, so the client tells
                            // failure from success by Data.
                            if (list != null && list.Count > 0)
                            {
                                returnResponse.Data = new DataListResponse<AmazonListingChangeImportInfoResponse>();
                                returnResponse.Data.Total = list.Count;
                                returnResponse.Data.List = list;
                                returnResponse.MessageCode = (int)MessageCodeEnum.OK;
                            }
                            else
                            {
                                // Saving happens only when every validated row passed; if all rows
                                // were skipped as blank, the staging table is empty, ImportInfo
                                // writes nothing and the message reports 0 rows.
                                ImportInfo(tokenResponse, userId, guid, dtSvae);
                                returnResponse.MessageCode = (int)MessageCodeEnum.OK;
                                returnResponse.MessageContent = "导入成功 " + rowCount + " 条";
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are logged with the caller's token and the exception text,
                            // then rethrown to the framework.
                            LogHelper.LogError("Listing/AmazonListingChangePriceImport/ImportInfo", tokenResponse, "Amazon 批量更新价格与数量 导入", "", "", ex.ToString());
                            throw ex;
                        }
                    }
                }
            }
            return returnResponse.GetResponse();
        }
        /// <summary>
        /// Persists one validated upload in three steps: a generated-task record per seller, a bulk
        /// insert of all rows into Amazon_ChangePriceTask, and, only if that insert returns true, a
        /// SystemLog entry per inserted row. The generated records are written first and
        /// separately, so they remain if the bulk insert returns false.
        /// </summary>
        private static void ImportInfo(TokenResponse tokenResponse, string UserID, string PRecordID, DataTable dtData)
        {

            if (dtData.Rows.Count > 0)
            {
                //获得新的Amazon_ChangePriceTaskGenerated
                var result = from p in dtData.AsEnumerable()
                             group p by new { SellerID = p.Field<string>("SellerID") } into m
                             select new
                             {
                                 SellerID = m.Key.SellerID,
                                 Count = m.Count()
                             };
                // Grouping by SellerID gives one record per seller: three rows for seller A and
                // two for seller B create two records with TotalCount 3 and 2, both carrying the
                // shared RecordID.
                foreach (var item in result)
                {
                    Amazon_ChangePriceTaskGenerated task = new Amazon_ChangePriceTaskGenerated();
                    task.SellerID = item.SellerID;
                    task.GenerateUserID = UserID;
                    task.GenerateTime = DateTime.Now;
                    task.TotalCount = item.Count;
                    task.RecordID = PRecordID;
                    task.Status = AmazonListingChangePriceEnum.Unsubmit.ToString();

                    // Each record is saved through its own ListingBussiness instance before any
                    // task row is inserted.
                    new ListingBussiness(tokenResponse).AddAmazonChangePriceTaskGenerated(task);

                }
                //批量插入
                bool result2 = UserDbHelperSQL.ExecuteTransactionScopeInsert(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), dtData, "Amazon_ChangePriceTask", 500);
                // The bulk insert's result gates the logging; the connection string comes from the
                // token's DBconnstr passed through DefaultFunction.ToDBConneactionDESDecrype.
                if (result2)
                {
                    // These three values are spliced into the T-SQL text as quoted literals, so
                    // each first goes through EscapeSqlLiteral to double its single quotes.
                    string recordIdSql = EscapeSqlLiteral(PRecordID);
                    string userIdSql = EscapeSqlLiteral(UserID);
                    string ipSql = EscapeSqlLiteral(HttpContext.Current.Request.UserHostAddress);
                    // The batch opens a cursor over the rows inserted under this RecordID and, for
                    // each, builds a description of SellerID and SKU plus only the non-null
                    // ListingPrice, QuantityAvailable and EffectTime (style 23, year-month-day),
                    // then inserts one SystemLog row under module 3015. A row with price 9.99 and
                    // no quantity or time yields "SellerID:S1,sku:K1,ListingPrice:9.99 " followed
                    // by the backslash-n suffix.
                    StringBuilder stringBuilder = new StringBuilder();
                    //插入系统操作日志
                    stringBuilder.Append($@"
    declare @SellerID varchar(50),@Sku varchar(50),@ListingPrice  decimal(18,2),@QuantityAvailable int,@EffectTime datetime, @Description varchar(1000)
	set @Description=''
	DECLARE C1 CURSOR FOR
	select a.SellerID,a.Sku,a.ListingPrice,a.QuantityAvailable,a.EffectTime
    from Amazon_ChangePriceTask a 
    where a.RecordID = '{recordIdSql}'
	OPEN C1
	FETCH NEXT FROM C1 INTO @SellerID,@Sku,@ListingPrice,@QuantityAvailable,@EffectTime

	WHILE @@FETCH_STATUS = 0
	BEGIN
	 set @Description='SellerID:'+@SellerID+',sku:'+@sku
	 
     if(@ListingPrice is not null)begin set @Description=@Description+',ListingPrice:'+convert(varchar(50),@ListingPrice)+' ' end
     if(@QuantityAvailable is not null)begin set @Description=@Description+',QuantityAvailable:'+convert(varchar(50),@QuantityAvailable)+' ' end
     if(@EffectTime is not null)begin set @Description=@Description+',EffectTime:'+convert(varchar(50),@EffectTime,23)+' ' end

     set @Description=@Description+'\n'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
select @OperationLog = '用户 {userIdSql}在amazon批量更新下批量导入销售价和库存 '+@Description 

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), '{userIdSql}', '{ipSql}', '3015', @OperationLog)

	  FETCH NEXT FROM C1 INTO  @SellerID,@Sku,@ListingPrice,@QuantityAvailable,@EffectTime

	END
	CLOSE C1
DEALLOCATE C1




");

                    // The whole cursor batch runs as one ExecuteSql call on the same connection
                    // string.
                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), stringBuilder.ToString());
                }

            }

        }

        /// <summary>
        /// 促销价导入：与 ImportInfo 一样先按店铺写生成记录，再批量插入任务，然后每行写一条系统日志
        /// </summary>
        private static void ImportSalePrice(TokenResponse tokenResponse, string UserID, string PRecordID, DataTable dtData)
        {
            // Unlike ImportInfo, the log entries are built from the in-memory rows and sent with
            // SqlParameter values, one ExecuteSql call per row, so the user ID and IP need no
            // quoting.
            if (dtData.Rows.Count > 0)
            {
                // Grouping by SellerID yields one generated record per seller, with TotalCount
                // equal to that seller's row count.
                foreach (var item in dtData.AsEnumerable().GroupBy(p => p.Field<string>("SellerID")))
                {
                    Amazon_ChangePriceTaskGenerated task = new Amazon_ChangePriceTaskGenerated();
                    task.SellerID = item.Key;
                    task.GenerateUserID = UserID;
                    task.GenerateTime = DateTime.Now;
                    task.TotalCount = item.Count();
                    task.RecordID = PRecordID;
                    task.Status = AmazonListingChangePriceEnum.Unsubmit.ToString();
                    new ListingBussiness(tokenResponse).AddAmazonChangePriceTaskGenerated(task);
                }
                string connection = DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr);
                // Logging follows only when the bulk insert returns true; the generated records
                // above are already written either way.
                if (UserDbHelperSQL.ExecuteTransactionScopeInsert(connection, dtData, "Amazon_ChangePriceTask", 500))
                {
                    foreach (DataRow row in dtData.Rows)
                    {
                        // The casts of SaleStartDate and SaleEndDate rely on
                        // ImportAmazonListingSalePrice filling both dates whenever it fills
                        // SalePrice; when SalePrice is DBNull the description stops after
                        // ListingPrice. Dates are printed as yyyy-MM-dd.
                        string description = "SellerID:" + row["SellerID"] + ",sku:" + row["Sku"] + ",ListingPrice:" + row["ListingPrice"]
                            + (row["SalePrice"] == DBNull.Value ? "" : ",SalePrice:" + row["SalePrice"] + ",SaleStartDate:" + ((DateTime)row["SaleStartDate"]).ToString("yyyy-MM-dd") + ",SaleEndDate:" + ((DateTime)row["SaleEndDate"]).ToString("yyyy-MM-dd"));
                        // A null client address is sent as an empty string, which the cast to
                        // object lets ?? substitute.
                        UserDbHelperSQL.ExecuteSql(connection, "insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description) values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @UserID, @IP, '3015', @Description)",
                            new SqlParameter("@UserID", UserID),
                            new SqlParameter("@IP", (object)HttpContext.Current.Request.UserHostAddress ?? ""),
                            new SqlParameter("@Description", "用户 " + UserID + "在amazon批量更新下批量导入促销价 " + description));
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a T-SQL string literal, and turns
        /// null into an empty string; for example a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取模板地址
        /// </summary>
        /// <returns></returns>
        [Route("getPriceAndQtyUploadTemplate")]
        [HttpPost]
        public HttpResponseMessage getPriceAndQtyUploadTemplate()
        {
            #region 登录校验
            // Builds a per-company copy of the price-and-quantity template: it loads the workbook
            // from Listing\Template under the site root, adds a SellerID sheet listing the sellers
            // available to the user, ties a Sheet1 column to that sheet's column A, saves the
            // result under the log folder and streams the saved file back as an attachment.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(""); //按具体情况手动抛出异常
            #endregion
            string path = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\Template\\PriceAndQtyUpload.xls";
            //利用NPOI 修改导出模板
            IWorkbook wk = null;
            // The ".xlsx" test picks XSSF for the newer format and HSSF otherwise; for the .xls
            // file named above, HSSF is used.
            using (FileStream fs = File.OpenRead(path))
            {
                //根据excel版本不同，创建相应的对象                 
                if (path.IndexOf(".xlsx") > 0)
                {
                    wk = (new NPOI.XSSF.UserModel.XSSFWorkbook(fs));
                }
                else
                {
                    wk = (new NPOI.HSSF.UserModel.HSSFWorkbook(fs));
                }
            }
            // Seller IDs come from GetAllSellerID with the token's IsRegister flag and UserID, so
            // the list in each copy depends on the caller.
            List<SellerIDResponse> lstShop = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            DataTable dt = lstShop.ToDataTable();
            //写入待隐藏部分基础数据表方便下拉列表调用
            wk = NPOIHelper.DataTableToSheet(wk, "SellerID", dt);
            wk = NPOIHelper.AddFormula(wk, "Sheet1", "店铺", "SellerID!$A:$A", "SellerID");
            //写入文件
            string pFile = "PriceAndQtyUpload_" + tokenResponse.CompanyID + ".xls";
            // The folder is log\<date>\<module>\<CompanyID>\ under the site root, with the date
            // formatted yyyy-MM-dd and the module taken from ModuNameTypeEnum.Listing.
            string path2 = string.Format(@"log\{0}\{1}\{2}\", DateTime.Now.ToString("yyyy-MM-dd"), ModuNameTypeEnum.Listing, tokenResponse.CompanyID);
            string fileurl = HttpContext.Current.Server.MapPath("~/") + path2 + pFile;
            if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("~/") + path2))
            {
                System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath("~/") + path2); //若模板文件夹不存在 则在根目录创建子级文件夹
            }
            using (FileStream fs = new FileStream(fileurl, FileMode.Create, FileAccess.ReadWrite))
            {
                wk.Write(fs);
            }
            // The response streams the saved file rather than the in-memory workbook, so the write
            // above must be finished and its stream closed by the using block before this read.
            Stream stream = FileHelper.FileToStream(fileurl);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition =
            new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser script on a cross-origin page read the
            // attachment file name from the response.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = pFile;
            return result;
        }
        #endregion

        #region Amazon销售价  导入
        /// <summary>
        /// Amazon 批量更新促销价格 导入
        /// </summary>
        /// <returns></returns>
        [Route("ImportAmazonListingSalePrice")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingSalePrice()
        {
            // Sale-price counterpart of the quantity import: the same multipart handling, one
            // shared response for all files, a per-file GUID and all-or-nothing saving, but with
            // sale-price columns, its own duplicate check and ImportSalePrice as the writer.
            ReturnResponse<DataListResponse<AmazonListingChangeImportInfoResponse>> returnResponse = new ReturnResponse<DataListResponse<AmazonListingChangeImportInfoResponse>>();

            #region 登录校验
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(""); //按具体情况手动抛出异常
            #endregion
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            var sellerID = HttpContext.Current.Request.Params["SellerID"] != null ? HttpContext.Current.Request.Params["SellerID"] : "";
            var httpRequest = HttpContext.Current.Request;

            if (httpRequest.Files.Count > 0)
            {
                for (int i = 0; i < httpRequest.Files.Count; i++)
                {
                    var uploadedFile = httpRequest.Files[i];
                    // 创建一个Stream
                    System.IO.Stream stream = uploadedFile.InputStream;
                    // 创建一个byte[]数组用来放置Stream的数据
                    byte[] data = FileHelper.StreamToBytes(stream);

                    var dtData = NPOIHelper.ExcelToDataTable2(data);

                    // A file lacking any of the six required columns is skipped with ParamsError
                    // and the template message.
                    if (!dtData.Columns.Contains("SellerID") || !dtData.Columns.Contains("SKU")
                   || !dtData.Columns.Contains("Price")
                   || !dtData.Columns.Contains("SalePrice") || !dtData.Columns.Contains("SaleStartDate") || !dtData.Columns.Contains("SaleEndDate"))
                    {
                        returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                        returnResponse.MessageContent = "请下载最新模板";
                        continue;
                    }

                    // A Quantity column marks a price-and-quantity sheet; the file is refused and
                    // its rows are not read.
                    if (dtData.Columns.Contains("Quantity"))
                    {
                        returnResponse.MessageCode = (int)MessageCodeEnum.ParamsError;
                        returnResponse.MessageContent = "导入数据失败！文件格式不正确，导入促销价时，不能有Quantity字段";
                    }
                    else
                    if (dtData.Rows.Count > 0)
                    {
                        string userId = tokenResponse.UserID;

                        string guid = Guid.NewGuid().ToString();//获取全局ID
                        DataTable dtSvae = new DataTable();
                        dtSvae.Columns.Add(new DataColumn("SellerID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("Sku", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("ListingPrice", typeof(decimal)));
                        dtSvae.Columns.Add(new DataColumn("SalePrice", typeof(decimal)));
                        dtSvae.Columns.Add(new DataColumn("SaleStartDate", typeof(DateTime)));
                        dtSvae.Columns.Add(new DataColumn("SaleEndDate", typeof(DateTime)));
                        dtSvae.Columns.Add(new DataColumn("AddUser", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("AddTime", typeof(DateTime)));
                        dtSvae.Columns.Add(new DataColumn("Status", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("RecordID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("CheckUserID", typeof(string)));
                        dtSvae.Columns.Add(new DataColumn("CheckDate", typeof(DateTime)));
                        // DataType is set to "SalePrice" on every staged row and is saved with the
                        // rest of the row into Amazon_ChangePriceTask.
                        dtSvae.Columns.Add(new DataColumn("DataType", typeof(string)));

                        List<AmazonListingChangeImportInfoResponse> list = new List<AmazonListingChangeImportInfoResponse>();
                        int rowCount = 0;
                        int errorCount = 0;
                        try
                        {
                            // index counts only rows with both SellerID and SKU present, so
                            // reported IDs skip the rows left out by the check below.
                            int index = 0;
                            foreach (DataRow dr in dtData.Rows)
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                bool rs = true;
                                // Rows missing SellerID or SKU are skipped silently: no error
                                // entry, no count and no staging.
                                if (!string.IsNullOrEmpty(dr["SellerID"].ToString()) && !string.IsNullOrEmpty(dr["SKU"].ToString()))
                                {
                                    // The same positive-decimal pattern checks Price and
                                    // SalePrice: "15" or "15.99" pass, "15." or "-1" fail. Price
                                    // is required here, unlike in the quantity import.
                                    Regex regex = new Regex(@"^\d+(\.\d+)?$");
                                    if (string.IsNullOrEmpty(dr["Price"].ToString()))
                                    {
                                        rs = false;
                                        stringBuilder.Append("Price 不能为空;");
                                    }
                                    else if (!regex.IsMatch(dr["Price"].ToString()) && !string.IsNullOrEmpty(dr["Price"].ToString()))
                                    {
                                        rs = false;
                                        stringBuilder.Append("Price 必须为正数;");
                                    }
                                    // SalePrice is optional; only when it is present and well
                                    // formed are SaleStartDate and SaleEndDate required, each
                                    // non-blank and passing PageValidate.IsDateTime. A malformed
                                    // SalePrice is reported without the dates being checked.
                                    if (!string.IsNullOrEmpty(dr["SalePrice"].ToString()))
                                    {
                                        if (!regex.IsMatch(dr["SalePrice"].ToString()))
                                        {
                                            rs = false;
                                            stringBuilder.Append("SalePrice 必须为正数;");
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(dr["SaleStartDate"].ToString().Trim()) || !PageValidate.IsDateTime(dr["SaleStartDate"].ToString().Trim()))
                                            {
                                                rs = false;
                                                stringBuilder.Append("SaleStartDate 必须为时间;");
                                            }
                                            if (string.IsNullOrEmpty(dr["SaleEndDate"].ToString().Trim()) || !PageValidate.IsDateTime(dr["SaleEndDate"].ToString().Trim()))
                                            {
                                                rs = false;
                                                stringBuilder.Append("SaleEndDate 必须为时间;");
                                            }
                                        }
                                    }

                                    AmazonListingChangeImportInfoResponse errorResponse = new AmazonListingChangeImportInfoResponse();
                                    errorResponse.ID = index;
                                    errorResponse.SellerID = dr["SellerID"].ToString();
                                    errorResponse.SKU = dr["SKU"].ToString();
                                    // Quantity is always null in this response because a
                                    // sale-price sheet cannot carry that column.
                                    errorResponse.Quantity = null;

                                    decimal parsedPrice;
                                    if (!string.IsNullOrEmpty(dr["Price"].ToString()) && decimal.TryParse(dr["Price"].ToString(), out parsedPrice) && parsedPrice > 0)
                                    {
                                        errorResponse.Price = parsedPrice;
                                    }
                                    // Format errors come first; otherwise ExistsSalePrice is given
                                    // the seller, SKU and Unsubmit status, with no effect time,
                                    // unlike the check in the quantity import.
                                    if (!rs)
                                    {
                                        errorCount++;
                                        errorResponse.Errorinfo = stringBuilder.ToString();
                                        list.Add(errorResponse);
                                    }
                                    else if (new ListingBussiness(tokenResponse).ExistsSalePrice(dr["SellerID"].ToString().Trim(), dr["SKU"].ToString(), AmazonListingChangePriceEnum.Unsubmit.ToString()))
                                    {
                                        errorCount++;
                                        errorResponse.Errorinfo += "该Sku修改请求已存在，请更换或稍后上传!";
                                        list.Add(errorResponse);
                                    }
                                    else
                                    {
                                        rowCount++;
                                        DataRow drNew = dtSvae.NewRow();
                                        drNew["SellerID"] = dr["SellerID"].ToString().Trim();
                                        drNew["Sku"] = dr["SKU"].ToString().Trim();
                                        // ListingPrice is always filled because Price was
                                        // required; the three sale columns are filled together or
                                        // left DBNull together, which is what lets ImportSalePrice
                                        // cast both dates whenever SalePrice is set.
                                        drNew["ListingPrice"] = dr["Price"].ToString().Trim();
                                        if (!string.IsNullOrEmpty(dr["SalePrice"].ToString().Trim().Trim()))
                                        {
                                            drNew["SalePrice"] = dr["SalePrice"].ToString().Trim();
                                            drNew["SaleStartDate"] = dr["SaleStartDate"].ToString().Trim();
                                            drNew["SaleEndDate"] = dr["SaleEndDate"].ToString().Trim();
                                        }
                                        drNew["AddUser"] = userId;
                                        drNew["AddTime"] = DateTime.Now;
                                        drNew["CheckUserID"] = userId;
                                        drNew["CheckDate"] = DateTime.Now;
                                        drNew["Status"] = AmazonListingChangePriceEnum.Unsubmit.ToString();
                                        drNew["RecordID"] = guid;
                                        drNew["DataType"] = "SalePrice";
                                        dtSvae.Rows.Add(drNew);
                                    }
                                    index++;
                                }
                            }
                            // As in the quantity import, one bad row blocks the whole file, and
                            // the error list is returned with MessageCode OK.
                            if (list != null && list.Count > 0)
                            {
                                returnResponse.Data = new DataListResponse<AmazonListingChangeImportInfoResponse>();
                                returnResponse.Data.Total = list.Count;
                                returnResponse.Data.List = list;
                                returnResponse.MessageCode = (int)MessageCodeEnum.OK;
                            }
                            else
                            {
                                // With no errors the staging table goes to ImportSalePrice; a file
                                // whose rows were all skipped stages nothing and reports 0 rows.
                                ImportSalePrice(tokenResponse, userId, guid, dtSvae);
                                returnResponse.MessageCode = (int)MessageCodeEnum.OK;
                                returnResponse.MessageContent = "导入成功 " + rowCount + " 条";
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are logged under the same location and title strings as the
                            // quantity import, then rethrown.
                            LogHelper.LogError("Listing/AmazonListingChangePriceImport/ImportInfo", tokenResponse, "Amazon 批量更新价格与数量 导入", "", "", ex.ToString());
                            throw ex;
                        }
                    }
                }
            }
            return returnResponse.GetResponse();
        }
        #endregion
    }
}
