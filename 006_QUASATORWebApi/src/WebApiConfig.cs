/*
 * Registers attribute routes first, then a conventional api/{controller}/{action}/{id} fallback, a
 * global exception filter and a JSON date format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QUASATOR.WebApi.Filters;
using System.Web.Http;

namespace QUASATOR.WebApi
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            config.Filters.Add(new WebApiExceptionFilterAttribute());

            // Set on the global configuration rather than on config; dates are written as
            // yyyy-MM-dd HH:mm:ss, with no milliseconds or time zone.
            GlobalConfiguration.Configuration.Formatters.JsonFormatter.SerializerSettings.Converters.Add(new IsoDateTimeConverter
            {
                DateTimeFormat = "yyyy-MM-dd HH:mm:ss"
            });
        }
    }
}
