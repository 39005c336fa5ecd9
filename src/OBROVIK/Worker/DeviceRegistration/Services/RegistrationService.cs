/*
 * Picks a device-specific controller and drives registration or unregistration through it.
 * Unregistration is followed by a best-effort request asking the remote server to drop the device.
 * The logger comes lazily from the IoC container rather than through the constructor.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceRegistration.Services.Abstract;
using System;

namespace OBROVIK.Worker.DeviceRegistration.Services
{
    internal class RegistrationService : IRegistrationService
    {
        /// <summary>
        /// The logger itself is created on first access through _logger, not when the service is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILogger<RegistrationService>> _lazyLogger = IoC.Instance().GetLazy<ILogger<RegistrationService>>();
        private ILogger<RegistrationService> _logger => _lazyLogger.Value;

        public void Register(RegistrationDevice device, RegistrationOptions options)
        {
            _logger.LogDebug($"Register(): {device.Id}");
            // The controller is chosen per call from the device. Any exception from GetController
            // or the controller propagates to the caller unchanged.
            var controller = DeviceRegistrationController.GetController(device);
            _logger.LogDebug($"Register(): {device.Id}, controller={controller.GetType().Name}");
            controller.Register(options);
        }

        public void Unregister(RegistrationDevice device, RegistrationOptions options)
        {
            _logger.LogDebug($"Unregister(): {device.Id}");
            var controller = DeviceRegistrationController.GetController(device);
            _logger.LogDebug($"Unregister(): {device.Id}, controller={controller.GetType().Name}");
            controller.Unregister(options);

            // Reached only when the local controller unregister returned without throwing.
            UnregisterDeviceRemotely(device.Id, options);
        }

        /// <summary>
        /// Blocks on the async call with Wait. Any exception, including the AggregateException that
        /// Wait wraps failures in, is logged as a warning and swallowed, so Unregister still
        /// succeeds.
        /// </summary>
        private void UnregisterDeviceRemotely(string deviceId, RegistrationOptions options)
        {
            try
            {
                var vrmRestClient = new RemoteServerManager(options);
                vrmRestClient.UnregisterAsync(new string[] { deviceId })
                    .Wait();
            }
            catch (Exception ex)
            {
                _logger.LogWarning($"UnregisterDeviceRemotely(): Operation failed due to exception: {ex}");
            }
        }
    }
}
