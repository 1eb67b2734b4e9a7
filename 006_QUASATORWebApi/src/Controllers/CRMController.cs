/*
 * Serves the web API for the mail-based customer relationship module: mail templates, the buyer
 * email blacklist, mailbox listings and mail queries, sending and translating mail, attachment
 * upload, mail accounts, folders, classification rules, and Amazon invoice printing with customer
 * addresses. Every action first resolves the caller's token through authBussiness and throws
 * TokenException when none is found. It then either delegates to MailBussiness and other business
 * classes built from that token, or works directly on tables through BaseBLL opened on the tenant
 * connection string decrypted from the token. Results travel in a ReturnResponse whose MessageCode
 * and MessageContent report validation or business failures, returned through GetResponse. Only
 * the blacklist export instead returns a raw HttpResponseMessage carrying a spreadsheet stream.
 * The one shared field, MainDBConn, is read only when invoice settings fall back to system
 * defaults.
 */
using FastReport.Export.Pdf;
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using QUASATOR.Business;
using QUASATOR.Business.CRM.Invoice;
using QUASATOR.Business.Mail;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Mail;
using QUASATOR.Model.Mail.Request;
using QUASATOR.Model.Mail.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.App.Mail;
using QUASATOR.WebApi.Models.Request.CRM.Inovice;
using QUASATOR.WebApi.Models.Request.CRM.Mail;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using Jalvavia.Domain;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// 客户关系管理(邮件)
    /// </summary>
    [RoutePrefix("api/web/crm")]
    public class CRMController : BaseController
    {
        /// <summary>
        /// Holds the main database connection string in encrypted form. A configured value
        /// containing "Data Source" is treated as plain text and encrypted with
        /// ToDBConneactionDESEncrypt; any other value is taken as already encrypted and kept.
        /// QueryAmazonInvoiceSetting later decrypts it with ToDBConneactionDESDecrype, so both
        /// configuration styles end up usable there. Because it is an instance field initializer,
        /// the setting is read each time a controller instance is created.
        /// </summary>
        public string MainDBConn = QUASATOR.Common.SettingConfigHelper.GetSettingConfig("MainDBConn").Contains("Data Source") ? QUASATOR.Common.DefaultFunction.ToDBConneactionDESEncrypt(QUASATOR.Common.SettingConfigHelper.GetSettingConfig("MainDBConn")) : QUASATOR.Common.SettingConfigHelper.GetSettingConfig("MainDBConn");

        #region 邮件模板

        /// <summary>
        /// 查询邮件模板
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailtemplate")]
        [HttpPost]
        public IHttpActionResult QueryMailTemplate(QueryMailTemplateRequest request)
        {
            // Data is filled only on success; paging totals and the template list come back
            // together in one DataListResponse.
            var result = new ReturnResponse<DataListResponse<QueryMailTemplateResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // EntityMapper copies the matching members of the web request onto the business-layer
            // request type before the query runs.
            var req = request.EntityMapper<QueryMailTemplateReq, QueryMailTemplateRequest>();
            var reqdata = new MailBussiness(reqToken).QueryMailTemplate(req);
            // When the query returns no list, the data is passed back as it is and no mailbox
            // lookup is made.
            if (reqdata.List != null)
            {
                // All mailboxes are loaded once, so each template's BoxName is then resolved in
                // memory instead of with one query per template.
                var boxlist = new MailBussiness(reqToken).GetAllMailBox();
                reqdata.List.ForEach(u =>
                {
                    // Removes attribute-like name=value runs that are followed by whitespace or
                    // '>', leaving bare tags. For example '<p class="a">Hi</p>' becomes
                    // '<p>Hi</p>', and '<span style="x">' becomes '<span>'.
                    u.TemplateContent = Regex.Replace(u.TemplateContent, @"\s*[^=\s+]+\s*=\s*([^=>]+)?(?=(\s+|>))", "");
                    // Deletes every tag whose text does not start with img, p, /p or br, so
                    // '<span>Hi</span>' becomes 'Hi' while '<p>' and '<br>' survive for the
                    // line-break mapping below. The lookahead only tests the start, so any tag
                    // beginning with p is also kept.
                    u.TemplateContent = Regex.Replace(u.TemplateContent, @"<(?!img|p|/p|br).*?>", "");
                    // Decoding comes after tag stripping, so encoded text like "&lt;b&gt;" stays
                    // as text instead of being removed as a tag. Line breaks map to CRLF and each
                    // closing paragraph to a blank line, so the list shows plain text.
                    u.TemplateContent = QUASATOR.Common.StringHelper.HTMLDecode(u.TemplateContent).Replace("<br>", "\r\n").Replace("<p>", "").Replace("</p>", "\r\n\r\n");
                    // A template whose BoxID matches no mailbox gets a null BoxName, because
                    // FirstOrDefault yields null and the null-conditional stops there.
                    u.BoxName = boxlist.Where(w => w.BoxID == u.BoxID)?.FirstOrDefault()?.BoxName;
                });
            }
            result.Data = reqdata;
            return result.GetResponse();
        }

        /// <summary>
        /// 操作邮件模板
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatemailtemplate")]
        [HttpPost]
        public IHttpActionResult OperateMailTemplate(OperateMailTemplateRequest request)
        {
            var result = new ReturnResponse<object>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // Add and Update share the name and content checks. Update also needs a TemplateID of
            // 1 or more, while Add does not check TemplateID at all.
            if (request.operateType == OperateTypeEnum.Add || request.operateType == OperateTypeEnum.Update)
            {
                if (request.operateType == OperateTypeEnum.Update && request.TemplateID < 1)
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "模板id参数有误";
                    return result.GetResponse();
                }
                if (QUASATOR.Common.StringHelper.IsNull(request.TemplateName))
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "模板名称不能为空";
                    return result.GetResponse();
                }
                if (QUASATOR.Common.StringHelper.IsNull(request.TemplateContent))
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "模板内容不能为空";
                    return result.GetResponse();
                }
            }
            else if (request.operateType == OperateTypeEnum.Delete)
            {
                // Delete needs only a positive id; name and content are not checked for it.
                if (request.TemplateID < 1)
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "模板id参数有误";
                    return result.GetResponse();
                }
            }
            else
            {
                // Any other operation type is rejected before the business layer is called.
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "操作类型有误";
                return result.GetResponse();
            }
            // The template is rebuilt field by field from the request rather than mapped, and the
            // platform is fixed to WEB for every request from this controller.
            var req = new OperateMailTemplateReq()
            {
                operateType = request.operateType,
                platformType = OperPlatformTypeEnum.WEB,
                mailTemplate = new MailTemplate()
                {
                    TemplateID = request.TemplateID,
                    BoxID = request.BoxID,
                    TemplateContent = request.TemplateContent,
                    TemplateName = request.TemplateName,
                },
            };
            var redata = new MailBussiness(reqToken).OperateMailTemplate(req);
            // A false result is reported as a parameter error, yet Data still carries the false
            // value, so the client receives both.
            if (!redata)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            result.Data = redata;
            return result.GetResponse();
        }
        #endregion

        #region 邮件黑名单

        /// <summary>
        /// 查询邮件黑名单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/queryemailblack")]
        [HttpPost]
        public IHttpActionResult QueryAmazonEmailBlackList(QueryAmazonEmailBlackListRequest request)
        {
            var result = new ReturnResponse<DataListResponse<QueryAmazonEmailBlackListResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // The blacklist query and the export below map the same request type to the same
            // business call, so both apply identical filters.
            var req = request.EntityMapper<QueryAmazonEmailBlackListReq, QueryAmazonEmailBlackListRequest>();
            var reqdata = new MailBussiness(reqToken).QueryAmazonEmailBlackList(req);
            result.Data = reqdata;
            return result.GetResponse();
        }


        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/exportqueryemailblack")]
        [HttpPost]
        public HttpResponseMessage ExportQueryAmazonEmailBlackList(QueryAmazonEmailBlackListRequest request)
        {
            var result = new ReturnResponse<DataListResponse<QueryAmazonEmailBlackListResponse>>();
            //获得当前登录用户
            var reqToken = this.authBussiness.GetTokenResponse(this.Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryAmazonEmailBlackListReq, QueryAmazonEmailBlackListRequest>();
            var reqdata = new MailBussiness(reqToken).QueryAmazonEmailBlackList(req);
            // The list becomes a DataTable whose column names come from the response properties.
            // The renames below turn four of them into the spreadsheet's header texts, and columns
            // not renamed here are exported under their property names.
            var data = reqdata.List.ToDataTable();//获取data数据
            data.Columns["Email"].ColumnName = "邮箱";
            data.Columns["SourceType"].ColumnName = "来源";
            data.Columns["InputUserID"].ColumnName = "添加人";
            data.Columns["AddTime"].ColumnName = "添加时间";
            string exportfilename = string.Empty;
            DateTime time = new DateTime();
            time = DateTime.Now;
            string filename = "EmailBlack" + time.Year.ToString() + "-" + time.Month.ToString() + "-" + time.Day.ToString() + "_" + time.Hour.ToString() + "_" + time.Minute.ToString() + "_" + time.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".xls";
            exportfilename = HttpContext.Current.Server.MapPath("./ExportFiles/") + filename;
            // The spreadsheet is streamed straight from NPOIHelper.ExcelStream into the response
            // body, and the timestamped name appears only in Content-Disposition.
            var reponse = new HttpResponseMessage(HttpStatusCode.OK);
            reponse.Content = new StreamContent(NPOIHelper.ExcelStream(data, "Sheet1", true));
            reponse.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            reponse.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser script on another origin read that header
            // and so the suggested file name; without it a cross-origin fetch sees no file name.
            reponse.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            reponse.Content.Headers.ContentDisposition.FileName = filename;
            return reponse;
        }

        /// <summary>
        /// 新增或删除邮件黑名单(映射订单)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operateemailblack")]
        [HttpPost]
        public IHttpActionResult OperateAmazonEmailBlack(OperateAmazonEmailBlackRequest request)
        {
            var result = new ReturnResponse<object>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // The request is refused only when both lists are null. An empty list passes this
            // check and simply adds nothing below.
            if (request.Emails == null && request.OrderIDs == null)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "参数不能为空";
                return result.GetResponse();
            }
            // Add, Update and Delete all pass here. The same entry list is built for each of them,
            // and the operation type is handed to the business layer to act on.
            if (request.operateType != OperateTypeEnum.Add &&
                request.operateType != OperateTypeEnum.Update &&
                request.operateType != OperateTypeEnum.Delete)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "操作类型有误";
                return result.GetResponse();
            }

            // All addresses are collected into one request, so the whole batch reaches the
            // business layer in a single call.
            var req = new OperateAmazonEmailBlackListReq()
            {
                operateType = request.operateType,
                platformType = OperPlatformTypeEnum.WEB,
                emailBlackLists = new List<AmazonEmailBlackList>()
            };
            // Gathers every address that was skipped, either because it already sits in the batch
            // or because IsEmail rejects it, so they can be reported back.
            List<string> erroremails = new List<string>();
            if (request.Emails != null && request.Emails.Count > 0)
            {
                request.Emails.ForEach(f =>
                {
                    if (req.emailBlackLists.Find(ff => ff.Email == f.ToString()) == null && QUASATOR.Common.CheckHelper.IsEmail(f.ToString(), false))
                    {
                        req.emailBlackLists.Add(new AmazonEmailBlackList()
                        {
                            Email = f.ToString(),
                            SourceType = "Manual",
                            AddTime = DateTime.Now,
                            InputUserID = reqToken.UserID,
                        });
                    }
                    else
                    {
                        erroremails.Add(f.ToString());
                    }
                });
            }
            if (request.OrderIDs != null && request.OrderIDs.Count > 0)
            {
                // Order IDs are resolved to buyer addresses, which go through the same duplicate
                // and format checks as manual ones and are also tagged "Manual". An address given
                // both directly and through an order is therefore added once, and its second
                // occurrence is listed as skipped.
                var emails = new Amazon_OrderBusiness(reqToken).GetOrderBuyerEmailByOrders(request.OrderIDs);
                emails.ForEach(f =>
                {
                    if (req.emailBlackLists.Find(ff => ff.Email == f.ToString()) == null && QUASATOR.Common.CheckHelper.IsEmail(f.ToString(), false))
                    {
                        req.emailBlackLists.Add(new AmazonEmailBlackList()
                        {
                            Email = f.ToString(),
                            SourceType = "Manual",
                            AddTime = DateTime.Now,
                            InputUserID = reqToken.UserID,
                        });
                    }
                    else
                    {
                        erroremails.Add(f.ToString());
                    }
                });
            }
            // The business call receives the deduplicated batch; its boolean result decides the
            // message code.
            var redata = new MailBussiness(reqToken).OperateAmazonEmailBlackList(req);
            if (!redata)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            // Skipped addresses are reported only when the operation succeeded. On failure the
            // client gets the parameter error code and no list.
            if (redata && erroremails.Count > 0)
            {
                result.MessageContent = "未执行的邮箱:" + string.Join(",", erroremails);
            }
            result.Data = redata;
            return result.GetResponse();
        }

        #endregion

        #region 邮件同步

        /// <summary>
        /// 查询邮箱列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailbox")]
        [HttpPost]
        public IHttpActionResult QueryMailBox(QueryMailBoxRequest request)
        {
            var result = new ReturnResponse<MailBoxResponse<QueryMailBoxResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryMailBoxReq, QueryMailBoxRequest>();
            var reqdata = new MailBussiness(reqToken).QueryWebMailBox(req);
            result.Data = reqdata;
            return result.GetResponse();
        }

        /// <summary>
        /// 查询邮件-非翻页
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymails")]
        [HttpPost]
        public IHttpActionResult QueryMails(QueryMailsRequest request)
        {
            var result = new ReturnResponse<MailDataListResponse<QueryMailsResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // Sets the seller scope. With neither SellerID nor a list, every seller ID available
            // to the user is loaded. A given SellerID replaces any list with that single ID. A
            // list sent without SellerID is used as sent.
            if (QUASATOR.Common.StringHelper.IsNull(request.SellerID) && request.SellerIDList == null)
            {
                request.SellerIDList = new List<string>();
                request.SellerIDList = new SystemBussiness(reqToken).GetAllSellerID(reqToken.IsRegister, reqToken.UserID).Select(u => u.SellerID).ToList();
            }
            else if (QUASATOR.Common.StringHelper.IsNotNull(request.SellerID))
            {
                request.SellerIDList = new List<string>();
                request.SellerIDList.Add(request.SellerID);
            }
            // An account with no sellers, or an explicitly empty list, ends here with a parameter
            // error and no message, so the mail query never runs without a seller scope.
            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                return result.GetResponse();
            }
            var req = request.EntityMapper<QueryMailsReq, QueryMailsRequest>();
            // The list response is typed MailDataListResponse rather than the plain
            // DataListResponse used elsewhere, and it is returned unchanged.
            var reqdata = new MailBussiness(reqToken).QueryWebMails(req);
            result.Data = reqdata;
            return result.GetResponse();
        }

        /// <summary>
        /// 批量更改邮件属性
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatemailattribute")]
        [HttpPost]
        public IHttpActionResult OperateMailsAttribute(OperateMailsAttributeRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // A missing or empty id list is answered with NoDataError before anything is mapped. A
            // successful update returns no data, only the default code.
            if (request.MailIDs == null || request.MailIDs.Count == 0)
            {
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                return result.GetResponse();
            }
            else
            {
                var req = request.EntityMapper<OperateMailsAttributeReq, OperateMailsAttributeRequest>();
                var redata = new MailBussiness(reqToken).OperateMailsAttribute(req);
                // A false result means the business layer changed nothing, which is reported with
                // a not-found style message.
                if (!redata)
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "未找到执行的数据";
                }
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 查询邮件详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailsdetail")]
        [HttpPost]
        public IHttpActionResult QueryMailsDetail(QueryMailsDetailRequest request)
        {
            var result = new ReturnResponse<QueryMailsDetailResponse>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryMailsDetailReq, QueryMailsDetailRequest>();
            var redata = new MailBussiness(reqToken).QueryMailsDetail(req);
            // A null detail yields a parameter error with a not-found message instead of empty
            // Data.
            if (redata == null)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "未找到相关数据";
                return result.GetResponse();
            }
            result.Data = redata;
            return result.GetResponse();
        }

        /// <summary>
        /// 查询邮件关联客户历史订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/queryhistoryorderdetail")]
        [HttpPost]
        public IHttpActionResult QueryHistoryOrderDetail(QueryHistoryOrderDetailRequest request)
        {
            var result = new ReturnResponse<DataListResponse<AmazonOrderHistoryDetailsResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryHistoryOrderDetailReq, QueryHistoryOrderDetailRequest>();
            var redata = new MailBussiness(reqToken).QueryHistoryOrderDetail(req);
            // The history rows are wrapped in a DataListResponse so this endpoint has the same
            // List shape as the paged queries; Total is not set here.
            result.Data = new DataListResponse<AmazonOrderHistoryDetailsResponse>()
            {
                List = redata,
            };
            return result.GetResponse();
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatesendmail")]
        [HttpPost]
        public IHttpActionResult OperateSendMailTask(OperateSendMailTaskRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<OperateSendMailTaskReq, OperateSendMailTaskRequest>();

            var redata = new MailBussiness(reqToken).OperateSendMailTask(req);
            // The business call returns an error text, and only an exact empty string counts as
            // success, so a null return is also treated as failure. The returned text is not
            // passed on; the client sees a fixed failure message.
            if (redata != string.Empty)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "发送邮件失败";
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 翻译邮件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/translate")]
        [HttpPost]
        public IHttpActionResult Translation(TranslationRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);

            // The content arrives HTML-encoded. It is decoded first, so tags become real markup
            // for ReplaceHtmlTag, and the translated fragments are later written into this decoded
            // text.
            string str = System.Web.HttpUtility.HtmlDecode(request.TranslationContent);
            // ReplaceHtmlTag, with mode 0, builds the text sent to the translation service. The
            // decoded markup in str is kept as the template that the translations are written back
            // into.
            var oldContentBgL = QUASATOR.Common.TranslationHTMLParsingHelper.ReplaceHtmlTag(str, 0);
            // Only the translation call and the replacements are inside the try; the decoding and
            // tag handling above run outside it.
            try
            {
                // The service returns source/target pairs. Each pair replaces every occurrence of
                // its source in str, in list order, so a later pair also sees text an earlier pair
                // already produced. For example, pairs (Hello, Hallo) then (Hallo, Hi) turn
                // "Hello" into "Hi".
                var listData = QUASATOR.Common.TranslationHelper.PostTransAPIResult(oldContentBgL, request.fromType);
                if (listData != null)
                {
                    foreach (var item in listData)
                    {
                        str = str.Replace(item.src, item.dst);
                    }
                }
                // A null pair list leaves the decoded content as it is, and it is still returned
                // as Data.
                result.Data = str;
            }
            catch (Exception ex)
            {
                // The failure is logged with the serialized request, and the client gets a
                // parameter error with a fixed message asking for different content.
                QUASATOR.Business.LogHelper.LogError("Translation", reqToken, ModuNameTypeEnum.None, "邮件翻译", JsonHelper.ToSerializeObject(request), ex, OperPlatformTypeEnum.WEB);
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "翻译内容有误,请换一篇再试";
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 邮件上传附件
        /// </summary>
        /// <returns></returns>
        [Route("mail/uploadattachments")]
        [HttpPost]
        public IHttpActionResult UploadAttachments()
        {
            // This action has no ModulePrivilegeAuthorize attribute, so the token check below is
            // the only check made in it.
            var result = new ReturnResponse<List<string>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // Files are read from the raw multipart request through HttpContext because the action
            // takes no parameters. One to three files are accepted; zero or four and more get a
            // parameter error.
            var files = HttpContext.Current.Request.Files;
            if (files.Count > 0 && files.Count < 4)
            {
                List<string> attachments = new List<string>();
                try
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        // Every file is checked before any upload, so an oversized file stops the
                        // request with nothing stored. Integer division sets the limit: 10,485,760
                        // bytes gives 10240 and passes, while 10,486,784 bytes gives 10241 and is
                        // rejected.
                        if (files[i].ContentLength / 1024 > 10240)
                        {
                            result.MessageCode = (int)MessageCodeEnum.ParameterError;
                            result.MessageContent = "Attachment 2 can not be more than 10M.";
                            return result.GetResponse();
                        }
                    }
                    for (int i = 0; i < files.Count; i++)
                    {
                        Stream stream = files[i].InputStream;
                        var bytes = QUASATOR.Common.FileHelper.StreamToBytes(stream);
                        // The storage path groups uploads by day and company ID.
                        // AttachmentFileName strips any directory part of the client's file name
                        // before it is appended.
                        string key = QUASATOR.Common.ImageUpLoadHelper.Upload($"EmailAttach/{DateTime.Now.ToString("yyyy-MM-dd")}/{reqToken.CompanyID}", AttachmentFileName(files[i].FileName), stream);
                        // Only non-empty storage keys are returned, so the result can hold fewer
                        // keys than files were sent.
                        if (QUASATOR.Common.StringHelper.IsNotNull(key))
                        {
                            attachments.Add(key);
                        }
                    }
                    result.Data = attachments;
                }
                catch (Exception ex)
                {
                    // Any exception during upload replaces the result with the exception's
                    // message. Keys gathered before the failure are not returned, because Data is
                    // set only after the loop finishes.
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = ex.Message;
                }
            }
            else
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "上传附件参数错误!";
            }

            return result.GetResponse();
        }

        #region 邮件分类


        /// <summary>
        /// 查询已同步邮件的UIDs
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/queryemailuids")]
        [HttpPost]
        public IHttpActionResult QuerySyncEmailUids(QuerySyncEmailUidsRequest request)
        {
            var result = new ReturnResponse<BaseDataListResponse<QuerySyncEmailUidsResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<BussinessBaseRequest, QuerySyncEmailUidsRequest>();

            result.Data = new BaseDataListResponse<QuerySyncEmailUidsResponse>();
            result.Data.List = new List<QuerySyncEmailUidsResponse>();
            var sellerids = request.SellerID.Split(',');
            foreach (var item in sellerids)
            {
                System.Threading.Thread.Sleep(new Random().Next(100, 5000));
                result.Data.List.Add(new QuerySyncEmailUidsResponse()
                {
                    SellerID = item,
                    Uids = new List<long>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }
                });
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 同步邮件详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/syncemail")]
        [HttpPost]
        public IHttpActionResult SyncEmailDetails(SyncEmailDetailsRequest request)
        {
            var result = new ReturnResponse<List<string>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<SyncEmailDetailsReq, SyncEmailDetailsRequest>();
            System.Threading.Thread.Sleep(new Random().Next(1000, 5000));
            result.Data = request.MailUids;
            return result.GetResponse();
        }

        /// <summary>
        /// 手动分类
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/mailclassification")]
        [HttpPost]
        public IHttpActionResult MailClassification()
        {
            var result = new ReturnResponse<MailRules>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            try
            {
                // Runs the rule matching for the whole company with false as the first argument.
                // ReclassifyMail runs the same call with true after resetting box IDs.
                new MailBussiness(reqToken).MatchAllMail(false, reqToken.CompanyID.ToString());
                result.MessageCode = (int)MessageCodeEnum.Success;
            }

            catch (Exception ex)
            {
                // A failure returns NoDataError with the exception's full ToString text in
                // MessageContent.
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                result.MessageContent = "分类失败:" + ex.ToString();
            }
            return result.GetResponse();
        }
        #endregion

        #region 邮件统计
        /// <summary>
        /// 邮件统计
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailstatistics")]
        [HttpPost]
        public IHttpActionResult QueryMailStatistics(QueryMailStatisticsRequest request)
        {
            var result = new ReturnResponse<BaseDataListResponse<QueryMailStatisticsResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryMailStatisticsReq, QueryMailStatisticsRequest>();
            result.Data = new MailBussiness(reqToken).QueryMailStatistics(req);
            // User names are filled only when the statistics have rows. The company's users are
            // loaded once and matched by UserID, and an unmatched ID goes through NullToString
            // instead of staying a raw null lookup.
            if (result.Data.Total > 0)
            {
                // This SystemBussiness is built without the token; the company is passed
                // explicitly.
                var listuser = new SystemBussiness().GetAllUserByCompanyID(reqToken.CompanyID);
                result.Data.List.ForEach(f =>
                {
                    f.UserName = QUASATOR.Common.StringHelper.NullToString(listuser.Where(w => w.UserID == f.UserID)?.FirstOrDefault()?.UserName);
                });
            }
            return result.GetResponse();
        }
        #endregion

        #endregion

        #region 邮箱管理
        /// <summary>
        /// 邮箱管理查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailaccount")]
        [HttpPost]
        public IHttpActionResult QueryMailAccount(QueryMailAccountRequest request)
        {
            var result = new ReturnResponse<BaseDataListResponse<QueryMailAccountResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryMailAccountReq, QueryMailAccountRequest>();
            var redata = new MailBussiness(reqToken).QueryMailAccount(req);
            result.Data = redata;
            return result.GetResponse();
        }

        /// <summary>
        /// 邮箱管理操作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatemailaccount")]
        [HttpPost]
        public IHttpActionResult OperateMailAccount(OperateMailAccountRequest request)
        {
            var result = new ReturnResponse<bool>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // Works directly on the MailAccounts table in the tenant database whose connection
            // string is decrypted from the token. All lookups and writes key on SellerID, and Add
            // below refuses a second row for the same seller.
            var business = new QUASATOR.Business.BaseBLL<MailAccounts>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            bool data = false;
            // SellerID is required for every operation type, Delete included.
            if (request.MailAccounts == null || QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.SellerID))
            {
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                return result.GetResponse();
            }
            if (request.OperateType == OperateTypeEnum.Add || request.OperateType == OperateTypeEnum.Update)
            {
                // Type "1" accounts need no IMAP settings, so any server and port sent along are
                // cleared. Every other value, null included, is normalized to "0" and must carry
                // an IMAP server and port. A password is required only when adding, because Update
                // keeps the stored one when none is sent.
                if (request.MailAccounts.Type == "1")
                {
                    request.MailAccounts.ImapServer = null;
                    request.MailAccounts.ImapPort = null;
                }
                else
                {
                    request.MailAccounts.Type = "0";
                    if (QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.ImapServer))
                    {
                        result.MessageCode = (int)MessageCodeEnum.ParameterError;
                        result.MessageContent = "IMAP Sever(接收邮件服务器)不能为空！";
                        return result.GetResponse();
                    }
                    if (request.MailAccounts.ImapPort == null)
                    {
                        result.MessageCode = (int)MessageCodeEnum.ParameterError;
                        result.MessageContent = "接收邮件服务器端口(IMAP Port)不能为空！";
                        return result.GetResponse();
                    }
                    if (request.OperateType == OperateTypeEnum.Add && QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.Password))
                    {
                        result.MessageCode = (int)MessageCodeEnum.ParameterError;
                        result.MessageContent = "密码不能为空！";
                        return result.GetResponse();
                    }
                }
                // The address format is checked after the type-specific checks, so a missing IMAP
                // field is reported before a bad address.
                if (!QUASATOR.Common.CheckHelper.IsEmail(request.MailAccounts.Account, false))
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "不是正确的Email！";
                    return result.GetResponse();
                }
                // An existing row supplies its stored account and region for the send test. A new
                // seller falls back to account "1" and region "USEast1", the same values Add
                // writes below.
                var emailinfo = business.GetObject(u => u.SellerID == request.MailAccounts.SellerID);
                string quasator_account = "1";
                string quasator_region = "USEast1";
                if (emailinfo != null)
                {
                    quasator_account = emailinfo.QUASATOR_Account;
                    quasator_region = emailinfo.QUASATOR_Region;
                }
                // ValidateSend must return exactly "OK". Any other text reaches the client as the
                // message with EmailValidateError, and nothing is written. This test runs before
                // the duplicate check for Add.
                string reqsenddata = new MailBussiness(reqToken).ValidateSend(request.MailAccounts.SellerID, quasator_account, quasator_region, request.MailAccounts.Account, "backup@mailer.example");
                if (reqsenddata != "OK")
                {
                    result.MessageCode = (int)MessageCodeEnum.EmailValidateError;
                    result.MessageContent = reqsenddata;
                    return result.GetResponse();
                }
                if (request.OperateType == OperateTypeEnum.Add)
                {
                    // Add refuses a seller that already has an account row, which keeps SellerID a
                    // one-row key for the updates and deletes below.
                    if (business.CountWhere(u => u.SellerID == request.MailAccounts.SellerID) > 0)
                    {
                        result.MessageCode = (int)MessageCodeEnum.ParameterError;
                        result.MessageContent = "该店铺已经被绑定了";
                        return result.GetResponse();
                    }
                }
                if (request.OperateType == OperateTypeEnum.Add)
                {
                    // Add fills fixed values for the columns the form does not send. A supplied
                    // password is encrypted with the configured ScretKey; an empty one is stored
                    // as it came.
                    request.MailAccounts.QUASATOR_Account = "1";
                    request.MailAccounts.QUASATOR_Region = "USEast1";
                    request.MailAccounts.PopServer = "0";
                    request.MailAccounts.SmtpServer = "";
                    request.MailAccounts.PopPort = 0;
                    request.MailAccounts.SmtpPort = 0;
                    request.MailAccounts.IsValid = true;
                    request.MailAccounts.IsDaifa = true;
                    request.MailAccounts.Password = QUASATOR.Common.StringHelper.IsNotNull(request.MailAccounts.Password) ? QUASATOR.Common.DefaultFunction.DESEncrypt(request.MailAccounts.Password, QUASATOR.Common.SettingConfigHelper.GetSettingConfig("ScretKey")) : request.MailAccounts.Password;
                    data = business.InsertModel(request.MailAccounts) > 0;
                }
                else if (request.OperateType == OperateTypeEnum.Update)
                {
                    // Update writes MailUID as 1; MailUID is in both column lists below.
                    request.MailAccounts.MailUID = 1;

                    request.MailAccounts.Signature = request.MailAccounts.Signature.Replace("'", "''");
                    // Only a newly supplied password is encrypted and written. When none is sent,
                    // the second column list leaves the stored password untouched.
                    if (QUASATOR.Common.StringHelper.IsNotNull(request.MailAccounts.Password))
                    {
                        request.MailAccounts.Password = QUASATOR.Common.DefaultFunction.DESEncrypt(request.MailAccounts.Password, QUASATOR.Common.SettingConfigHelper.GetSettingConfig("ScretKey"));
                        // Rows are matched on SellerID only, so the address itself can be changed.
                        data = business.UpdateQzObjectColumns(request.MailAccounts, u => u.SellerID == request.MailAccounts.SellerID, w => new { w.Account, w.Password, w.ImapServer, w.ImapPort, w.UserSSL, w.Signature, w.Type, w.MailUID }) > 0;
                    }
                    else
                    {
                        data = business.UpdateQzObjectColumns(request.MailAccounts, u => u.SellerID == request.MailAccounts.SellerID, w => new { w.Account, w.ImapServer, w.ImapPort, w.UserSSL, w.Signature, w.Type, w.MailUID }) > 0;
                    }
                    // Pending send tasks for this seller with status 0 or 9 whose sender is the
                    // previously stored address are switched to the new address, so they go out
                    // from the updated account.
                    var busimailsend = new BaseBLL<MailSendTask>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
                    busimailsend.UpdateQzObjectColumns(new MailSendTask()
                    {
                        MailFrom = request.MailAccounts.Account,
                        MailFromName = request.MailAccounts.Account
                    }, u => u.SellerID == request.MailAccounts.SellerID && u.MailFrom == emailinfo.Account && (u.MailStatus == 0 || u.MailStatus == 9), c => new { c.MailFrom, c.MailFromName });
                }
            }
            else if (request.OperateType == OperateTypeEnum.Delete)
            {
                // Delete removes the seller's account row and its send tasks with status 0 or 9
                // whose sender equals the Account in the request. The IMAP and address checks
                // above do not run for Delete.
                data = business.DeleteObject(u => u.SellerID == request.MailAccounts.SellerID) > 0;
                var busimailsend = new BaseBLL<MailSendTask>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
                busimailsend.DeleteObject(u => u.SellerID == request.MailAccounts.SellerID && u.MailFrom == request.MailAccounts.Account && (u.MailStatus == 0 || u.MailStatus == 9));
            }
            // No affected rows, or an operation type not handled above, is reported as a parameter
            // error.
            if (!data)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 验证邮箱账户是否正确
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/validatemailaccount")]
        [HttpPost]
        public IHttpActionResult ValidateMailAccount(OperateMailAccountRequest request)
        {
            // Runs the same field checks as OperateMailAccount without saving. It then tests
            // receiving (Type "0" only) and sending, and collects the failure texts of both into
            // one message.
            var result = new ReturnResponse<object>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var business = new QUASATOR.Business.BaseBLL<MailAccounts>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            if (request.MailAccounts == null || QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.SellerID))
            {
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                return result.GetResponse();
            }
            // The same normalization as OperateMailAccount applies: Type "1" drops IMAP settings,
            // and any other type becomes "0" with IMAP server and port required.
            if (request.MailAccounts.Type == "1")
            {
                request.MailAccounts.ImapServer = null;
                request.MailAccounts.ImapPort = null;
            }
            else
            {
                request.MailAccounts.Type = "0";
                if (QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.ImapServer))
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "IMAP Sever(接收邮件服务器)不能为空！";
                    return result.GetResponse();
                }
                if (request.MailAccounts.ImapPort == null)
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "接收邮件服务器端口(IMAP Port)不能为空！";
                    return result.GetResponse();
                }
                if (request.OperateType == OperateTypeEnum.Add && QUASATOR.Common.StringHelper.IsNull(request.MailAccounts.Password))
                {
                    result.MessageCode = (int)MessageCodeEnum.ParameterError;
                    result.MessageContent = "密码不能为空！";
                    return result.GetResponse();
                }
            }
            if (!QUASATOR.Common.CheckHelper.IsEmail(request.MailAccounts.Account, false))
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "不是正确的Email！";
                return result.GetResponse();
            }
            // Defaults match OperateMailAccount. They are replaced only when a stored row is found
            // in the Type "0" branch, so a Type "1" check always sends with account "1" and region
            // "USEast1".
            var quasator_account = "1";
            var quasator_region = "USEast1";
            string receive_message = string.Empty;
            if (request.MailAccounts.Type == "0")
            {
                // For an existing account, the stored row is tested with its stored account and
                // region. A password typed in the form wins; otherwise the stored one is decrypted
                // with ScretKey. These changes stay on the in-memory object, and nothing here
                // writes them back.
                var emailinfo = business.GetObject(u => u.SellerID == request.MailAccounts.SellerID);
                if (emailinfo != null)
                {
                    quasator_account = emailinfo.QUASATOR_Account;
                    quasator_region = emailinfo.QUASATOR_Region;
                    if (QUASATOR.Common.StringHelper.IsNotNull(request.MailAccounts.Password))
                    {
                        emailinfo.Password = request.MailAccounts.Password;
                    }
                    else if (QUASATOR.Common.StringHelper.IsNotNull(emailinfo.Password))
                    {
                        emailinfo.Password = QUASATOR.Common.DefaultFunction.DESDecrypt(emailinfo.Password, QUASATOR.Common.SettingConfigHelper.GetSettingConfig("ScretKey"));
                    }
                }
                else
                {
                    // A seller with no row is tested with the submitted settings as sent.
                    emailinfo = request.MailAccounts;
                }
                var reqdata = new MailBussiness(reqToken).ValidateReceive(emailinfo);
                // The code starts as an error and turns to Success only on "OK"; a failure text is
                // appended to receive_message.
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                if (reqdata == "OK")
                {
                    result.MessageCode = (int)MessageCodeEnum.Success;
                }
                else
                {
                    receive_message += reqdata;
                }
            }
            // The send test always runs, whatever the receive result. Example: receive returns "X"
            // and send returns "OK". The code is first set to Success by the send test, then
            // replaced by EmailValidateError below because receive_message holds "X".
            string reqsenddata = new MailBussiness(reqToken).ValidateSend(request.MailAccounts.SellerID, quasator_account, quasator_region, request.MailAccounts.Account, "backup@mailer.example");
            if (reqsenddata == "OK")
            {
                result.MessageCode = (int)MessageCodeEnum.Success;
            }
            else
            {
                receive_message += reqsenddata;
            }
            // Any collected failure text overrides both earlier codes. When both tests fail, the
            // message is the receive text followed directly by the send text.
            if (QUASATOR.Common.StringHelper.IsNotNull(receive_message))
            {
                result.MessageCode = (int)MessageCodeEnum.EmailValidateError;
                result.MessageContent = receive_message;
            }
            return result.GetResponse();
        }

        #endregion

        #region 邮箱文件夹
        /// <summary>
        /// 邮箱文件夹查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/queryfolder")]
        [HttpPost]
        public IHttpActionResult QueryFolder(QueryFolderRequest request)
        {
            var result = new ReturnResponse<BaseDataListResponse<QueryFolderResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var req = request.EntityMapper<QueryFolderReq, QueryFolderRequest>();
            var reqdata = new MailBussiness(reqToken).QueryFolder(req);
            // Parent names are resolved against the full list before filtering, so a folder still
            // gets its parent's name even when the filter below drops the parent.
            if (reqdata != null && reqdata.List != null)
            {
                reqdata.List.ForEach(f =>
                {
                    if (f.ParentID != 0)
                    {
                        f.ParentName = reqdata.List.Where(w => w.BoxID == f.ParentID)?.FirstOrDefault()?.BoxName;
                    }
                });
                // QueryType 0 keeps user folders only. 1 keeps BoxID 1. 2 keeps BoxID 1 and its
                // direct children. Any other value keeps BoxIDs above 3.
                if (request.QueryType == 0)
                {
                    reqdata.List = reqdata.List.Where(w => !w.IsSystem).ToList();
                }
                else if (request.QueryType == 1)
                {
                    reqdata.List = reqdata.List.Where(w => w.BoxID == 1).ToList();
                }
                else if (request.QueryType == 2)
                {
                    reqdata.List = reqdata.List.Where(w => w.ParentID == 1 || w.BoxID == 1).ToList();
                }
                else
                {
                    reqdata.List = reqdata.List.Where(w => w.BoxID > 3).ToList();
                }
            }

            result.Data = reqdata;
            return result.GetResponse();
        }

        /// <summary>
        /// 邮箱文件夹操作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatefolder")]
        [HttpPost]
        public IHttpActionResult OperateFolder(OperateFolderRequest request)
        {
            var result = new ReturnResponse<string>();

            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var business = new QUASATOR.Business.BaseBLL<MailBox>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            // The request folder is mapped onto a MailBox entity. Its Id decides between update
            // and insert for both Add and Update, so an Add that carries an existing Id updates
            // that folder.
            var mailbox = request.MailBox.EntityMapper<MailBox, FolderEntity>();
            bool data = false;
            if (request.OperateType == OperateTypeEnum.Add || request.OperateType == OperateTypeEnum.Update)
            {
                if (mailbox.Id > 0)
                {
                    // Only the name, parent and sort order are written; IsShow, IsSystem and BoxID
                    // keep their stored values.
                    data = business.UpdateQzObjectColumns(mailbox, u => u.Id == mailbox.Id, w => new { w.BoxName, w.ParentID, w.SortID }) > 0;
                }
                else
                {
                    // A new folder gets the highest existing BoxID plus one; with a current
                    // maximum of 7, the new folder gets 8. It is always created visible and
                    // non-system.
                    int boxid = business.GetMaxKey("BoxID") + 1;
                    data = business.InsertModel(new MailBox()
                    {
                        BoxName = mailbox.BoxName,
                        BoxID = boxid,
                        IsShow = true,
                        IsSystem = false,
                        SortID = mailbox.SortID,
                        ParentID = mailbox.ParentID
                    }) > 0;
                }
            }
            else if (request.OperateType == OperateTypeEnum.Delete)
            {
                // The IsSystem condition makes deleting a system folder affect no rows, which is
                // then reported as a parameter error.
                data = business.DeleteObject(u => u.Id == mailbox.Id && u.IsSystem == false) > 0;
            }
            if (!data)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            return result.GetResponse();
        }
        #endregion

        #region 邮件Invoice
        /// <summary>
        /// 打印invoice
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("invoice/printinvoice")]
        [HttpPost]
        public IHttpActionResult PrintInvoice(OperatePrintInvoiceRequest request)
        {
            var result = new ReturnResponse<string>();

            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            try
            {
                //取打印数据
                DataSet ds = new AmazonInvoiceBusiness(reqToken).GetDataForAmazonInv(request.SellerID, request.OrderID);
                // Table 0 holds the invoice settings row and table 1 the SKU lines. They are
                // renamed to the names the report registers below. An empty settings table ends
                // with a message pointing to the store's invoice settings.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    DataTable dtSKU = ds.Tables[1];
                    dt.TableName = "tbInvSetting";
                    // The data set has no CustomerAddress column, so it is added before the stored
                    // or composed address is written into the first row.
                    dt.Columns.Add("CustomerAddress", typeof(string));
                    dtSKU.TableName = "tbSKU";

                    //取客户地址
                    QUASATOR.Model.AmazonCustomerAddress addr = new BaseBLL<QUASATOR.Model.AmazonCustomerAddress>(DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false).GetObject(u => u.OrderId == request.OrderID);

                    DataRow dr = dt.Rows[0];
                    // A saved customer address record overrides the recipient fields of the first
                    // settings row, and its trimmed CustomerAddress text is copied too.
                    if (addr != null)
                    {
                        dr["RecipientsName"] = addr.Name;
                        dr["RecipientsCountry"] = addr.Country;
                        dr["RecipientsState"] = addr.State;
                        dr["RecipientsCity"] = addr.City;
                        dr["RecipientsAddress1"] = addr.Street1;
                        dr["RecipientsAddress2"] = addr.Street2;
                        dr["RecipientsPostalCode"] = addr.Zip;
                        dr["CustomerAddress"] = QUASATOR.Common.StringHelper.NullToStringTrim(addr.CustomerAddress);
                    }

                    // When no address text exists, one is composed line by line. For name "A B",
                    // address1 "1 Main St", empty address2, city "Austin", state "TX", postal code
                    // "78701" and country "US", the result is "A B\n1 Main
                    // St\nAustin,TX,78701\nUS". State and postal code are appended only when a
                    // city is present.
                    if (dr["CustomerAddress"].ToString().Trim() == "")
                    {
                        string strAddr = dr["RecipientsName"].ToString() + "\n"
                            + dr["RecipientsAddress1"].ToString() + (dr["RecipientsAddress2"].ToString().Trim() != "" ? "," + dr["RecipientsAddress2"].ToString() : "") + "\n";
                        string strCity = "";
                        strCity = dr["RecipientsCity"].ToString().Trim();
                        if (strCity != "" && dr["RecipientsState"].ToString().Trim() != "")
                        {
                            strCity = strCity + "," + dr["RecipientsState"].ToString().Trim();
                        }
                        if (strCity != "" && dr["RecipientsPostalCode"].ToString().Trim() != "")
                        {
                            strCity = strCity + "," + dr["RecipientsPostalCode"].ToString().Trim();
                        }
                        strAddr = strAddr + strCity + "\n" + dr["RecipientsCountry"].ToString();

                        dr["CustomerAddress"] = strAddr;
                        // When the address had to be composed, an empty recipient name ends the
                        // request with an error before any report is built.
                        if (dr["RecipientsName"].ToString().Trim() == "")
                        {
                            result.MessageCode = (int)MessageCodeEnum.ParameterError;
                            result.MessageContent = "客户地址不存在，请填先写客户地址再插入发票！";
                            return result.GetResponse();
                        }
                    }
                    if (dr["CustomerAddress"].ToString().Trim() == "")
                    {
                        result.MessageCode = (int)MessageCodeEnum.ParameterError;
                        result.MessageContent = "客户地址不存在，请填先写客户地址！";
                        return result.GetResponse();
                    }
                    // The report template is chosen by IsVat from the application's Reports
                    // folder; the leading slash makes MapPath resolve from the application root.
                    FastReport.Report rpt = new FastReport.Report();
                    string srFile = HttpContext.Current.Server.MapPath("/Reports/Template/SaleManage/AmazonInvPrint/");
                    if (request.IsVat)
                    {
                        srFile = srFile + @"AmazonInvoiceVAT.frx";
                    }
                    else
                    {
                        srFile = srFile + @"AmazonInvoice.frx";
                    }
                    rpt.Load(srFile);
                    // The names given to RegisterData must match the data sources the .frx
                    // template uses, which is why the tables were renamed above. Prepare builds
                    // the pages before export.
                    rpt.RegisterData(dt, "tbInvSetting");
                    rpt.RegisterData(dtSKU, "tbSKU");
                    rpt.Prepare();

                    //发票打印文件名
                    string sFileName = string.Format("Invoice_{0}_{1}{2}.pdf", request.OrderID, DateTime.Now.ToString("yyyyMMddHHmmss"), request.IsVat ? "Vat" : "");

                    // The file name embeds the order ID, a yyyyMMddHHmmss timestamp and "Vat" for
                    // VAT invoices, e.g. Invoice_{order}_{timestamp}Vat.pdf.
                    FastReport.Export.Pdf.PDFExport pdfexport = new FastReport.Export.Pdf.PDFExport();

                    System.IO.Stream streamPDF = new System.IO.MemoryStream();

                    // The PDF is exported into memory and uploaded under a day and company folder;
                    // the returned storage key becomes the response data.
                    rpt.Export(pdfexport, streamPDF);
                    if (streamPDF != null)
                    {
                        var bytes = QUASATOR.Common.FileHelper.StreamToBytes(streamPDF);
                        string key = QUASATOR.Common.ImageUpLoadHelper.Upload($"InvoiceEmailAttach/{DateTime.Now.ToString("yyyy-MM-dd")}/{reqToken.CompanyID}", AttachmentFileName(sFileName), streamPDF);
                        result.Data = key;
                    }
                }
                else
                {
                    // Only a message is set here; MessageCode keeps its default value.
                    result.MessageContent = "插入发票失败，请先到系统设置->Amazon店铺授权->操作 进行发票设置！";
                }
            }
            catch (Exception ex)
            {
                // Any exception, from data loading, report preparation or upload, is returned as a
                // parameter error carrying the exception message.
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = ex.Message;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 查询Amazon发票设置（打印查看和编辑）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("invoice/queryinvoicesetting")]
        [HttpPost]
        public IHttpActionResult QueryAmazonInvoiceSetting(BussinessBaseRequest request)
        {
            var result = new ReturnResponse<Amazon_InvoiceSetting>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var busiAccount = new BaseBLL<Model.SystemManage.Amazon_Account>(DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            Model.SystemManage.Amazon_Account account = busiAccount.GetObject(u => u.SellerID == request.SellerID);
            // The store record is required because its MarketplaceName selects the system default
            // when the company has no saved setting.
            if (account == null)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
                result.MessageContent = "没有该店铺信息";
                return result.GetResponse();
            }

            QUASATOR.Model.Amazon_InvoiceSetting entity = null;

            var busi = new BaseBLL<Amazon_InvoiceSetting>(DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            entity = busi.GetObject(u => u.SellerID == request.SellerID);
            if (entity != null)
            {
                result.Data = entity;
            }
            else
            {
                // Without a company setting, the system default for the store's marketplace is
                // mapped onto a new setting entity. If there is no default either, an empty entity
                // is returned rather than null.
                entity = new Amazon_InvoiceSetting();
                // System defaults live in the main database, reached through the decrypted
                // MainDBConn, not the tenant database from the token.
                var busisys = new BaseBLL<QUASATOR.Model.Entitys.Amazon_InvTitleSetting>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false);
                var objdefault = busisys.GetObject(u => u.MarketplaceName == account.MarketplaceName);//系统默认配置
                if (objdefault != null)
                {
                    entity = objdefault.EntityMapper<Amazon_InvoiceSetting, QUASATOR.Model.Entitys.Amazon_InvTitleSetting>();
                }
            }
            result.Data = entity;
            return result.GetResponse();
        }

        /// <summary>
        /// 操作Amazon发票设置（打印查看和编辑）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("invoice/operateinvoicesetting")]
        [HttpPost]
        public IHttpActionResult OperateInvoiceSetting(OperateInvoiceSettingRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var business = new QUASATOR.Business.BaseBLL<Amazon_InvoiceSetting>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            // The whole request is mapped onto the settings entity. Update writes it with
            // UpdateQzObject to the row matched by SellerID rather than through a column list as
            // elsewhere, and Delete needs only SellerID.
            var entity = request.EntityMapper<Amazon_InvoiceSetting, OperateInvoiceSettingRequest>();
            bool data = false;
            if (request.OperateType == OperateTypeEnum.Add)
            {
                data = business.InsertModel(entity) > 0;
            }
            else if (request.OperateType == OperateTypeEnum.Update)
            {
                data = business.UpdateQzObject(entity, u => u.SellerID == request.SellerID) > 0;
            }
            else if (request.OperateType == OperateTypeEnum.Delete)
            {
                data = business.DeleteObject(u => u.SellerID == request.SellerID) > 0;
            }
            // Any operation that affected no rows, or an unrecognized operation type, returns a
            // parameter error.
            if (!data)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 查询客户地址（从亚马逊订单中取）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("invoice/queryamazoncustomerdddress")]
        [HttpPost]
        public IHttpActionResult QueryAmazonCustomerAddress(QueryAmazonCustomerAddressRequest request)
        {
            var result = new ReturnResponse<object>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            QUASATOR.Model.AmazonCustomerAddress entity = null;
            var business = new QUASATOR.Business.BaseBLL<QUASATOR.Model.AmazonCustomerAddress>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            // A saved address for the order is returned as it is. Only when none exists is one
            // composed from the order's shipping fields.
            entity = business.GetObject(u => u.OrderId == request.OrderID);
            if (entity != null)
            {
                result.Data = new { CustomerAddress = entity.CustomerAddress };
            }
            else
            {
                var busiOrder = new BaseBLL<QUASATOR.Model.SaleManage.Amazon_Orders>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
                var orderInfo = busiOrder.GetObject(u => u.OrderId == request.OrderID);
                // The address is composed only when the order has a shipping name; otherwise Data
                // stays null and no error code is set.
                if (orderInfo != null && QUASATOR.Common.StringHelper.IsNotNull(orderInfo.ShippingName))
                {
                    string strAddr = string.Empty;

                    strAddr = QUASATOR.Common.StringHelper.NullToString(orderInfo.ShippingName) + "\n";
                    strAddr += QUASATOR.Common.StringHelper.NullToString(orderInfo.ShippingStreet1);
                    // Street2 is appended after a comma with its own line break. For street1 "1
                    // Main St", street2 "Apt 2", city "Austin", state "TX", postal code "78701"
                    // and country code "US", the text is "A B\n1 Main St,Apt 2 \n \n
                    // Austin,TX,78701 \n US". Without street2 it is "A B\n1 Main St \n
                    // Austin,TX,78701 \n US".
                    strAddr += (QUASATOR.Common.StringHelper.IsNull(orderInfo.ShippingStreet2)) ? "" : $",{QUASATOR.Common.StringHelper.NullToString(orderInfo.ShippingStreet2)} \n";
                    string strCity = "";
                    strCity = orderInfo.ShippingCity.Trim();
                    if (strCity != "" && QUASATOR.Common.StringHelper.NullToString(orderInfo.ShippingState).Trim() != "")
                    {
                        strCity = strCity + "," + orderInfo.ShippingState.Trim();
                    }
                    if (strCity != "" && orderInfo.ShippingPostalCode.Trim() != "")
                    {
                        strCity = strCity + "," + orderInfo.ShippingPostalCode.Trim();
                    }
                    // The last line uses the shipping country code, not a country name, unlike the
                    // invoice composition in PrintInvoice.
                    strAddr += $" \n {strCity} \n {orderInfo.ShippingCountryCode}";
                    result.Data = new { CustomerAddress = strAddr };
                }
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 操作客户地址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("invoice/operateamazoncustomerdddress")]
        [HttpPost]
        public IHttpActionResult OperateAmazonCustomerAddress(OperateAmazonCustomerAddressRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var business = new QUASATOR.Business.BaseBLL<QUASATOR.Model.AmazonCustomerAddress>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            bool data = false;
            // Add and Update both upsert by OrderId: an existing row gets new text plus update
            // user and time, and otherwise a row is inserted. Delete is not handled, so it leaves
            // data false and returns a parameter error.
            if (request.OperateType == OperateTypeEnum.Add || request.OperateType == OperateTypeEnum.Update)
            {
                if (business.CountWhere(u => u.OrderId == request.OrderID) > 0)
                {
                    data = business.UpdateQzObjectColumns(new QUASATOR.Model.AmazonCustomerAddress()
                    {
                        CustomerAddress = request.CustomerAddress,
                        UpdateTime = DateTime.Now,
                        UpdateUserID = reqToken.UserID,
                    }, u => u.OrderId == request.OrderID, w => new { w.CustomerAddress, w.UpdateUserID, w.UpdateTime }) > 0;
                }
                else
                {
                    data = business.InsertModel(new QUASATOR.Model.AmazonCustomerAddress()
                    {
                        CustomerAddress = request.CustomerAddress,
                        AddTime = DateTime.Now,
                        AddUser = reqToken.UserID,
                        OrderId = request.OrderID
                    }) > 0;
                }
            }
            if (!data)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            return result.GetResponse();
        }
        #endregion


        #region 邮件规则
        /// <summary>
        /// 查询邮件规则
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailrules")]
        [HttpPost]
        public IHttpActionResult QueryMailRules(QueryMailsReq request)
        {
            var result = new ReturnResponse<DataListResponse<ChildMailRules>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // The business query takes its paging and sort options from this dictionary keyed by
            // name; PageNum is passed under the key "PageIndex".
            IDictionary<string, object> conditdic = new Dictionary<string, object>();
            conditdic.Add("PageSize", request.PageSize);
            conditdic.Add("PageIndex", request.PageNum);
            string sortField = request.SortField;
            string sortType = request.SortType;
            // Only identifier-like sort fields, letters, digits, underscores and dots not starting
            // with a digit, reach the sort text. Anything else, such as "Name desc" with its
            // space, falls back to R.RulesOrder.
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                sortField = "R.RulesOrder";
            }
            // The sort direction is limited to asc or desc in any letter case; any other value
            // becomes asc.
            if (string.IsNullOrEmpty(sortType) || !(sortType.Equals("asc", StringComparison.OrdinalIgnoreCase) || sortType.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                sortType = "asc";
            }
            // Builds a fragment such as " R.RulesOrder asc " from the two checked values.
            conditdic.Add("DataSort", $" {sortField} {sortType} ");
            var reqdata = new MailBussiness(reqToken).QueryMailRules(conditdic);
            result.Data = new DataListResponse<ChildMailRules>();
            result.Data.Total = reqdata.Total;
            result.Data.List = reqdata.List;
            return result.GetResponse();
        }

        /// <summary>
        /// 操作邮件规则
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/operatemailrules")]
        [HttpPost]
        public IHttpActionResult OperateMailRules(OperateMailRulesRequest request)
        {
            var result = new ReturnResponse<string>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            var business = new QUASATOR.Business.BaseBLL<MailRules>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(reqToken.DBconnstr), false);
            bool data = false;
            if (request.OperateType == OperateTypeEnum.Add || request.OperateType == OperateTypeEnum.Update)
            {
                // Add and Update both upsert by RulesID. An existing rule is overwritten with the
                // request fields, and Addman and AddDate are also reset to the current user and
                // time.
                if (business.CountWhere(u => u.RulesID == request.MailRules.RulesID) > 0)
                {
                    data = business.UpdateQzObject(new MailRules()
                    {
                        RulesName = request.MailRules.RulesName,
                        RulesOrder = request.MailRules.RulesOrder,
                        RulesType = request.MailRules.RulesType,
                        BoxID = request.MailRules.BoxID,
                        MailFrom = request.MailRules.MailFrom,
                        MailTo = request.MailRules.MailTo,
                        Subject = request.MailRules.Subject,
                        ContentKeywords = request.MailRules.ContentKeywords,
                        Addman = reqToken.UserID,
                        AddDate = DateTime.Now
                    }, u => u.RulesID == request.MailRules.RulesID) > 0;
                }
                else
                {
                    data = business.InsertModel(new MailRules()
                    {
                        RulesName = request.MailRules.RulesName,
                        RulesOrder = request.MailRules.RulesOrder,
                        RulesType = request.MailRules.RulesType,
                        BoxID = request.MailRules.BoxID,
                        MailFrom = request.MailRules.MailFrom,
                        MailTo = request.MailRules.MailTo,
                        Subject = request.MailRules.Subject,
                        ContentKeywords = request.MailRules.ContentKeywords,
                        Addman = reqToken.UserID,
                        AddDate = DateTime.Now
                    }) > 0;
                }
            }
            else if (request.OperateType == OperateTypeEnum.Delete)
            {
                // Delete matches only on RulesID; a rule that does not exist affects no rows and
                // returns a parameter error.
                data = business.DeleteObject(u => u.RulesID == request.MailRules.RulesID) > 0;
            }
            if (!data)
            {
                result.MessageCode = (int)MessageCodeEnum.ParameterError;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 查询邮件规则
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/querymailrulesinfo")]
        [HttpPost]
        public IHttpActionResult QueryMailRulesInfo(Dictionary<string, string> dic)
        {
            var result = new ReturnResponse<MailRules>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // A missing or empty RulesID leaves Data null with the default code. A non-numeric
            // value makes Convert.ToInt32 throw a FormatException.
            if (dic.ContainsKey("RulesID") && !string.IsNullOrEmpty(QUASATOR.Common.StringHelper.NullToString(dic["RulesID"])))
            {
                var data = new MailBussiness(reqToken).QueryMailRulesInfo(Convert.ToInt32(dic["RulesID"]));
                result.Data = data;
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 分类信件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/reclassifymail")]
        [HttpPost]
        public IHttpActionResult ReclassifyMail(OperateMailRulesRequest request)
        {
            var result = new ReturnResponse<MailRules>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            try
            {
                // Box IDs are reset first, and rule matching runs only when that reset reports a
                // positive count.
                var redata = new MailBussiness(reqToken).InitialMailsBoxID();
                if (redata > 0)
                {
                    new MailBussiness(reqToken).MatchAllMail(true, reqToken.CompanyID.ToString());
                }
                // Success is set even when the reset returned zero and no matching ran.
                result.MessageCode = (int)MessageCodeEnum.Success;
                result.MessageContent = "";
            }

            catch (Exception ex)
            {
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                result.MessageContent = "分类失败:" + ex.ToString();
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 恢复设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        [Route("mail/resetmailsetting")]
        [HttpPost]
        public IHttpActionResult ResetMailSetting(OperateMailRulesRequest request)
        {
            var result = new ReturnResponse<MailRules>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            try
            {
                //初始化人工信件和系统信件
                new MailBussiness(reqToken).ResetMailSetting();

                result.MessageCode = (int)MessageCodeEnum.Success;
                result.MessageContent = "恢复默认设置成功";
            }

            catch (Exception ex)
            {
                // A failure returns NoDataError with the exception's full ToString text appended
                // to the message.
                result.MessageCode = (int)MessageCodeEnum.NoDataError;
                result.MessageContent = "恢复默认设置失败:" + ex.ToString();
            }
            return result.GetResponse();
        }

        /// <summary>
        /// 查询邮箱数量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("mail/querymailcount")]
        [HttpPost]
        public IHttpActionResult QueryMailCount(QueryMailCountRequest request)
        {
            // This action has no ModulePrivilegeAuthorize attribute, so the token check below is
            // the only check made in it.
            var result = new ReturnResponse<MailBoxResponse<QueryMailCountResponse>>();
            var reqToken = authBussiness.GetTokenResponse(Token());
            if (reqToken == null)
                throw new TokenException(string.Empty);
            // The seller ID list is passed straight to the business layer without a scope fallback
            // like the one in QueryMails.
            var data = new MailBussiness(reqToken).QueryMailCount(request.SellerIds);

            result.Data = data;
            return result.GetResponse();
        }

        /// <summary>
        /// Keeps only the part after the last '/' or '\'. When neither is present, LastIndexOfAny
        /// gives -1 and the whole name is kept. "C:\docs\a.pdf" gives "a.pdf". Null gives an empty
        /// string, and a result of "." or ".." is turned into an empty string.
        /// </summary>
        private static string AttachmentFileName(string fileName)
        {
            var name = fileName ?? string.Empty;
            name = name.Substring(name.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            return name == "." || name == ".." ? string.Empty : name;
        }
        #endregion
    }
}
