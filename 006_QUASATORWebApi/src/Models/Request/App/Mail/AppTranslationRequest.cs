/*
 * Carries text for the app translation request together with a FromType value.
 */
using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Enum;
using QUASATOR.WebApi.Models.Request.CRM.Mail;

namespace QUASATOR.WebApi.Models.Request.App.Mail
{
    /// <summary>
    /// 翻译接口
    /// </summary>
    public class AppTranslationRequest : AppBaseRequest
    {
        /// <summary>
        /// 翻译内容
        /// </summary>
        public string TranslationContent { get; set; }
        /// <summary>
        /// No attribute checks this value.
        /// </summary>
        public FromType fromType { get; set; }
    }
}
