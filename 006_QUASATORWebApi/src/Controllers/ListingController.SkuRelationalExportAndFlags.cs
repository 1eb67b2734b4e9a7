/*
 * Serves listing endpoints: exporting SKU relations to CSV, bundling earlier exports for download,
 * looking up seller accounts, paging products, and listing and flagging Amazon listings. Every
 * action first resolves the caller's token through authBussiness, throws TokenException when that
 * yields null, and passes the TokenResponse to the business classes it builds. The export and
 * download actions share a folder on disk: application root, Listing\exportfile, a folder named by
 * the current yyyy-MM-dd, then the company ID. ExportSKURelationalList returns only a file name,
 * which getfilepath later looks up in that same folder. A download therefore finds the file only
 * on the day it was exported and before DelFileList removes older day folders.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// Listing相关的api接口
    /// </summary>
    public partial class ListingController: BaseController
    {

        /// <summary>
        /// 导出本地对应关系文件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportSKURelationalList")]
        [HttpPost]
        public IHttpActionResult ExportSKURelationalList(QUASATOR.Model.Listing.Request.ExportSKURelationalRequest request)
        {
            ReturnResponse<GetExportResponse> response = new ReturnResponse<GetExportResponse>();

            GetExportResponse data = new GetExportResponse();

            var token = this.Token();
            // A null result means the token did not resolve, and the request is rejected before
            // any data is read. The actions below repeat this same guard.
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            QUASATOR.Business.Listing.ListingBussiness listingBussiness = new QUASATOR.Business.Listing.ListingBussiness(tokenResponse);

            System.Data.DataTable dt = new System.Data.DataTable();

            // The value "nomatch" selects unmatched SKUs for the site and seller. Any other eType
            // takes the filtered relational export instead.
            if (StringHelper.NullToString(request.eType) == "nomatch")
            {
                dt = listingBussiness.GetNotMatchSKUList(StringHelper.NullToString(request.Site), StringHelper.NullToString(request.SellerID));
            }
            else
            {
                // Only Site and SellerIDS carry values from the request. Paging, SKU, product code
                // and date keys are sent empty, and IsCount is sent as "0".
                System.Collections.Generic.IDictionary<string, object> filters = new System.Collections.Generic.Dictionary<string, object>();
                filters.Add("PageSize", "");
                filters.Add("PageIndex", "");
                filters.Add("IsCount", "0");
                filters.Add("SKU", "");
                filters.Add("ProductCode", "");
                filters.Add("InputDateFrom", "");
                filters.Add("InputDateTo", "");
                filters.Add("Site", StringHelper.NullToString(request.Site));
                filters.Add("SellerIDS", StringHelper.NullToString(request.SellerID));

                dt = listingBussiness.ExportSKURelationalList(filters);
            }

            //导出文件时增加SellerID到文件名
            string strFilePath = "";
            // Removes the characters \ / : ? < > | from the seller ID so it can be part of a file
            // name. For example, "a/b:c" becomes "abc".
            string sellerid = StringHelper.NullToString(request.SellerID).Replace("\\", "").Replace("/", "").Replace(":", "").Replace("?", "").Replace("<", "").Replace(">", "").Replace("|", "");
            // The name is the seller, a minute-level timestamp with underscores, the same minute
            // as twelve digits, and then the unpadded second. At second 7, the digits end with
            // "7". Two exports for the same seller in the same second get the same name, and the
            // later one overwrites the earlier because SaveCSV opens with FileMode.Create.
            string strFile = sellerid + "_" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + "_" + System.DateTime.Now.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".csv";
            // getfilepath rebuilds this exact path, so the returned name resolves only against
            // today's folder for this company.
            string path = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\exportfile\\" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\\" + tokenResponse.CompanyID;
            strFilePath = path + @"\" + strFile;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            try
            {
                SaveCSV(dt, strFilePath);

                //为了多用户下载，  返回文件名称

                response.MessageCode = 2000;
                // Only the bare file name goes back. The client sends it to getfilepath in the
                // array to download it.
                data.filePath = strFile;
                response.Data = data;

            }
            catch (Exception ex)
            {
                // A failure returns 4002 with the full exception text and is also logged. The
                // response is still returned normally rather than thrown.
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
                //记录导出异常日志（导出错误已返回用户，用Error级别记录）
                LogHelper.LogError(ProjectName + "ExportSKURelationalList", tokenResponse, "导出对应关系", "", "", ex.ToString());
            }
            return response.GetResponse();
        }
        //dt转换成csv格式
        private void SaveCSV(DataTable dt, string fileName)
        {
            // Creates or truncates the target file and writes it in GB2312. Each header and cell
            // is prefixed with a tab, and cells are joined by commas.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));

            //head 
            string data = "";
            string sRowValue = "";

            //写出列名称，
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // With columns A and B, the header line becomes "\tA,\tB". No trailing comma
                // follows the last column.
                data = data + "\t" + dt.Columns[i].ColumnName.ToString();
                if (i < dt.Columns.Count - 1)
                {
                    data += ",";
                }
            }
            sw.WriteLine(data);
            //写出各行数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                data = "";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // ASCII commas become full-width commas, and CR, LF and tab are removed. This
                    // keeps each row on one line with exactly one field per column, which
                    // GetdataFromCVS depends on when it splits on commas.
                    sRowValue = dt.Rows[i][j].ToString().Replace(",", "，").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                    // Commas were already replaced, so only a double quote triggers quoting here.
                    // The value ab"c is written as "ab""c".
                    if (sRowValue.IndexOf("\"") != -1 || sRowValue.IndexOf(",") != -1)
                    {
                        sRowValue = "\"" + sRowValue.Replace("\"", "\"\"") + "\"";//将"替换成""
                    }
                    data = data + "\t" + sRowValue.Trim();
                    if (j < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
            }
            sw.Close();
            fs.Close();
        }

        #region 导出文件zip处理
        /// <summary>
        /// 压缩 zip处理
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage getfilepath(FileArryRequest request)
        {
            var token = this.Token();
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            List<FileInfo> lstFilename = new List<FileInfo>();
            System.IO.Stream iStream = null;
            // The response starts as 200 with no content. It goes out unchanged when the array is
            // empty, no listed file exists, or an exception is caught.
            HttpResponseMessage httpResponseMessage = new HttpResponseMessage(System.Net.HttpStatusCode.OK);

            // This is the same per-day, per-company folder that ExportSKURelationalList writes to.
            string path = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\exportfile\\" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\\" + tokenResponse.CompanyID;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            DateTime currTimestamp = DateTime.Now;                  //当前时间戳
            // The Guid keeps zip names distinct when several downloads run within the same second.
            string strFile = currTimestamp.ToString("yyyy-MM-dd_HH_mm") + "_" + currTimestamp.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + System.Guid.NewGuid() + ".zip";
            var filePath = path + @"\" + strFile;

            string _strFileName = "SKURelationShip";
            string strPath = _strFileName + "_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH_mm") + "_" + currTimestamp.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".csv";
            // The temporary merged CSV is written next to the exports. Its name has no Guid, so
            // merges in the same second share it.
            var localcvsFilePath = path + @"\" + strPath;       //本地临时csv文件

            // A null or empty array skips straight to the cleanup and returns the empty 200
            // response.
            if (request.array != null && request.array.Count > 0)
            {
                try
                {

                    List<FileInfo> lst = new List<FileInfo>();

                    int i = 0;
                    DataTable mergeTable = new DataTable();

                    foreach (string itemstr in request.array)
                    {
                        if (itemstr != "")
                        {
                            // Path.GetFileName keeps only the last segment of each name, which is
                            // then looked up in this company's folder for today.
                            var tempfile = path + @"\" + Path.GetFileName(itemstr);

                            // Missing files are skipped silently and do not advance i. As a
                            // result, the first file that does exist is the one that seeds
                            // mergeTable.
                            if (File.Exists(tempfile))      //文件必须存在
                            {
                                // When chkAllOne is true, all CSVs are merged into one CSV that is
                                // still zipped. Otherwise, each existing file is zipped as it is.
                                if (request.chkAllOne)      //是否一个文件导出不压缩（chkAllOne=true不压缩，否则需要压缩）
                                {
                                    if (i == 0)             //第一次没有文件数据要赋值为当前内容
                                    {
                                        // The first file supplies the merged table's columns.
                                        // Later files contribute rows only.
                                        mergeTable = GetdataFromCVS(tempfile);
                                    }
                                    else                    //将剩余的数据集追加到第一个数据集中去
                                    {
                                        DataTable dataTable = GetdataFromCVS(tempfile);
                                        foreach (System.Data.DataRow dr in dataTable.Rows)
                                        {
                                            // ImportRow matches columns by name. Values in columns
                                            // the first file lacks are not carried over.
                                            mergeTable.ImportRow(dr);
                                        }
                                    }

                                }
                                else                        //需要压缩
                                {
                                    FileInfo sourcefi = new FileInfo(tempfile);
                                    lst.Add(sourcefi);
                                }

                                i++;
                            }


                        }

                    }

                    // An empty merge (all files had only headers) adds nothing. The zip is then
                    // skipped unless other files were collected.
                    if (request.chkAllOne && mergeTable != null && mergeTable.Rows.Count > 0)      //是否一个文件导出不压缩（chkAllOne=true）
                    {
                        SaveCSV(mergeTable, localcvsFilePath);                                       //全部保存成一个csv文件
                        FileInfo sourcefi = new FileInfo(localcvsFilePath);
                        lst.Add(sourcefi);
                    }

                    if (lst.Count > 0)
                    {
                        // Zips the collected files into filePath. The zip is then read fully into
                        // memory, so the file handle is released before the response streams.
                        FileCompression.Compress(lst, filePath, 5, 5); //压缩zip
                        iStream = FileToStream(filePath);
                        //声明响应结果

                        httpResponseMessage.Content = new System.Net.Http.StreamContent(iStream);
                        httpResponseMessage.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
                        httpResponseMessage.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                        // Exposing Content-Disposition lets cross-origin browser scripts read the
                        // suggested file name.
                        httpResponseMessage.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                        // The suggested download name is the zip name, not the CSV names inside
                        // it.
                        httpResponseMessage.Content.Headers.ContentDisposition.FileName = strFile;
                    }
                }
                catch (Exception ex)
                {
                    //记录导出异常日志（导出错误已返回用户，用Error级别记录）
                    LogHelper.LogError(ProjectName + "getfilepath", tokenResponse, "导出对应关系", "", "", ex.ToString());
                }
            }

            //删除压缩文件夹里面昨天或者昨天之前的文件夹及其文件夹里面的文件
            string abspath = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\exportfile\\";
            // Cleanup runs on every call, whether or not the download succeeded.
            DelFileList(abspath);

            return httpResponseMessage;
        }


        /// <summary>
        /// Reads a CSV with the system default encoding. The first line gives the column names and
        /// each following line becomes one row, split on commas and assigned by position.
        /// </summary>
        public DataTable GetdataFromCVS(string str)
        {
            DataTable table = new DataTable();                                      //创建表格

            StreamReader sr = new StreamReader(str, System.Text.Encoding.Default);  //读取文件                 
            // An empty file makes text null, so the Split on the next line throws.
            string text = sr.ReadLine();
            string[] colums = text.Split(',');

            for (int i = 0; i < colums.Length; i++)
            {
                // A repeated header name makes Columns.Add throw DuplicateNameException.
                table.Columns.Add(colums[i]);
            }

            while (!sr.EndOfStream)
            {
                string text2 = sr.ReadLine();
                string[] rows = text2.Split(',');
                DataRow newRow = table.NewRow();
                for (int i = 0; i < colums.Length; i++)
                {
                    // A line with fewer fields than the header throws IndexOutOfRangeException.
                    // Extra fields are ignored. Quotes written by SaveCSV stay inside the values.
                    newRow[colums[i]] = rows[i];
                }
                table.Rows.Add(newRow);
            }        //以行为单位读取内容，单元格之间用逗号分割

            return table;
        }
        /// <summary>
        /// FILE转STRAEM
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Stream FileToStream(string fileName)
        {
            // 打开文件
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // 读取文件的 byte[]
            byte[] bytes = new byte[fileStream.Length];
            // Reads the whole file into the byte array and closes it. The returned MemoryStream is
            // then independent of the file on disk.
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();
            // 把 byte[] 转换成 Stream
            Stream stream = new MemoryStream(bytes);
            return stream;
        }
        #region 删除当前日期之前的文件夹
        /// <summary>
        /// 删除当前日期之前的文件夹
        /// </summary>
        /// <param name="path"></param>
        private void DelFileList(string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                // Removes date folders under exportfile, together with everything inside them.
                var parent = new DirectoryInfo(@path);
                if (parent.Exists)
                {
                    var dirs = parent.GetDirectories();
                    foreach (var dir in dirs)
                    {
                        // Takes the folder's own name, such as a yyyy-MM-dd string, from its full
                        // path.
                        var str = dir.FullName.Split('\\').LastOrDefault();
                        var dttiem = DateTime.Now;
                        // When the name does not parse, TryParse sets dttiem to DateTime.MinValue,
                        // so such folders are deleted as well.
                        DateTime.TryParse(str, out dttiem);
                        // Today's folder parses to midnight today, which is later than this moment
                        // yesterday, so it stays. Yesterday's folder parses to midnight yesterday,
                        // which is earlier than this moment yesterday, so it is removed.
                        if (dttiem < DateTime.Now.AddDays(-1))//删除除当前日期外的文件
                        {
                            if (System.IO.Directory.Exists(@dir.FullName))
                            {
                                var di = new DirectoryInfo(dir.FullName);
                                di.Delete(true);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #endregion
        #region 获取多帐号sellerid
        /// <summary>
        /// 获取多帐号的sellerID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetListingSkuRelationalAllSeller")]
        [HttpPost]
        public IHttpActionResult GetListingSkuRelationalAllSeller(ListingSkuRelationalRequest request)
        {
            ReturnResponse<DataListResponse<SellerIDResponse>> response = new ReturnResponse<DataListResponse<SellerIDResponse>>();
            var token = this.Token(); TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            List<SellerIDResponse> data = new List<SellerIDResponse>(); //api返回值
            System.Data.DataTable dtseller = new System.Data.DataTable();
            // The site is compared in lowercase, and each site reads sellers from its own account
            // source. An empty or unrecognised site leaves dtseller as an empty table, so the
            // response has Total 0.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Site)))
            {
                switch (request.Site.ToLower())
                {
                    case "ebay":
                        // The eBay source filters only by the user ID. The Amazon, AliExpress and
                        // Shopify sources also take IsRegister, and Wish takes neither.
                        dtseller = new QUASATOR.Business.Listing.eBayAccountsBussiness(tokenResponse).GetSellerIdManagedByUserId(tokenResponse.UserID);
                        break;
                    case "amazon":
                        dtseller = new QUASATOR.Business.SystemBussiness(tokenResponse).GetDtAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                    case "aliexpress":
                        dtseller = new QUASATOR.Business.Listing.AliExpress_AccountBussiness(tokenResponse).GetAllAliExoressAccount(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                    case "wish":
                        dtseller = new Wish_AccountBussiness(tokenResponse).GetSellerIDList();
                        break;
                    case "shopify":
                        dtseller = new ShopifyBussines(tokenResponse).GetAllShopifyAccount(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                    default:
                        break;
                }
            }
            if (dtseller != null && dtseller.Rows.Count > 0)
            {
                // Rows are mapped to SellerIDResponse only when there is at least one row.
                // Otherwise the list stays empty, not null.
                data = dtseller.ToDataList<SellerIDResponse>();

            }
            response.Data = new DataListResponse<SellerIDResponse>();
            response.Data.Total = data.Count;
            response.Data.List = data;
            return response.GetResponse();
        }
        #endregion

        #region 获取已有的产品
        /// <summary>
        /// 获取已有的产品
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        [Route("GetProductItemChooseList")]
        [HttpPost]
        public IHttpActionResult GetProductItemChooseList(QueryProductItemChooseRequest request)
        {
            var token = this.Token(); TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            // A missing body falls back to page 1 with 20 rows. Non-positive values in a supplied
            // body are normalised the same way.
            if (request == null)
            {
                request = new QueryProductItemChooseRequest()
                {
                    PageNum = 1,
                    PageSize=20
                };
            }
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;

            ReturnResponse<DataListResponse<ChooseItemsRespose>> response = new ReturnResponse<DataListResponse<ChooseItemsRespose>>();
            int total = 0;
            // total is filled by reference during the paged query and becomes the response Total.
            var list = new ListingExtBussiness(tokenResponse).GetProductItemChooseListByPage(request.ProductName, request.ProductCode, request.VendorID, ref total, request.PageNum, request.PageSize);
            response.Data = new DataListResponse<ChooseItemsRespose>()
            {
                Total = total,
                List = list
            };

            return response.GetResponse();
        }
        #endregion


        #region 亚马逊listing manage管理
        /// <summary>
        /// 亚马逊listing manage管理 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        public IHttpActionResult GetAmazonListingList(QUASATOR.Model.Listing.Request.AmazonListingRequest request)
        {

            ReturnResponse<DataListResponse<AmazonListingResponse>> response = new ReturnResponse<DataListResponse<AmazonListingResponse>>();
            var token = this.Token();
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion

            try
            {
                System.Collections.Generic.List<string> sellerids = new List<string>();
                // With no SellerID, every seller the user can access is queried. A given SellerID
                // is used alone, with apostrophes removed.
                if (string.IsNullOrEmpty(request.SellerID))
                {
                    List<SellerIDResponse> DtSellerIDs = new QUASATOR.Business.SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                    foreach (var item in DtSellerIDs)
                    {
                        sellerids.Add(item.SellerID);
                    }
                }
                else
                {
                    sellerids.Add(request.SellerID.Replace("'", ""));
                }



                //IsAmzProductLister
                string isAmzProductLister = new QUASATOR.Business.SystemFrameWork.ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(QUASATOR.Business.SystemFrameWork.CodeTableName.SystemParameter, "IsAmzProductLister");

                var filters = new Dictionary<string, object>();
                filters.Add("PageSize", request.PageSize);
                filters.Add("PageIndex", request.PageNum);
                // Sellers are joined with '',''. For example, A and B become A'',''B, which is
                // passed as one filter value.
                filters.Add("SellerID", string.Join("'',''", sellerids.ToArray()));
                filters.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
                filters.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
                filters.Add("Period", StringHelper.NullToString(request.Period));
                filters.Add("FulfillmentChannel", StringHelper.NullToString(request.FulfillmentChannel));
                filters.Add("Status", StringHelper.NullToString(request.Status));
                filters.Add("IsAmzProductLister", isAmzProductLister);
                filters.Add("UserID", tokenResponse.UserID);
                filters.Add("IsRegister", tokenResponse.IsRegister);
                // IsAllProduct is true only when the privileges contain 301007.
                filters.Add("IsAllProduct", tokenResponse.authPrivilege.Contains("301007"));
                filters.Add("IsNotRelational", request.IsNotRelational);
                // Holding both 301002 and 101002 gives "all", 301002 alone gives "salesman", and
                // 101002 alone gives "developer". Holding neither leaves RoleName empty.
                string roleName = "";
                if (tokenResponse.authPrivilege.Contains("301002") && tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "all";
                }
                else if (tokenResponse.authPrivilege.Contains("301002"))
                {
                    roleName = "salesman";
                }
                else if (tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "developer";
                }
                filters.Add("RoleName", roleName);
                filters.Add("SalesMan", StringHelper.NullToString(request.SalesMan));
                filters.Add("Department", StringHelper.NullToString(request.Department));
                filters.Add("OpenDateFrom", StringHelper.NullToString(request.OpenDateFrom));
                filters.Add("OpenDateTo", StringHelper.NullToString(request.OpenDateTo));
                string sortField = request.SortField;
                string sortType = request.SortType;
                // The sort field may contain only letters, digits, underscores, dots and commas.
                // Anything else, or an empty value, falls back to OpenDate.
                if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_.,]+$"))
                {
                    sortField = "OpenDate";
                }
                // Sort type is checked case-insensitively against asc and desc and falls back to
                // desc. Field Price with type ASC gives DataSort " Price ASC ".
                if (string.IsNullOrEmpty(sortType) || (sortType.ToLower() != "asc" && sortType.ToLower() != "desc"))
                {
                    sortType = "desc";
                }
                filters.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));


                var listRes = new ListingBussiness(tokenResponse).GetAmazonListingList(filters);
                // Flags, accounts, user names and the image server are loaded once here and reused
                // for every row below.
                var listFlag = new FlagBussiness(tokenResponse).GetAllFlag();//获取所有的标记集合。
                var list = listRes.List;

                //查找所有账号列表，给列表的站点名字段加值 MarketplaceName
                List<QUASATOR.Model.SystemManage.Amazon_Account> lstAccounts = new SystemBussiness(tokenResponse).GetAccountInfoList();

                Dictionary<string, string> userNameDict = GetUserDict(tokenResponse);

                //增加list图片产品编码
                string ImageServer = new QUASATOR.Business.SystemFrameWork.ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(QUASATOR.Business.SystemFrameWork.CodeTableName.SystemParameter, "ImageServer");
                if (list != null && list.Count > 0)
                {
                    //SELLERSKU在本地关系表匹配，列表的URL从关系表取。
                    System.Data.DataTable dtListRelational = new ListingBussiness(tokenResponse).GetListRelationalByTableSKUAndSite(list, "amazon");

                    foreach (AmazonListingResponse item in list)
                    {
                        // Fills the site name from the account with the same SellerID, or leaves
                        // it empty when there is none.
                        item.MarketplaceName = lstAccounts.Find(u => u.SellerID == item.SellerID) != null ? (lstAccounts.Find(u => u.SellerID == item.SellerID)).MarketplaceName : "";

                        //增加list图片产品编码
                        System.Data.DataRow[] ListingRelationalRows = null;
                        if (dtListRelational != null)
                        {
                            // Apostrophes are doubled because the values are embedded in quoted
                            // literals of a Select filter expression.
                            ListingRelationalRows = dtListRelational.Select("SellerID='" + item.SellerID.ToString().Replace("'", "''") + "' and SKU='" + item.SellerSKU.ToString().Replace("'", "''") + "'");
                        }

                        if (ListingRelationalRows != null && ListingRelationalRows.Length > 0)
                        {
                            foreach (System.Data.DataRow drTemp in ListingRelationalRows)
                            {
                                string imgurlpath = "";
                                imgurlpath = new QUASATOR.Business.BaseData.BizProductItemBussiness(tokenResponse).GenerateProductImageUrl(tokenResponse.CompanyID.ToString(), drTemp["Productcode"].ToString().Trim(), ImageServer, 500, drTemp["ImageUrl1"].ToString());

                                // Each matching relation appends "#url$code$qty" to the existing
                                // value. Two matches give "#u1$P1$2#u2$P2$1".
                                item.HtmlProductcode += "#" + imgurlpath + "$" + drTemp["Productcode"].ToString().Trim() + "$" + drTemp["Qty"].ToString().Trim();
                                //产品名称
                                item.CName = drTemp["CName"].ToString().Trim();
                            }
                        }

                        item.UserPrivilege301802 = tokenResponse.authPrivilege.Contains("301802");

                        // Applies when the parameter is "1", the user is not registered, and the
                        // user lacks 301007. Holders of 301002 then see their own user name as
                        // Lister. Other users get stored IDs translated to names.
                        if (isAmzProductLister == "1" && tokenResponse.IsRegister == false && tokenResponse.authPrivilege.Contains("301007") == false)
                        {
                            if (tokenResponse.authPrivilege.Contains("301002"))
                            {
                                item.Lister = tokenResponse.UserName;
                            }
                            else if (!string.IsNullOrEmpty(StringHelper.NullToString(item.Lister)))
                            {
                                List<string> listers = new List<string>();
                                List<string> usernamelist = UIHelper.strToListStr(item.Lister.Trim());
                                foreach (string username in usernamelist)
                                {
                                    // Each entry from strToListStr that is a known user ID becomes
                                    // that user's name, and unknown entries are dropped. Entries
                                    // 12 and 99, where only 12 maps to userA, give "userA".
                                    if (!string.IsNullOrEmpty(username) && userNameDict.Keys.Contains(username))
                                    {
                                        listers.Add(userNameDict[username]);
                                    }
                                }
                                item.Lister = string.Join(",", listers.ToArray());
                            }
                        }
                        else if (!string.IsNullOrEmpty(StringHelper.NullToString(item.Lister)))
                        {
                            // In every other case the same ID-to-name translation applies.
                            List<string> listers = new List<string>();
                            List<string> usernamelist = UIHelper.strToListStr(item.Lister.Trim());
                            foreach (string username in usernamelist)
                            {
                                if (!string.IsNullOrEmpty(username) && userNameDict.Keys.Contains(username))
                                {
                                    listers.Add(userNameDict[username]);
                                }
                            }
                            item.Lister = string.Join(",", listers.ToArray());
                        }

                        //发货处理方式，Amazon 显示为:配送服务   其它的都显示自配送
                        if (!string.IsNullOrEmpty(StringHelper.NullToString(item.FulfillmentChannel)) && item.FulfillmentChannel.ToLower().Contains("amazon"))
                        {
                            item.FulfillmentChannel = "Amazon";
                        }
                        else
                        {
                            item.FulfillmentChannel = "Merchant";
                        }

                        // FlagName and bgColor come from the flag whose code equals Flagged, or
                        // are empty when none matches.
                        item.FlagName = listFlag.Find(u => u.FlagCode == item.Flagged) != null ? (listFlag.Find(u => u.FlagCode == item.Flagged)).FlagName : "";
                        item.bgColor = listFlag.Find(u => u.FlagCode == item.Flagged) != null ? (listFlag.Find(u => u.FlagCode == item.Flagged)).bgColor : "";

                    }
                }

                response.Data = new DataListResponse<AmazonListingResponse>();
                response.Data.Total = listRes.Total;
                // The rows were enriched in place, so listRes.List already carries the changes
                // made above.
                response.Data.List = listRes.List;
            }
            catch (Exception ex)
            {
                // Any failure during the query or the enrichment returns 4002 with the exception
                // text and is logged.
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
                LogHelper.LogError(ProjectName + "GetAmazonListingList", tokenResponse, "亚马逊listing manage管理", "", "", ex.ToString());
            }

            return response.GetResponse();
        }

        #region 用来匹配显示名称
        /// <summary>
        /// 获取名称字典，以userID为键、用户名称为值
        /// </summary>
        /// <param name="tokenResponse"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetUserDict(TokenResponse tokenResponse)
        {
            // Builds a map from user ID to user name for the caller's company, used to translate
            // Lister values.
            System.Data.DataTable dtCompanyUserList = new ListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());
            Dictionary<string, string> dictUserName = new Dictionary<string, string>();

            foreach (System.Data.DataRow dr in dtCompanyUserList.Rows)
            {
                //以用户ID为键，用户名称为值
                dictUserName.Add(dr["UserID"].ToString(), dr["UserName"].ToString());
            }
            return dictUserName;
        }
        #endregion

        #endregion

        #region 亚马逊listing manage标记
        /// <summary>
        /// 亚马逊listing manage标记
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpListingFlage(AmazonListingFlagRequest request)
        {
            ReturnResponse<Int64> response = new ReturnResponse<Int64>();
            var token = this.Token();
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            // An empty selection returns 4002 with a message and never reaches the update.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;
                response.MessageContent = "请选择要标记的产品";
                return response.GetResponse();
            }

            try
            {
                // Every key is converted before the update starts. One non-numeric key throws
                // here, so no listing is updated, and the catch returns 4002 with the exception
                // text.
                List<int> listingIds = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
                new ListingBussiness(tokenResponse).UpdateListingMark(listingIds, request.Flagged);

                response.MessageCode = 2000;
                response.MessageContent = "";
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
            }
            return response.GetResponse();
        }
        #endregion

        #region 亚马逊所有的标记
        /// <summary>
        /// 亚马逊所有的标记
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        public IHttpActionResult GetAllFlag(QUASATOR.WebApi.Models.Request.BaseRequest request)
        {
            ReturnResponse<DataListResponse<FlagResponse>> response = new ReturnResponse<DataListResponse<FlagResponse>>();
            var token = this.Token();
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion


            // Returns every flag without paging, so Total is simply the list's count.
            List<FlagResponse> data = new FlagBussiness(tokenResponse).GetAllFlag();

            response.Data = new DataListResponse<FlagResponse>();
            response.Data.Total = data.Count;
            response.Data.List = data;
            return response.GetResponse();
        }
        #endregion

        #region 亚马逊标记列表
        /// <summary>
        /// 亚马逊标记列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        public IHttpActionResult GetAllFlagList(QUASATOR.Model.Listing.Request.FlagRequest request)
        {
            ReturnResponse<DataListResponse<FlagResponse>> response = new ReturnResponse<DataListResponse<FlagResponse>>();
            var token = this.Token();
            TokenResponse tokenResponse = this.authBussiness.GetTokenResponse(token);
            #region 返回错误信息
            if (tokenResponse == null)
            {
                //响应回401
                throw new TokenException("");
            }
            #endregion
            var filters = new Dictionary<string, object>();
            filters.Add("PageSize", request.PageSize);
            filters.Add("PageIndex", request.PageNum);

            string sortField = request.SortField;
            string sortType = request.SortType;
            // Uses the same sort rules as the listing query, but the defaults here are
            // "FlagType,FlagName" in ascending order.
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_.,]+$"))
            {
                sortField = "FlagType,FlagName";
            }
            if (string.IsNullOrEmpty(sortType) || (sortType.ToLower() != "asc" && sortType.ToLower() != "desc"))
            {
                sortType = "asc";
            }
            filters.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));
            var data = new FlagBussiness(tokenResponse).GetFlagList(filters);
            response.Data = new DataListResponse<FlagResponse>();
            // Unlike GetAllFlag, Total comes from the paged query and can exceed the number of
            // rows returned.
            response.Data.Total = data.Total;
            response.Data.List = data.List;
            return response.GetResponse();

        }
        #endregion

    }
}
