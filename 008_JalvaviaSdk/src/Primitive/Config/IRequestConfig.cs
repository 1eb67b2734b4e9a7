/*
 * Settings each request reads. BaseUrl builds the RestClient, and GetAuthorization, ServiceName
 * and Accept become header values in AddJalvaviaHeaders.
 */
namespace Jalvavia.Sdk.Primitive.Config
{
    public interface IRequestConfig
    {
        string BaseUrl { get;  }
        string ServiceName { get; }
        string UserAgent { get; }
        int RequestTimeoutMs { get; }
        string Accept { get; }
        string ClientId { get; }
        string ClientSecret { get; }
        string GetAuthorization();
    }
}
