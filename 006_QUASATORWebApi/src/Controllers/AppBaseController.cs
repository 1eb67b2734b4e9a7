/*
 * Base controller that applies the AppVerifyRequest filter to its subclasses. Each instance gets
 * its own AuthBussiness, its own SystemBussiness and a RedisHelper built with 0, and Token()
 * returns the request's Token header, or an empty string when the header is absent.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Redis;
using QUASATOR.WebApi.Filters;
using System.Linq;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    [AppVerifyRequest]
    public class AppBaseController : ApiController
    {
        public AuthBussiness authBussiness = new AuthBussiness();
        public SystemBussiness systemBussiness = new SystemBussiness();

        public RedisHelper redisHelper = new RedisHelper(0);
        protected string Token()
        {
            return Request.Headers.Contains("Token") ? Request.Headers.GetValues("Token")?.FirstOrDefault() : "";
        }
    }
}
