/*
 * Carries text to translate together with a token string and a FromType value; no field is marked
 * Required, so any of them may be null.
 */
using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Enum;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 翻译接口
    /// </summary>
    public class TranslationRequest : BaseRequest
    {
        /// <summary>
        /// 翻译令牌
        /// </summary>
        public string token { get; set; }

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
