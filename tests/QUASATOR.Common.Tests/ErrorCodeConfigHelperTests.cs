using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace QUASATOR.Common.Tests
{
    /// <summary>
    /// The texts of the files that ship with the web API (006_QUASATORWebApi/Config, copied to
    /// Config/ of the test output), looked up inside a request that carries a lang header. The
    /// requests run in an AppDomain of their own, because starting System.Web in the tests' domain
    /// would switch it to web configuration and hide App.config from the other tests.
    /// </summary>
    public class ErrorCodeConfigHelperTests
    {
        private class LangRequest : SimpleWorkerRequest
        {
            private readonly string lang;

            public LangRequest(string lang) : base("/", AppDomain.CurrentDomain.BaseDirectory, "default.aspx", "", new StringWriter())
            {
                this.lang = lang;
            }

            public override string[][] GetUnknownRequestHeaders()
            {
                return lang == null ? new string[0][] : new[] { new[] { "lang", lang } };
            }
        }

        public class Requests : MarshalByRefObject
        {
            public string ErrorCode(string lang, string code)
            {
                HttpContext.Current = new HttpContext(new LangRequest(lang));
                return ErrorCodeConfigHelper.GetErrorCodeConfig(code);
            }

            public string Resource(string lang, string name)
            {
                HttpContext.Current = new HttpContext(new LangRequest(lang));
                return ResourceConfigHelper.GetResourceConfig(name);
            }
        }

        private static void InWebDomain(Action<Requests> test)
        {
            // Set up as a web host sets up the application's domain: the helpers append Config\...
            // to the base directory, and the cache reads the application's web configuration.
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            AppDomain domain = AppDomain.CreateDomain("web", null, setup);
            domain.SetData(".appVPath", "/");
            domain.SetData(".appPath", setup.ApplicationBase);
            try
            {
                test((Requests)domain.CreateInstanceAndUnwrap(typeof(Requests).Assembly.FullName, typeof(Requests).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void A_message_comes_in_Chinese_without_lang_and_in_English_for_en()
        {
            InWebDomain(requests =>
            {
                // The first call reads the file, the second one the cached section.
                Assert.Equal("参数错误", requests.ErrorCode(null, "4002"));
                Assert.Equal("Wrong parameters", requests.ErrorCode("en-US", "4002"));
            });
        }

        [Fact]
        public void Every_code_of_the_request_filters_has_a_message()
        {
            InWebDomain(requests =>
            {
                // ReturnResponse.GetResponse looks each code up; a missing one would throw.
                foreach (int code in new[] { 100, 101, 102, 2000 })
                {
                    Assert.NotEmpty(requests.ErrorCode("zh-CN", code.ToString()));
                }
                foreach (ResultTypes type in Enum.GetValues(typeof(ResultTypes)))
                {
                    Assert.NotEmpty(requests.ErrorCode("en-US", ((int)type).ToString()));
                }
            });
        }

        [Fact]
        public void A_resource_text_comes_in_both_languages()
        {
            InWebDomain(requests =>
            {
                Assert.Equal("结束日期", requests.Resource("zh-CN", "EndDate"));
                Assert.Equal("End date", requests.Resource("en-US", "EndDate"));
            });
        }
    }
}
