/*
 * Sends XML requests to a remote server and reads its XML replies into typed response objects.
 * Each public call builds a URI from the base route and turns the request into a serialized XML
 * body, or an empty one. It then adds the API-level, accept and optional auth headers to that
 * message and sends it through the shared client. Any status other than 200 OK throws
 * RemoteServerException; otherwise the body is deserialized into T. The agent and device posts
 * first obtain a token through the token route and keep it on the instance for later calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication;
using OBROVIK.Utility.RemoteMaintenance.Exceptions;

namespace OBROVIK.Utility.RemoteMaintenance.Clients
{
    /// <summary>
    /// All instances share one static handler and client, so proxy settings
    /// set by one instance apply to every instance.
    /// </summary>
    internal class HttpRemoteServerClient
    {
        /// <summary>
        /// The handler is kept beside the client so later proxy settings on it reach the one client
        /// every instance uses; HttpClientHandler throws if its properties change after a request
        /// has been sent, so proxy clients must be built before the first call.
        /// </summary>
        static HttpRemoteServerClient()
        {
            _handler = new HttpClientHandler();
            _client = new HttpClient(_handler);
        }

        public HttpRemoteServerClient(string baseRoute, ApiLevel level)
        {
            _baseRoute = baseRoute;
            // The level is mapped and stored as text once, e.g. ApiLevel.Three becomes "2", and
            // every request reuses that string.
            _apiLevel = GetApiLevel(level).ToString();
            // UseProxy is only written when it is false, so creating more default clients after
            // requests have started leaves the handler untouched.
            if (!_handler.UseProxy)
                _handler.UseProxy = true;
        }

        public HttpRemoteServerClient(string baseRoute, IWebProxy proxy, ApiLevel level) : this(baseRoute, level)
        {
            _baseRoute = baseRoute;
            _apiLevel = GetApiLevel(level).ToString();
            // Runs after the chained constructor; the proxy replaces the shared one for every
            // instance, including those created earlier.
            _handler.UseProxy = true;
            _handler.Proxy = proxy;
        }

        /// <summary>
        /// A client that authenticates its calls with the token that the token request obtains on the first call.
        /// </summary>
        public HttpRemoteServerClient(string baseRoute, ApiLevel level, GetTokenRequest tokenRequest) : this(baseRoute, level)
        {
            _tokenRequest = tokenRequest;
        }

        public Task<PostAgentsResponse> PostAgentAsync(PostAgentRequest request)
        {
            return PostWithTokenAsync<PostAgentsResponse>(AgentsRoute, request);
        }

        public Task<PostAgentsResponse> PostAgentAsync(PostAgentMode mode, PostAgentRequest request)
        {
            // The mode goes into the query as the lowercase enum member name, so a member named
            // Full would give api/agents?mode=full.
            return PostWithTokenAsync<PostAgentsResponse>($"{AgentsRoute}?mode={mode.ToString().ToLowerInvariant()}", request);
        }

        public Task<PostDevicesResponse> PostDevicesAsync(PostDeviceMode mode, PostDevicesRequest request)
        {
            return PostWithTokenAsync<PostDevicesResponse>($"{DevicesRoute}?mode={mode.ToString().ToLowerInvariant()}", request);
        }

        private async Task<T> PostWithTokenAsync<T>(string route, GenericRequestType request) where T : GenericResponseType
        {
            // The token is fetched on the first call and then reused; if the token call throws,
            // _token stays null and the next call tries again.
            if (_token == null)
            {
                var response = await PostAsync<GetTokenResponse>(TokenRoute, _tokenRequest).ConfigureAwait(false);
                // The client id comes from the token request, not from the reply.
                _token = new Token { AccessToken = response.accesstoken, ClientId = _tokenRequest.clientid, RefreshToken = response.refreshtoken };
            }
            return await PostAsync<T>(route, request, _token).ConfigureAwait(false);
        }

        public Task<T> GetAsync<T>(string route, Token token = null) where T: GenericResponseType
        {
            return SendAsync<T>(HttpMethod.Get, route, token);
        }

        public Task<T> GetAsync<T>(string route, GenericRequestType request, Token token = null) where T : GenericResponseType
        {
            return SendAsync<T>(HttpMethod.Get, route, request, token);
        }

        /// <summary>
        /// Overloads without a request send an empty body rather than none.
        /// </summary>
        public Task<T> PostAsync<T>(string route, Token token = null) where T : GenericResponseType
        {
            return SendAsync<T>(HttpMethod.Post, route, token);
        }

        public Task<T> PostAsync<T>(string route, GenericRequestType request, Token token = null) where T : GenericResponseType
        {
            return SendAsync<T>(HttpMethod.Post, route, request, token);
        }

        public async Task<T> SendAsync<T>(HttpMethod method, string route, Token token = null) where T : GenericResponseType
        {
            var uri = new Uri(string.Format("{0}/{1}", _baseRoute, route));

            var message = BuildRequest(method, uri);
            PrepareClient(message, token);

            var response = await _client.SendAsync(message).ConfigureAwait(false);
            // Only 200 counts as success; other 2xx codes such as 201 or 204 also throw.
            if (response.StatusCode != HttpStatusCode.OK)
                throw new RemoteServerException(response.StatusCode);

            return await Deserialize<T>(response).ConfigureAwait(false);
        }

        public async Task<T> SendAsync<T>(HttpMethod method, string route, GenericRequestType request, Token token = null) where T : GenericResponseType
        {
            var uri = new Uri(string.Format("{0}/{1}", _baseRoute, route));

            // BuildRequest's T is inferred as GenericRequestType, the static type of request, and
            // that is the type handed to the XmlSerializer.
            var message = BuildRequest(method, uri, request);
            PrepareClient(message, token);

            var response = await _client.SendAsync(message).ConfigureAwait(false);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new RemoteServerException(response.StatusCode);

            return await Deserialize<T>(response).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the headers on the request itself, not on the shared client, so concurrent calls
        /// on any instance keep their own token and API level.
        /// </summary>
        private void PrepareClient(HttpRequestMessage message, Token token)
        {
            message.Headers.Add("X-Api-Level", _apiLevel);

            if (token != null)
            {
                // Both auth headers get one identical value; calls without a token send neither.
                var authHeader = $"TmmsAuth access-token=\"{token.AccessToken}\",client-id=\"{token.ClientId}\"";
                message.Headers.Add("X-Authorization", authHeader);
                message.Headers.Add("Authorization", authHeader);
            }

            const string accept = "text/xml";
            // Accept is set per message so the server is asked for XML, which Deserialize expects.
            message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
        }

        private HttpRequestMessage BuildRequest<T>(HttpMethod method, Uri uri, T request) where T : GenericRequestType
        {
            return new HttpRequestMessage(method, uri)
            {
                Content = new StreamContent(GetStream(Serialize(request)))
            };
        }

        private HttpRequestMessage BuildRequest(HttpMethod method, Uri uri)
        {
            // The empty body is labelled text/html in UTF-8, so calls without a request still
            // carry a content header.
            return new HttpRequestMessage(method, uri)
            {
                Content = new StringContent(string.Empty, Encoding.UTF8, "text/html")
            };
        }

        private XDocument Serialize<T>(T request) where T: GenericRequestType
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, request);
            }

            // Drops every namespace-qualified attribute on the root, which covers the xmlns:xsi
            // and xmlns:xsd declarations and any xsi:type the serializer writes; child elements
            // keep theirs.
            document.Root.Attributes().Where(a => a.Name.Namespace != XNamespace.None).Remove();

            return document;
        }

        private async Task<T> Deserialize<T>(HttpResponseMessage response) where T : GenericResponseType
        {
            var responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            return Deserialize<T>(responseStream);
        }

        private T Deserialize<T>(Stream stream) where T : GenericResponseType
        {
            var document = XDocument.Load(stream);
            // The root is renamed to T's class name with no namespace, so whatever root the server
            // returns, e.g. "response", is read as PostAgentsResponse when T is that type.
            document.Root.Name = typeof(T).Name;
            var deserializer = new XmlSerializer(typeof(T));
            return (T) deserializer.Deserialize(document.CreateReader());
        }

        private Stream GetStream(XDocument document)
        {
            // new UTF8Encoding() writes no byte order mark, so the body starts with the XML
            // declaration.
            var settings = new XmlWriterSettings {Encoding = new UTF8Encoding()};
            var ms = new MemoryStream();
            using (var tw = XmlWriter.Create(ms, settings))
            {
                document.WriteTo(tw);
            }
            // Rewinds after writing; without it StreamContent would start at the end and send an
            // empty body.
            ms.Position = 0;

            return ms;
        }

        /// <summary>
        /// Maps the enum to the header value: Two sends "1", Three sends "2", Media "3"; any other
        /// value throws when the client is constructed.
        /// </summary>
        private int GetApiLevel(ApiLevel level)
        {
            switch (level)
            {
                case ApiLevel.Two: return 1;
                case ApiLevel.Three: return 2;
                case ApiLevel.Media: return 3;
                default: throw new ArgumentOutOfRangeException(nameof(level));
            }
        }

        /// <summary>
        /// These routes are relative to the base route and are joined to it in SendAsync.
        /// </summary>
        private const string TokenRoute = "api/auth/token";
        private const string AgentsRoute = "api/agents";
        private const string DevicesRoute = "api/devices";

        private readonly GetTokenRequest _tokenRequest;
        /// <summary>
        /// Null until the first token call succeeds, then reused for this instance's lifetime.
        /// </summary>
        private Token _token;
        private readonly string _apiLevel;
        private readonly string _baseRoute;

        private static readonly HttpClientHandler _handler;
        private static readonly HttpClient _client;
    }
}
