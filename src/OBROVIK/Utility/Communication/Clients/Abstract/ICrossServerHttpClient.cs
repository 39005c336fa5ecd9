using OBROVIK.Utility.Communication.Proxy;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Contract for HTTP calls to other servers, optionally routed through a OBROVIKProxy; a null
    /// proxy means none is used.
    /// </summary>
    public interface ICrossServerHttpClient
    {
        Task<T> Get<T>(string url, OBROVIKProxy proxy = null, System.Func<Task> tokenRefreshCallback = null);
        Task<HttpResponseMessage> Post<T>(string url, T model, OBROVIKProxy proxy = null, System.Func<Task> tokenRefreshCallback = null);
        Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue);
    }
}
