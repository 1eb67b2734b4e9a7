// Host shim for fastcgi-mono-server4, this machine's stand-in for IIS; start.sh lays it into the site's
// App_Code and registers it there. FastCGI hands a request header over as HTTP_<NAME>, and the server
// turns every '_' of that name back into '-', so the client's "_t" header arrives as "-T". No header
// name starts with '-', so such a name is given back its leading '_'.
using System.Collections.Specialized;
using System.Reflection;
using System.Web;

public class UnderscoreHeaderModule : IHttpModule
{
    static readonly PropertyInfo ReadOnly = typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);

    public void Init(HttpApplication application)
    {
        application.BeginRequest += (sender, e) =>
        {
            NameValueCollection headers = application.Request.Headers;
            foreach (string name in headers.AllKeys)
            {
                if (name.StartsWith("-"))
                {
                    ReadOnly.SetValue(headers, false, null);
                    headers.Add("_" + name.Substring(1), headers[name]);
                    ReadOnly.SetValue(headers, true, null);
                }
            }
        };
    }

    public void Dispose() { }
}
