using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.AccessDevice.DeviceRegistration.Strategies;

namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Device Registration Controller interface
    /// </summary>
    public interface IDeviceRegistrationController
    {
        /// <summary>
        /// Registers the device to cloud services with options.
        /// </summary>
        /// <exception cref="DeviceRegistrationException">Error occured while trying to register device.</exception>
        void Register(RegistrationOptions options);

        /// <summary>
        /// Unregisters the device from cloud services with options.
        /// </summary>
        /// <exception cref="DeviceRegistrationException">Error occured while trying to unregister device.</exception>
        void Unregister(RegistrationOptions options);

        /// <summary>
        /// Gets the current device registration status.
        /// </summary>
        RegistrationStatus Status { get; }
    }
}
