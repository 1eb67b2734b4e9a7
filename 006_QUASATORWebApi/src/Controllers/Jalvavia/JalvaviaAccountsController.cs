/*
 * Exposes HTTP endpoints that create, list, export, look up, edit and delete account records, each
 * behind the same module privilege 9030. Every action first resolves the caller's token into a
 * TokenResponse and throws TokenException when that fails. It then builds a
 * JalvaviaAccountsBussiness around that token to do the actual work. Results are wrapped in
 * ReturnResponse, where message code 2001 plus a message text marks a business failure, and the
 * result still goes back through GetResponse. List and Export normalise paging the same way and
 * call the same paged query, so Export writes only the requested page to the spreadsheet rather
 * than every matching account.
 */
using QUASATOR.Business.Jalvavia;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model.Jalvavia.Accounts.Response;
using QUASATOR.Model.Jalvavia.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.Walmat.Request;
using QUASATOR.WebApi.Models.Jalvavia.Request;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Jalvavia
{
    /// <summary>
    /// 沃尔玛账户接口
    /// </summary>
    [RoutePrefix("api/jalvaviaaccount")]
    public class JalvaviaAccountsController : BaseController
    {
        /// <summary>
        /// 新增沃尔玛账户
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("save")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public async Task<IHttpActionResult> Add(JalvaviaAccountRequest request)
        {
            ReturnResponse<string> response = new ReturnResponse<string>();
            // The token check comes before any use of the request, so an unauthenticated call
            // never reaches the business layer.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // The user ID from the token is recorded as both creator and last updater, and both
            // timestamps take the local server time. A new account always starts with IsValid set
            // to "1". MarketplaceName is upper-cased here, so the request must carry a value for
            // it.
            Jalvavia_Account model = new Jalvavia_Account()
            {
                SellerID = request.SellerID,
                MarketplaceName = request.MarketplaceName.ToUpper(),
                ClientId = request.ClientId,
                ClientSecret = request.ClientSecret,
                Inputdate = DateTime.Now,
                InputUser = tokenResponse.UserID,
                Updater = tokenResponse.UserID,
                UpdateTime = DateTime.Now,
                ConsumerID = request.ConsumerID,
                ChannelType = request.ChannelType,
                PrivateKey = request.PrivateKey,
                IsValid = "1"
            };
            JsonResult<bool> result = await new JalvaviaAccountsBussiness(tokenResponse).AddAccount(model);
            // A failed add is reported in the response body rather than by an exception: Status
            // Fail copies the business message and sets code 2001, otherwise the response goes out
            // with no data.
            if (result.Status == EnumStatus.Fail)
            {
                response.MessageContent = result.Msg;
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 列表页
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("list")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public IHttpActionResult List(QueryJalvaviaAccountRequest request)
        {
            ReturnResponse<DataListResponse<JalvaviaAccountResponse>> result = new ReturnResponse<DataListResponse<JalvaviaAccountResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // A missing body falls back to page 1 of 20 rows, and non-positive values are replaced
            // one at a time. For example, PageNum 0 with PageSize 50 becomes page 1 of 50.
            request = request == null ? new QueryJalvaviaAccountRequest() { PageNum = 1, PageSize = 20 } : request;
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            // totalCount is filled through the ref parameter and is the value reported as Total,
            // separate from how many rows the returned page holds.
            int totalCount = 0;
            var accounts = new JalvaviaAccountsBussiness(tokenResponse).QueryJalvaviaAccountsListByPage(request.SellerIDList, request.PageNum, request.PageSize, ref totalCount);
            result.Data = new DataListResponse<JalvaviaAccountResponse>();
            result.Data.Total = totalCount;
            result.Data.List = accounts;
            return result.GetResponse();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("export")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public HttpResponseMessage Export(QueryJalvaviaAccountRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // These are the same paging defaults as List, so with no body the export holds at most
            // the first 20 accounts.
            request = request == null ? new QueryJalvaviaAccountRequest() { PageNum = 1, PageSize = 20 } : request;
            request.PageNum = request.PageNum <= 0 ? 1 : request.PageNum;
            request.PageSize = request.PageSize <= 0 ? 20 : request.PageSize;
            int totalCount = 0;
            var accounts = new JalvaviaAccountsBussiness(tokenResponse).QueryJalvaviaAccountsListByPage(request.SellerIDList, request.PageNum, request.PageSize, ref totalCount);
            // With nothing to export, the action returns null instead of a file.
            if (accounts == null || accounts.Count == 0)
            {
                return null;
            }
            // Converts the response objects into a DataTable whose columns carry
            // JalvaviaAccountResponse property names; the following lines drop or relabel them for
            // the sheet.
            DataTable dataTable = DataTableEntityConvert<JalvaviaAccountResponse>.FillDataTable(accounts);
            // Removing or renaming a column that the response type does not have throws, so these
            // names must track JalvaviaAccountResponse's properties.
            dataTable.Columns.Remove("ID");
            dataTable.Columns.Remove("MarketplaceName");
            dataTable.Columns.Remove("IsValid");
            dataTable.Columns["SellerID"].ColumnName = "店铺";
            dataTable.Columns["InputUser"].ColumnName = "录入人";
            dataTable.Columns["Inputdate"].ColumnName = "录入时间";
            dataTable.Columns["StatusText"].ColumnName = "状态";
            // ClientId keeps its own name; the renames only change header text, and removed
            // columns simply do not appear in the file.
            dataTable.Columns["ClientId"].ColumnName = "ClientId";
            dataTable.Columns["CnMarketplaceName"].ColumnName = "市场";
            // The timestamp goes down to the second so repeated exports get distinct names, for
            // example JalvaviaAccounts_2024-01-31-09-05-07.xls.
            string downloadFileName = $"JalvaviaAccounts_{System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")}.xls";
            // The table is written as a sheet named Sheet1, and the returned stream becomes the
            // response body.
            Stream stream = NPOIHelper.ExcelStream(dataTable, "Sheet1", true);
            HttpResponseMessage downloadResult = new HttpResponseMessage(HttpStatusCode.OK);
            downloadResult.Content = new StreamContent(stream);
            downloadResult.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            // The attachment disposition makes the browser download the content as a file instead
            // of displaying it.
            downloadResult.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets a browser client on another origin read that
            // header, and with it the file name.
            downloadResult.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            downloadResult.Content.Headers.ContentDisposition.FileName = downloadFileName;
            return downloadResult;
        }


        /// <summary>
        /// 查询所有的
        /// </summary>
        /// <returns></returns>
        [Route("all")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public IHttpActionResult All()
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<DataListResponse<SelectJalvaviaAccountResponse>> result = new ReturnResponse<DataListResponse<SelectJalvaviaAccountResponse>>();
            // Fetches every account available to this token's business context, with no paging.
            var accounts = new JalvaviaAccountsBussiness(tokenResponse).GetAllJalvaviaAccounts();
            // Total is the list length, or 0 when the business layer returns null, in which case
            // List is also null.
            int totalCount = 0;
            if (accounts != null)
            {
                totalCount = accounts.Count;
            }
            result.Data = new DataListResponse<SelectJalvaviaAccountResponse>();
            result.Data.Total = totalCount;
            result.Data.List = accounts;
            return result.GetResponse();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("edit")]
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public async Task<IHttpActionResult> Edit(EditJalvaviaAccountRequest request)
        {
            ReturnResponse<string> response = new ReturnResponse<string>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // Only the ID, ClientId, validity flag, ClientSecret, ConsumerID, ChannelType and
            // PrivateKey are passed, so SellerID and marketplace are not changed through this
            // endpoint.
            JsonResult<bool> result = await new JalvaviaAccountsBussiness(tokenResponse).Edit(request.Id, request.ClientId, request.IsValid
            , request.ClientSecret, request.ConsumerID, request.ChannelType, request.PrivateKey);
            if (result.Status == EnumStatus.Fail)
            {
                response.MessageContent = result.Msg;
                response.MessageCode = 2001;
            }
            return response.GetResponse();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("delete/{id}")]
        [HttpGet]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public IHttpActionResult Delete([FromUri] int id)
        {
            ReturnResponse<JalvaviaAccountResponse> result = new ReturnResponse<JalvaviaAccountResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            // DeleteById returning false is reported to the caller as a not-found message with
            // code 2001.
            var isDelete = new JalvaviaAccountsBussiness(tokenResponse).DeleteById(id);
            if (!isDelete)
            {
                result.MessageContent = "未查询到记录";
                result.MessageCode = 2001;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 详情页
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("{id}")]
        [HttpGet]
        [ModulePrivilegeAuthorize(ModulesID = "9030")]
        public IHttpActionResult Get([FromUri] int id)
        {
            ReturnResponse<JalvaviaAccountResponse> result = new ReturnResponse<JalvaviaAccountResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            var entity = new JalvaviaAccountsBussiness(tokenResponse).GetById(id);
            // A missing record yields code 2001 with a not-found message; Data is still assigned
            // afterwards, so it is null in that case.
            if (entity == null)
            {
                result.MessageContent = "未查询到记录";
                result.MessageCode = 2001;
            }
            result.Data = entity;
            return result.GetResponse();
        }
    }
}
