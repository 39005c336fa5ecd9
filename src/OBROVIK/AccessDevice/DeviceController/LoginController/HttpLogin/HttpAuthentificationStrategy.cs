/*
 * Logs in to a device's web interface by posting a login form and checking the reply. Authenticate
 * uses the isCcrx flag to choose one of two subclasses. Login builds the URL from that subclass's
 * BaseUrl and the adaptor's address and SSL flag, then posts the subclass's form fields with
 * default headers added. Success requires that the response ETag contains the subclass's
 * SuccessFile path. Any exception along the way, including a non-success status, is logged at
 * debug level and returned as false.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.DeviceController.LoginController.HttpLogin
{
    internal abstract class HttpAuthentificationStrategy
    {
        private static TimeSpan loginTimeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Resolved from the IoC container only on first access, which happens only inside Login's
        /// catch block.
        /// </summary>
        private readonly Lazy<ILogger<HttpAuthentificationStrategy> > _logger = IoC.Instance().GetLazy<ILogger<HttpAuthentificationStrategy>>();
        protected abstract string SuccessFile { get; }
        protected abstract string BaseUrl { get; }

        protected abstract Dictionary<string, string> BuildRequestParameters(AdaptorParams adaptorParams);

        /// <summary>
        /// A new strategy instance is created on each call, so no state carries over from one login
        /// to the next.
        /// </summary>
        public static bool Authenticate(bool isCcrx, AdaptorParams adaptorParams)
        {
            HttpAuthentificationStrategy strategy;
            if (isCcrx)
            {
                strategy = new HttpCcrxAuthenticationStrategy();
            }
            else
            {
                strategy = new HttpCcAuthenticationStrategy();
            }
            return strategy.Login(adaptorParams);
        }

        /// <summary>
        /// Blocks on .Result until the response arrives. Each call builds its own handler with a
        /// fresh CookieContainer, so cookies from earlier logins are never sent.
        /// </summary>
        private bool Login(AdaptorParams adaptorParams)
        {
            Uri url = GetLoginUrl(adaptorParams);

            try
            {
                var handler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = (serrequest, cert, chain, errors) => { return true; },
                    CookieContainer = new CookieContainer()
                };
                var httpClient = new HttpClient(handler);
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new FormUrlEncodedContent(BuildRequestParameters(adaptorParams));
                request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain") { CharSet = "UTF-8" };
                AddDefaultHeaders(request);
                HttpResponseMessage response = httpClient.SendAsync(request).Result;
                // A non-2xx status throws here and ends in the catch, so the caller sees false
                // rather than an exception.
                response.EnsureSuccessStatusCode();

                // If the response has no ETag header, ETag is null and the resulting exception is
                // caught, so the result is false.
                if (!response.Headers.ETag.Tag.Contains(SuccessFile))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Value.LogDebug("LoginByCommandCenterPasswordHttpWc3Test(): url = {0}, ex={1}", url, ex);
                return false;
            }
        }

        /// <summary>
        /// The port follows the SSL flag, not any port in the address: https always gets :443 and
        /// http always gets :80.
        /// </summary>
        private Uri GetLoginUrl(AdaptorParams adaptorParams)
        {
            var baseUrl = BaseUrl;
            var protocol = adaptorParams.AdaptorSoapParams.IsUseSSL ? "https://" : "http://";
            var port = adaptorParams.AdaptorSoapParams.IsUseSSL ? ":443" : ":80";
            if (IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out var ipAddress) && ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                var address = $"[{adaptorParams.AdaptorSoapParams.Address.Replace("%" + ipAddress.ScopeId, "")}]";
                return new Uri($"{protocol}{address}{port}{baseUrl}");
            }

            return new Uri($"{protocol}{adaptorParams.AdaptorSoapParams.Address}{port}{baseUrl}");
        }

        /// <summary>
        /// Host, Referer and Origin all come from the request URI. Origin holds the full absolute
        /// URI, including the BaseUrl path. The extra header HTTPS: 1 is added only for the https
        /// scheme.
        /// </summary>
        private void AddDefaultHeaders(HttpRequestMessage request)
        {
            var url = request.RequestUri;
            request.Headers.Host = url.Host;
            request.Headers.Referrer = url;
            request.Headers.Add("Origin", url.AbsoluteUri);
            if (url.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
            {
                request.Headers.Add("HTTPS", "1");
            }
        }
    }
}
