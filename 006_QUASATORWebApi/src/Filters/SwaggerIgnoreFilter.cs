/*
 * Removes from the generated Swagger document every path whose controller carries
 * SwaggerIgnoreAttribute, so those endpoints stay callable but are not listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Swashbuckle.Swagger;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Filters
{
    /// <summary>
    /// Marker for controllers only; Inherited = false means subclasses of a marked controller are
    /// still listed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class SwaggerIgnoreAttribute : Attribute
    {

    }

    public class SwaggerIgnoreFilter : IDocumentFilter
    {
        public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
        {
            foreach (ApiDescription apiDescription in apiExplorer.ApiDescriptions)
            {
                if (apiDescription.GetControllerAndActionAttributes<SwaggerIgnoreAttribute>().OfType<SwaggerIgnoreAttribute>().Any())
                {
                    // Swagger paths are keyed by '/' plus the relative path without its query
                    // string, so 'api/x?id={id}' becomes '/api/x'.
                    string key = "/" + apiDescription.RelativePath;
                    if (key.Contains("?"))
                    {
                        int idx = key.IndexOf("?", StringComparison.Ordinal);
                        key = key.Substring(0, idx);
                    }

                    swaggerDoc.paths.Remove(key);
                }
            }
        }
    }
}
