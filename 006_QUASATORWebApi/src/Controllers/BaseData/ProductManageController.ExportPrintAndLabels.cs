/*
 * Handles product export, label printing, product-label maintenance and image-link checks for the
 * product management controller. Each export follows one path. It resolves the caller's token,
 * then either copies the search fields of the request into concrete filter properties or relies on
 * the selected row keys. It then fetches a DataTable from ProductManageBussiness, renames and
 * prunes its columns into display captions, renders it with NPOIHelper into an .xls stream and
 * returns that as a downloadable attachment. Label printing loads a stored template, fills a table
 * named View from the request and has FastReport render it to PDF. The image checks follow HTTP
 * redirects by hand and vet each hop's scheme and resolved addresses with IsPublicHost before any
 * request is sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Business.BaseData;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    public partial class ProductManageController : BaseController
    {
        /// <summary>
        /// Turns the failure table that a client sends back after an import-update check into a
        /// downloadable spreadsheet. No token lookup happens here; only the module privilege
        /// attribute applies to this action.
        /// </summary>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public HttpResponseMessage DownloadImportUpdateFailureList(Model.BaseData.Request.FailureDownLoadRequest request)
        {
            // A missing body or missing table ends the request with a CustomException instead of
            // producing an empty file.
            if (request is null || request.FailureTable is null)
            {
                throw new CustomException("无可以导出的数据");
            }
            // Each check item pairs an internal Value, which is the column key, with a display
            // Text. Only the Value side is compared against column names below.
            List<Model.BaseData.Response.ImportUpdateCheckItem> listExportCheckItem = new ProductManageBussiness().GetImportUpdateCheckItemList();
            for (int i = 0; i < request.FailureTable.Columns.Count; i++)
            {
                string value = request.FailureTable.Columns[i].ColumnName;
                // A column whose trimmed name is blank keeps its name, and so does a name with no
                // matching Value, so the sheet shows the raw key for such columns.
                if (!string.IsNullOrEmpty(value.Trim()))
                {
                    string text = listExportCheckItem.Find(p => p.Value == value.Trim())?.Text;
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Renaming in place is enough because this same DataTable instance is
                        // handed to the exporter below.
                        request.FailureTable.Columns[i].ColumnName = text;
                    }
                }
            }
            // The timestamp has second resolution, so downloads made in different seconds get
            // different names.
            string fileName = "ErrorList_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            // The renamed table is written to a single sheet called Sheet1, and the resulting
            // stream becomes the response body without being copied.
            Stream fileStream = Common.Excel.NPOIHelper.ExcelStream(request.FailureTable, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new StreamContent(fileStream)
            };
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser script on another origin read the header
            // and so learn the file name. Without it, a cross-origin client sees only the default
            // response headers.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 导出选择列表项
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101004")]
        public IHttpActionResult GetExportCheckItemList()
        {
            // A token that resolves to no login info is rejected with TokenException before any
            // business call is made.
            Model.Response.TokenResponse tokenInfo = authBussiness.GetTokenResponse(Token());
            if (tokenInfo is null)
            {
                throw new Common.Method.TokenException("");
            }
            Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.ExportCheckItem>> returnResult = new Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.ExportCheckItem>>();
            Model.Response.DataListResponse<Model.BaseData.Response.ExportCheckItem> response = new Model.Response.DataListResponse<Model.BaseData.Response.ExportCheckItem>();
            // This list is the same Value-to-Text mapping that ExportProductList uses. The client
            // picks Values from it and sends them back as ExportSelectedItemValueList.
            response.List = new ProductManageBussiness(tokenInfo).GetExportCheckItemItemList();
            returnResult.Data = response;
            return returnResult.GetResponse();
        }

        /// <summary>
        /// 导出产品列表
        /// </summary>
        /// <param name="request"></param>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101004")]
        public HttpResponseMessage ExportProductList(Model.BaseData.Request.QueryProductListRequest request)
        {
            // Same token gate as the other actions; tokenInfo is passed to every business object
            // created below.
            Model.Response.TokenResponse tokenInfo = authBussiness.GetTokenResponse(Token());
            if (tokenInfo is null)
            {
                throw new Common.Method.TokenException("");
            }

            // When the client picked specific rows, the search filters are not translated at all.
            // Only a filter-based export goes through date validation and the search-field mapping
            // that follows.
            if (request.SelectedRowKeys is null || request.SelectedRowKeys.Count == 0)
            {
                // QueryParameterValid checks only the two input-date bounds; its first failure
                // message becomes the CustomException text.
                Model.BaseData.ReturnResponse paramCheckResult = QueryParameterValid(request);
                if (!paramCheckResult.IsSuccess)
                {
                    throw new CustomException(paramCheckResult.MessageData.ToString());
                }

                // ProductCodeSearchType decides whether the search content is copied into
                // ProductCode or into ProductCodeExact. Any other value leaves both untouched, and
                // the surrounding spaces are ignored by Trim.
                if (request.ProductCodeSearchType != null)
                {
                    if (request.ProductCodeSearchType.Trim() == "ProductCode")
                    {
                        request.ProductCode = request.ProductCodeSearchContent;
                    }
                    else if (request.ProductCodeSearchType.Trim() == "ProductCodeExact")
                    {
                        request.ProductCodeExact = request.ProductCodeSearchContent;
                    }
                }

                // SearchType routes SearchContent into exactly one filter property. An
                // unrecognised type means the content is silently not applied as a filter.
                if (request.SearchType != null)
                {
                    if (request.SearchType.Trim() == "ProductCName")
                    {
                        request.ProductCName = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "ProductEName")
                    {
                        request.ProductEName = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "VendorSKU")
                    {
                        request.VendorSKU = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "Specs")
                    {
                        request.Specs = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "ParentProductCode")
                    {
                        request.ParentProductCode = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "WarehouseSKU")
                    {
                        request.WarehouseSKU = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "Message1688")
                    {
                        request.Message1688 = request.SearchContent;
                    }
                }

                // An empty code, "typeroot" or "notType" skips expansion. Any other code is
                // replaced by the Code values that GetSubProductType returns. If that call returns
                // no rows, ProductTypeCodeList is not assigned and keeps whatever the client sent.
                if (request.ProductTypeCode != null && request.ProductTypeCode.Trim() != string.Empty && request.ProductTypeCode.Trim() != "typeroot" && request.ProductTypeCode.Trim() != "notType")
                {
                    DataTable dtSubProductTypeInfo = new ProductManageBussiness(tokenInfo).GetSubProductType(request.ProductTypeCode);
                    if (dtSubProductTypeInfo.Rows.Count > 0)
                    {
                        request.ProductTypeCodeList = new List<string>();
                        foreach (DataRow row in dtSubProductTypeInfo.Rows)
                        {
                            request.ProductTypeCodeList.Add(row["Code"].ToString());
                        }
                    }
                }
            }

            // This check sits after the filter branch, so both selected-row and filter exports
            // require at least one chosen column.
            if (request.ExportSelectedItemValueList is null || request.ExportSelectedItemValueList.Count == 0)
            {
                throw new CustomException("请选择需要导出的数据列！");
            }

            // The business call receives the request as mutated above; the filter properties set
            // here are how the search reaches the query.
            DataTable dtData = new ProductManageBussiness(tokenInfo).ExportProductList(request);
            if (dtData is null || dtData.Rows.Count == 0)
            {
                throw new CustomException("无记录可导出！");
            }
            // The mapping is read again so that surviving columns can be renamed from internal
            // keys to display captions.
            List<Model.BaseData.Response.ExportCheckItem> listExportCheckItem = new ProductManageBussiness(tokenInfo).GetExportCheckItemItemList();
            //删掉未选中的数据列
            for (int i = dtData.Columns.Count - 1; i >= 0; i--)
            {
                // The enclosing loop runs from the last column to the first because removing a
                // column shifts the indexes of later ones. A forward loop would skip the column
                // right after each removal.
                bool matchResult = false;
                foreach (string checkedValue in request.ExportSelectedItemValueList)
                {
                    // Both sides are trimmed and lower-cased, so a selected value and a column
                    // name that differ only in case or outer spaces still match.
                    if (checkedValue.Trim().ToLower() == dtData.Columns[i].ColumnName.Trim().ToLower())
                    {
                        // The column is then renamed to the Text of the mapping item whose Value
                        // equals checkedValue exactly as the client sent it.
                        matchResult = true;
                        //如果匹配到了则修改列名
                        dtData.Columns[i].ColumnName = listExportCheckItem.Find(item => item.Value == checkedValue)?.Text;
                        // Breaking on the first hit means each column is renamed at most once.
                        break;
                    }
                }
                if (!matchResult)
                {
                    // Columns the client did not select are dropped, so the sheet holds only the
                    // chosen columns in the table's original order.
                    dtData.Columns.Remove(dtData.Columns[i].ColumnName);
                }
            }
            // From here on columns are found by their Chinese captions, not by keys. The company
            // user list is fetched only once, and only when at least one of these four captions
            // survived pruning.
            if (dtData.Columns.Contains("添加人") || dtData.Columns.Contains("采购员") || dtData.Columns.Contains("成分") || dtData.Columns.Contains("开发员"))
            {
                DataTable dtUserInfo = new Business.StoreManage.InStoreListBussiness().GetCompanyUserList(tokenInfo.CompanyID);
                foreach (DataRow row in dtData.Rows)
                {
                    if (dtData.Columns.Contains("添加人"))
                    {
                        // The stored user ID is swapped for that user's UserName. Single quotes
                        // are doubled because Select takes a filter expression in which a quote
                        // delimits a string literal, so O'Neil becomes 'O''Neil'. When no user
                        // matches, the ID stays in the cell.
                        DataRow[] matchRows = dtUserInfo.Select("UserID='" + row["添加人"].ToString().Trim().Replace("'", "''") + "'");
                        if (matchRows != null && matchRows.Length > 0)
                        {
                            row["添加人"] = matchRows[0]["UserName"].ToString().Trim();
                        }
                    }
                    // The composition cell holds two-digit codes that are expanded into
                    // comma-separated labels.
                    if (dtData.Columns.Contains("成分"))
                    {
                        List<string> tempList = new List<string>();
                        // Codes are found by substring search on the trimmed cell, and labels are
                        // added in fixed code order 01 to 19 whatever their order in the cell. For
                        // example, "05,01" yields "含电池,易碎".
                        if (row["成分"].ToString().Trim() != "")
                        {
                            if (row["成分"].ToString().Trim().IndexOf("01") != -1)
                            {
                                tempList.Add("含电池");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("02") != -1)
                            {
                                tempList.Add("含液体");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("03") != -1)
                            {
                                tempList.Add("纯电池");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("04") != -1)
                            {
                                tempList.Add("含粉末");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("05") != -1)
                            {
                                tempList.Add("易碎");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("06") != -1)
                            {
                                tempList.Add("弱磁");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("07") != -1)
                            {
                                tempList.Add("强磁");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("08") != -1)
                            {
                                tempList.Add("带电");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("09") != -1)
                            {
                                tempList.Add("内置电池");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("10") != -1)
                            {
                                tempList.Add("外置电池");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("11") != -1)
                            {
                                tempList.Add("违禁");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("12") != -1)
                            {
                                tempList.Add("婴幼儿用品");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("13") != -1)
                            {
                                tempList.Add("餐具厨具");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("14") != -1)
                            {
                                tempList.Add("保健/医疗用品");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("15") != -1)
                            {
                                tempList.Add("食品");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("16") != -1)
                            {
                                tempList.Add("成人用品");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("17") != -1)
                            {
                                tempList.Add("儿童玩具");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("18") != -1)
                            {
                                tempList.Add("美妆用品");
                            }
                            if (row["成分"].ToString().Trim().IndexOf("19") != -1)
                            {
                                tempList.Add("无线产品");
                            }
                        }
                        // Because tempList starts empty, an empty cell, or one containing none of
                        // the codes, is written back as an empty string.
                        row["成分"] = string.Join(",", tempList.ToArray());
                    }
                    if (dtData.Columns.Contains("采购员"))
                    {
                        // Buyer IDs are resolved against the same user table in the same way as
                        // the adder column above.
                        DataRow[] matchRows = dtUserInfo.Select("UserID='" + row["采购员"].ToString().Trim().Replace("'", "''") + "'");
                        if (matchRows != null && matchRows.Length > 0)
                        {
                            row["采购员"] = matchRows[0]["UserName"].ToString().Trim();
                        }
                    }
                    if (dtData.Columns.Contains("开发员"))
                    {
                        // Developer IDs are resolved in the same way; unmatched IDs are left
                        // unchanged.
                        DataRow[] matchRows = dtUserInfo.Select("UserID='" + row["开发员"].ToString().Trim().Replace("'", "''") + "'");
                        if (matchRows != null && matchRows.Length > 0)
                        {
                            row["开发员"] = matchRows[0]["UserName"].ToString().Trim();
                        }
                    }
                }
            }

            // Purchase-price columns are added only for selected-row exports. A filter-based
            // export gets none, even when MinPurchasePrice or MaxPurchasePrice was chosen.
            if (request.SelectedRowKeys != null && request.SelectedRowKeys.Count > 0)
            {
                // Unlike the column matching above, List.Contains is an exact, case-sensitive
                // comparison against the submitted values.
                bool showMinPrice = request.ExportSelectedItemValueList.Contains("MinPurchasePrice");
                bool showMaxPrice = request.ExportSelectedItemValueList.Contains("MaxPurchasePrice");
                if (showMinPrice || showMaxPrice)
                {
                    DataTable dtMinPrice = new DataTable();
                    DataTable dtMaxPrice = new DataTable();
                    if (showMinPrice)
                    {
                        // A second argument of 0 fetches the lowest purchase price for the
                        // selected keys. The four columns are appended after the renamed ones, so
                        // they come last in the sheet, and the lowest-price block comes before the
                        // highest-price block.
                        dtMinPrice = new ProductManageBussiness(tokenInfo).GetProductCodeMinOrMaxPurchasePriceBySelect(request.SelectedRowKeys, 0);
                        dtData.Columns.Add("采购最低价");
                        dtData.Columns.Add("最低价采购单号");
                        dtData.Columns.Add("最低价采购日期");
                        dtData.Columns.Add("最低价采购供应商");
                    }
                    if (showMaxPrice)
                    {
                        // A second argument of 1 fetches the highest price, with the same
                        // four-column layout as the lowest-price block.
                        dtMaxPrice = new ProductManageBussiness(tokenInfo).GetProductCodeMinOrMaxPurchasePriceBySelect(request.SelectedRowKeys, 1);
                        dtData.Columns.Add("采购最高价");
                        dtData.Columns.Add("最高价采购单号");
                        dtData.Columns.Add("最高价采购日期");
                        dtData.Columns.Add("最高价采购供应商");
                    }
                    foreach (DataRow item in dtData.Rows)
                    {
                        if (showMinPrice && dtData.Columns.Contains("产品编号"))
                        {
                            // This relies on the "产品编号" caption, which is present only if the
                            // product code column was selected for export; otherwise the cells stay empty.
                            DataRow[] matchRows = dtMinPrice.Select("ProductCode='" + item["产品编号"].ToString().Trim().Replace("'", "''") + "'");
                            if (matchRows != null && matchRows.Length > 0)
                            {
                                // Only the first matching price row is used. A CurrencyCode of
                                // "003" gets a ￥ prefix and every other code gets $. The price is
                                // parsed as a double in the current culture and formatted with
                                // "0.00##", so 12.5 becomes "12.50" and 3.14159 becomes "3.1416".
                                item["采购最低价"] = (matchRows[0]["CurrencyCode"].ToString().Trim() == "003" ? "￥" : "$") + double.Parse(matchRows[0]["Price"].ToString()).ToString("0.00##");
                                item["最低价采购单号"] = matchRows[0]["PONumber"].ToString().Trim();
                                item["最低价采购日期"] = matchRows[0]["InputDate"].ToString().Trim();
                                item["最低价采购供应商"] = matchRows[0]["VendorID"].ToString().Trim();
                            }
                        }
                        if (showMaxPrice && dtData.Columns.Contains("产品编号"))
                        {
                            // This block mirrors the lowest-price block but reads from dtMaxPrice;
                            // products with no price row keep empty cells.
                            DataRow[] matchRows = dtMaxPrice.Select("ProductCode='" + item["产品编号"].ToString().Trim().Replace("'", "''") + "'");
                            if (matchRows != null && matchRows.Length > 0)
                            {
                                item["采购最高价"] = (matchRows[0]["CurrencyCode"].ToString().Trim() == "003" ? "￥" : "$") + double.Parse(matchRows[0]["Price"].ToString()).ToString("0.00##");
                                item["最高价采购单号"] = matchRows[0]["PONumber"].ToString().Trim();
                                item["最高价采购日期"] = matchRows[0]["InputDate"].ToString().Trim();
                                item["最高价采购供应商"] = matchRows[0]["VendorID"].ToString().Trim();
                            }
                        }
                    }
                }
            }

            string fileName = "ProductInfoList_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            // The export is written with the same exporter, sheet name and headers as the
            // failure-list download.
            Stream fileStream = Common.Excel.NPOIHelper.ExcelStream(dtData, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new StreamContent(fileStream)
            };
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 导出申报列表
        /// </summary>
        /// <param name="request"></param>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101004")]
        public HttpResponseMessage ExportProductDeclaredChargeList(Model.BaseData.Request.QueryProductListRequest request)
        {
            // This export shares the token check and filter preparation with ExportProductList. It
            // does not require a column selection and does not look at
            // ExportSelectedItemValueList.
            Model.Response.TokenResponse tokenInfo = authBussiness.GetTokenResponse(Token());
            if (tokenInfo is null)
            {
                throw new Common.Method.TokenException("");
            }

            // A selected-row export skips validation and filter mapping here too; only the product
            // query below depends on the mutated request.
            if (request.SelectedRowKeys is null || request.SelectedRowKeys.Count == 0)
            {
                Model.BaseData.ReturnResponse paramCheckResult = QueryParameterValid(request);
                if (!paramCheckResult.IsSuccess)
                {
                    throw new CustomException(paramCheckResult.MessageData.ToString());
                }

                if (request.ProductCodeSearchType != null)
                {
                    if (request.ProductCodeSearchType.Trim() == "ProductCode")
                    {
                        request.ProductCode = request.ProductCodeSearchContent;
                    }
                    else if (request.ProductCodeSearchType.Trim() == "ProductCodeExact")
                    {
                        request.ProductCodeExact = request.ProductCodeSearchContent;
                    }
                }

                if (request.SearchType != null)
                {
                    if (request.SearchType.Trim() == "ProductCName")
                    {
                        request.ProductCName = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "ProductEName")
                    {
                        request.ProductEName = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "VendorSKU")
                    {
                        request.VendorSKU = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "Specs")
                    {
                        request.Specs = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "ParentProductCode")
                    {
                        request.ParentProductCode = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "WarehouseSKU")
                    {
                        request.WarehouseSKU = request.SearchContent;
                    }
                    else if (request.SearchType.Trim() == "Message1688")
                    {
                        request.Message1688 = request.SearchContent;
                    }
                }

                if (request.ProductTypeCode != null && request.ProductTypeCode.Trim() != string.Empty && request.ProductTypeCode.Trim() != "typeroot" && request.ProductTypeCode.Trim() != "notType")
                {
                    DataTable dtSubProductTypeInfo = new ProductManageBussiness(tokenInfo).GetSubProductType(request.ProductTypeCode);
                    if (dtSubProductTypeInfo.Rows.Count > 0)
                    {
                        request.ProductTypeCodeList = new List<string>();
                        foreach (DataRow row in dtSubProductTypeInfo.Rows)
                        {
                            request.ProductTypeCodeList.Add(row["Code"].ToString());
                        }
                    }
                }
            }

            // The product query acts only as a source of product record IDs; its columns never
            // reach the sheet.
            DataTable dtData = new ProductManageBussiness(tokenInfo).ExportProductList(request);
            if (dtData is null || dtData.Rows.Count == 0)
            {
                throw new CustomException("无记录可导出！");
            }

            List<string> productRecordIds = new List<string>();
            if (dtData != null && dtData.Rows.Count > 0)
            {
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    // Every returned row must carry a RecordID column. Its value is collected as a
                    // string for the charge lookup.
                    productRecordIds.Add(dtData.Rows[i]["RecordID"].ToString());
                }
            }
            // Charges are fetched for all collected products in one call.
            DataTable dtDeclareChargesData = new ProductManageBussiness(tokenInfo).GetDeclareChargesListByProductRecordIds(productRecordIds);

            if (dtDeclareChargesData == null || dtDeclareChargesData.Rows.Count == 0)
            {
                // Having products but no charges gives the same message as having no products at
                // all.
                throw new CustomException("无记录可导出！");
            }

            // The four source columns and RecordID must exist in the charges table, because the
            // column indexer returns null for an absent name and the rename would then throw.
            dtDeclareChargesData.Columns["ProductCode"].ColumnName = "产品编码";
            dtDeclareChargesData.Columns["CountryCName"].ColumnName = "国家";
            dtDeclareChargesData.Columns["HSCODE"].ColumnName = "海关编码";
            dtDeclareChargesData.Columns["DeclaredValue"].ColumnName = "申报价值";
            // RecordID is removed so the internal key does not appear in the sheet; the remaining
            // columns keep their query order.
            dtDeclareChargesData.Columns.Remove("RecordID");

            string fileName = "DeclaredChargeList_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            Stream fileStream = Common.Excel.NPOIHelper.ExcelStream(dtDeclareChargesData, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new StreamContent(fileStream)
            };
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;

            return result;
        }

        /// <summary>
        /// 产品打印标签列表查询
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        public IHttpActionResult QueryProductPrintType()
        {
            // Returns the print type list as the business layer builds it, wrapped in the standard
            // response envelope.
            Model.Response.TokenResponse tokenInfo = authBussiness.GetTokenResponse(Token());
            if (tokenInfo is null)
            {
                throw new Common.Method.TokenException("");
            }

            Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.PrintType>> result = new Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.PrintType>>();
            Model.Response.DataListResponse<Model.BaseData.Response.PrintType> response = new ProductManageBussiness(tokenInfo).GetProductPrintTypeList();
            result.Data = response;
            return result.GetResponse();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        public HttpResponseMessage PrintProduct(Model.StoreManage.Request.PrintRequest request)
        {
            // Printing requires a valid token because the template lookup and the template check
            // both run with the caller's tokenInfo.
            Model.Response.TokenResponse tokenInfo = authBussiness.GetTokenResponse(Token());
            if (tokenInfo is null)
            {
                throw new Common.Method.TokenException("");
            }
            //获取模板
            Model.StoreManage.Response.LocalProductLabelSet labelInfo = new Business.StoreManage.InStoreListBussiness(tokenInfo).GetLocalProductLabelSet(request.LabelRecordID);
            // The template is looked up by LabelRecordID before PrintData is checked, so an
            // unknown template is reported even when there is nothing to print.
            if (labelInfo is null)
            {
                throw new Common.Method.CustomException("找不到相关的打印模板，请刷新后重试！");
            }
            if (request.PrintData is null || request.PrintData.Count == 0)
            {
                throw new Common.Method.CustomException("暂无可以打印的数据！");
            }

            //检查模板是否有效
            Model.BaseData.ReturnResponse validationResponse = new Business.StoreManage.InStoreListBussiness(tokenInfo).CheckLabel(labelInfo);
            // CheckLabel's failure message is passed through to the client unchanged.
            if (!validationResponse.IsSuccess)
            {
                throw new Common.Method.CustomException(validationResponse.MessageData.ToString());
            }

            //设置条码宽度
            labelInfo.BarcodeWidth = labelInfo.ObjectWidth - 22;

            //生成打印模板
            string strContent = new Business.StoreManage.InStoreListBussiness(tokenInfo).GetRowContentNew(labelInfo);
            // The barcode width adjustment just above has to run before GetRowContentNew, which
            // receives the same labelInfo object. For example, an ObjectWidth of 100 gives a
            // BarcodeWidth of 78.
            if (string.IsNullOrEmpty(strContent))
            {
                throw new Common.Method.CustomException("无法获取模板内容！");
            }

            //新建一个DataSet模拟数据传入
            DataSet dataSet = new DataSet();
            //新建一个DataTable(模拟数据库),把DataTable添加到DataSet
            DataTable dt = new DataTable();
            // RegisterData registers each DataSet table under its TableName, so the generated
            // template reaches these rows through the name View.
            dt.TableName = "View";
            if (!dt.Columns.Contains("Qty"))
            {
                // Qty is typed as int and the other four columns are strings, matching the values
                // copied from each print item.
                dt.Columns.Add("Qty", typeof(int));
            }
            if (!dt.Columns.Contains("ProductCode"))
            {
                dt.Columns.Add("ProductCode", typeof(string));
            }
            if (!dt.Columns.Contains("ProductName"))
            {
                dt.Columns.Add("ProductName", typeof(string));
            }
            if (!dt.Columns.Contains("CNProductName"))
            {
                dt.Columns.Add("CNProductName", typeof(string));
            }
            if (!dt.Columns.Contains("KCapacity"))
            {
                dt.Columns.Add("KCapacity", typeof(string));
            }
            // One row is added per print item, in request order.
            foreach (var item in request.PrintData)
            {
                DataRow dr = dt.NewRow();
                dr["Qty"] = item.Qty;
                dr["ProductCode"] = item.ProductCode;
                dr["ProductName"] = item.ProductName;
                dr["CNProductName"] = item.CNProductName;
                dr["KCapacity"] = item.KCapacity;
                dt.Rows.Add(dr);
            }
            dataSet.Tables.Add(dt);

            //用FR的模板生成报表
            FastReport.Report report = new FastReport.Report();
            // The template text is loaded as UTF-8 bytes, so non-ASCII captions in the generated
            // template survive the round trip.
            MemoryStream contentStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strContent));
            report.Load(contentStream);
            // Data must be registered before Prepare, which builds the report pages from the
            // registered tables.
            report.RegisterData(dataSet);
            report.Prepare();

            //导出PDF字节流
            FastReport.Export.Pdf.PDFExport export = new FastReport.Export.Pdf.PDFExport();
            Stream stream = new MemoryStream();
            report.Export(export, stream);
            // Exporting leaves the stream positioned at its end, and StreamContent reads from the
            // current position, so the stream is rewound to send the whole PDF.
            stream.Seek(0, SeekOrigin.Begin);

            // The millisecond timestamp forms the name, and ".pdf" is appended when the header is
            // set below.
            string fileName = "ProductLabel/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new StreamContent(stream)
            };
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName + ".pdf";

            return result;
        }

        /// <summary>
        /// 新增产品标签
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult AddProductLabel(Model.BaseData.Response.ProductLabel request)
        {
            // The label endpoints report input and business failures in the body with MessageCode
            // 104 instead of throwing. Only a missing token throws.
            Models.ReturnResponse<long> returnInfo = new Models.ReturnResponse<long>();
            Model.Response.TokenResponse loginInfo = authBussiness.GetTokenResponse(Token());
            if (loginInfo is null)
            {
                throw new Common.Method.TokenException("");
            }
            if (request is null)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "参数传递错误";
                return returnInfo.GetResponse();
            }
            if (request.Label is null || request.Label.Trim() == string.Empty)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "产品标签不能为空";
                return returnInfo.GetResponse();
            }
            // The 20-character limit applies to the trimmed text, so "  abc  " counts as 3
            // characters, and it is the trimmed label that is stored.
            if (request.Label.Trim().Length > 20)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "产品标签不能大于20个字符长度";
                return returnInfo.GetResponse();
            }
            // Any exception from the business layer is caught, and its Message becomes
            // MessageContent with code 104.
            try
            {
                new ProductManageBussiness(loginInfo).AddProductLabel(request.Label.Trim());
            }
            catch (Exception ex)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = ex.Message;
                return returnInfo.GetResponse();
            }
            return returnInfo.GetResponse();
        }

        /// <summary>
        /// 修改产品标签
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult EditProductLabel(Model.BaseData.Response.ProductLabel request)
        {
            Models.ReturnResponse<long> returnInfo = new Models.ReturnResponse<long>();
            Model.Response.TokenResponse loginInfo = authBussiness.GetTokenResponse(Token());
            if (loginInfo is null)
            {
                throw new Common.Method.TokenException("");
            }
            // Editing needs a non-blank RecordID as well as a valid label.
            if (request is null || request.RecordID is null || request.RecordID.Trim() == string.Empty)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "参数传递错误";
                return returnInfo.GetResponse();
            }
            if (request.Label is null || request.Label.Trim() == string.Empty)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "产品标签不能为空";
                return returnInfo.GetResponse();
            }
            if (request.Label.Trim().Length > 20)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "产品标签不能大于20个字符长度";
                return returnInfo.GetResponse();
            }
            try
            {
                // The trimmed label replaces the stored one for the given RecordID; validation
                // mirrors AddProductLabel.
                new ProductManageBussiness(loginInfo).UpdateProductLabel(request.RecordID, request.Label.Trim());
            }
            catch (Exception ex)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = ex.Message;
                return returnInfo.GetResponse();
            }
            return returnInfo.GetResponse();
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult DeleteProductLabel(Model.BaseData.Response.ProductLabel request)
        {
            Models.ReturnResponse<long> returnInfo = new Models.ReturnResponse<long>();
            Model.Response.TokenResponse loginInfo = authBussiness.GetTokenResponse(Token());
            if (loginInfo is null)
            {
                throw new Common.Method.TokenException("");
            }
            // Deleting needs only a non-blank RecordID; no label checks apply.
            if (request is null || request.RecordID is null || request.RecordID.Trim() == string.Empty)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "参数传递错误";
                return returnInfo.GetResponse();
            }
            try
            {
                new ProductManageBussiness(loginInfo).DeleteProductLabel(request.RecordID);
            }
            catch (Exception ex)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = ex.Message;
                return returnInfo.GetResponse();
            }
            return returnInfo.GetResponse();
        }


        /// <summary>
        /// 判断是否图片链接
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult IsImage(Model.BaseData.Request.ProductImageUrl request)
        {
            // No token lookup happens here; only the privilege attribute guards this action.
            Models.ReturnResponse<bool> returnInfo = new Models.ReturnResponse<bool>();
            if (request is null || request.Url is null || request.Url.Trim() == string.Empty)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "图片链接不能为空";
                return returnInfo.GetResponse();
            }
            // A URL longer than 500 characters is answered false without any network access.
            if (request.Url.Trim().Length > 500)
            {
                returnInfo.Data = false;
                return returnInfo.GetResponse();
            }

            bool isImage;
            System.Net.WebResponse webResponse = null;
            try
            {
                // Any exception is reduced to false. That covers a string that is not an absolute
                // URI, a rejected scheme or host, a DNS failure, an error status that
                // HttpWebRequest reports as WebException, and a timeout.
                webResponse = GetImageLinkResponse(request.Url.Trim());
                // ContentType is compared exactly against three image types; any other value,
                // including other image types, counts as not an image.
                if (webResponse.ContentType == "image/jpeg" || webResponse.ContentType == "image/png" || webResponse.ContentType == "image/gif")
                {
                    isImage = true;
                }
                else
                {
                    isImage = false;
                }
            }
            catch
            {
                isImage = false;
            }
            finally
            {
                // Closing the response in finally releases the connection whether the check
                // succeeded, failed or threw.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
            returnInfo.Data = isImage;
            return returnInfo.GetResponse();
        }

        /// <summary>
        /// 批量判断是否图片链接
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult IsImageOfList(Model.BaseData.Request.ProductImageUrlList request)
        {
            Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.ProductImageUrlResult>> returnInfo = new Models.ReturnResponse<Model.Response.DataListResponse<Model.BaseData.Response.ProductImageUrlResult>>();
            // An empty list is treated like a missing one and reported with code 104.
            if (request is null || request.UrlList is null || request.UrlList.Count == 0)
            {
                returnInfo.MessageCode = 104;
                returnInfo.MessageContent = "图片链接不能为空";
                return returnInfo.GetResponse();
            }

            Model.Response.DataListResponse<Model.BaseData.Response.ProductImageUrlResult> response = new Model.Response.DataListResponse<Model.BaseData.Response.ProductImageUrlResult>();
            response.List = new List<Model.BaseData.Response.ProductImageUrlResult>();

            // Each URL is checked on its own, and results keep request order. The result holds the
            // original untrimmed string, while the request uses the trimmed one.
            foreach (var item in request.UrlList)
            {
                // An over-long entry is recorded as false and skipped, so the rest of the list is
                // still checked.
                if (item.Trim().Length > 500)
                {
                    response.List.Add(new Model.BaseData.Response.ProductImageUrlResult()
                    {
                        Url = item,
                        IsImage = false
                    });
                    continue;
                }

                bool isImage;
                System.Net.WebResponse webResponse = null;
                try
                {
                    // Failures here affect only this entry; the catch below turns them into false.
                    webResponse = GetImageLinkResponse(item.Trim());
                    if (webResponse.ContentType == "image/jpeg" || webResponse.ContentType == "image/png" || webResponse.ContentType == "image/gif")
                    {
                        isImage = true;
                    }
                    else
                    {
                        isImage = false;
                    }
                }
                catch
                {
                    isImage = false;
                }
                finally
                {
                    if (webResponse != null)
                    {
                        webResponse.Close();
                    }
                }
                // Each URL gets exactly one result entry, whether or not an exception was raised.
                response.List.Add(new Model.BaseData.Response.ProductImageUrlResult()
                {
                    Url = item,
                    IsImage = isImage
                });
            }
            returnInfo.Data = response;
            return returnInfo.GetResponse();
        }

        /// <summary>
        /// Redirects are followed by hand instead of letting HttpWebRequest do it, so each target's
        /// scheme and host are checked before it is contacted. A 3xx response with a Location
        /// header is closed, and Location is resolved against the current URI, so a relative path
        /// keeps the current scheme and host. A non-3xx status, a missing Location, or a redirect
        /// count of 50 returns the current response as is. The caller must close what is returned.
        /// </summary>
        private static System.Net.WebResponse GetImageLinkResponse(string url)
        {
            // UriKind.Absolute makes a relative or malformed input throw here, before any lookup.
            Uri uri = new Uri(url, UriKind.Absolute);
            for (int redirects = 0; ; redirects++)
            {
                // Only http and https pass. DnsSafeHost drops IPv6 brackets, so literal addresses
                // are resolved and checked just like host names.
                if ((uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) || !IsPublicHost(uri.DnsSafeHost))
                {
                    throw new System.Net.WebException("不支持的图片链接");
                }
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);
                webRequest.AllowAutoRedirect = false;
                // GetResponse throws WebException for error statuses, and that exception
                // propagates to the caller.
                System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                int status = (int)webResponse.StatusCode;
                string location = webResponse.Headers["Location"];
                // Once the hop count reaches 50, the 3xx response itself is returned, and its
                // ContentType is what the caller then tests.
                if (status < 300 || status > 399 || string.IsNullOrEmpty(location) || redirects >= 50)
                {
                    return webResponse;
                }
                webResponse.Close();
                uri = new Uri(uri, location);
            }
        }

        /// <summary>
        /// Resolves the host and rejects it if any single address falls in a blocked range, so one
        /// bad address fails the whole host. A lookup that yields no addresses returns false, and a
        /// failed lookup throws to the caller.
        /// </summary>
        private static bool IsPublicHost(string host)
        {
            System.Net.IPAddress[] addresses = System.Net.Dns.GetHostAddresses(host);
            if (addresses.Length == 0)
            {
                return false;
            }
            foreach (System.Net.IPAddress address in addresses)
            {
                // An IPv4 address carried in IPv6 mapped form is unwrapped first, so the IPv4
                // range rules below apply to it.
                System.Net.IPAddress ip = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;
                if (System.Net.IPAddress.IsLoopback(ip) || ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal || ip.IsIPv6Multicast)
                {
                    return false;
                }
                byte[] b = ip.GetAddressBytes();
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    // A first octet of 0, 10, 127, or 224 and above is rejected. So are 169.254,
                    // second octets 16 to 31 under 172, 192.168, and second octets 64 to 127 under
                    // 100. For example, 172 with second octet 20 is rejected, while 172 with
                    // second octet 32 passes.
                    if (b[0] == 0 || b[0] == 10 || b[0] == 127 || b[0] >= 224
                        || (b[0] == 169 && b[1] == 254)
                        || (b[0] == 172 && b[1] >= 16 && b[1] <= 31)
                        || (b[0] == 192 && b[1] == 168)
                        || (b[0] == 100 && b[1] >= 64 && b[1] <= 127))
                    {
                        return false;
                    }
                }
                else if (ip.Equals(System.Net.IPAddress.IPv6Any) || (b[0] & 0xFE) == 0xFC)
                {
                    // For IPv6, the unspecified address and any address whose first byte, masked
                    // with 0xFE, equals 0xFC (first byte FC or FD) are rejected.
                    return false;
                }
            }
            // True is returned only after every resolved address has passed all checks.
            return true;
        }

        /// <summary>
        /// 产品查询条件检查：添加日期须为有效日期
        /// </summary>
        private Model.BaseData.ReturnResponse QueryParameterValid(Model.BaseData.Request.QueryProductListRequest request)
        {
            // IsSuccess starts true. Only the first invalid date is reported, and InputDateFrom is
            // checked before InputDateTo.
            Model.BaseData.ReturnResponse result = new Model.BaseData.ReturnResponse { IsSuccess = true };
            DateTime date;
            // A blank bound means no limit and is not parsed. A non-blank value must parse with
            // DateTime.TryParse in the current culture.
            if (!string.IsNullOrWhiteSpace(request.InputDateFrom) && !DateTime.TryParse(request.InputDateFrom, out date))
            {
                result.IsSuccess = false;
                result.MessageData = "添加日期开始时间无效";
            }
            else if (!string.IsNullOrWhiteSpace(request.InputDateTo) && !DateTime.TryParse(request.InputDateTo, out date))
            {
                result.IsSuccess = false;
                result.MessageData = "添加日期结束时间无效";
            }
            return result;
        }
    }
}
