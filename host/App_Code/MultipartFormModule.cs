// Host shim for Mono's System.Web under fastcgi-mono-server4, this machine's stand-in for IIS; start.sh lays it
// into the site's App_Code and registers it there. Mono parses Request.Files from the request's InputStream,
// which the request filters close once they have read the body for the access log, so the import actions
// would find it closed (IIS parses them from its own buffered copy). Reading Request.Files as the request
// begins loads the form of a multipart/form-data request (and of no other) before Web API reads the body.
using System.Web;

public class MultipartFormModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.BeginRequest += (sender, e) =>
        {
            HttpFileCollection files = application.Request.Files;
        };
    }

    public void Dispose() { }
}
