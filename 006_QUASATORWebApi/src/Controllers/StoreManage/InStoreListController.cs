/*
 * Serves HTTP endpoints for warehouse receipts (入库单). It lists stores and receipts, reads one
 * receipt and its detail lines, adds and edits receipts, and moves them through confirm,
 * unconfirm, post, delete and cancel. Each method first resolves the caller's token through
 * authBussiness and throws TokenException when it is null. It then calls an InStoreListBussiness
 * bound to that token and wraps the result in a ReturnResponse. The write actions report failure
 * by setting MessageCode 2001 and, where available, a message. Both AnalysisInStoreList overloads
 * fill in display names for the input, confirm and posting users, and the list and single-record
 * reads pass their results through them before returning.
 */
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Method;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Controllers.StoreManage
{
    /// <summary>
    /// authBussiness and Token() are used here without being declared in this class. The
    /// ModulePrivilegeAuthorize attribute on each action names the module IDs its filter checks.
    /// </summary>
    public class InStoreListController : BaseController
    {
        /// <summary>
        /// 查询仓库列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "5011,5035,5026")]
        public IHttpActionResult QueryAllStore()
        {
            // A null token means there is no session for the request, so the call stops with
            // TokenException before any data is read; every method below opens with the same
            // guard.
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<DataListResponse<SelectStoreResponse>> response = new ReturnResponse<DataListResponse<SelectStoreResponse>>();
            // The business layer already returns a DataListResponse of stores, so it is assigned
            // to Data without reshaping.
            var list = new InStoreListBussiness(token).GetStoreList();
            response.Data = list;
            return response.GetResponse();

        }

        /// <summary>
        /// 获取入库单列表。此方法比较特殊，没有用到BaseRequest，请前端尽量按照其他方法规范写进来
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5011")]
        [HttpPost]
        public IHttpActionResult GetInStoreList(QueryInStoreListRequest request)
        {
            var response = new ReturnResponse<DataListResponse<BizStoreIO>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataListResponse<BizStoreIO> result = new InStoreListBussiness(token).GetInStoreList(request);
            // The raw page from the business layer carries user IDs; AnalysisInStoreList fills in
            // the matching names on the same objects before the response is built.
            result = AnalysisInStoreList(result);
            // Only Total and List are copied into a fresh DataListResponse for the response.
            response.Data = new DataListResponse<BizStoreIO>();
            response.Data.Total = result.Total;
            response.Data.List = result.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 解析入库单查询结果集，把InputUserID字段，转换成InputUserName可见的姓名
        /// </summary>
        /// <param name="Analysislist"></param>
        /// <returns></returns>
        [NonAction]
        public DataListResponse<BizStoreIO> AnalysisInStoreList(DataListResponse<BizStoreIO> Analysislist)
        {

            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // The company user table is loaded once per call and then searched in memory for every
            // receipt. It is fetched through the parameterless InStoreListBussiness constructor,
            // filtered by the token's CompanyID.
            DataTable dt = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            List<BizStoreIO> list = Analysislist.List;
            // Each of the three user IDs is resolved the same way. The first row whose UserID
            // equals the ID supplies a trimmed UserName. If no row matches, a non-empty ID is
            // copied into the name field, and an empty ID leaves the name unchanged. Example:
            // InputUserID "u01" with UserName "Li  " gives "Li", while an unmatched "u99" gives
            // "u99".
            foreach (BizStoreIO item in list)
            {
                DataRow[] dr = dt.Select("UserID='" + item.InputUserID + "'");//录入者
                if (dr.Length != 0)
                {
                    item.InputUserName = dr[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.InputUserID != "")
                        item.InputUserName = item.InputUserID;
                }

                DataRow[] dr2 = dt.Select("UserID='" + item.CheckUserID + "'");//确认者
                if (dr2.Length != 0)
                {
                    item.CheckUserName = dr2[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.CheckUserID != "")
                        item.CheckUserName = item.CheckUserID;
                }

                DataRow[] dr3 = dt.Select("UserID='" + item.AccountUserID + "'");//过账者
                if (dr3.Length != 0)
                {
                    item.AccountUserName = dr3[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (item.AccountUserID != "")
                        item.AccountUserName = item.AccountUserID;
                }
            }
            // The same DataListResponse instance is returned, with its items changed in place.
            return Analysislist;
        }

        /// <summary>
        /// 入库单-操作-确认  
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501105")]
        [HttpPost]
        public IHttpActionResult CheckInStore(OperationtRequest<SaveInStore> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // A missing or empty selection is rejected with code 2001 and no message before the
            // business layer is touched; unconfirm, post, delete and cancel apply the same rule.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            //更改入库单状态为确认中，添加确认人和确认时间
            ReturnResponse res = new InStoreListBussiness(token).CheckInStoreOperation(request.SelectedRowKeys, token.UserID);

            // The business call records the caller's UserID as confirmer. On failure its
            // MessageData is turned into the message text, so it has to be non-null whenever
            // IsSuccess is false.
            if (!res.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = res.MessageData.ToString();
            }
            return response.GetResponse();
        }


        /// <summary>
        /// 入库单-操作-取消确认。 
        /// </summary>
        /// <param name="request">
        /// SelectedRowKeys：需要操作的RecordIDs
        /// </param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501106")]
        [HttpPost]
        public IHttpActionResult UnCheckInStore(OperationtRequest<SaveInStore> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            //取消入库单的确认
            ReturnResponse res = new InStoreListBussiness(token).UnCheckInStoreOperation(request.SelectedRowKeys);

            // Unlike confirming, unconfirming passes no user ID to the business layer.
            if (!res.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = res.MessageData.ToString();
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 入库单-操作-过账。此方法会影响库存数据！！！
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501107")]
        [HttpPost]
        public IHttpActionResult AccountInStore(OperationtRequest<SaveInStore> request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            // Posting changes stock, and the business call returns how many receipts it posted.
            // Zero means none of the selection could be posted, and the client is told to refresh.
            int count = new InStoreListBussiness(token).AccountInStoreOperation(request.SelectedRowKeys, token.UserID);

            if (count == 0)
            {
                response.MessageCode = 2001;
                response.MessageContent = "操作失败：没有可以过账的数据，请刷新后重试！";
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 入库单-操作-删除。
        /// </summary>
        /// <param name="request">
        /// SelectedRowKeys：需要操作的RecordIDs
        /// </param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501104")]
        [HttpPost]
        public IHttpActionResult DeleteInStore(OperationtRequest<SaveInStore> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            // Only a count of zero is treated as failure, so deleting part of the selection still
            // reports success.
            int count = new InStoreListBussiness(token).DeleteInStoreOperation(request.SelectedRowKeys);

            if (count == 0)
            {
                response.MessageCode = 2001;
                response.MessageContent = "操作失败：没有可以删除的数据，请刷新后重试！";
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 入库单-操作-撤销
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501108")]
        [HttpPost]
        public IHttpActionResult CancelInStore(OperationtRequest<SaveInStore> request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            // Cancel records token.UserID. As with delete and post, any non-zero count counts as
            // success, even if it is smaller than the selection.
            int count = new InStoreListBussiness(token).CancelInStoreOperation(request.SelectedRowKeys, token.UserID);

            if (count == 0)
            {
                response.MessageCode = 2001;
                response.MessageContent = "操作失败：没有可以撤销的数据，请刷新后重试！";
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 获取入库单信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        [HttpGet]
        [ModulePrivilegeAuthorize(ModulesID = "501101,5026")]
        public IHttpActionResult QueryInStoreInfo([FromUri] string recordId)
        {
            var response = new ReturnResponse<BizStoreIO>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            var result = new InStoreListBussiness(token).QueryInStoreInfo(recordId);
            // On success MessageData holds the BizStoreIO itself; it is cast and passed to the
            // single-record AnalysisInStoreList overload to fill in user names. On failure
            // MessageData holds the error text.
            if (result.IsSuccess)
            {
                BizStoreIO model = AnalysisInStoreList((BizStoreIO)result.MessageData);
                response.Data = model;
            }
            else
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }

            return response.GetResponse();
        }


        /// <summary>
        /// 解析入库单对象，把InputUserID字段，转换成InputUserName可见的姓名
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public BizStoreIO AnalysisInStoreList(BizStoreIO model)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Loads the company user table on each call, the same way as the list overload, but
            // for one receipt.
            DataTable dt = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            {
                // Same rule as the list version: the first match gives the trimmed name; otherwise
                // a non-empty ID stands in for the name.
                DataRow[] dr = dt.Select("UserID='" + model.InputUserID + "'");//录入者
                if (dr.Length != 0)
                {
                    model.InputUserName = dr[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (model.InputUserID != "")
                        model.InputUserName = model.InputUserID;
                }

                DataRow[] dr2 = dt.Select("UserID='" + model.CheckUserID + "'");//确认者
                if (dr2.Length != 0)
                {
                    model.CheckUserName = dr2[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (model.CheckUserID != "")
                        model.CheckUserName = model.CheckUserID;
                }

                DataRow[] dr3 = dt.Select("UserID='" + model.AccountUserID + "'");//过账者
                if (dr3.Length != 0)
                {
                    model.AccountUserName = dr3[0]["UserName"].ToString().Trim();
                }
                else
                {
                    if (model.AccountUserID != "")
                        model.AccountUserName = model.AccountUserID;
                }
            }
            return model;
        }


        /// <summary>
        /// 获取入库单明细
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        [HttpGet]
        [ModulePrivilegeAuthorize(ModulesID = "501101,5026")]
        public IHttpActionResult QueryInStoreDetail([FromUri] string recordId)
        {
            ReturnResponse<DataListResponse<BizStoreIODetail>> response = new ReturnResponse<DataListResponse<BizStoreIODetail>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataListResponse<BizStoreIODetail> data = new DataListResponse<BizStoreIODetail>();

            // The empty DataListResponse created above is replaced by the business result. Only
            // its List is passed on, so Total keeps its default in the response.
            data = new InStoreListBussiness(token).QueryInStoreDetail(recordId);

            response.Data = new DataListResponse<BizStoreIODetail>();
            response.Data.List = data.List;
            return response.GetResponse();
        }


        /// <summary>
        /// 编辑入库单表头+明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501102")]
        [HttpPost]
        public IHttpActionResult SaveInStore(SaveInStore request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // A null body or a null RecordID is refused with 2001 before saving; an empty RecordID
            // string still passes this check.
            if (request == null || request.RecordID == null)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            var result = new InStoreListBussiness(token).SaveInStoreOperation(request, token.UserID);

            // The saving user comes from the token, not from the request body.
            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }


        /// <summary>
        /// 新增入库单表头+明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "501103")]
        [HttpPost]
        public IHttpActionResult AddInStore(SaveInStore request)
        {
            var response = new ReturnResponse<long>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Adding requires a non-null RecordID just as editing does. AddInStoreOperation then
            // receives the caller's UserID from the token.
            if (request == null || request.RecordID == null)
            {
                response.MessageCode = 2001;
                return response.GetResponse();
            }

            var result = new InStoreListBussiness(token).AddInStoreOperation(request, token.UserID);


            if (!result.IsSuccess)
            {
                response.MessageCode = 2001;
                response.MessageContent = result.MessageData.ToString();
            }
            return response.GetResponse();
        }

    }
}
