/*
 * Serves the app's mail module along with one invoice action. It covers mailbox and mail queries,
 * mail state changes, attachment upload, send tasks, HTML-preserving translation, plain-text
 * templates and Amazon invoice PDFs. Every action carries the 801001 module privilege and follows
 * the same sequence: resolve the app token from the request, throw TokenException if it is null,
 * map the request model with EntityMapper, then call a MailBussiness built for that token. Results
 * are wrapped in ReturnResponse. Business failures mostly become MessageCode 2001 with a message,
 * and missing parameters become 4002. Attachments and generated PDFs are uploaded with
 * ImageUpLoadHelper under date- and company-scoped folders.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.CRM.Invoice;
using QUASATOR.Business.Mail;
using QUASATOR.Business.Request;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Mail;
using QUASATOR.Model.Mail.Request;
using QUASATOR.Model.Mail.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using QUASATOR.WebApi.Models.Request.App.Mail;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.App
{
    /// <summary>
    /// 邮件
    /// 应用内发邮件
    /// </summary>
    [RoutePrefix("api/app")]
    public class AppMailController : AppBaseController
    {
        /// <summary>
        /// 查询邮箱接口
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/querymailbox")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult QueryMailBox(AppQueryMailBoxRequest request)
        {
            ReturnResponse<MailBoxResponse<QueryMailBoxResponse>> ret = new ReturnResponse<MailBoxResponse<QueryMailBoxResponse>>();

            // The token must be resolved before the business call, because MailBussiness is built
            // from it to scope the query to this user and company.
            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // EntityMapper copies the web request model onto the business request type;
            // QueryAppMailBox accepts only the latter.
            QueryMailBoxReq req = request.EntityMapper<QueryMailBoxReq>();
            MailBoxResponse<QueryMailBoxResponse> result = new MailBussiness(token).QueryAppMailBox(req);
            ret.Data = result;
            return ret.GetResponse();
        }


        /// <summary>
        /// 查询邮件列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/querymails")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult QueryMails(AppQueryMailsRequest request)
        {
            ReturnResponse<MailDataListResponse<QueryMailsResponse>> ret = new ReturnResponse<MailDataListResponse<QueryMailsResponse>>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Seller scope is resolved here. With neither SellerID nor SellerIDList, every seller
            // the user may see is loaded. A single SellerID replaces any list that was sent. A
            // list sent without SellerID is used as it is.
            if (StringHelper.IsNull(request.SellerID) && request.SellerIDList == null)
            {
                request.SellerIDList = new List<string>();
                // GetAllSellerID is keyed on whether the user is registered and on the user ID;
                // only the SellerID of each result is kept.
                request.SellerIDList = new SystemBussiness(token).GetAllSellerID(token.IsRegister, token.UserID).Select(u => u.SellerID).ToList();
            }
            else if (StringHelper.IsNotNull(request.SellerID))
            {
                request.SellerIDList = new List<string>();
                request.SellerIDList.Add(request.SellerID);
            }

            // An empty scope, such as a user with no sellers or an empty list sent by the app,
            // returns 2001 instead of running an unscoped mail query.
            if (request.SellerIDList == null || request.SellerIDList.Count == 0)
            {
                ret.MessageCode = 2001;//账号权限有变更
                return ret.GetResponse();
            }

            QueryMailsReq req = request.EntityMapper<QueryMailsReq>();
            MailDataListResponse<QueryMailsResponse> result = new MailBussiness(token).QueryAppMails(req);
            ret.Data = result;
            return ret.GetResponse();
        }

        /// <summary>
        /// 查询邮件列表未读数量
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/querymailsunreadcount")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult QueryMailsUnreadCount(AppBaseRequest request)
        {
            ReturnResponse<int> ret = new ReturnResponse<int>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // No filters apply here: the count comes from the token's user alone.
            int result = new MailBussiness(token).GetMailUnreadCount();
            ret.Data = result;
            return ret.GetResponse();
        }

        /// <summary>
        /// 获取邮件详情
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/querymailsdetail")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult QueryMailsDetail(AppQueryMailsDetailRequest request)
        {
            ReturnResponse<QueryMailsDetailResponse> ret = new ReturnResponse<QueryMailsDetailResponse>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            QueryMailsDetailReq req = request.EntityMapper<QueryMailsDetailReq>();

            QueryMailsDetailResponse result = new MailBussiness(token).QueryMailsDetail(req);
            // A null detail result means no mail matched the request for this token, and it is
            // reported as 2001.
            if (result == null)
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "未找到相关数据";
                return ret.GetResponse();
            }
            ret.Data = result;
            return ret.GetResponse();
        }

        /// <summary>
        /// 操作邮箱
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/operatemailbox")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult OperateMailBox(AppOperateMailBoxRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            OperateMailBoxReq req = request.EntityMapper<OperateMailBoxReq>();

            // OperateMailBox returns false when nothing was changed, which becomes 2001 with a
            // not-found message.
            var result = new MailBussiness(token).OperateMailBox(req);
            if (!result)
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "未找到执行的数据";
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 邮件状态变更
        /// app使用（标星、未读、已完成）
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/operatemailattribute")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult OperateMailsAttribute(AppOperateMailsAttributeRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // At least one mail ID is required; null or empty returns 4002 before any business
            // call.
            if (request.MailIDs == null || request.MailIDs.Count == 0)
            {
                ret.MessageCode = 4002;//参数错误
                return ret.GetResponse();
            }

            OperateMailsAttributeReq req = request.EntityMapper<OperateMailsAttributeReq>();

            var result = new MailBussiness(token).OperateMailsAttribute(req);
            if (!result)
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "未找到执行的数据";
            }
            return ret.GetResponse();
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/uploadattachments")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult UploadAttachments()
        {
            ReturnResponse<List<string>> ret = new ReturnResponse<List<string>>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Files are read from the raw HTTP request rather than a bound model, so the action
            // takes no parameters.
            HttpFileCollection files = HttpContext.Current.Request.Files;
            // Between one and three files are accepted; zero, or four and more, returns 2001 with
            // a parameter error.
            if ((files.Count > 0) && (files.Count < 4))
            {
                List<string> ss = new List<string>();

                try
                {
                    //判断大小是否大于10M
                    for (int i = 0; i < files.Count; i++)
                    {
                        // Size is compared in whole kilobytes using integer division. A file of
                        // exactly 10 MB (10485760 bytes) gives 10240 and passes; 10486784 bytes
                        // gives 10241 and is rejected. All files are checked before any is
                        // uploaded, so an oversized file means nothing is stored.
                        if (files[i].ContentLength / 1024 > 1024 * 10)
                        {
                            ret.MessageCode = 2001;
                            ret.MessageContent = "Attachment 2 can not be more than 10M.";
                            return ret.GetResponse();
                        }
                    }

                    //upload file
                    for (int i = 0; i < files.Count; i++)
                    {
                        System.IO.Stream fs = files[i].InputStream;

                        byte[] buffer = FileHelper.StreamToBytes(fs);

                        // Files land under EmailAttach/<day>/<CompanyID>, keeping only the final
                        // segment of the client-supplied name.
                        string path = ImageUpLoadHelper.Upload(string.Format("EmailAttach/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), token.CompanyID), GetUploadFileName(files[i].FileName), fs);

                        // An empty path from the upload is skipped, so the returned list can be
                        // shorter than the number of files sent.
                        if (StringHelper.IsNotNull(path))
                        {
                            ss.Add(path);
                        }
                    }

                    // Data is set only after the loop, so if an upload throws partway, paths
                    // already stored are not returned.
                    ret.Data = ss;
                }
                catch (Exception ex)
                {
                    ret.MessageCode = 2001;
                    ret.MessageContent = ex.Message;
                }
            }
            else
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "上传附件参数错误!";
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 取上传文件名（去掉客户端路径部分）
        /// </summary>
        private static string GetUploadFileName(string fileName)
        {
            // A null file name is treated as empty, so the method never returns null.
            string name = fileName ?? string.Empty;
            // Both separators are searched because a client may send either a Windows-style or a
            // Unix-style path.
            int index = name.LastIndexOfAny(new[] { '/', '\\' });
            // Everything after the last separator is kept: "C:\docs\a.pdf" gives "a.pdf", and
            // "dir/" gives an empty string.
            return index >= 0 ? name.Substring(index + 1) : name;
        }

        /// <summary>
        /// 添加发送邮件任务
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/operatesendmail")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult OperateSendMailTask(AppOperateSendMailTaskRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            OperateSendMailTaskReq req = request.EntityMapper<OperateSendMailTaskReq>();

            // OperateSendMailTask reports success with an empty string; anything else, null
            // included, counts as failure.
            string result = new MailBussiness(token).OperateSendMailTask(req);

            // The returned text is not passed on; the app always receives the same fixed failure
            // message.
            if (result != string.Empty)//不为空则报错
            {
                ret.MessageCode = 2001;
                ret.MessageContent = "发送邮件失败";
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 包含翻译HTML的邮件翻译
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/translate")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult Translation(AppTranslationRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // Entities are decoded first so that the src strings returned by the translation API
            // can be found in the decoded HTML.
            string htmldecode = HttpUtility.HtmlDecode(request.TranslationContent);

            // ReplaceHtmlTag reduces the HTML to the text sent for translation; its second
            // argument is passed as 0.
            string transText = TranslationHTMLParsingHelper.ReplaceHtmlTag(htmldecode, 0);

            try
            {
                // The result is a list of source and translated pairs in the direction given by
                // fromType; null means nothing to replace.
                var temp = TranslationHelper.PostTransAPIResult(transText, request.fromType);
                if (temp != null)
                {
                    foreach (var item in temp)
                    {
                        // Pairs are applied one after another across the whole document, each
                        // replacing every occurrence. A later src can therefore match text written
                        // by an earlier replacement, so the order of the list matters.
                        htmldecode = htmldecode.Replace(item.src, item.dst);
                    }
                }
                // With no pairs returned, the decoded but untranslated HTML is sent back.
                ret.Data = htmldecode;
            }
            catch (Exception ex)
            {
                // Failures are logged with the serialized request and reported to the app as 2001
                // with a generic message.
                LogHelper.LogError("Translation", token, ModuNameTypeEnum.AppMail, "邮件翻译", request.ToSerializeObject(), ex, OperPlatformTypeEnum.APP);
                ret.MessageCode = 2001;
                ret.MessageContent = "翻译内容有误,请换一篇再试";
            }

            return ret.GetResponse();
        }


        /// <summary>
        /// 获取邮箱常用模板
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("mail/querymailtemplate")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult QueryMailTemplate(AppQueryMailTemplateRequest request)
        {
            ReturnResponse<DataListResponse<QueryMailTemplateResponse>> ret = new ReturnResponse<DataListResponse<QueryMailTemplateResponse>>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            var qreq = request.EntityMapper<QueryMailTemplateReq>();

            var result = new MailBussiness(token).QueryMailTemplate(qreq);
            // A null result or list is returned unchanged; otherwise each template is converted to
            // plain text in place.
            if (result != null && result.List != null)
            {
                result.List.ForEach(u =>
                {
                    // Line breaks are turned into newlines before tags are stripped, so the line
                    // structure survives the tag removal below.
                    string htmlStr = u.TemplateContent.Replace("</br>", "\n").Replace("<br>", "\n");//替换换行
                    htmlStr = htmlStr.Replace("&nbsp;", " ");
                    // The pattern runs lazily from "<style" to the second ">" after it.
                    // "<style>a{}</style>" is removed whole, while CSS that itself contains ">"
                    // ends the match early.
                    string regStyle = @"<style[\s\S]*?>[\s\S]*?>";
                    htmlStr = Regex.Replace(htmlStr, regStyle, "\n");//替换style
                    if (!string.IsNullOrWhiteSpace(htmlStr))//替换HTML
                    {
                        //定义正则表达式用来匹配 html 标签
                        string regEx_html = "<[^>]+>";
                        // Any remaining <...> tag is deleted, leaving only text and the newlines
                        // inserted above.
                        htmlStr = Regex.Replace(htmlStr, regEx_html, "");
                        string.IsNullOrWhiteSpace(htmlStr);
                    }
                    // The stripped text overwrites the list item, so the app receives plain text
                    // instead of the stored HTML.
                    u.TemplateContent = htmlStr;
                    return;
                });
            }
            ret.Data = result;
            return ret.GetResponse();
        }



        /// <summary>
        /// 打印发票接口
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("invoice/printinvoice")]
        [ModulePrivilegeAuthorize(ModulesID = "801001")]
        public IHttpActionResult PrintInvoice(AppOperatePrintInvoiceRequest request)
        {
            ReturnResponse<string> ret = new ReturnResponse<string>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            try
            {
                AmazonInvoiceBusiness AmazonInvBLL = new AmazonInvoiceBusiness(token);
                // The dataset is read by position: table 0 holds the invoice settings and
                // recipient fields in one row, and table 1 holds the SKU lines.
                DataSet ds = AmazonInvBLL.GetDataForAmazonInv(request.SellerID, request.OrderID);
                // No settings row means invoice setup has not been done for this order's seller,
                // which is reported through MessageContent only.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    //预览或打印PDF
                    DataTable dtInv = ds.Tables[0];
                    dtInv.TableName = "tbInvSetting";
                    // The report expects a CustomerAddress column, which the query does not
                    // supply.
                    dtInv.Columns.Add("CustomerAddress", typeof(string));
                    DataTable dtSKU = ds.Tables[1];
                    dtSKU.TableName = "tbSKU";
                    //获取客户地址
                    AmazonCustomerAddress customerAddress = new BaseBLL<AmazonCustomerAddress>(token.DBconnstr.ToDBConneactionDESDecrype()).GetObject(u => u.OrderId == request.OrderID);
                    DataRow dtrow = dtInv.Rows[0];
                    if (customerAddress != null)
                    {
                        // The address entity is converted to a one-row table, and its fields
                        // overwrite the recipient fields from the invoice query.
                        DataRow drAddress = DataTableEntityConvert<AmazonCustomerAddress>.CreateData(customerAddress).Rows[0];
                        dtrow["RecipientsName"] = drAddress["name"];
                        dtrow["RecipientsCountry"] = drAddress["country"];
                        dtrow["RecipientsState"] = drAddress["State"];
                        dtrow["RecipientsCity"] = drAddress["city"];
                        dtrow["RecipientsAddress1"] = drAddress["street1"];
                        dtrow["RecipientsAddress2"] = drAddress["street2"];
                        dtrow["RecipientsPostalCode"] = drAddress["zip"];
                        dtrow["CustomerAddress"] = drAddress["CustomerAddress"].ToString().Trim();
                    }
                    #region 插入Amazon发票步骤
                    // When no full address was stored, one is composed from the recipient fields,
                    // such as Name, then Address1[,Address2], then City[,State][,Zip], then
                    // Country, each on its own line.
                    if (dtrow["CustomerAddress"].ToString().Trim() == "")
                    {
                        string address = dtrow["RecipientsName"] + "\n" + dtrow["RecipientsAddress1"] + (dtrow["RecipientsAddress2"].ToString().Trim() != "" ? ("," + dtrow["RecipientsAddress2"]) : "") + "\n";
                        string strcity = "";
                        strcity = dtrow["RecipientsCity"].ToString().Trim();
                        // State and postal code are appended only when a city exists. City "X",
                        // state "Y" and zip "Z" give "X,Y,Z", while an empty city drops all three.
                        if (strcity != "" && dtrow["RecipientsState"].ToString().Trim() != "")
                        {
                            strcity += "," + dtrow["RecipientsState"].ToString().Trim();
                        }
                        if (strcity != "" && dtrow["RecipientsPostalCode"].ToString().Trim() != "")
                        {
                            strcity += "," + dtrow["RecipientsPostalCode"].ToString().Trim();
                        }
                        address = address + strcity + "\n" + dtrow["RecipientsCountry"];
                        dtrow["CustomerAddress"] = address;

                        // A missing recipient name stops the print even though an address was just
                        // composed.
                        if (dtrow["RecipientsName"].ToString().Trim() == "")
                        {
                            ret.MessageCode = 2001;
                            ret.MessageContent = "客户地址不存在，请填先写客户地址再插入发票！";
                            return ret.GetResponse();
                        }
                    }
                    // This catches a row whose address is still blank after the steps above.
                    if (dtrow["CustomerAddress"].ToString().Trim() == "")
                    {
                        ret.MessageCode = 2001;
                        ret.MessageContent = "客户地址不存在，请填先写客户地址！";
                        return ret.GetResponse();
                    }
                    #endregion

                    // The .frx template is picked by IsVat from the site's report folder, resolved
                    // through Server.MapPath.
                    var report = new FastReport.Report();
                    string template = System.Web.HttpContext.Current.Server.MapPath("/Reports/Template/SaleManage/AmazonInvPrint/");
                    if (request.IsVat)
                    {
                        template += "AmazonInvoiceVAT.frx";
                    }
                    else
                    {
                        template += "AmazonInvoice.frx";
                    }
                    report.Load(template);
                    // The names registered here must match the data sources referenced inside the
                    // .frx templates, which is why both tables were renamed above.
                    report.RegisterData(dtInv, "tbInvSetting");
                    report.RegisterData(dtSKU, "tbSKU");
                    // Prepare must run before Export, because it builds the report pages from the
                    // registered tables.
                    report.Prepare();

                    //生成PDF文件并上传到OSS
                    string fileName = string.Format("Invoice_{0}_{1}{2}.pdf", request.OrderID, DateTime.Now.ToString("yyyyMMddHHmmss"), request.IsVat == true ? "Vat" : "");
                    // The PDF is rendered into memory and uploaded as
                    // Invoice_<OrderID>_<timestamp>.pdf, with "Vat" appended for VAT invoices,
                    // under InvoiceEmailAttach/<day>/<CompanyID>.
                    var pdfExport = new FastReport.Export.Pdf.PDFExport();
                    System.IO.Stream outputStream = new System.IO.MemoryStream();
                    report.Export(pdfExport, outputStream);
                    if (outputStream != null)
                    {
                        byte[] buffer = FileHelper.StreamToBytes(outputStream);
                        string path = ImageUpLoadHelper.Upload(string.Format("InvoiceEmailAttach/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), token.CompanyID), fileName, outputStream);
                        // The storage path of the uploaded PDF is the only data returned.
                        ret.Data = path;
                    }
                }
                else
                {
                    ret.MessageContent = "插入发票失败，请先到系统设置->Amazon店铺授权->操作 进行发票设置！";
                }
            }
            catch (Exception ex)
            {
                // Any failure, from data access through report rendering to upload, becomes 2001
                // carrying the exception message.
                ret.MessageCode = 2001;
                ret.MessageContent = ex.Message;
            }

            return ret.GetResponse();
        }
    }
}
