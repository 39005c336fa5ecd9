using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Registration
{
    /// <summary>
    /// Registers or unregisters the device through the command center maintenance form. Success is
    /// recognised by the response ETag naming the form's success page; a form that no route accepts
    /// gives Http_Registration_NotSupported, the failure page Http_Registration_UnknownError.
    /// The server, access code and credential field names (arg03-arg06) are our own: no file shows them.
    /// </summary>
    internal class HttpRegistrationStrategy : RegistrationStrategy
    {
        private readonly Lazy<ILogger<HttpRegistrationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpRegistrationStrategy>>();

        private readonly bool _ssl;
        private readonly bool _isCcrxNew;
        private readonly string _route;
        private readonly string _successFile;
        private readonly string _failedFile;

        /// <summary>
        /// Command center RX uses the /mngset/tmms/ form, the command center the /adv/ form; the
        /// new command center RX names its arguments, e.g. "arg03_ServerUrl" instead of "arg03".
        /// </summary>
        public static RegistrationStrategy Create(RegistrationOptions options, RegistrationDevice device, bool ssl, bool isCcrx, bool isCcrxNew)
        {
            return isCcrx
                ? new HttpRegistrationStrategy(options, device, ssl, isCcrxNew, "/mngset/tmms/set.cgi", "/mngset/tmms/MngSet_Rslt.htm", "/mngset/tmms/MngSet_Err.htm")
                : new HttpRegistrationStrategy(options, device, ssl, false, "/adv/set.cgi", "/adv/AdvApply.htm", "/adv/AdvError.htm");
        }

        private HttpRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, bool ssl, bool isCcrxNew, string route, string successFile, string failedFile)
            : base(options, device)
        {
            _ssl = ssl;
            _isCcrxNew = isCcrxNew;
            _route = route;
            _successFile = successFile;
            _failedFile = failedFile;
        }

        public override void Register()
        {
            var parameters = BuildRequestParameters("1");
            parameters.Add(Argument("arg03", "ServerUrl"), Options.ServerUrl ?? string.Empty);
            parameters.Add(Argument("arg04", "AccessCode"), Options.AccessCode ?? string.Empty);
            parameters.Add(Argument("arg05", "UserName"), Options.Credentials?.UserName ?? string.Empty);
            parameters.Add(Argument("arg06", "Password"), Options.Credentials?.Password ?? string.Empty);
            Post(parameters);
        }

        public override void Unregister()
        {
            Post(BuildRequestParameters("0"));
        }

        private Dictionary<string, string> BuildRequestParameters(string mode)
        {
            return new Dictionary<string, string>
            {
                { "okhtmfile", _successFile },
                { "failhtmfil", _failedFile },
                { "func", "setTMMSSetMode" },
                { "arg02", mode },
                { "submit001", "Submit" },
            };
        }

        private string Argument(string number, string name)
        {
            return _isCcrxNew ? $"{number}_{name}" : number;
        }

        private void Post(Dictionary<string, string> parameters)
        {
            var url = $"{DeviceStrategy.GetUrl(Device, _ssl)}{_route}";
            var postOk = CommandCenterHttpClient.TryOkPost(url, parameters, out var response);
            var tag = response?.Headers?.ETag?.Tag;
            _logger.Value.LogDebug($"Post(): Device:{Device.Id}, url={url}, postOk={postOk}, response.Headers.ETag.Tag={tag}");
            if (!postOk)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Registration_NotSupported);
            }

            if (tag == null || !tag.Contains(_successFile))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Registration_UnknownError);
            }
        }
    }
}
