/*
 * Adds three optional string header parameters, _t, sign and token, to every documented operation
 * so the Swagger UI offers input fields for them. _t is prefilled with the current Unix time in
 * seconds, and the other two default to empty.
 */
using System;
using System.Collections.Generic;
using QUASATOR.Common;
using Swashbuckle.Swagger;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Filters
{
    /// <summary>
    /// 添加头部信息
    /// </summary>
    public class GlobalHttpHeaderFilter : IOperationFilter
    {
        /// <summary>
        /// 添加头部信息
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="schemaRegistry"></param>
        /// <param name="apiDescription"></param>
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            // An operation without parameters can arrive with a null list, and the Add calls below
            // would fail on it.
            if (operation.parameters == null)
            {
                operation.parameters = new List<Parameter>();
            }
            DateTime currentTime = DateTime.Now;
            currentTime = currentTime.ToUniversalTime();
            // 621355968000000000 is the tick count of 1970-01-01 UTC, and a second has 10,000,000
            // ticks, so a difference of 15,000,000 ticks gives 1.
            long secPart = (currentTime.Ticks - 621355968000000000) / 10000000;
            string sepToken = string.Empty;
            // This default is fixed when the document is generated, not when a request is sent.
            operation.parameters.Add(new Parameter()
            {
                name = "_t",
                @in = "header",
                description = "时间戳",
                required = false,
                @default=secPart.ToString(),
                type = "string"
            });
            operation.parameters.Add(new Parameter()
            {
                name = "sign",
                @in = "header",
                description = "签名",
                required = false,
                @default = string.Empty,
                type = "string"
            });
            operation.parameters.Add(new Parameter()
            {
                name = "token",
                @in = "header",
                description = "用户token",
                required = false,
                @default = sepToken,
                type = "string"
            });
        }
    }
}
