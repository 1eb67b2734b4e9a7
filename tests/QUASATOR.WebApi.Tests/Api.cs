using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Common;
using QUASATOR.Model.Response;
using QUASATOR.Redis;
using Xunit;

// The test classes run one after another: run in parallel, their calls into the second AppDomain
// below crashed Mono's test host now and then (types loaded from several threads at once).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The web API in process: WebApiConfig.Register, as Global.asax runs it, and System.Web.Http's
    /// HttpServer, in an AppDomain set up as a web host sets up the
    /// application's (base directory with its trailing slash, virtual path "/"), with
    /// HttpContext.Current set for each request.
    /// </summary>
    public static class Api
    {
        private static readonly Host host;

        static Api()
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            AppDomain domain = AppDomain.CreateDomain("web", null, setup);
            domain.SetData(".appVPath", "/");
            domain.SetData(".appPath", setup.ApplicationBase);
            host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
        }

        /// <summary>A login stored in Redis the way AuthBussiness reads it; returns its token.</summary>
        public static string StoreToken(TokenResponse tokenResponse, string prefix = "Web:Token:")
        {
            return host.StoreToken(JsonConvert.SerializeObject(tokenResponse), prefix);
        }

        /// <summary>A value stored in Redis the way RedisHelper stores it, for five minutes.</summary>
        public static void StringSet(string key, object value)
        {
            host.StringSet(key, JsonConvert.SerializeObject(value));
        }

        /// <summary>A web login of company 1 holding the given modules, its database the main one.</summary>
        public static string Login(params string[] modules)
        {
            return StoreToken(User(modules));
        }

        public static TokenResponse User(params string[] modules)
        {
            return new TokenResponse
            {
                UserID = "u-" + Guid.NewGuid().ToString("N"),
                CompanyID = 1,
                DBconnstr = host.MainDatabase(),
                authModules = new System.Collections.Generic.List<string>(modules),
                authPrivilege = new System.Collections.Generic.List<string>(modules)
            };
        }

        public static string Sign(string time)
        {
            return host.Sign(time);
        }

        public static string Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }

        /// <summary>POST /api/{path} with a JSON body, signed for the token when one is given.</summary>
        public static JObject Post(string path, string json, string token = null, string lang = null)
        {
            string time = Now();
            return token == null ? Send(path, json, null, null, null, lang) : Send(path, json, time, Sign(time), token, lang);
        }

        /// <summary>POST /api/{path}, signed for the token, answering the body's bytes (a file).</summary>
        public static byte[] Download(string path, string json, string token)
        {
            string time = Now();
            return host.Download(path, json, time, Sign(time), token);
        }

        /// <summary>POST with the filter's headers as given (null leaves one out).</summary>
        public static JObject Send(string path, string json, string time, string sign, string token, string lang = null)
        {
            return JObject.Parse(host.Post(path, json, time, sign, token, lang));
        }

        public class Host : MarshalByRefObject
        {
            private readonly HttpMessageInvoker invoker;

            public Host()
            {
                // System.Web switches the domain to web configuration when it starts; the test host
                // keeps its own, so that App.config's appSettings stay readable.
                FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
                object own = configSystem.GetValue(null);
                HttpRuntime.Cache.Get("");
                configSystem.SetValue(null, own);
                // Global.asax hands WebApiConfig.Register the host's configuration, whose routes go
                // through IIS's routing; here it gets one of its own.
                var config = new HttpConfiguration();
                WebApiConfig.Register(config);
                invoker = new HttpMessageInvoker(new HttpServer(config));
            }

            public string StoreToken(string tokenJson, string prefix)
            {
                string token = Guid.NewGuid().ToString("N");
                StringSet(prefix + token, tokenJson);
                return token;
            }

            public void StringSet(string key, string json)
            {
                new RedisHelper(0).StringSet(key, JToken.Parse(json), new TimeSpan(0, 5, 0));
            }

            public string MainDatabase()
            {
                return DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("MainDBConn"));
            }

            public string Sign(string time)
            {
                return AES256Cipher.AES_encrypt(time, SettingConfigHelper.GetSettingConfig("SginKey"));
            }

            public string Post(string path, string json, string time, string sign, string token, string lang)
            {
                return Encoding.UTF8.GetString(Download(path, json, time, sign, token, lang));
            }

            public byte[] Download(string path, string json, string time, string sign, string token, string lang = null)
            {
                var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/api/" + path)
                {
                    Content = new StringContent(json ?? "", Encoding.UTF8, "application/json")
                };
                if (time != null) request.Headers.Add("_t", time);
                if (sign != null) request.Headers.Add("sign", sign);
                if (token != null) request.Headers.Add("Token", token);
                HttpContext.Current = new HttpContext(new Request(path, lang));
                HttpResponseMessage response = invoker.SendAsync(request, default).Result;
                return response.Content.ReadAsByteArrayAsync().Result;
            }
        }

        /// <summary>The request as HttpContext.Current shows it, with the lang header when given.</summary>
        private class Request : SimpleWorkerRequest
        {
            private readonly string lang;

            public Request(string path, string lang) : base("/", AppDomain.CurrentDomain.BaseDirectory, "api/" + path, "", new StringWriter())
            {
                this.lang = lang;
            }

            /// <summary>Virtual paths map into the application's folder, as the web host maps them.</summary>
            public override string MapPath(string path)
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~', '/'));
            }

            public override string[][] GetUnknownRequestHeaders()
            {
                return lang == null ? new string[0][] : new[] { new[] { "lang", lang } };
            }
        }
    }
}
