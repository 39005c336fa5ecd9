/*
 * Abstract base for device registration controllers: it checks at construction that the device is
 * reachable and offers a static factory that picks the concrete controller. GetController tries
 * the WSDL controller first and falls back to the HTTP controller when that constructor throws a
 * DeviceRegistrationException, unless the error is an expired password. Subclasses use the shared
 * Device field and set Status.
 */
using System;
using System.Security;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.AccessDevice.DeviceRegistration.Registration;
using OBROVIK.AccessDevice.DeviceRegistration.Strategies;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Base controller of device registration.
    /// </summary>
    public abstract class DeviceRegistrationController
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        static private ILogger<DeviceRegistrationController> _logger
        {
            get
            {
                // The logger is fetched from the container on every access, so the container must
                // be set up before any controller is created or logging call is made.
                return IoC.Instance().GetRequiredService<ILogger<DeviceRegistrationController>>();
            }
        }

        /// <summary>
        /// The current registered device.
        /// </summary>
        protected readonly RegistrationDevice Device;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceRegistrationController"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <exception cref="OBROVIK.AccessDevice.DeviceRegistration.Exceptions.DeviceRegistrationException">device - Device not found.</exception>
        /// <exception cref="ArgumentNullException">device</exception>
        protected DeviceRegistrationController(RegistrationDevice device)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            _logger.LogInformation($"Creating registration controller for device: {device.Id}");

            this.Device = device;

            // This runs after Device is assigned because the check reads the field; an unreachable
            // device makes construction fail with ConnectionFailed.
            if (!DeviceStrategy.IsConnected(Device))
                throw new DeviceRegistrationException(DeviceRegistrationError.ConnectionFailed);
        }

        /// <summary>
        /// Gets the current device registration status.
        /// </summary>
        public RegistrationStatus Status { get; protected set; }
        
        public static IDeviceRegistrationController GetController(RegistrationDevice device)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            // Only DeviceRegistrationException is caught here; any other exception from the WSDL
            // constructor reaches the caller.
            try
            {
                return new WsdlRegistrationController(device);
            }
            catch (DeviceRegistrationException e)
            {
                switch (e.Error)
                {
                    case DeviceRegistrationError.Wsdl_Authorization_PasswordExpired:
                        // A bare throw keeps the original stack trace, and no HTTP controller is
                        // created for this error.
                        throw;
                    // Every other error code, including ConnectionFailed from the base
                    // constructor, leads to the HTTP controller.
                    default:
                        _logger.LogWarning("GetController(): Using HTTP instead of WSDL controller.");
                        return new HttpRegistrationController(device);
                }
            }
        }
    }
}
