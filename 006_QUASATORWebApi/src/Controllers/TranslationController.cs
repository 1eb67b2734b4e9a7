/*
 * Translates posted text for a caller identified by a company token in the request body, not by
 * the header token BaseController controllers use. The text is HTML-decoded and sent to
 * TranslationHelper, and each returned source segment is replaced by its translation. Any
 * exception during this becomes code 2001 with a fixed message.
 */
using System;
using System.Web;
using System.Web.Http;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.CRM.Mail;
namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// 翻译接口
    /// </summary>
    public class TranslationController : ApiController
    {
        /// <summary>
        /// 翻译
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult Translation(TranslationRequest request)
        {
            ReturnResponse<string> result = new ReturnResponse<string>();
            CompanyTokenResponse company = new TranslationBussiness().GetCompanyTokenResponse(request.token);
            if (company == null)
            {
                throw new TokenException("");
            }
            string content= HttpUtility.HtmlDecode(request.TranslationContent);
            try
            {
                var res = TranslationHelper.PostTransAPIResult(content, request.fromType);
                if (res != null)
                {
                    // Replacement runs in sequence over the whole string, so every occurrence of a
                    // source segment changes, and later pairs see text already altered by earlier
                    // ones. If the helper returns null, the decoded text is returned untranslated.
                    foreach (var item in res)
                    {
                        content = content.Replace(item.src, item.dst);
                    }
                }
                result.Data = content;
            }
            catch (Exception)
            {
                result.MessageCode = 2001;
                result.MessageContent = "翻译内容有误,请换一篇再试";
            }  
            return result.GetResponse();
        }
    }
}
