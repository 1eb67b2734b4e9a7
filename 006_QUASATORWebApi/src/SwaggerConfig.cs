/*
 * Sets up the Swagger document and UI for the Web API. It builds one v1 document through a cache
 * provider that reads the WebApi XML file, and names schemas by full type name. It also adds enum,
 * ignore and global-header filters, and loads XML comments from the Model and WebApi files in the
 * bin folder.
 */
using QUASATOR.WebApi.Filters;
using Swashbuckle.Application;
using Swashbuckle.Swagger;
using System;
using System.Reflection;
using System.Web.Http;

namespace QUASATOR.WebApi
{
    public class SwaggerConfig
    {
        public static void Register()
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;
            GlobalConfiguration.Configuration
                .EnableSwagger(c =>
                {
                    c.SingleApiVersion("v1", "速易特ERPV3接口文档");

                    // 自定义文档缓存
                    c.CustomProvider(
                        (defaultProvider) => new SwaggerCacheProvider
                        (defaultProvider, $@"{AppDomain.CurrentDomain.BaseDirectory}\bin\QUASATOR.WebApi.xml"));

                    //设置swagger KEY
                    c.SchemaId(x => x.FullName);

                    // 匹配实体，剔除重复公共实体elementType
                    c.DocumentFilter<EnumDocumentFilter>();

                    // 不显示实体
                    c.DocumentFilter<SwaggerIgnoreFilter>();

                    //对返回的Json结果进行格式化  
                    c.PrettyPrint();

                    //添加接口参数注释
                    c.IncludeXmlComments($@"{AppDomain.CurrentDomain.BaseDirectory}\bin\QUASATOR.Model.xml");
                    //添加Api控制器注释
                    c.IncludeXmlComments($@"{AppDomain.CurrentDomain.BaseDirectory}\bin\QUASATOR.WebApi.xml");

                    //使用header全局验证
                    c.OperationFilter<GlobalHttpHeaderFilter>();
                })
                .EnableSwaggerUi(c =>
                {
                    c.DocumentTitle("速易特ERPV3接口文档");
                    // Loads the script as an embedded resource of this assembly, by its manifest
                    // resource name.
                    c.InjectJavaScript(thisAssembly, "QUASATOR.WebApi.swagger.js");   //自定义js
                });
        }
    }
}
