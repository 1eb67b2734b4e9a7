/*
 * Imports, saves and deletes links between a shop's listing SKU and internal product codes, and
 * saves remarks on those links. Uploaded Excel sheets and posted JSON lists are both turned into
 * DataTables and passed to checkData (English headers) or checkDataV2 (Chinese headers that add
 * salesperson, unit weight and packing columns). These validators check every row, group rows by
 * seller and listing SKU, and insert only the groups in which every row passed. Both read the
 * platform from the request's Type value, so they depend on HttpContext.Current being the live
 * request. When the order-update flag is set, they then refresh unshipped orders for the seller
 * IDs that passed the seller check, and they report the result as counts plus an HTML error list
 * in MessageContent.
 */
using NPOI.XSSF.Model;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {

        /// <summary>
        /// 导入Listing与SKU的关系
        /// </summary>
        /// <param >文件</param>
        /// <returns></returns>
        [Route("ImportListingSkuRelational")]
        [HttpPost]
        public IHttpActionResult ImportListingSkuRelational()
        {
            // The file is read from the raw request rather than from a bound parameter. The
            // validators set MessageCode 2000, and template mismatches or exceptions set 4002;
            // every exit returns through response.GetResponse().
            ReturnResponse<BaseResponse> response = new ReturnResponse<BaseResponse>();
            //验证Token
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            // A token that resolves to nothing ends the request with TokenException before any
            // file is read.
            if (tokenResponse == null)
                throw new TokenException(string.Empty);

            //检查是否是 multipart/form-data 
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            // Exceptions from parsing or from checkData land in the catch below and become a 4002;
            // checkDataV2 catches its own exceptions and writes the 4002 itself.
            try
            {
                // Each flag counts as set when its request value is non-blank, so any text, even
                // "0", turns it on. UseUpshipOrder triggers the unshipped-order refresh after the
                // import; IsExists makes the validators require an existing listing for each SKU.
                bool UseUpshipOrder = string.IsNullOrWhiteSpace(HttpContext.Current.Request.Params["ckUseUpshipOrder"]) ? false : true;//勾选使用【导入sku关系后自动更新状态为已分配状态的订单】
                bool IsExists = string.IsNullOrWhiteSpace(HttpContext.Current.Request.Params["ckIsExists"]) ? false : true; //勾选表示是否存在listing，否表示存在SKU包含关系

                // All files write into the same response object, so the client sees only the last
                // file's result. A file with an unrecognised header set returns at once, after
                // earlier files in the loop have already been saved.
                HttpFileCollection files = HttpContext.Current.Request.Files;
                if (files.Count > 0)
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        HttpPostedFile file = files[i];
                        System.IO.Stream fileStream = file.InputStream; //获取文件流
                        // The whole upload is buffered into a byte array before it is parsed into
                        // a table.
                        byte[] btArray = FileHelper.StreamToBytes(fileStream); //调用自定义方法StreamToBytes,转换数据流
                        DataTable ExcelDataTable = NPOIHelper.ExcelToDataTable2(btArray); //数据流转表格对象调用自定义方法ExcelToDataTable

                        // The header set picks the template. SellerID, ProductCode and ListingSKU
                        // select the English layout; 店铺, 物料编码 and SKU select the Chinese one.
                        if (ExcelDataTable.Columns.Contains("SellerID") && ExcelDataTable.Columns.Contains("ProductCode") && ExcelDataTable.Columns.Contains("ListingSKU")) //兼容旧版（时间内，方便新旧版共存）
                        {
                            // In this branch the first three columns are already known to exist,
                            // so this check can fail only on a missing Qty or Remark column.
                            if (!ExcelDataTable.Columns.Contains("SellerID") || !ExcelDataTable.Columns.Contains("ListingSKU") || !ExcelDataTable.Columns.Contains("ProductCode") || !ExcelDataTable.Columns.Contains("Qty") || !ExcelDataTable.Columns.Contains("Remark"))
                            {
                                response.MessageCode = 4002;
                                response.MessageContent = "请下载最新模板";
                                return response.GetResponse();
                            }
                            if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)//去表格重复数据
                            {
                                // ToTable(true, ...) keeps only distinct rows across the five
                                // listed columns and drops any other columns. An exact duplicate
                                // row is therefore removed before validation and counts as neither
                                // success nor failure; for example, two identical rows (S1, A, P1,
                                // 2, "") become one.
                                ExcelDataTable = ExcelDataTable.DefaultView.ToTable(true, "SellerID", "ListingSKU", "ProductCode", "Qty", "Remark");
                                //验证数据合理性
                                checkData(response, tokenResponse, UseUpshipOrder, IsExists, ExcelDataTable);
                            }
                        }
                        else if (ExcelDataTable.Columns.Contains("店铺") && ExcelDataTable.Columns.Contains("物料编码") && ExcelDataTable.Columns.Contains("SKU"))
                        {
                            // As in the English branch, only the five extra columns can fail this
                            // check. Rows here are not de-duplicated, so repeated rows reach
                            // checkDataV2 unchanged.
                            if (!ExcelDataTable.Columns.Contains("店铺") || !ExcelDataTable.Columns.Contains("物料编码") || !ExcelDataTable.Columns.Contains("SKU") || !ExcelDataTable.Columns.Contains("数量") || !ExcelDataTable.Columns.Contains("备注")
                                || !ExcelDataTable.Columns.Contains("业务员") || !ExcelDataTable.Columns.Contains("单重") || !ExcelDataTable.Columns.Contains("包装要求")) 
                            {
                                response.MessageCode = 4002;
                                response.MessageContent = "请下载最新模板";
                                return response.GetResponse();
                            }
                            if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)
                            {
                                //验证数据合理性
                                checkDataV2(response, tokenResponse, UseUpshipOrder, IsExists, ExcelDataTable);
                            }
                        }
                        else
                        {
                            response.MessageCode = 4002;
                            response.MessageContent = "请下载最新模板";
                            return response.GetResponse();
                        }
                        
                    }

                }

            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                // Exception.ToString() includes the type and stack trace, and all of it goes into
                // MessageContent.
                response.MessageContent = "导入失败:" + ex.ToString();
            }
            return response.GetResponse();

        }

        /// <summary>
        /// 保存Listing与SKU的关系
        /// </summary>
        /// <param >实体</param>
        /// <returns></returns>
        [Route("SaveListingSkuRelational")]
        [HttpPost]
        public IHttpActionResult SaveListingSkuRelational(SaveListingSkuRelationalRequest request)
        {
            // The posted relations are checked here first, then converted into a DataTable so that
            // checkData runs the same per-row validation and insert path as an Excel import.
            ReturnResponse<BaseResponse> response = new ReturnResponse<BaseResponse>();
            //验证Token
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(string.Empty);

            // These flags follow the same rule as in the upload endpoint: any non-blank request
            // value turns a flag on.
            bool UseUpshipOrder = string.IsNullOrWhiteSpace(HttpContext.Current.Request.Params["ckUseUpshipOrder"]) ? false : true;//勾选使用【导入sku关系后自动更新状态为已分配状态的订单】
            bool IsExists = string.IsNullOrWhiteSpace(HttpContext.Current.Request.Params["ckIsExists"]) ? false : true; //勾选表示是否存在listing，否表示存在SKU包含关系

            if (request.listingSkuRelationals == null || request.listingSkuRelationals.Count == 0)
            {
                response.MessageCode = 2001;
                response.MessageContent = "ListingSkuRelationals集合为空";
                return response.GetResponse();
            }

            //验证listingSkuRelationals产品编码重复
            var selectlistingSkuRelationals = request.listingSkuRelationals.GroupBy(t => new { t.ListingSKU, t.ProductCode }).Select(t => new { t.Key.ProductCode, Number = t.Count() }).ToList();
            if (selectlistingSkuRelationals.Any(t => t.Number > 1))
            {
                response.MessageCode = 2001;
                response.MessageContent = "产品编码重复";
                return response.GetResponse();
            }

            string errorMsg = "";
            // The lambda's return only moves on to the next item, so every item is visited and
            // errorMsg ends up holding the message of the last failing item.
            request.listingSkuRelationals.ForEach(p =>
            {
                //验证输入的不为空
                if (string.IsNullOrEmpty(p.ListingSKU) || string.IsNullOrEmpty(p.ProductCode) || string.IsNullOrEmpty(p.Qty))
                {
                    errorMsg = "SKU、产品编码、数量 不允许为空";
                    return;
                }
                //数量不可小于0
                if (Convert.ToInt32(p.Qty) < 0)
                {
                    errorMsg = "数量不可小于零";
                    return;
                }
                //验证产品编码是否存在
                ListingBussiness bll = new ListingBussiness(tokenResponse);
                if (!bll.ExistProductCode(p.ProductCode.Trim()))
                {
                    errorMsg = $"{p.ProductCode},产品编码无效";
                    return;
                }
            });
            // If any item failed, nothing is inserted and only the last recorded message is
            // returned.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                response.MessageCode = 2001;
                response.MessageContent = errorMsg;
                return response.GetResponse();
            }

            // checkData reads SellerID, ListingSKU, ProductCode, Qty and Remark by column name,
            // and the DataTable indexer throws for an unknown column, so the filled table must
            // contain all five.
            DataTable ExcelDataTable = DataTableEntityConvert<ListingSkuProductRelational>.FillDataTable(request.listingSkuRelationals);

            // Unlike the upload endpoint, this call has no surrounding try, so exceptions from
            // checkData leave the action.
            checkData(response, tokenResponse, UseUpshipOrder, IsExists, ExcelDataTable);
            return response.GetResponse();

        }

        //验证导入的数据是否合理
        private static void checkData(ReturnResponse<BaseResponse> response, TokenResponse tokenResponse, bool UseUpshipOrder, bool IsExists, DataTable ExcelDataTable)
        {
            // checkData validates every row, builds per-row error text, then inserts each
            // seller/SKU group whose rows all passed; it writes its outcome directly into the
            // response it is given.
            int errorNum = 0;
            int successNum = 0;
            StringBuilder errorMsg = new StringBuilder();
            // The timestamp is taken once so that both order-update calls at the end share it.
            DateTime now = DateTime.Now;
            // list gathers the distinct SellerIDs that exist for the user, whether or not the rest
            // of the row is valid; it drives the unshipped-order refresh.
            List<string> list = new List<string>();

            // The Type request value is required: when it is absent, ToString on null throws. Type
            // selects the seller source, is stored as Site on each relation and is passed to
            // ExistListing.
            string Type = HttpContext.Current.Request.Params["Type"].ToString();
            //获取 sellerID 列表
            DataTable dt = new DataTable();
            // The match is trimmed and case-insensitive, but the untrimmed Type is what gets
            // stored and passed on. For any other value dt stays an empty table, strSellerId is
            // empty, and every row with a SellerID fails with "SellerID不存在".
            switch (Type.Trim().ToLower())
            {
                case "ebay":
                    dt = new eBayAccountsBussiness(tokenResponse).GetSellerIdManagedByUserId(tokenResponse.UserID);
                    break;
                case "amazon":
                    dt = new SystemBussiness(tokenResponse).GetDtAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                    break;
                case "aliexpress":
                    dt = new AliExpress_AccountBussiness(tokenResponse).GetAllAliExoressAccount(tokenResponse.IsRegister, tokenResponse.UserID);
                    break;
                case "wish":
                    dt = new Wish_AccountBussiness(tokenResponse).GetSellerIDList();
                    break;
                case "shopify":
                    dt = new ShopifyBussines(tokenResponse).GetAllShopifyAccount(tokenResponse.IsRegister,tokenResponse.UserID);
                    break;
                case "jalvavia":
                    dt = new QUASATOR.Business.Jalvavia.JalvaviaAccountsBussiness(tokenResponse).GetValidSeller();
                    break;
            }
            // Each seller source must return a SellerID string column. The check below is an
            // exact, case-sensitive Contains on the untrimmed cell value.
            var strSellerId = dt.AsEnumerable().Select(d => d.Field<string>("SellerID")).ToList();
            if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)
            {
                var j = 1;
                bool isError = false;
                Dictionary<string, string> dicSku = new Dictionary<string, string>();
                Dictionary<string, string> dicErrorSku = new Dictionary<string, string>();
                foreach (DataRow row in ExcelDataTable.Rows)//检查数据是否有异常
                {
                    // A row is skipped only when ListingSKU, ProductCode and Qty are all empty; a
                    // skipped row is not counted and does not advance j.
                    if (string.IsNullOrEmpty(row["ListingSKU"].ToString()) && string.IsNullOrEmpty(row["ProductCode"].ToString()) && string.IsNullOrEmpty(row["Qty"].ToString()))
                        continue;
                    StringBuilder error = new StringBuilder();
                    // Every check runs on each row, so one message can list all the problems in
                    // that row.
                    isError = false;
                    //检查卖家编号是否有效
                    if (string.IsNullOrEmpty(row["SellerID"].ToString()))
                    {
                        error.Append("缺少SellerID信息；"); isError = true;
                    }
                    else if (!strSellerId.Contains(row["SellerID"].ToString()))
                    {
                        error.Append("SellerID不存在；"); isError = true;
                    }
                    else if (!list.Contains(row["SellerID"].ToString()))
                    {
                        list.Add(row["SellerID"].ToString());
                    }

                    //验证Listing是否存在。ExistListing方法包含了sku是否有效判断逻辑
                    if (!string.IsNullOrEmpty(row["SellerID"].ToString()) && !string.IsNullOrEmpty(row["ListingSKU"].ToString()))
                    {
                        // When IsExists is unset the listing lookup is skipped, and any non-empty
                        // ListingSKU passes.
                        if (IsExists && (!new ListingBussiness(tokenResponse).ExistListing(row["SellerID"].ToString()
                      , row["ListingSKU"].ToString().Trim(), Type)))
                        {
                            error.Append("不存在包含ListingSKU:" + HttpUtility.HtmlEncode(row["ListingSKU"].ToString()) + "的listing；"); isError = true;
                        }
                    }
                    else
                    {
                        // This branch also fires when SellerID is empty, so a row without a seller
                        // reports both 缺少SellerID信息 and 缺少ListingSKU信息.
                        error.Append("缺少ListingSKU信息；"); isError = true;
                    }
                    //验证产品编码
                    if (!string.IsNullOrEmpty(row["ProductCode"].ToString()))
                    {
                        if (!new ListingBussiness(tokenResponse).ExistProductCode(row["ProductCode"].ToString().Trim()))
                        {
                            error.Append("不存在ProductCode：" + HttpUtility.HtmlEncode(row["ProductCode"].ToString()) + "；"); isError = true;
                        }
                    }
                    else
                    {
                        error.Append("缺少ProductCode信息；"); isError = true;
                    }
                    //验证数量
                    if (!string.IsNullOrEmpty(row["Qty"].ToString()))
                    {
                        int i = 0;
                        // TryParse rejects decimals such as "1.5" and values outside the int
                        // range; the second parse repeats the conversion only to test the sign.
                        if (!int.TryParse(row["Qty"].ToString().Trim(), out i))
                        {
                            error.Append("Qty格式不对；"); isError = true;
                        }
                        else if (int.Parse(row["Qty"].ToString().Trim()) <= 0)
                        {
                            error.Append("Qty必须大于0；"); isError = true;
                        }
                    }
                    else
                    {
                        error.Append("缺少Qty信息；"); isError = true;
                    }
                    //验证备注
                    if (!string.IsNullOrEmpty(row["Remark"].ToString()))
                    {
                        // The 500-character limit applies to the trimmed text, but the untrimmed
                        // Remark is what gets stored later.
                        if (row["Remark"].ToString().Trim().Length > 500)
                        {
                            error.Append("Remark不能超过500个字符"); isError = true;
                        }
                    }

                    //记录错误日志
                    if (isError)
                    {
                        // Errors are tracked per trimmed SellerID|ListingSKU key, so one bad row
                        // blocks every row of its group. For example, if (S1, A, P1) is valid and
                        // (S1, A, P2) has an unknown code, errorNum is 1 and nothing for S1|A is
                        // inserted.
                        if (!dicErrorSku.ContainsKey(row["SellerID"].ToString().Trim() + "|" + row["ListingSKU"].ToString().Trim())) //添加表格中Listing SKU 失败地址 便于后续只插入成功数据
                        {
                            dicErrorSku.Add(row["SellerID"].ToString().Trim() + "|" + row["ListingSKU"].ToString().Trim(), row["ListingSKU"].ToString().Trim());
                        }
                        errorNum++;
                        // j counts non-blank rows starting at 1, so it can differ from the sheet
                        // row number when blank rows come earlier. The last character of the
                        // accumulated text is dropped before the HTML line break is appended.
                        error.Insert(0, "rows：" + j + "，error：");
                        errorMsg.Append(error.ToString().Remove(error.Length - 1) + "<br/>");
                    }
                    j++;
                    // dicSku records every group, valid or not; the loop below walks these keys
                    // and skips those found in dicErrorSku.
                    if (!dicSku.ContainsKey(row["SellerID"].ToString().Trim() + "|" + row["ListingSKU"].ToString().Trim())) //添加表格中Listing SKU 地址，region 后续读取
                    {
                        dicSku.Add(row["SellerID"].ToString().Trim() + "|" + row["ListingSKU"].ToString().Trim(), row["ListingSKU"].ToString().Trim());
                    }

                }

                // Each seller/SKU group is inserted with its own AddListingSkuRelational call.
                foreach (string obj in dicSku.Keys)
                {
                    string sellerid = obj.Split('|')[0];

                    string sku = dicSku[obj];

                    if (dicErrorSku.ContainsKey(obj))
                    {
                        continue; //错误的SKU不插入
                    }

                    // The group's rows are read back from the table with a filter expression. The
                    // trimmed key values are passed through FilterSingleQuotes before they are
                    // placed inside the quoted literals.
                    DataRow[] rowsRelational = ExcelDataTable.Select("SellerID='" + DefaultFunction.FilterSingleQuotes(sellerid) + "' and  ListingSKU='" + DefaultFunction.FilterSingleQuotes(sku) + "'");//检出相同的Active SKU Sku = Item_SKU + Asin
                    Hashtable htSkuSku = new Hashtable();
                    if (rowsRelational != null && rowsRelational.Length > 0)
                    {
                        List<ListingSkuRelational> models = new List<ListingSkuRelational>();
                        foreach (DataRow rowRelational in rowsRelational)
                        {
                            // Within a group, rows that repeat the same product code (trimmed and
                            // lower-cased) produce only one relation, and the first such row
                            // supplies Qty and Remark.
                            string key = rowRelational["SellerID"].ToString().Trim().ToLower() + rowRelational["ListingSKU"].ToString().Trim().ToLower() + rowRelational["ProductCode"].ToString().Trim().ToLower();
                            if (!htSkuSku.ContainsKey(key))//相同的Active SKU,并且与之对应的SKU没有重复
                            {
                                htSkuSku.Add(key, key);//标记已经处理过的相同的Active SKU，避免重复执行
                                ListingSkuRelational model = new ListingSkuRelational();
                                // RecordID is a new GUID written as 32 hex characters without
                                // hyphens.
                                model.RecordID = Guid.NewGuid().ToString().Replace("-", "");
                                model.SellerID = sellerid;
                                model.Site = Type;
                                model.SKU = rowRelational["ListingSKU"].ToString().Trim();
                                model.ProductCode = rowRelational["ProductCode"].ToString().Trim();
                                // Every row in a group that reaches this point passed the Qty
                                // check, so this int.Parse gets a valid positive integer.
                                model.Qty = int.Parse(rowRelational["Qty"].ToString().Trim());
                                model.Remark = rowRelational["Remark"].ToString();
                                model.UpdateUserID = tokenResponse.UserID;
                                models.Add(model);
                            }
                        }
                        new ListingBussiness(tokenResponse).AddListingSkuRelational(models);
                        // successNum adds every matched row, including duplicates that were
                        // skipped. For example, rows (S1, A, P1), (S1, A, P1) and (S1, A, P2)
                        // insert two relations but add 3.
                        successNum += rowsRelational.Length;
                    }
                }

            }
            // This runs after all inserts and covers the sellers that passed the existence check,
            // even sellers whose rows all failed on other fields.
            if (UseUpshipOrder && list.Count > 0)
            {
                new ListingBussiness(tokenResponse).UpdateUnshipOrderByRelationalSKU(list, now, Type);
                new ListingBussiness(tokenResponse).UpdateUnshipOrderCustomByRelationalSKU(list, now, Type);
            }

            response.MessageCode = 2000;
            // The code is 2000 even when every row failed; the counts and the HTML error list
            // carry the actual outcome.
            response.MessageContent = "导入成功" + successNum + "条,失败" + errorNum + "条！<br/>" + errorMsg.ToString();
        }

        /// <summary>
        /// Same flow as checkData, but for the Chinese template. It also writes salesperson, unit
        /// weight and packing notes. The platform switch here has no jalvavia case, so jalvavia
        /// imports find no shops. The catch block reports any exception as a 4002 failure in the
        /// response.
        /// </summary>
        private static void checkDataV2(ReturnResponse<BaseResponse> response, TokenResponse tokenResponse, bool UseUpshipOrder, bool IsExists, DataTable ExcelDataTable)
        {
            // The whole body is wrapped, so any failure, including one after some groups were
            // already saved, is reported only as the 4002 message.
            try
            {
                int errorNum = 0;
                int successNum = 0;
                StringBuilder errorMsg = new StringBuilder();
                DateTime now = DateTime.Now;
                List<string> list = new List<string>();

                string Type = HttpContext.Current.Request.Params["Type"].ToString();
                //获取 sellerID 列表
                DataTable dt = new DataTable();
                switch (Type.Trim().ToLower())
                {
                    case "ebay":
                        dt = new eBayAccountsBussiness(tokenResponse).GetSellerIdManagedByUserId(tokenResponse.UserID);
                        break;
                    case "amazon":
                        dt = new SystemBussiness(tokenResponse).GetDtAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                    case "aliexpress":
                        dt = new AliExpress_AccountBussiness(tokenResponse).GetAllAliExoressAccount(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                    case "wish":
                        dt = new Wish_AccountBussiness(tokenResponse).GetSellerIDList();
                        break;
                    case "shopify":
                        dt = new ShopifyBussines(tokenResponse).GetAllShopifyAccount(tokenResponse.IsRegister, tokenResponse.UserID);
                        break;
                }
                var strSellerId = dt.AsEnumerable().Select(d => d.Field<string>("SellerID")).ToList();
                if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)
                {
                    var j = 1;
                    bool isError = false;
                    Dictionary<string, string> dicSku = new Dictionary<string, string>();
                    Dictionary<string, string> dicErrorSku = new Dictionary<string, string>();
                    foreach (DataRow row in ExcelDataTable.Rows)//检查数据是否有异常
                    {
                        // Unlike checkData, a row here is skipped only when the shop column is
                        // also empty, in addition to the other three.
                        if (string.IsNullOrEmpty(row["店铺"].ToString()) && string.IsNullOrEmpty(row["物料编码"].ToString()) && string.IsNullOrEmpty(row["SKU"].ToString()) && string.IsNullOrEmpty(row["数量"].ToString()))
                            continue;
                        StringBuilder error = new StringBuilder();
                        isError = false;
                        //检查卖家编号是否有效
                        if (string.IsNullOrEmpty(row["店铺"].ToString()))
                        {
                            error.Append("缺少店铺信息；"); isError = true;
                        }
                        else if (!strSellerId.Contains(row["店铺"].ToString()))
                        {
                            error.Append("店铺不存在；"); isError = true;
                        }
                        else if (!list.Contains(row["店铺"].ToString()))
                        {
                            list.Add(row["店铺"].ToString());
                        }

                        //验证Listing是否存在。ExistListing方法包含了sku是否有效判断逻辑
                        if (!string.IsNullOrEmpty(row["店铺"].ToString()) && !string.IsNullOrEmpty(row["SKU"].ToString()))
                        {
                            if (IsExists && (!new ListingBussiness(tokenResponse).ExistListing(row["店铺"].ToString()
                          , row["SKU"].ToString().Trim(), Type)))
                            {
                                error.Append("不存在包含SKU:" + HttpUtility.HtmlEncode(row["SKU"].ToString()) + "的listing；"); isError = true;
                            }
                        }
                        else
                        {
                            error.Append("缺少SKU信息；"); isError = true;
                        }
                        //验证产品编码
                        if (!string.IsNullOrEmpty(row["物料编码"].ToString()))
                        {
                            if (!new ListingBussiness(tokenResponse).ExistProductCode(row["物料编码"].ToString().Trim()))
                            {
                                error.Append("不存在物料编码：" + HttpUtility.HtmlEncode(row["物料编码"].ToString()) + "；"); isError = true;
                            }
                        }
                        else
                        {
                            error.Append("缺少物料编码信息；"); isError = true;
                        }
                        //验证数量
                        if (!string.IsNullOrEmpty(row["数量"].ToString()))
                        {
                            int i = 0;
                            if (!int.TryParse(row["数量"].ToString().Trim(), out i))
                            {
                                error.Append("数量格式不对；"); isError = true;
                            }
                            else if (int.Parse(row["数量"].ToString().Trim()) <= 0)
                            {
                                error.Append("数量必须大于0；"); isError = true;
                            }
                        }
                        else
                        {
                            error.Append("缺少数量信息；"); isError = true;
                        }
                        //验证备注
                        if (!string.IsNullOrEmpty(row["备注"].ToString()))
                        {
                            if (row["备注"].ToString().Trim().Length > 500)
                            {
                                error.Append("备注不能超过500个字符"); isError = true;
                            }
                        }

                        //记录错误日志
                        if (isError)
                        {
                            if (!dicErrorSku.ContainsKey(row["店铺"].ToString().Trim() + "|" + row["SKU"].ToString().Trim())) //添加表格中Listing SKU 失败地址 便于后续只插入成功数据
                            {
                                dicErrorSku.Add(row["店铺"].ToString().Trim() + "|" + row["SKU"].ToString().Trim(), row["SKU"].ToString().Trim());
                            }
                            errorNum++;
                            error.Insert(0, "rows：" + j + "，error：");
                            errorMsg.Append(error.ToString().Remove(error.Length - 1) + "<br/>");
                        }
                        j++;
                        if (!dicSku.ContainsKey(row["店铺"].ToString().Trim() + "|" + row["SKU"].ToString().Trim())) //添加表格中Listing SKU 地址，region 后续读取
                        {
                            dicSku.Add(row["店铺"].ToString().Trim() + "|" + row["SKU"].ToString().Trim(), row["SKU"].ToString().Trim());
                        }
                    }

                    //整理业务员ID
                    DataTable userData = new ListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());

                    //开始导入
                    foreach (string obj in dicSku.Keys)
                    {
                        string sellerid = obj.Split('|')[0];

                        string sku = dicSku[obj];

                        if (dicErrorSku.ContainsKey(obj))
                        {
                            continue; //错误的SKU不插入
                        }

                        // Group rows are read back using the Chinese column names, with the same
                        // quote filtering as in checkData.
                        DataRow[] rowsRelational = ExcelDataTable.Select("店铺='" + DefaultFunction.FilterSingleQuotes(sellerid) + "' and  SKU='" + DefaultFunction.FilterSingleQuotes(sku) + "'");//检出相同的Active SKU Sku = Item_SKU + Asin
                        Hashtable htSkuSku = new Hashtable();
                        if (rowsRelational != null && rowsRelational.Length > 0)
                        {
                            List<ListingSkuRelational> models = new List<ListingSkuRelational>();
                            // updates holds the extra commands for this group only; they run
                            // together after the group's relation rows are added.
                            List<ExcuteData> updates = new List<ExcuteData>();
                            foreach (DataRow rowRelational in rowsRelational)
                            {
                                string key = rowRelational["店铺"].ToString().Trim().ToLower() + rowRelational["SKU"].ToString().Trim().ToLower() + rowRelational["物料编码"].ToString().Trim().ToLower();
                                if (!htSkuSku.ContainsKey(key))//相同的Active SKU,并且与之对应的SKU没有重复
                                {
                                    htSkuSku.Add(key, key);//标记已经处理过的相同的Active SKU，避免重复执行
                                    // The new ID is kept in a local variable so that the weight
                                    // and packing extension rows refer to the relation they belong
                                    // to.
                                    string recordID = Guid.NewGuid().ToString().Replace("-", "");
                                    ListingSkuRelational model = new ListingSkuRelational();
                                    model.RecordID = recordID;
                                    model.SellerID = sellerid;
                                    model.Site = Type;
                                    model.SKU = rowRelational["SKU"].ToString().Trim();
                                    model.ProductCode = rowRelational["物料编码"].ToString().Trim();
                                    model.Qty = int.Parse(rowRelational["数量"].ToString().Trim());
                                    model.Remark = rowRelational["备注"].ToString();
                                    model.UpdateUserID = tokenResponse.UserID;
                                    models.Add(model);

                                    // The trimmed cell is split on commas, and each name is
                                    // matched as split, with no further trimming; names that match
                                    // no UserName are skipped. For example, "A,B" where only A is
                                    // a user yields A's UserID alone.
                                    var people = rowRelational["业务员"].ToString().Trim().Split(',');
                                    List<string> peoples = new List<string>();
                                    foreach (string people1 in people)
                                    {
                                        // When several users share a UserName, the first match
                                        // supplies the ID.
                                        DataRow[] user = userData.Select(" UserName='" + DefaultFunction.FilterSingleQuotes(people1) + "'");
                                        if (user != null && user.Length > 0)
                                        {
                                            peoples.Add(user[0]["UserID"].ToString().Trim());
                                        }
                                    }
                                    //更新业务员
                                    if (peoples.Count > 0)
                                    {
                                        // UpdateLister is given the group's SKU and the joined
                                        // user IDs, and the ExcuteData it returns is queued
                                        // together with a SystemLog insert. That insert records
                                        // the user, the client IP and the new salespeople, and
                                        // takes its time from the database's GETDATE().
                                        updates.Add(new AmazonUploadListerBussiness(tokenResponse).UpdateLister(sellerid, sku, string.Join(",", peoples), DateTime.Now));
                                        ExcuteData s = new ExcuteData();
                                        var logSql = @"insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                                        var strLogParams = new[]{
                                                new System.Data.SqlClient.SqlParameter("@recordId", DefaultFunction.GetGuid()),
                                                new System.Data.SqlClient.SqlParameter("@userID",tokenResponse.UserID),
                                                new System.Data.SqlClient.SqlParameter("@ip",HttpContext.Current.Request.UserHostAddress),
                                                new System.Data.SqlClient.SqlParameter("@desc","修改了业务员:"+ string.Join(",", peoples) +",SellerID:"+sellerid +" and SellerSKU :"+ sku)
                                            };
                                        s = new ExcuteData(logSql, strLogParams);
                                        updates.Add(s);
                                    }

                                    //更新单重
                                    if (!string.IsNullOrEmpty(rowRelational["单重"].ToString()))
                                    {
                                        //写入单重
                                        updates.Add(new ListingSkuRelationalBussiness(tokenResponse).addListingSkuRelational_Extend(recordID, sellerid, rowRelational["SKU"].ToString().Trim(), "单重", rowRelational["单重"].ToString(),"kg"));
                                    }
                                    //更新包装要求
                                    if (!string.IsNullOrEmpty(rowRelational["包装要求"].ToString()))
                                    {
                                        //写入包装要求
                                        updates.Add(new ListingSkuRelationalBussiness(tokenResponse).addListingSkuRelational_Extend(recordID, sellerid, rowRelational["SKU"].ToString().Trim(), "包装要求", rowRelational["包装要求"].ToString(),""));
                                    }
                                }
                            }
                            // Relations are saved through ListingSkuRelationalBussiness.Add,
                            // whereas checkData uses ListingBussiness. The transaction below
                            // covers only the queued updates, not this insert.
                            new ListingSkuRelationalBussiness(tokenResponse).Add(models);
                            // As in checkData, every matched row is counted, including duplicates
                            // that were skipped.
                            successNum += rowsRelational.Length;

                            //执行额外项
                            if (updates.Count() > 0)
                            {
                                // The connection string comes from the token's DBconnstr after it
                                // is passed through ToDBConneactionDESDecrype.
                                ExcuteData.ExecuteSqlTrans(updates, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                            }

                            //若是三店铺公司，调用WebService创建客户物料映射关系
                            if (tokenResponse.CompanyID == 326)
                            {
                                var result = Business.Helper.ServiceHelper.K3CloudService.Service.CreateK3CustMatMapping(
                                    tokenResponse.token,
                                    sellerid
                                );
                                var rst = result.Status;
                            }
                        }
                    }

                }
                // As in checkData, the order refresh covers every seller that passed the shop
                // check and shares the single timestamp taken at the start.
                if (UseUpshipOrder && list.Count > 0)
                {
                    new ListingBussiness(tokenResponse).UpdateUnshipOrderByRelationalSKU(list, now, Type);
                    new ListingBussiness(tokenResponse).UpdateUnshipOrderCustomByRelationalSKU(list, now, Type);
                }

                response.MessageCode = 2000;
                // Code 2000 is reported here even when every row failed; an exception anywhere
                // above replaces this with the 4002 message from the catch.
                response.MessageContent = "导入成功" + successNum + "条,失败" + errorNum + "条！<br/>" + errorMsg.ToString();
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = "导入失败:" + ex.ToString();
            }
        }

        /// <summary>
        /// 获取店铺下拉列表
        /// </summary>
        /// <returns></returns>  
        [HttpPost]
        public IHttpActionResult getGetShopifyAllAccount()
        {
            // Returns all rows from GetAllAccount mapped to Shopify_Account; when there are no
            // rows the list stays empty and Total is 0.
            ReturnResponse<DataListResponse<QUASATOR.Model.SystemManage.Shopify_Account>> response = new ReturnResponse<DataListResponse<QUASATOR.Model.SystemManage.Shopify_Account>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(string.Empty);
            List<QUASATOR.Model.SystemManage.Shopify_Account> l = new List<QUASATOR.Model.SystemManage.Shopify_Account>();
            DataTable dt= new ShopifyBussines(tokenResponse).GetAllAccount();
            if (dt.Rows.Count > 0)
            {
                l = dt.ToDataList<QUASATOR.Model.SystemManage.Shopify_Account>();
            }
            response.Data = new DataListResponse<QUASATOR.Model.SystemManage.Shopify_Account>();
            response.Data.Total = l.Count;
            response.Data.List = l;
            return response.GetResponse();
        }


        /// <summary>
        /// 批量删除listing
        /// </summary>
        /// <param Name="request">请求参数</param>
        /// <returns></returns>
        [Route("DelListingSkuRelational")]
        [ModulePrivilegeAuthorize(ModulesID = "301803")] //指定模块
        [HttpPost]
        public IHttpActionResult DelListingSkuRelational(DelListingSkuRelationalRequest request)
        {
            // An empty or missing selection returns 4002 without a message.
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(string.Empty);
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 4002;//传输参数错误
                return response.GetResponse();
            }
            // Each key is converted with Convert.ToInt32, which throws on text that is not
            // numeric.
            List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList();
            // The user ID and client IP are passed along with the IDs. The call counts as a
            // success only when the returned count is above zero.
            int i = new ListingBussiness(tokenResponse).DeleteListingSkuRelational(ids
                , tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress);
            if (i > 0)
            {
                response.MessageCode = 2000;
            }
            else
            {
                response.MessageCode = 4002;//传输参数错误
                response.MessageContent = "删除失败";
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 保存listing备注
        /// </summary>
        /// <param Name="request">请求参数</param>
        /// <returns></returns>
        [Route("SaveRemarks")]
        [HttpPost]
        public IHttpActionResult SaveRemarks(ListingSkuRelationalRemark request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException(string.Empty);

            // The remark goes through StringHelper.NullToString before saving. The result's Status
            // picks the code, and on failure its Msg becomes the message.
            var i = new ListingBussiness(tokenResponse).SaveRemarks(request.ID, StringHelper.NullToString(request.Remark));
            if (!i.Status)
            {
                response.MessageCode = 2001;
                response.MessageContent = i.Msg;
            }
            else
            {
                response.MessageCode = 2000;
                response.MessageContent = "保存成功";
            }
            return response.GetResponse();
        }

    }
}
