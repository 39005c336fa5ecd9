namespace CALBETIA.Service.Main.Services
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using CALBETIA.Service.Main.Assets;
    using CALBETIA.Service.Main.Models;
    using CALBETIA.Service.Main.Models.Integration;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;

    /// <summary>
    /// Sends the requests to the Amazon DRS app (the address in the local app settings) and keeps the
    /// access token that the app's log-in answers with in its access_token cookie; every later request
    /// carries it.
    /// </summary>
    internal static class DrsPostHelper
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { UseCookies = false });

        private static string _accessToken;

        /// <summary>
        /// When no access token is held, logs the tool in with a token signed by its private key
        /// (TokenManager). Throws when the app refuses it.
        /// </summary>
        public static void CheckAccessToken(ILogger logger)
        {
            if (!string.IsNullOrEmpty(_accessToken))
            {
                return;
            }

            var loginToken = TokenManager.Generate(logger);
            using (var response = SendAsync(HttpMethod.Post, AmazonDrsUrl.Login, loginToken).Result)
            {
                response.EnsureSuccessStatusCode();
                if (!KeepAccessToken(response))
                {
                    throw new InvalidOperationException("The DRS app gave no access token.");
                }
            }

            logger.LogDebug($"{nameof(CheckAccessToken)}() got an access token from the DRS app.");
        }

        /// <summary>
        /// Takes the access token from the Set-Cookie header of a log-in answer; false when there is none.
        /// </summary>
        public static bool KeepAccessToken(HttpResponseMessage response)
        {
            if (!response.Headers.TryGetValues(AuthenticationSettings.SetCookie, out var cookies))
            {
                return false;
            }

            var prefix = AuthenticationSettings.CookieName + "=";
            var cookie = cookies.FirstOrDefault(c => c.StartsWith(prefix, StringComparison.Ordinal));
            if (cookie == null)
            {
                return false;
            }

            _accessToken = cookie.Substring(prefix.Length).Split(';')[0];
            return true;
        }

        public static void ForgetAccessToken()
        {
            _accessToken = null;
        }

        /// <summary>
        /// Sends the model as JSON (no body when it is null) to the route of the DRS app; a route with a
        /// {placeholder} gets resourceId in its place.
        /// </summary>
        public static Task<HttpResponseMessage> SendAsync(HttpMethod method, string route, object model = null, string resourceId = null)
        {
            var baseAddress = DrsHelper.GetAppSettings()?.AmazonDrsAppUrl;
            if (string.IsNullOrEmpty(baseAddress))
            {
                throw new InvalidOperationException("The DRS app address (amazonDrsAppUrl) is not set.");
            }

            var request = new HttpRequestMessage(method, MainServiceRoutes.GetRoute(baseAddress, route, resourceId));
            if (model != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
            }

            if (!string.IsNullOrEmpty(_accessToken))
            {
                request.Headers.Add("Cookie", $"{AuthenticationSettings.CookieName}={_accessToken}");
            }

            return Client.SendAsync(request);
        }

        /// <summary>
        /// Reads the JSON answer as T; throws HttpRequestException when the status is not a success.
        /// </summary>
        public static async Task<T> RequestAsync<T>(HttpMethod method, string route, object model = null, string resourceId = null)
        {
            using (var response = await SendAsync(method, route, model, resourceId))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"{method} {route} answered {(int)response.StatusCode} {response.StatusCode}.", null, response.StatusCode);
                }

                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
