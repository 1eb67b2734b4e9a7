/*
 * Exposes product base-data endpoints: importing products from marketplace listing rows,
 * downloading and importing Excel templates for declared values and sale prices, a listing-based
 * image update, and a product-type tree for select lists. Every endpoint first resolves the
 * caller's token through authBussiness and throws TokenException when it resolves to null. Data
 * work is delegated to a ProductManageBussiness created per call, usually with that token. Both
 * spreadsheet imports validate every row before writing anything, and abort the write phase if any
 * row fails. Template downloads read a workbook from the application's Template folder and stream
 * it back as an attachment.
 */
using NPOI.SS.Formula.Functions;
using QUASATOR.Business.BaseData;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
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
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    public partial class ProductManageController : BaseController
    {
        /// <summary>
        /// 19. 通过Listing导入产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        /// <exception cref="TokenException"></exception>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101011")]
        public IHttpActionResult ImportProductFromListing(ImportFromListingRequest request)
        {
            // The token is resolved before anything else, so an unauthenticated call fails with
            // TokenException rather than a message-coded response.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            ReturnResponse<string> ret = new ReturnResponse<string>();

            // Both bounds stay null when their strings are empty or unparseable, so the listing
            // query gets no limit on that side.
            DateTime? startTime = null;
            DateTime? endTime = null;
            DateTime dt;
            if (DateTime.TryParse(request.StartTime, out dt))
            {
                startTime = dt;
            }
            if (DateTime.TryParse(request.EndTime, out dt))
            {
                // The parsed end value is moved one day forward before being passed on. An end
                // value that parses to midnight therefore becomes midnight of the next day.
                endTime = dt.AddDays(1);
            }

            try
            {
                // Pulls the listing rows matching the title, SKU, seller, selling status and
                // fulfillment filters together with the date bounds computed above.
                DataTable dt2 = new ProductManageBussiness(tokenResponse).GetAmazonListingData(startTime, endTime, request.Title, request.SKU, request.SellerID, request.SellingStatus, request.FulfillmentChannel);

                // A null or empty result ends the request with code 104 and a no-records message
                // in the else branch.
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    //获取币种
                    DataTable dtCurrency = new ProductManageBussiness(tokenResponse).GetCodeCurrency();

                    // insertList collects the new product records. productCodeArr holds the
                    // lowercased codes already queued, so a SellerSKU repeated in the result is
                    // added only once.
                    List<BizProductItemInsert> insertList = new List<BizProductItemInsert>();

                    List<string> productCodeArr = new List<string>();
                    foreach (DataRow row in dt2.Rows)
                    {
                        // Rows with a blank Price are skipped before the duplicate check and never
                        // become products. They still count toward the skipped number in the final
                        // message.
                        if (string.IsNullOrEmpty(row["Price"].ToString().Trim()))
                        {
                            continue;
                        }

                        if (!productCodeArr.Contains(row["SellerSKU"].ToString().Trim().ToLower().Replace("'", "＇")))
                        {
                            BizProductItemInsert insert = new BizProductItemInsert();
                            insert.RecordID = DefaultFunction.GetGuid();
                            insert.InputUserID = tokenResponse.UserID;
                            insert.InputDate = DateTime.Now;
                            insert.UpdateUserID = tokenResponse.UserID;
                            insert.UpdateDate = DateTime.Now;
                            // The stored code keeps its original case but carries the same
                            // apostrophe replacement as the duplicate key.
                            insert.ProductCode = row["SellerSKU"].ToString().Trim().Replace("'", "＇");
                            insert.CName = row["ItemName"].ToString().Trim();
                            // An image is kept only for rows whose Status is "active"
                            // (case-insensitive). The URL's "._SL75_." or "._SS75_." token is
                            // swapped for "._SS500_.", so ".../x._SL75_.jpg" becomes
                            // ".../x._SS500_.jpg". Inactive rows get an empty ImageUrl1.
                            insert.ImageUrl1 = row["Status"].ToString().ToLower().Trim() == "active" ? row["SmallImageUrl"].ToString().Replace("._SL75_.", "._SS500_.").Replace("._SS75_.", "._SS500_.") : "";
                            insert.Status = 0;
                            insert.IsValid = "1";
                            productCodeArr.Add(insert.ProductCode.Trim().ToLower());
                            //净重
                            if (!string.IsNullOrEmpty(row["iWeight"].ToString().Trim()))
                            {
                                // A non-numeric weight makes decimal.Parse throw. The outer catch
                                // then returns 104 with the exception text, and because the batch
                                // insert runs only after the loop, nothing from this request is
                                // inserted.
                                insert.NetWeight = decimal.Parse(row["iWeight"].ToString());

                                // "04" is both the default and the code for pounds, so an
                                // unrecognized unit string is stored as "04".
                                string WeightUnitCode = "04";
                                switch (row["iWeightUnit"].ToString().Trim().ToLower())
                                {
                                    case "pounds":
                                        WeightUnitCode = "04";
                                        break;
                                    case "ounces":
                                    case "ounce":
                                        WeightUnitCode = "03";
                                        break;
                                    case "kilograms":
                                    case "kilogram":
                                        WeightUnitCode = "02";
                                        break;
                                    case "grams":
                                    case "gram":
                                        WeightUnitCode = "01";
                                        break;
                                }
                                insert.WeightUnitCode = WeightUnitCode;
                            }
                            else
                            {
                                // A row without iWeight gets a fixed net weight of 0.1 with unit
                                // code "04".
                                insert.NetWeight = 0.1m;
                                insert.WeightUnitCode = "04";
                            }
                            //获取币种
                            string currency = new ProductManageBussiness().GetCurencyByMarketPalceName(row["MarketplaceName"].ToString());
                            // The currency name is looked up from the row's MarketplaceName, then
                            // matched against the EName column of the currency table loaded once
                            // before the loop.
                            var cc = dtCurrency.Select("EName='" + currency + "'");
                            decimal price = decimal.Parse(row["Price"].ToString());
                            // Conversion applies only when a currency row is found and its Rate is
                            // not empty; otherwise the listing price is used unchanged. For
                            // example, a price of 10 with a Rate of 6.5 becomes 65.
                            if (cc != null && cc.Length > 0 && !string.IsNullOrEmpty(cc[0]["Rate"].ToString()))
                            {
                                price = price * decimal.Parse(cc[0]["Rate"].ToString());//进行币种转换
                            }

                            // The same converted price is written to PurchasePriceRMB and
                            // BuyPrice, and both USD fields are set to 0.
                            insert.PurchasePriceRMB = price;
                            insert.PurchasePriceUSD = 0;
                            insert.BuyPrice = price;
                            insert.BuyPriceUSD = 0;

                            // The length unit comes from iHeightUnit, falling back to pHeightUnit.
                            // When both are blank, LengthUnitCode is left unassigned.
                            if (!string.IsNullOrEmpty(row["iHeightUnit"].ToString().Trim()))
                            {
                                insert.LengthUnitCode = getLengthUnitCode(row["iHeightUnit"].ToString().Trim());
                            }
                            else if (!string.IsNullOrEmpty(row["pHeightUnit"].ToString().Trim()))
                            {
                                insert.LengthUnitCode = getLengthUnitCode(row["pHeightUnit"].ToString().Trim());
                            }

                            // Blank dimension cells become 0. A non-empty value that decimal.Parse
                            // rejects throws into the outer catch like the weight does.
                            insert.Length = !string.IsNullOrEmpty(row["iLength"].ToString()) ? decimal.Parse(row["iLength"].ToString()) : 0;
                            insert.Width = !string.IsNullOrEmpty(row["iWidth"].ToString()) ? decimal.Parse(row["iWidth"].ToString()) : 0;
                            insert.Height = !string.IsNullOrEmpty(row["iHeight"].ToString()) ? decimal.Parse(row["iHeight"].ToString()) : 0;

                            insert.PackageLength = !string.IsNullOrEmpty(row["pLength"].ToString()) ? decimal.Parse(row["pLength"].ToString()) : 0;
                            insert.PackageWidth = !string.IsNullOrEmpty(row["pWidth"].ToString()) ? decimal.Parse(row["pWidth"].ToString()) : 0;
                            insert.PackageHeight = !string.IsNullOrEmpty(row["pHeight"].ToString()) ? decimal.Parse(row["pHeight"].ToString()) : 0;
                            //毛重
                            insert.GrossWeight = !string.IsNullOrEmpty(row["pWeight"].ToString()) ? decimal.Parse(row["pWeight"].ToString()) : 0;

                            //体积
                            if (insert.Length > 0 && insert.Width > 0 && insert.Height > 0)
                            {
                                // Volume is set only when all three item dimensions are positive.
                                // For example, 10 × 5 × 2 gives 100; if any dimension is 0, Volume
                                // keeps its default.
                                insert.Volume = insert.Length * insert.Width * insert.Height;
                            }
                            if (insert.PackageLength > 0 && insert.PackageWidth > 0 && insert.PackageHeight > 0)
                            {
                                // BoxVolume follows the same rule using the package dimensions.
                                insert.BoxVolume = insert.PackageLength * insert.PackageWidth * insert.PackageHeight;
                            }
                            insert.UnitCode = "02"; //单位：个
                            // The user id is wrapped in commas, for example ",U01,", so each id in
                            // the list sits between delimiters.
                            insert.OpreationUsers = "," + tokenResponse.UserID.Trim() + ",";//用户
                            insertList.Add(insert);
                        }
                    }

                    // An empty insertList means every row was skipped for a blank price or as a
                    // duplicate.
                    if (insertList.Count > 0)
                    {
                        // BatchAddProductByListing returns how many records it added, and that
                        // count drives the response text.
                        int successCount = new ProductManageBussiness(tokenResponse).BatchAddProductByListing(insertList);
                        if (successCount > 0)
                        {
                            // The skipped count is total listing rows minus successes. For
                            // example, 20 rows with 15 added reports 15 imported and 5 skipped,
                            // which includes blank-price rows, in-batch duplicates and anything
                            // the batch add did not insert.
                            ret.Data = "导入成功 " + successCount.ToString() + " 条，跳过 " + (dt2.Rows.Count - successCount).ToString() + " 条！";
                        }
                        else
                        {
                            // When nothing was added, the result is reported as a 104 message
                            // instead of Data, with all rows counted as skipped.
                            ret.MessageCode = 104;
                            ret.MessageContent = "导入成功 0 条，跳过 " + dt2.Rows.Count.ToString() + " 条！";
                            return ret.GetResponse();
                        }
                    }
                    else  //过滤重复产品后，没有数据
                    {
                        ret.MessageCode = 104;
                        ret.MessageContent = "导入成功 0 条，跳过 " + dt2.Rows.Count.ToString() + " 条！";
                        return ret.GetResponse();
                    }
                }
                else
                {
                    ret.MessageCode = 104;
                    ret.MessageContent = "未查询到记录";
                    return ret.GetResponse();
                }
            }
            catch (Exception ex)
            {
                // Any exception in querying, parsing or inserting is reduced to code 104 with its
                // message. No partial result is returned.
                ret.MessageCode = 104;
                ret.MessageContent = ex.Message;
                return ret.GetResponse();
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// Maps a length-unit name, trimmed and case-insensitive, to a code. For example,
        /// "Centimeters" gives "02", and any unlisted name gives "04", the same as inches.
        /// </summary>
        private string getLengthUnitCode(string LengthUnitCode)
        {
            string value = "04";
            switch (LengthUnitCode.Trim().ToLower())
            {
                case "inches":
                    value = "04";
                    break;
                case "feet":
                    value = "05";
                    break;
                case "meters":
                    value = "03";
                    break;
                case "centimeters":
                    value = "02";
                    break;
                case "millimeters":
                    value = "01";
                    break;
            }
            return value;
        }

        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101011")]
        public IHttpActionResult BatchUpdateProductImg1ByListing()
        {
            // Data is never assigned, so a successful call returns the default 0.
            ReturnResponse<long> ret = new ReturnResponse<long>();

            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            // The whole update runs in the business layer. On failure its MessageData is converted
            // to text and returned with code 104.
            var retSE = new ProductManageBussiness(tokenResponse).BatchUpdateProductImg1ByListing();
            if (!retSE.IsSuccess)
            {
                ret.MessageCode = 104;
                ret.MessageContent = retSE.MessageData.ToString();
                return ret.GetResponse();
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 15. 下载已申报价值导入模板
        /// </summary>
        /// <returns></returns>
        /// <exception cref="TokenException"></exception>
        /// <exception cref="CustomException"></exception>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public HttpResponseMessage DownloadChargeTemplate()
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            // The template is read from a fixed path under the application root. A missing file
            // raises CustomException rather than returning an empty workbook.
            string fileName = "DeclaredChargeImportTemplate.xls";
            string tempPath = HttpContext.Current.Server.MapPath("~/") + "\\Template\\BaseData\\ProductList\\" + fileName;

            if (!File.Exists(tempPath))
            {
                throw new CustomException("未找到导入模板");
            }

            NPOI.SS.UserModel.IWorkbook workbook = null;
            using (FileStream fs = File.OpenRead(tempPath))
            {
                // Workbooks whose path contains ".xlsx" open as XSSF and all others as HSSF. The
                // fixed ".xls" name here therefore always takes the HSSF branch.
                if (tempPath.IndexOf(".xlsx") > 0)
                    workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                else
                    workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            }

            //追加列表选项
            DataTable tableAllCountry = new ProductManageBussiness(tokenResponse).GetDeclaredCountryList();
            //填充数据
            workbook = NPOIHelper.DataTableToSheet(workbook, "国家", tableAllCountry);
            // The declared-country table is written to a "国家" sheet first, and Sheet1 then refers
            // to that sheet's column B range. The order matters because the referenced sheet must
            // be filled before the formula that points at it.
            workbook = NPOIHelper.AddFormula(workbook, "Sheet1", "国家", "国家!$B:$B", "国家");

            // The workbook is serialized into memory. Seek rewinds the stream so StreamContent
            // sends it from the start; without it the body would be empty.
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            MemoryStream ms = new MemoryStream();
            workbook.Write(ms);
            ms.Seek(0, SeekOrigin.Begin);

            result.Content = new StreamContent(ms);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser scripts on another origin read the
            // download's filename from the response.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// 16. 导入已申报价值
        /// </summary>
        /// <returns></returns>
        /// <exception cref="TokenException"></exception>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult ImportDeclaredCharge()
        {
            // Reports validation failures through ChargeImportResult in Data rather than through
            // MessageCode, so a request can succeed while rejecting rows.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            ReturnResponse<ChargeImportResult> ret = new ReturnResponse<ChargeImportResult>();
            // Requests that are not multipart get code 2001 before any file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "请求格式不正确，请求头设置Content-Type:multipart/form-data";
                return ret.GetResponse();
            }

            var files = HttpContext.Current.Request.Files;
            if (files.Count == 0)
            {
                ret.MessageCode = 104;
                ret.MessageContent = "未检测到上传的文件";
                return ret.GetResponse();
            }

            try
            {
                // Only the first uploaded file is processed; any other files are ignored.
                HttpPostedFile postedFile = files[0];
                using (Stream stream = postedFile.InputStream)
                {
                    //获取到上传的实际文件，作业是分析这个文件内容，并根据自己的业务进行处理
                    byte[] bytes = FileHelper.StreamToBytes(stream);
                    // The bytes are parsed into a DataTable whose column names come from the
                    // sheet, and checkImportChargeData relies on those header names.
                    DataTable dt = NPOIHelper.ExcelToDataTable2(bytes);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        ChargeImportResult strResult = checkImportChargeData(dt, tokenResponse);
                        ret.Data = strResult;

                        return ret.GetResponse();
                    }
                    else
                    {
                        ret.MessageCode = 104;
                        ret.MessageContent = "未发现可以导入的数据，请检查导入文件";
                        return ret.GetResponse();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.MessageCode = 104;
                ret.MessageContent = ex.Message;
                return ret.GetResponse();
            }
        }

        /// <summary>
        /// Runs in two passes: every row is validated into successList or failureList, and declared
        /// values are written only when no row failed. Both lists are clones of the uploaded
        /// table's columns, and failureList adds an Errorinfo column.
        /// </summary>
        private ChargeImportResult checkImportChargeData(DataTable dt, TokenResponse token)
        {
            // Any of the four expected headers missing means the upload is not this template. The
            // CustomException reaches the caller's catch and becomes a 104 message.
            if (!dt.Columns.Contains("产品编号") || !dt.Columns.Contains("国家") || !dt.Columns.Contains("海关编码") || !dt.Columns.Contains("申报价值"))
            {
                throw new CustomException("模板错误，请下载新模板！");
            }

            ChargeImportResult importResult = new ChargeImportResult();

            DataTable failureList = dt.Clone();
            if (!failureList.Columns.Contains("Errorinfo"))
            {
                failureList.Columns.Add("Errorinfo");
            }

            DataTable successList = dt.Clone();

            importResult.FailureTable = new DataTable();
            importResult.FailureInfoList = new List<ChargeImportFailureInfo>();

            // The country list is loaded once and shared by every row's validation.
            DataTable tableCountry = new ProductManageBussiness(token).GetDeclaredCountryList();

            foreach (DataRow reader in dt.Rows)
            {
                ValidImportChargeInfo(reader, successList, failureList, tableCountry, token);
            }

            // A single failed row returns the failure rows and their messages without writing
            // anything, including the rows that passed.
            if (failureList.Rows.Count > 0)
            {
                importResult.FailureTable = failureList;
                foreach (DataRow dr in failureList.Rows)
                {
                    // Each failure is also flattened into a ChargeImportFailureInfo. Country here
                    // is the name the user typed, restored by the validator.
                    importResult.FailureInfoList.Add(new ChargeImportFailureInfo
                    {
                        ProductCode = dr["产品编号"].ToString(),
                        Country = dr["国家"].ToString(),
                        ErrorInfo = dr["Errorinfo"].ToString()
                    });
                }

                return importResult;
            }

            // The Chinese headers are renamed to field names before the write loop, so that loop
            // reads the English column names.
            successList.Columns["产品编号"].ColumnName = "ProductCode";
            successList.Columns["国家"].ColumnName = "Country";
            successList.Columns["海关编码"].ColumnName = "HSCODE";
            successList.Columns["申报价值"].ColumnName = "DeclaredValue";

            foreach (var row in successList.Rows)
            {
                try
                {
                    // Each row is written by its own business call using trimmed values, with
                    // Country already holding the code. If one row throws, rows written earlier in
                    // the loop are not undone here.
                    new ProductManageBussiness(token).ImportDeclaredCharge(((DataRow)row)["ProductCode"].ToString().Trim(), ((DataRow)row)["Country"].ToString().Trim(), ((DataRow)row)["HSCODE"].ToString().Trim(), ((DataRow)row)["DeclaredValue"].ToString().Trim());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return importResult;
        }

        /// <summary>
        /// Validates one uploaded row and copies it, trimmed, into successList or into failureList
        /// with accumulated error text. It changes the source row's country cell from name to code
        /// when the name is found.
        /// </summary>
        private void ValidImportChargeInfo(DataRow reader, DataTable successList, DataTable failureList, DataTable tableCountry, TokenResponse token)
        {
            StringBuilder errorInfo = new StringBuilder();
            bool isValid = true;

            string productCode = reader["产品编号"].ToString().Trim();
            string country = reader["国家"].ToString().Trim();
            string hsCode = reader["海关编码"].ToString().Trim();
            string declaredValue = reader["申报价值"].ToString().Trim();

            // Rows missing a product code or a country are dropped silently. They reach neither
            // list, so they are neither imported nor reported.
            if (string.IsNullOrEmpty(productCode) || string.IsNullOrEmpty(country))
            {
                return;
            }

            // All checks run even after one fails, so a row's Errorinfo can hold several
            // semicolon-separated messages.
            if (!new ProductManageBussiness(token).ProductExists(productCode))
            {
                isValid = false;
                errorInfo.Append("产品编号 在系统中不存在;");
            }

            // The country name is matched against CName in the country table. On a match the cell
            // is overwritten with its Code, so successList later receives the code, not the name.
            string countryCode = FindKeyValueMember(tableCountry, "CName", country, "Code");
            if (!string.IsNullOrEmpty(countryCode))
            {
                reader["国家"] = countryCode;
            }
            else
            {
                isValid = false;
                errorInfo.Append("国家 在系统中不存在;");
            }

            // The HS code may be empty; only a length over 50 characters fails.
            if (hsCode.Length > 50)
            {
                isValid = false;
                errorInfo.Append("海关编号 不能超过50个字符;");
            }

            // An empty declared value passes. Otherwise only unsigned digits with an optional
            // fractional part match: "12" and "12.50" pass, while "-3", ".5" and "1e3" fail.
            Regex reg = new Regex(@"^\d+(\.\d+)?$");
            if (!string.IsNullOrEmpty(declaredValue) && !reg.IsMatch(declaredValue))
            {
                isValid = false;
                errorInfo.Append("申报价值  必须为正数;");
            }

            if (!isValid)
            {
                // Copies only successList's columns, which are the uploaded columns. The reader
                // has no Errorinfo column, so looping over failureList's columns would fail.
                DataRow dr = failureList.NewRow();
                for (int j = 0; j < successList.Columns.Count; j++)
                {
                    string columnName = successList.Columns[j].ColumnName;
                    dr[columnName] = reader[columnName].ToString().Trim();
                }
                dr["Errorinfo"] = errorInfo.ToString();
                dr["国家"] = country;
                failureList.Rows.Add(dr);
                return;
            }

            // Valid rows keep trimmed copies of every uploaded column, with the country already
            // converted to its code.
            DataRow item = successList.NewRow();
            for (int j = 0; j < successList.Columns.Count; j++)
            {
                string columnName = successList.Columns[j].ColumnName;
                item[columnName] = reader[columnName].ToString().Trim();
            }
            successList.Rows.Add(item);
        }

        /// <summary>
        /// 9. 下载销售价导入模板
        /// </summary>
        /// <returns></returns>
        /// <exception cref="TokenException"></exception>
        /// <exception cref="CustomException"></exception>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public HttpResponseMessage DownloadSalePriceTemplate()
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            // Same download flow as the declared-value template, but the workbook is returned
            // unchanged with no extra sheet.
            string fileName = "uploadProductSalePrice.xls";
            string tempPath = HttpContext.Current.Server.MapPath("~/") + "\\Template\\BaseData\\ProductList\\" + fileName;

            if (!File.Exists(tempPath))
            {
                throw new CustomException("未找到导入模板");
            }

            NPOI.SS.UserModel.IWorkbook workbook = null;
            using (FileStream fs = File.OpenRead(tempPath))
            {
                if (tempPath.IndexOf(".xlsx") > 0)
                    workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                else
                    workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            }

            var result = new HttpResponseMessage(HttpStatusCode.OK);
            MemoryStream ms = new MemoryStream();
            workbook.Write(ms);
            ms.Seek(0, SeekOrigin.Begin);

            result.Content = new StreamContent(ms);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// 10. 导入销售价
        /// </summary>
        /// <returns></returns>
        /// <exception cref="TokenException"></exception>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public IHttpActionResult ImportSalePrice()
        {
            // Success returns an empty response with Data 0. Every validation failure arrives as a
            // CustomException and is returned as code 104 with the joined messages.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            ReturnResponse<long> ret = new ReturnResponse<long>();
            if (!Request.Content.IsMimeMultipartContent())
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "请求格式不正确，请求头设置Content-Type:multipart/form-data";
                return ret.GetResponse();
            }

            var files = HttpContext.Current.Request.Files;
            if (files.Count == 0)
            {
                ret.MessageCode = 104;
                ret.MessageContent = "未检测到上传的文件";
                return ret.GetResponse();
            }

            try
            {
                HttpPostedFile postedFile = files[0];
                using (Stream stream = postedFile.InputStream)
                {
                    //获取到上传的实际文件，作业是分析这个文件内容，并根据自己的业务进行处理
                    byte[] bytes = FileHelper.StreamToBytes(stream);
                    DataTable dt = NPOIHelper.ExcelToDataTable2(bytes);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // This call either writes all valid rows or throws; it returns nothing to
                        // inspect.
                        checkImportSalePriceData(dt, tokenResponse);

                        return ret.GetResponse();
                    }
                    else
                    {
                        ret.MessageCode = 104;
                        ret.MessageContent = "未发现可以导入的数据，请检查导入文件";
                        return ret.GetResponse();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.MessageCode = 104;
                ret.MessageContent = ex.Message;
                return ret.GetResponse();
            }
        }

        /// <summary>
        /// Validates every row into one message list and throws if any message exists, so no sale
        /// price is saved unless the whole file passes. Rows with a blank ProductCode are skipped
        /// in both passes.
        /// </summary>
        private void checkImportSalePriceData(DataTable dt, TokenResponse token)
        {
            if (!dt.Columns.Contains("ProductCode") || !dt.Columns.Contains("Channel") || !dt.Columns.Contains("Site") || !dt.Columns.Contains("Price"))
            {
                throw new CustomException("模板错误，请下载新模板！");
            }

            List<string> errorMessage = new List<string>();

            // The platform table is read without the token and searched per row to match channel
            // and site and to obtain the currency.
            DataTable tableAllSite = new ProductManageBussiness().GetAllPlatform();

            // CurrencyID is added to the uploaded table so validation can store each row's
            // resolved currency for the write loop.
            dt.Columns.Add("CurrencyID");

            foreach (DataRow reader in dt.Rows)
            {
                ValidImportSalePriceInfo(reader, errorMessage, tableAllSite, token);
            }

            if (errorMessage != null && errorMessage.Count > 0)
            {
                // The messages are joined with "<br>" into a single exception text.
                throw new CustomException("导入失败：<br>" + string.Join("<br>", errorMessage.ToArray()));
            }

            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    if (string.IsNullOrEmpty(row["ProductCode"].ToString()))
                    {
                        continue;
                    }

                    // Performs an upsert keyed by product code, channel and site. An existing
                    // record is fetched and updated; otherwise a new one is built.
                    BizProductItem_LowestSalePrice item = new ProductManageBussiness(token).GetSalePriceModel(row["ProductCode"].ToString().Trim(), row["Channel"].ToString().Trim(), row["Site"].ToString().Trim());
                    if (item == null)
                    {
                        item = new BizProductItem_LowestSalePrice();
                    }

                    item.ProductCode = row["ProductCode"].ToString().Trim();
                    item.Channel = row["Channel"].ToString().Trim();
                    item.Site = row["Site"].ToString().Trim();
                    // Price already matched the digits regex during validation, so Parse receives
                    // a plain unsigned decimal string.
                    item.SalePrice = decimal.Parse(row["Price"].ToString());
                    item.Currency = row["CurrencyID"].ToString().Trim();

                    item.UpdateDate = DateTime.Now;
                    item.UpdateUserID = token.UserID;

                    // An empty RecordID means no existing record was found. It gets a new GUID and
                    // input audit fields and is added; otherwise the fetched record is updated.
                    if (string.IsNullOrEmpty(item.RecordID))
                    {
                        item.RecordID = DefaultFunction.GetGuid();

                        item.InputDate = DateTime.Now;
                        item.InputUserID = token.UserID;

                        new ProductManageBussiness(token).AddSalePrice(item);
                    }
                    else
                    {
                        new ProductManageBussiness(token).UpdateSalePrice(item);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Appends one or more messages prefixed with the product code. It also fills CurrencyID on
        /// the row when the channel and site match a platform.
        /// </summary>
        private void ValidImportSalePriceInfo(DataRow reader, List<string> errorMessage, DataTable tableAllSite, TokenResponse token)
        {
            if (string.IsNullOrEmpty(reader["ProductCode"].ToString().Trim()))
            {
                return;
            }

            string productCode = reader["ProductCode"].ToString().Trim();

            // A missing product is recorded, but the other checks still run so all of a row's
            // problems are reported together.
            bool bResult = new ProductManageBussiness(token).ProductExists(productCode);
            if (!bResult)
            {
                errorMessage.Add("ProductCode: " + productCode + " 不存在!");
            }

            string channel = reader["Channel"].ToString().Trim();
            string site = reader["Site"].ToString().Trim();
            string price = reader["Price"].ToString().Trim();

            if (string.IsNullOrEmpty(channel))
            {
                errorMessage.Add("ProductCode: " + productCode + " Channel 不能为空!");
            }

            if (string.IsNullOrEmpty(site))
            {
                errorMessage.Add("ProductCode: " + productCode + " Site 不能为空!");
            }

            if (!string.IsNullOrEmpty(channel) && !string.IsNullOrEmpty(site))
            {
                // DataTable.Select needs single quotes doubled inside literals. For example, a
                // site of O'Hara becomes Site='O''Hara'. The channel is matched against the
                // table's type column.
                DataRow[] siteRows = tableAllSite.Select("type='" + FilterSingleQuotes(channel) + "' and Site='" + FilterSingleQuotes(site) + "'");
                if (siteRows.Length == 0)
                {
                    errorMessage.Add("ProductCode: " + productCode + " Channel或Site错误!");
                }
                else
                {
                    // When several platform rows match, the first row's Currency is used.
                    reader["CurrencyID"] = siteRows[0]["Currency"].ToString().Trim();
                }
            }

            Regex reg = new Regex(@"^\d+(\.\d+)?$");
            // Unlike the declared value, Price is required: an empty string does not match, so it
            // is reported as not a positive number.
            if (!reg.IsMatch(price))
            {
                errorMessage.Add("ProductCode: " + productCode + " Price必须为正数!");
            }

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal.
        /// </summary>
        private string FilterSingleQuotes(string value)
        {
            return value.Replace("'", "''");
        }

        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        public IHttpActionResult QueryProductTypeTreeSelectList()
        {
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }

            ReturnResponse<DataListResponse<ProductTypeTreeSelectNode>> ret = new ReturnResponse<DataListResponse<ProductTypeTreeSelectNode>>();

            // The tree node list is built entirely by the business layer and returned as the
            // response data.
            DataListResponse<ProductTypeTreeSelectNode> dataList = new ProductManageBussiness(tokenResponse).GetProductTypeTreeSelectNodeList();
            ret.Data = dataList;

            return ret.GetResponse();
        }

        /// <summary>
        /// 无供应商信息权限时代替供应商编号返回的值；保存时带回此值则不改供应商
        /// </summary>
        private const string NO_OPERATION_VENDORID = "******";

        /// <summary>
        /// 全角字符转半角
        /// </summary>
        private static string ToBanJiao(string input)
        {
            char[] chars = input.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // The ideographic space U+3000 is not in the shifted block, so it is mapped to an
                // ASCII space separately.
                if (chars[i] == '\u3000')
                {
                    chars[i] = ' ';
                }
                else if (chars[i] > '\uFF00' && chars[i] < '\uFF5F')
                {
                    // The range U+FF01 to U+FF5E lines up with ASCII 0x21 to 0x7E at a fixed
                    // offset of 0xFEE0. For example, 'Ａ' (U+FF21) minus 0xFEE0 gives 'A' (0x41).
                    chars[i] = (char)(chars[i] - 0xFEE0);
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// 按一列的值找到行，返回另一列的值；找不到时返回空
        /// </summary>
        private static string FindKeyValueMember(DataTable table, string keyColumn, string keyValue, string valueColumn)
        {
            // Scans rows in order and returns the first whose trimmed key equals the trimmed
            // keyValue. The comparison is case-sensitive, and the returned value is also trimmed.
            foreach (DataRow row in table.Rows)
            {
                if (row[keyColumn].ToString().Trim() == keyValue.Trim())
                {
                    return row[valueColumn].ToString().Trim();
                }
            }
            // An empty string signals no match, which ValidImportChargeInfo treats as an unknown
            // country.
            return string.Empty;
        }
    }
}
