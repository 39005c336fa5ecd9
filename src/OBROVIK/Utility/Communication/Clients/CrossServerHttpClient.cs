/*
 * Get and Post both go through Send, which picks the HTTP client, stamps the shared auth header
 * and retries once on 401. The header from SetAuthHeader is state shared by every later request,
 * and the proxy client is cached across calls. Get disposes its response, but Post hands the
 * response to the caller, who must dispose it.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Proxy;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// HTTP client for other servers, with XML bodies. A request answered with 401 runs the token
    /// refresh callback once and is sent again with the new auth header.
    /// </summary>
    public class CrossServerHttpClient : ICrossServerHttpClient
    {
        /// <summary>
        /// Media type of every posted body, which XMLHelper serializes.
        /// </summary>
        private const string XmlMediaType = "application/xml";

        /// <summary>
        /// Requests without a proxy all reuse this one client.
        /// </summary>
        private readonly HttpClient _directClient = new HttpClient();
        /// <summary>
        /// Guards _proxy and _proxyClient, so that concurrent calls see them swapped together.
        /// </summary>
        private readonly object _proxyLocker = new object();
        private OBROVIKProxy _proxy;
        private HttpClient _proxyClient;
        /// <summary>
        /// Read when each request is built, not when it is stored.
        /// </summary>
        private AuthenticationHeaderValue _authHeader;

        /// <summary>
        /// A status other than success gives default(T).
        /// </summary>
        public async Task<T> Get<T>(string url, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            // A request factory is passed instead of a request because an HttpRequestMessage can
            // be sent only once, and the retry needs a fresh one.
            using (var response = await Send(() => new HttpRequestMessage(HttpMethod.Get, url), proxy, tokenRefreshCallback).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return default(T);
                }

                return XMLHelper.Deserilize<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// The returned response is not disposed here; the caller owns it.
        /// </summary>
        public Task<HttpResponseMessage> Post<T>(string url, T model, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            return Send(() => new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(XMLHelper.Serilize(model), Encoding.UTF8, XmlMediaType)
            }, proxy, tokenRefreshCallback);
        }

        /// <summary>
        /// Stores the header for all later requests on this instance; nothing is sent.
        /// </summary>
        public Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue)
        {
            _authHeader = authenticationHeaderValue;
            return Task.CompletedTask;
        }

        private async Task<HttpResponseMessage> Send(Func<HttpRequestMessage> createRequest, OBROVIKProxy proxy, Func<Task> tokenRefreshCallback)
        {
            var client = GetClient(proxy);
            var response = await client.SendAsync(WithAuthHeader(createRequest())).ConfigureAwait(false);

            // Only a 401 triggers the refresh, and only when a callback was given; any other
            // failure status is returned as it is.
            if (response.StatusCode == HttpStatusCode.Unauthorized && tokenRefreshCallback != null)
            {
                // The first response is disposed before the retry replaces it, so its connection
                // is released.
                response.Dispose();
                await tokenRefreshCallback().ConfigureAwait(false);
                // The request is built again, so a header that the callback set through
                // SetAuthHeader is used. A second 401 is returned without any further retry.
                response = await client.SendAsync(WithAuthHeader(createRequest())).ConfigureAwait(false);
            }

            return response;
        }

        private HttpRequestMessage WithAuthHeader(HttpRequestMessage request)
        {
            // A null header leaves the request without an Authorization header.
            request.Headers.Authorization = _authHeader;
            return request;
        }

        /// <summary>
        /// One client is kept for the last proxy used; a proxy that is not equal to it replaces it.
        /// </summary>
        private HttpClient GetClient(OBROVIKProxy proxy)
        {
            if (proxy == null)
            {
                return _directClient;
            }

            lock (_proxyLocker)
            {
                // Equality is judged by OBROVIKProxy.Equals; alternating between two proxies
                // rebuilds the client on every switch.
                if (_proxyClient == null || !proxy.Equals(_proxy))
                {
                    _proxy = proxy;
                    _proxyClient = new HttpClient(new HttpClientHandler { Proxy = proxy, UseProxy = true });
                }

                return _proxyClient;
            }
        }
    }
}
