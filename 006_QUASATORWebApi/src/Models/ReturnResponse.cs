/*
 * Standard JSON envelope returned by controllers: a message code (2000 unless set), optional data
 * and a message text. GetResponse fills in the text from the error-code config when none was set.
 * ExecuteAsync then serialises the whole object with HTTP 200, so a failure shows only through
 * MessageCode.
 */
using Newtonsoft.Json.Serialization;
using QUASATOR.Common;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace QUASATOR.WebApi.Models
{
    /// <summary>
    /// 返回实体
    /// </summary>
    public class ReturnResponse<T> : IHttpActionResult
    {
        /// <summary>
        /// 返回实体
        /// </summary>
        public int MessageCode { get; set; } = 2000;

        /// <summary>
        /// 返回实体
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string MessageContent { get; set; }

        /// <summary>
        /// 返回错误消息
        /// </summary>
        /// <returns></returns>
        public virtual IHttpActionResult GetResponse()
        {
            if (StringHelper.IsNull(this.MessageContent))
            {
                // When no text was set, it comes from the config entry keyed by the code as a
                // string, for example "4002".
                this.MessageContent += ErrorCodeConfigHelper.GetErrorCodeConfig(this.MessageCode.ToString());
            }
            return this;
        }

        /// <summary>
        /// 返回错误消息
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new ObjectContent<ReturnResponse<T>>(this, new JsonMediaTypeFormatter())
            };
            return Task.FromResult(response);
        }
    }
}
