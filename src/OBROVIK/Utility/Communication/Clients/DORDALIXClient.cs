using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Proxy;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition;
using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition;
using OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister;
using OBROVIK.Utility.Ioc;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// DORDALIX API Client
    /// </summary>
    public class DORDALIXClient : IKFSClient
    {
        /// <summary>
        /// Paths are appended to the base URL given to Create, so that URL should not end with a
        /// slash or the result has a double slash.
        /// </summary>
        private const string AUTH_URL = "/api/auth/token";
        private const string AGENT_URL = "/api/agents";
        private const string DEVICE_URL = "/api/devices";
        /// <summary>
        /// The "{deviceId}" placeholder is filled with a plain string Replace; the id is inserted
        /// as given, without URL escaping.
        /// </summary>
        private const string ALERT_URL = "/api/devices/{deviceId}/alerts";
        private const string CONSUMABLE_URL = "/api/devices/{deviceId}/consumable";
        private const string COUNTER_URL = "/api/devices/{deviceId}/counters";

        private ICrossServerHttpClient _client;
        private static object _locker = new object();

        /// <summary>
        /// DORDALIX Device Webservice URL
        /// </summary>        
        private string _DORDALIXDevcieRest;
        /// <summary>
        /// One shared instance per process; every Create call returns it, so all callers share one
        /// HTTP client and one auth header.
        /// </summary>
        private static DORDALIXClient _instance;

        /// <summary>
        /// Update access token callback for send error
        /// .TokenRefreshCallback method calls when error response return.
        /// </summary>
        public Action<string> UpdateAccessTokenCallback { get; set; }

        /// <summary>
        /// Private so that instances come only from Create.
        /// </summary>
        private DORDALIXClient(ICrossServerHttpClient client)
        {
            if (client == null)
                throw new ArgumentNullException(nameof(client));

            _client = client;
        }

        /// <summary>
        /// Returns the shared client and points it at the given URL. A later call with a different
        /// URL moves every existing holder of the instance to that URL too.
        /// </summary>
        public static DORDALIXClient Create(string url)
        {
            if (url is null)
                throw new ArgumentNullException(nameof(url));

            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each building a client.
            if (_instance == null)
            {
                lock (_locker)
                {
                    if (_instance == null)
                    {
                        _instance = new DORDALIXClient(new CrossServerHttpClient());
                    }
                }
            }

            // The URL is set outside the lock, so two concurrent calls with different URLs leave
            // whichever write lands last.
            if (url != null)
                _instance._DORDALIXDevcieRest = url;

            return _instance;
        }

        /// <summary>
        /// Post Agent Register 
        /// </summary>
        /// <param name="agent"></param>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public async Task<bool> PostAgent(OBROVIKAgentRegistrationRequest agent, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null)
        {
            if (agent is null)
                return false;

            // The lambda re-authenticates with the same request and proxy; the HTTP client decides
            // when to invoke it.
            var response = await _client.Post<OBROVIKAgentRegistrationRequest>(CreateUrl(AGENT_URL), agent, proxy, async () => { await TokenRefreshCallback(request, proxy); });
            //DORDALIX return code 200 when post agent
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets Agent Registration
        /// </summary>
        /// <param name="id">List Of Agent Id</param>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public async Task<GetOBROVIKAgentResponse> GetAgent(string id, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            return await _client.Get<GetOBROVIKAgentResponse>(CreateUrl(AGENT_URL, "/", id), proxy, async () => { await TokenRefreshCallback(request, proxy); });
        }

        /// <summary>
        /// Get Device Informations By Device Id
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public async Task<GetDeviceResponse> GetDevice(string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            return await _client.Get<GetDeviceResponse>(CreateUrl(DEVICE_URL, "/", deviceId), proxy, async () => { await TokenRefreshCallback(request, proxy); });
        }

        /// <summary>
        /// Post Device Register
        /// </summary>
        /// <param name="device"></param>
        /// <param name="request"></param>
        /// <param name="mode"></param>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public async Task<bool> PostDevice(DeviceRegistrationRequest device, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null)
        {
            if (device is null)
                return false;

            string url = CreateUrl(DEVICE_URL);

            // With no mode, the URL carries no query string at all.
            if (mode != null)
                url += "?mode=" + mode;

            var response = await _client.Post<DeviceRegistrationRequest>(url, device, proxy, async () => { await TokenRefreshCallback(request, proxy); });
            //DORDALIX return code 200 when post device
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Authenticate access token
        /// </summary>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns>Accesstoken response</returns>
        public async Task<AccessTokenResponse> Auth(AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (request is null)
                return null;

            // No refresh callback here, since a failing auth call would otherwise try to
            // authenticate again.
            var response = await _client.Post<AccessTokenRequest>(this.CreateUrl(AUTH_URL), request, proxy, null);

            // 401 and 403 are turned into exceptions whose message is a label key, e.g. error code
            // "X" gives "str_lbl-X"; other failures just return null.
            if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
            {
                var error = XMLHelper.Deserilize<ErrorResponse>(await response.Content.ReadAsStringAsync());
                throw new HttpRequestException("str_lbl-" + error.Code);
            }

            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                throw new HttpRequestException("str_lbl-notfound");
            }

            // Any other non-OK status returns null rather than throwing, so callers must check for
            // null.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }

            var responseString = await response.Content.ReadAsStringAsync();
            AccessTokenResponse model = XMLHelper.Deserilize<AccessTokenResponse>(responseString);

            // The header value has the form access-token="<token>", client-id="<id>" under the
            // "TmmsAuth" scheme. The values are concatenated without escaping, and string.Format
            // receives the finished string with no arguments.
            string param = string.Format("access-token=\"" + model.AccessToken + "\", client-id=\"" + request.ClientId + "\"");
            // The header is stored on the shared HTTP client, so every later request from any
            // caller sends this token.
            await _client.SetAuthHeader(new AuthenticationHeaderValue("TmmsAuth", param));
            return model;
        }

        /// <summary>
        /// Post Alerts
        /// </summary>
        /// <param name="alerts"></param>
        /// <param name="request"></param>
        /// <param name="deviceId"></param>
        /// <param name="proxy"></param>
        /// <returns>True if request succeeds</returns>
        public async Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (alerts is null)
                return false;

            string url = CreateUrl(ALERT_URL);
            url = url.Replace("{deviceId}", deviceId);
            var response = await _client.Post<PostAlertRequest>(url, alerts, proxy, async () => { await TokenRefreshCallback(request, proxy); });
            //DORDALIX return code 200 when post alert
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Post Consumable
        /// </summary>
        /// <param name="consumables"></param>
        /// <param name="deviceId"></param>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns>True if request succeeds</returns>
        public async Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (consumables is null)
                return false;

            string url = CreateUrl(CONSUMABLE_URL);
            url = url.Replace("{deviceId}", deviceId);
            var response = await _client.Post<PostConsumablesRequest>(url, consumables, proxy, async () => { await TokenRefreshCallback(request, proxy); });
            //DORDALIX return code 200 when post consumable
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Post Counter
        /// </summary>
        /// <param name="counters"></param>
        /// <param name="deviceId"></param>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns>True if request succeeds</returns>
        public async Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            if (counters is null)
                return false;

            string url = CreateUrl(COUNTER_URL);
            url = url.Replace("{deviceId}", deviceId);
            var response = await _client.Post<PostCountersRequest>(url, counters, proxy, async () => { await TokenRefreshCallback(request, proxy); });
            //DORDALIX return code 200 when post counter
            return (response.StatusCode == HttpStatusCode.OK);
        }

        /// <summary>
        /// Get Builded url from parts
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        private string CreateUrl(params string[] urls)
        {
            // With no parts, the result is just the base URL.
            string url = _DORDALIXDevcieRest;

            foreach (var item in urls)
                url += item;

            return url;
        }

        /// <summary>
        /// Refresh token callback, Avaliable for all requests using Authorization header
        /// </summary>
        /// <param name="request"></param>
        /// <param name="proxy"></param>
        /// <returns></returns>
        private async Task TokenRefreshCallback(AccessTokenRequest request, OBROVIKProxy proxy = null)
        {
            // Auth can throw on 401, 403 or 404; that exception propagates out of the callback
            // into the request that triggered it.
            var authResponse = await this.Auth(request, proxy);

            // Listeners are told only when a new token was actually obtained; a null auth result
            // is dropped silently.
            if (UpdateAccessTokenCallback != null && authResponse != null)
                UpdateAccessTokenCallback(authResponse.AccessToken);
        }
    }
}
