/*
 * Sets an HTTP proxy on an access device by posting form data to its web admin interface. SetProxy
 * builds the device's base address from the ssl flag and walks the form layouts that
 * GetPossibleRequests yields. For each layout, BuildRequestParameters fills that layout's argument
 * names from the Proxy held by the base class, and AddAdditionalParameters then merges in the
 * layout's extra fields. A null Proxy produces a body that switches the proxy off rather than
 * setting one.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Proxy
{
    internal class HttpProxyStrategy : ProxyStrategy
    {
        /// <summary>
        /// Resolved from the IoC container on first use of Value, not when the strategy is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILogger<HttpProxyStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpProxyStrategy>>();

        /// <summary>
        /// Set once in the constructor and passed to DeviceStrategy.GetUrl to choose how the base
        /// address is built.
        /// </summary>
        private readonly bool _ssl;

        public HttpProxyStrategy(RegistrationDevice device, RegistrationProxy proxy, bool ssl)
            : base(device, proxy)
        {
            _ssl = ssl;
        }

        public override void SetProxy()
        {
            // Computed once and shared by every candidate form, so only Route differs between the
            // attempts.
            var url = DeviceStrategy.GetUrl(Device, _ssl);
            // Each known admin form layout is tried in order and the first one that reports
            // success ends the loop; if none succeeds, an unknown proxy error is thrown.
            foreach (var request in GetPossibleRequests())
            {
                // Route already starts with a slash, so it is appended directly, for example
                // giving url + "/basic/set.cgi".
                var requestUrl = $"{url}{request.Route}";
                // The response can come back null, which is why this line and the check below read
                // its headers through null-conditional access.
                var postOk = CommandCenterHttpClient.TryOkPost(requestUrl, BuildRequestParameters(request), out var response);
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, url={requestUrl}, postOk={postOk}, response.Headers.ETag.Tag={response?.Headers?.ETag?.Tag}");
                // Success is recognised only when the response ETag names the form's success page;
                // a missing ETag falls through to the next form.
                if (postOk && response?.Headers?.ETag?.Tag?.Contains(request.SuccessFile) == true)
                {
                    _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, url={requestUrl}, return success");
                    return;
                }
            }
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, return Http_ProxySettings_UnknownError");
            // Also reached when every post failed outright, so this error does not separate
            // transport failures from rejected settings.
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_ProxySettings_UnknownError);
        }

        private Dictionary<string, string> BuildRequestParameters(SetProxyRequest request)
        {
            // With Proxy null the body carries use-proxy "0" and an empty host and port; otherwise
            // it carries "1", Proxy.Host and the port as text, such as "8080". The ProxyServerPro
            // argument is "1" in both cases. For the first layout these values go under arg22,
            // arg16, arg17 and arg18.
            var parameters = new Dictionary<string, string>
            {
                { "func", request.FunctionName },
                { "okhtmfile", request.SuccessFile },
                { "failhtmfile", request.FailedFile },
                { request.UseProxyArgumentName, Proxy == null ? "0" : "1" },
                { request.HostArgumentName, Proxy == null ? string.Empty : Proxy.Host },
                { request.PortArgumentName, Proxy == null ? string.Empty : Proxy.Port.ToString() },
                { request.ProxyServerProArgumentName, "1" },
            };
            // Extra fields are added after the standard ones, so a key that repeats a standard one
            // fails here instead of overwriting it.
            AddAdditionalParameters(parameters, request.AdditionalParams);
            return parameters;
        }

        private void AddAdditionalParameters(Dictionary<string, string> parameters, Dictionary<string, string> additionalParameters)
        {
            // Dictionary.Add throws if an extra parameter repeats a key already set above.
            foreach (var additionalParameter in additionalParameters) parameters.Add(additionalParameter.Key, additionalParameter.Value);
        }

        /// <summary>
        /// Two web admin form layouts, each with its own route, result pages and argument names;
        /// the extra parameters are sent only to the second one.
        /// </summary>
        private IEnumerable<SetProxyRequest> GetPossibleRequests()
        {
            yield return new SetProxyRequest
            {
                Route = @"/basic/set.cgi",
                SuccessFile = @"/basic/BasicApply.htm",
                FailedFile = @"/basic/BasicError.htm",
                FunctionName = "setGeneralNetwork",
                UseProxyArgumentName = "arg22",
                HostArgumentName = "arg16",
                PortArgumentName = "arg17",
                ProxyServerProArgumentName = "arg18",
            };
            // Tried only if the first layout did not report success, and it uses longer,
            // descriptive argument names.
            yield return new SetProxyRequest
            {
                Route = @"/nwkset/genset/set.cgi",
                SuccessFile = @"/nwkset/genset/MngSet_Rslt.htm",
                FailedFile = @"/nwkset/genset/MngSet_Err.htm",
                FunctionName = "setGeneralNetworkSettings",
                UseProxyArgumentName = "arg02_Proxy",
                HostArgumentName = "arg04_ProxyServerHttp",
                PortArgumentName = "arg05_ProxyHttpPortNum",
                ProxyServerProArgumentName = "arg03_ProxyServerPro",
                AdditionalParams = new Dictionary<string, string>{
                    {"arg01_lanIntrfce", "0"},
                    {"currenthtmfile", "/nwkset/genset/NwkSet_GenSet_GenSet.htm"},
                    {"submit001", "Submit"}
                }
            };
        }

        /// <summary>
        /// Describes one admin form: where to post, which result pages it names, and what its
        /// fields are called.
        /// </summary>
        protected class SetProxyRequest
        {
            public SetProxyRequest()
            {
                // Set here so requests without extra parameters still enumerate an empty
                // dictionary instead of null.
                AdditionalParams = new Dictionary<string, string>();
            }

            public string Route { get; set; }

            /// <summary>
            /// Sent to the device as okhtmfile and also searched for in the response ETag to detect
            /// success.
            /// </summary>
            public string SuccessFile { get; set; }

            /// <summary>
            /// Only sent as failhtmfile; the response is never checked against it.
            /// </summary>
            public string FailedFile { get; set; }

            public string FunctionName { get; set; }

            public string UseProxyArgumentName { get; set; }

            public string HostArgumentName { get; set; }

            public string PortArgumentName { get; set; }

            public string ProxyServerProArgumentName { get; set; }

            public Dictionary<string, string> AdditionalParams { get; set; }
        }
    }
}
