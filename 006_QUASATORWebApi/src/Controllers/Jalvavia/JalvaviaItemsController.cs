/*
 * Serves the item pages under api/jalvaviaitems: paged item and SKU-relation queries, relation
 * deletion, an Excel export, a salesman template download and import, and price, inventory and
 * salesman updates. Each action first resolves the caller's token through authBussiness into a
 * TokenResponse and throws TokenException when none comes back. It then builds a
 * JalvaviaItemsBussiness bound to that user and hands the work to it. Validation and business
 * failures come back inside ReturnResponse as MessageCode and MessageContent. List and Export
 * share the same filters and paging rules, so an export holds one page of results, not the whole
 * match set.
 */
using QUASATOR.Business.Jalvavia;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Jalvavia.Items;
using QUASATOR.Model.Jalvavia.Items.Request;
using QUASATOR.Model.Jalvavia.Items.Response;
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
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Jalvavia
{
    /// <summary>
    /// 沃尔玛在线商品
    /// </summary>
    [RoutePrefix("api/jalvaviaitems")]
    public class JalvaviaItemsController : BaseController
    {
        /// <summary>
        /// 获取沃尔玛商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("list")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "301901")]
        public IHttpActionResult List(QueryJalvaviaItemsRequest request)
        {
            // The token check comes first in every action so that no business object is built for
            // an unresolved caller. The TokenException carries an empty message, so the text the
            // client sees depends on how that exception is handled elsewhere.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }
            // A missing body becomes page 1 with 20 rows. The next two lines then repair
            // non-positive values: PageNum 0 with PageSize -5 becomes 1 and 20, while positive
            // values pass through unchanged with no upper cap.
            request = request ?? new QueryJalvaviaItemsRequest() { PageNum = 1, PageSize = 20 };
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            var response = new ReturnResponse<DataListResponse<JalvaviaItemsQueryResponse>>();
            // The query fills total by reference with the count across all pages, while data holds
            // only the requested page. Both go into DataListResponse so the client can work out
            // the page count, e.g. total 45 at PageSize 20 gives 3 pages.
            int total = 0;
            JalvaviaItemsBussiness bussiness = new JalvaviaItemsBussiness(user);
            List<JalvaviaItemsQueryResponse> data = bussiness.QueryJalvaviaItemsListByPage(request.SellerIDList, request.MarketplaceName, request.ItemId, request.Sku, request.ProductType, request.Brand, request.ShipNodeType, request.PublishedStatus, ref total, request.PageNum, request.PageSize);
            response.Data = new DataListResponse<JalvaviaItemsQueryResponse>();
            response.Data.Total = total;
            response.Data.List = data;
            return response.GetResponse();
        }


        /// <summary>
        /// 获取沃尔玛商品SKU关联集合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("getitemsskurelationallist")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "301901")]
        public IHttpActionResult GetItemsSkuRelationalList(QueryItemsSkuRelationalRequest request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }
            // Same null-body and non-positive paging repair as in List, so page 1 and size 20 are
            // the fallbacks here too.
            request = request ?? new QueryItemsSkuRelationalRequest() { PageNum = 1, PageSize = 20 };
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            var response = new ReturnResponse<DataListResponse<ItemsSkuRelationResponse>>();
            int total = 0;
            JalvaviaItemsBussiness bussiness = new JalvaviaItemsBussiness(user);
            // The filters are passed by position to GetListingSkuRelationalList, so their order
            // must follow that method's parameter list. As in List, total receives the full match
            // count and data the single page.
            List<ItemsSkuRelationResponse> data = bussiness.GetListingSkuRelationalList(request.Sku, request.Site, request.VendorID, request.ProductName, request.ProductCode, ref total, request.PageNum, request.PageSize);
            response.Data = new DataListResponse<ItemsSkuRelationResponse>();
            response.Data.Total = total;
            response.Data.List = data;
            return response.GetResponse();
        }


        /// <summary>
        /// 删除SKU关联
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("deleteitemsskurelational")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190103")]
        public IHttpActionResult DeleteItemsSkuRelational(List<DeleteItemsSkuRelationlRequest> request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
            {
                throw new TokenException("");
            }
            var response = new ReturnResponse<string>();

            // A null or empty batch is refused with code 20001 before any business object is
            // created, so DeleteListingSkuRelationaList never receives an empty list.
            if (request == null || request.Count == 0)
            {
                response.MessageCode = 20001;
                response.MessageContent = "待删除集合为空";
                return response.GetResponse();
            }
            bool checkResult = true;
            // Every entry must carry SellerId, ProductCode, Site and Sku. The return only leaves
            // the lambda for that element and the loop goes on, but once the flag is cleared it
            // stays false. One incomplete entry therefore rejects the whole batch and nothing is
            // deleted.
            request.ForEach(t =>
            {
                if (string.IsNullOrEmpty(t.SellerId) || string.IsNullOrEmpty(t.ProductCode) || string.IsNullOrEmpty(t.Site) || string.IsNullOrEmpty(t.Sku))
                {
                    checkResult = false;
                    return;
                }
            });
            if (!checkResult)
            {
                response.MessageCode = 20001;
                response.MessageContent = "数据校验失败，SellerId、ProductCode、Site、Sku必填";
                return response.GetResponse();
            }

            JalvaviaItemsBussiness bussiness = new JalvaviaItemsBussiness(user);
            // Nothing is read back from the delete call, so a request that passes validation gets
            // the default ReturnResponse.
            bussiness.DeleteListingSkuRelationaList(request);
            return response.GetResponse();
        }


        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190104")]
        public HttpResponseMessage Export(QueryJalvaviaItemsRequest request)
        {
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }

            // Paging is repaired exactly as in List and passed to the same query, so the sheet
            // holds one page. For example, PageNum 2 with PageSize 50 exports matches 51 to 100,
            // and an empty body exports the first 20.
            request = request ?? new QueryJalvaviaItemsRequest() { PageNum = 1, PageSize = 20 };
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            int total = 0;
            JalvaviaItemsBussiness bussiness = new JalvaviaItemsBussiness(user);
            List<JalvaviaItemsQueryResponse> data = bussiness.QueryJalvaviaItemsListByPage(request.SellerIDList, request.MarketplaceName, request.ItemId, request.Sku, request.ProductType, request.Brand, request.ShipNodeType, request.PublishedStatus, ref total, request.PageNum, request.PageSize);
            // With no rows on the page, no workbook is built and the action returns null instead
            // of a file.
            if (data == null || data.Count == 0)
            {
                return null;
            }

            // Columns are built from the property names of JalvaviaItemsQueryResponse. DataTable's
            // Remove and the name indexer both fail when a column is missing, so renaming any of
            // these properties breaks the export.
            DataTable tbData = DataTableEntityConvert<JalvaviaItemsQueryResponse>.FillDataTable(data);
            tbData.Columns.Remove("ID");
            tbData.Columns.Remove("WFSOnHandQty");
            tbData.Columns.Remove("ProductCodeList");
            tbData.Columns.Remove("ShipNodeType");
            tbData.Columns.Remove("FreeShipping");
            tbData.Columns.Remove("Salesman");
            tbData.Columns["SellerID"].ColumnName = "店铺";
            // ItemId is assigned its own name, so its header stays the same. The indexer still
            // throws if that property ever disappears from the response type.
            tbData.Columns["ItemId"].ColumnName = "ItemId";
            tbData.Columns["ShipNodeTypeText"].ColumnName = "发货类型";
            tbData.Columns["Mart"].ColumnName = "市场";
            tbData.Columns["Sku"].ColumnName = "SKU";
            tbData.Columns["Wpid"].ColumnName = "产品编号";
            tbData.Columns["ProductName"].ColumnName = "产品名称";
            tbData.Columns["Description"].ColumnName = "产品描述";
            tbData.Columns["Brand"].ColumnName = "品牌";
            tbData.Columns["ImageURL"].ColumnName = "产品图片";
            tbData.Columns["ProductType"].ColumnName = "类别";
            tbData.Columns["Amount"].ColumnName = "产品价格";
            tbData.Columns["Currency"].ColumnName = "货币类型";
            tbData.Columns["LifecycleStatus"].ColumnName = "有效状态";
            tbData.Columns["StatusText"].ColumnName = "产品状态描述";
            tbData.Columns["PublishedStatus"].ColumnName = "发布状态";
            tbData.Columns["SalesmanUserNames"].ColumnName = "业务员";
            tbData.Columns["WFSAvailToSellQty"].ColumnName = "WFS库存";
            tbData.Columns["InventoryCount"].ColumnName = "本地库存";
            // The file name takes the server's local time down to the second in the
            // yyyy-MM-dd-HH-mm-ss pattern, so two exports within the same second get the same
            // name.
            string exportName = $"JalvaviaItems_{DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")}.xls";
            // NPOIHelper writes the renamed table to a stream on a sheet called Sheet1. The stream
            // is given to StreamContent below, and the response content reads it when it is sent.
            Stream steam = QUASATOR.Common.Excel.NPOIHelper.ExcelStream(tbData, "Sheet1", true);
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(steam);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser scripts on another origin read the header
            // and take the file name from it; CORS hides that header otherwise.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = exportName;
            return result;
        }


        /// <summary>
        /// 沃尔玛SKU业务员上传模板
        /// </summary>
        /// <returns></returns>
        [Route("salemantemplate")]
        [HttpPost]
        public HttpResponseMessage SalesmanTemplate()
        {

            #region 参数校验
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }
            #endregion
            // The template is a static .xls kept under template\Listing in the application root.
            // This action has no module privilege attribute, so any caller with a valid token can
            // download it.
            string templatename = "JalvaviaUploadSalesmanTemplate.xls";
            string templateUrl = HttpContext.Current.Server.MapPath("~/") + $"\\template\\Listing\\{templatename}";
            // A missing template raises a plain Exception rather than a ReturnResponse code, so it
            // surfaces through the general exception handling.
            if (!File.Exists(templateUrl))
            {
                throw new Exception("未找到业务员模板");
            }
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // FileHelper opens the file as a stream, and StreamContent sends it with the same
            // Excel content type and exposed header as the export.
            Stream steam = FileHelper.FileToStream(templateUrl);
            result.Content = new StreamContent(steam);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = templatename;
            return result;
        }


        /// <summary>
        /// 导入沃尔玛业务员
        /// </summary>
        /// <returns></returns>
        [Route("importsalesman")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190105")]
        public IHttpActionResult ImportSalesman()
        {
            var response = new ReturnResponse<string>();
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }
            // Only multipart bodies are accepted, because the files are then read through
            // HttpContext.Current.Request.Files instead of the Web API request content.
            if (!Request.Content.IsMimeMultipartContent())
            {
                response.MessageCode = 20001;
                response.MessageContent = "请求格式不正确，请求头设置Content-Type:multipart/form-data";
                return response.GetResponse();
            }
            HttpFileCollection hfc = HttpContext.Current.Request.Files;
            if (hfc.Count == 0)
            {
                response.MessageCode = 20001;
                response.MessageContent = "未检查到上传的附件";
                return response.GetResponse();
            }
            try
            {
                JalvaviaItemsBussiness jalvaviaItemsBussiness = new JalvaviaItemsBussiness(user);
                // Uploaded files are handled in order with one business instance. An exception
                // from any file jumps to the catch, so later files are skipped, while earlier ones
                // have already been passed to ImportSalesman.
                for (int i = 0; i < hfc.Count; i++)
                {
                    HttpPostedFile file = hfc[i];
                    using (Stream steam = file.InputStream)
                    {
                        // The whole upload is read into memory before NPOIHelper parses it into a
                        // DataTable, with the header names becoming its column names.
                        byte[] fileData = FileHelper.StreamToBytes(steam);
                        DataTable dt = Common.Excel.NPOIHelper.ExcelToDataTable2(fileData);
                        // The sheet must carry SellerID, SKU and Salesman headers. A sheet built
                        // from an older template fails here and is reported through the catch
                        // below.
                        if (!(dt.Columns.Contains("SellerID") && dt.Columns.Contains("SKU") && dt.Columns.Contains("Salesman")))
                        {
                            throw new Exception("请下载最新的业务员导入模板");
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // ToTable with distinct set to true keeps only these four columns and
                            // drops rows whose four values are all equal. Repeated lines in the
                            // sheet therefore reach the business layer once.
                            dt = dt.DefaultView.ToTable(true, new string[] { "SellerID", "SKU", "Salesman", "SalesmanUpdateDate" });
                            JsonResult<List<ExcelVerifyErrorInfo>> result = jalvaviaItemsBussiness.ImportSalesman(dt);
                            // Row errors come back in Data. Their messages are joined with "、"
                            // into one exception text, e.g. two errors give "msgA、msgB". A Fail
                            // result whose Data is null is not turned into an error here.
                            if (result.Status == EnumStatus.Fail && result.Data != null)
                            {
                                string msg = string.Join("、", result.Data.Select(t => t.Msg));
                                throw new Exception(msg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception inside the try becomes a 20001 response carrying the exception
                // message, whether it came from header checks, parsing or the business layer.
                response.MessageCode = 20001;
                response.MessageContent = $"{ex.Message}";
                return response.GetResponse();
            }
            return response.GetResponse();
        }


        /// <summary>
        /// 修改沃尔玛在线商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("updateitemsprice")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190102")]
        public async Task<IHttpActionResult> UpdateItemsPrice(UpdateItemPriceRequest request)
        {
            var response = new ReturnResponse<string>();
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
            {
                throw new TokenException("");
            }

            {
                // The price change is awaited. A Fail status copies the business message into the
                // response with code 2001; any other status returns the default response.
                var result = await new JalvaviaItemsBussiness(user).UpdateJalvaviaItemsPrice(request.Id, request.Amount);
                if (result.Status == EnumStatus.Fail)
                {
                    response.MessageContent = result.Msg;
                    response.MessageCode = 2001;
                }
                return response.GetResponse();
            }
        }


        /// <summary>
        /// 修改业务员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("updatesalesman")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190105")]
        public IHttpActionResult UpdateSalesman(UpdateSalesmanRequest request)
        {
            var response = new ReturnResponse<string>();
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
            {
                throw new TokenException("");
            }
            // The caller's CompanyID from the token is passed together with the item Id and the
            // chosen user ids. A Fail status is reported with code 2001 and its message.
            var result = new JalvaviaItemsBussiness(user).UpdateJalvaviaSalesman(request.Id, user.CompanyID, request.UserIds);
            if (result.Status == EnumStatus.Fail)
            {
                response.MessageContent = result.Msg;
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 修改沃尔玛在线商品库存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("updateitemsinventory")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "30190102")]
        public async Task<IHttpActionResult> UpdateJalvaviaItemsInventory(UpdateItemInventoryRequest request)
        {
            var response = new ReturnResponse<string>();
            TokenResponse user = authBussiness.GetTokenResponse(Token());

            if (user == null)
            {
                throw new TokenException("");
            }

            {
                // Same flow as the price update: the inventory change is awaited, and a Fail
                // status turns into code 2001 with the business message.
                var result = await new JalvaviaItemsBussiness(user).UpdateJalvaviaItemsInventory(request.Id, request.InventoryCount);
                if (result.Status == EnumStatus.Fail)
                {
                    response.MessageContent = result.Msg;
                    response.MessageCode = 2001;
                }
                return response.GetResponse();
            }
        }
    }
}
