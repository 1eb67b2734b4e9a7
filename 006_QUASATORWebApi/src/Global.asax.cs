/*
 * Starts the Web API by running WebApiConfig.Register once, when the application starts.
 */
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
