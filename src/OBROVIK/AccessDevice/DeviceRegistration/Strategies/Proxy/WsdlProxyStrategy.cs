/*
 * Reads a device's HTTP proxy setting through the SOAP device setting service, compares it with
 * the requested RegistrationProxy, and writes it back only when they differ. The constructor first
 * asks the device whether it supports HTTP proxy settings and throws NotSupported if not, so an
 * unsupported device fails before SetProxy is ever called. SetProxy then switches the proxy off
 * when no proxy is requested, or sets manual mode with the requested host, port and optional HTTP
 * account. Any non-zero device result, or a missing setting, ends in a
 * DeviceRegistrationException.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Proxy
{
    internal class WsdlProxyStrategy : ProxyStrategy
    {
        private readonly Lazy<ILogger<WsdlProxyStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlProxyStrategy>>();

        private readonly DeviceSettingService _deviceSettingService;

        internal WsdlProxyStrategy(RegistrationDevice device, RegistrationProxy proxy, DeviceSettingService deviceSettingService)
            : base(device, proxy)
        {
            _deviceSettingService = deviceSettingService;
            // Runs during construction, so an instance only exists for a device that reported a
            // zero capability result.
            CheckProxyCapability();
        }

        public override void SetProxy()
        {
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id} entered");
            var deviceProxy = GetProxy();
            if (deviceProxy == null)
            {
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id} deviceProxy = null");
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_UnknownError);
            }
            // Skips the device write when the current entry already matches; for example, a device
            // already OFF and a null Proxy return here without a call.
            if (Equals(deviceProxy, Proxy))
            {
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id} deviceProxy = Proxy");
                return;
            }
            if (Proxy == null)
            {
                _logger.Value.LogDebug($"GetProxy(): Device:{Device.Id}, Proxy = null, set PROXY_MODE_TYPE.OFF");
                deviceProxy.proxy_mode = PROXY_MODE_TYPE.OFF;
                SetProxy(deviceProxy);
                return;
            }
            // The account is touched only when both user name and password are given; otherwise
            // any existing device accounts are sent back unchanged.
            if (Proxy.UserName != null && Proxy.Password != null) SetProxyAccount(deviceProxy);
            deviceProxy.proxy_mode = PROXY_MODE_TYPE.MANUAL;
            // HTTP and SSL use the same host and port.
            deviceProxy.proxy_server_name_ssl = deviceProxy.proxy_server_name_http = Proxy.Host;
            deviceProxy.proxy_port_number_ssl = deviceProxy.proxy_port_number_http = Proxy.Port;
            // These *Specified flags tell the XML serializer to emit the matching values; without
            // them the mode and ports would not be sent. proxy_auto_detect_setting keeps whatever
            // value the device returned.
            deviceProxy.proxy_port_number_sslSpecified =
            deviceProxy.proxy_port_number_httpSpecified =
            deviceProxy.proxy_modeSpecified =
            deviceProxy.proxy_auto_detect_settingSpecified = true;
            SetProxy(deviceProxy);
        }

        /// <summary>
        /// Compares only the HTTP-side fields and the HTTP account. A null request matches only OFF
        /// mode. When the device has no HTTP account, any requested credential is a mismatch.
        /// Example: device in a non-OFF mode, host "h", port 8080, no account, request "h"/8080
        /// with no credentials gives true.
        /// </summary>
        private static bool Equals(HTTP_PROXY_ENTRY deviceProxy, RegistrationProxy setProxy)
        {
            if (setProxy == null) return deviceProxy.proxy_mode == PROXY_MODE_TYPE.OFF;
            var account = deviceProxy.proxy_account.FirstOrDefault(acc => acc.service_type == SERVICE_TYPE.HTTP);
            if (account == null)
            {
                if (setProxy.UserName != null || setProxy.Password != null) return false;
            }

            return deviceProxy.proxy_mode != PROXY_MODE_TYPE.OFF &&
                  setProxy.Host == deviceProxy.proxy_server_name_http &&
                  setProxy.Port == deviceProxy.proxy_port_number_http &&
                  setProxy.UserName == account?.user_name &&
                  setProxy.Password == account?.password;
        }

        /// <summary>
        /// Wraps the entry in an HTTP_PROXY network setting request. Only a result of 0 counts as
        /// success; a null response also throws.
        /// </summary>
        private void SetProxy(HTTP_PROXY_ENTRY proxy)
        {
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, proxy: {proxy?.proxy_mode}");
            var response = _deviceSettingService.set_network_setting(new set_network_settingRequest
            {
                type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY,
                information = new NETWORK_SETTING_ENTRY
                {
                    http_proxy = proxy
                }
            });
            _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, result: {response?.result}");
            if (response?.result != 0) throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_UnknownError);
        }

        /// <summary>
        /// Updates the existing HTTP account in place when there is one. Otherwise it copies the
        /// array to a list, appends a new HTTP account and replaces the array, because an array
        /// cannot grow.
        /// </summary>
        private void SetProxyAccount(HTTP_PROXY_ENTRY proxy)
        {
            _logger.Value.LogDebug($"SetProxyAccount(): Device:{Device.Id}");
            var rmAccount = proxy.proxy_account.FirstOrDefault(a => a.service_type == SERVICE_TYPE.HTTP);
            if (rmAccount != null)
            {
                rmAccount.user_name = Proxy.UserName;
                rmAccount.password = Proxy.Password;
                rmAccount.service_typeSpecified = true;
                _logger.Value.LogDebug($"SetProxyAccount(): Device:{Device.Id}, RM account={rmAccount.user_name}");
                return;
            }
            _logger.Value.LogDebug($"SetProxyAccount(): Device:{Device.Id}, Add RM account");
            var accounts = proxy.proxy_account.ToList();
            accounts.Add(new PROXY_ACCOUNT_ENTRY
            {
                service_type = SERVICE_TYPE.HTTP,
                user_name = Proxy.UserName,
                password = Proxy.Password,
                service_typeSpecified = true
            });
            proxy.proxy_account = accounts.ToArray();
        }

        /// <summary>
        /// Returns null when the response or its information is missing; SetProxy turns that into
        /// UnknownError.
        /// </summary>
        private HTTP_PROXY_ENTRY GetProxy()
        {
            return _deviceSettingService.get_network_setting(new get_network_settingRequest { type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY })?.information?.http_proxy;
        }

        /// <summary>
        /// A null response or any non-zero result is treated as the device not supporting proxy
        /// settings.
        /// </summary>
        private void CheckProxyCapability()
        {
            var response = _deviceSettingService.get_network_setting_capability(new get_network_setting_capabilityRequest { type = NETWORK_SETTING_ENTRY_TYPE.HTTP_PROXY });
            _logger.Value.LogDebug($"CheckProxyCapability(): Device:{Device.Id}, capability.result={response?.result}");
            if (response?.result != 0) throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_ProxySettings_NotSupported);
        }
    }
}
