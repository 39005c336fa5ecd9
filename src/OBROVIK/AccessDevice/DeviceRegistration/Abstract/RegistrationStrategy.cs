using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;

namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Base class for registration strategy.
    /// </summary>
    internal abstract class RegistrationStrategy : IRegistrationStrategy
    {
        /// <summary>
        /// Options for controlling the operation.
        /// </summary>
        protected readonly RegistrationOptions Options;

        /// <summary>
        /// The current registered device.
        /// </summary>
        protected readonly RegistrationDevice Device;

        /// <summary>
        /// Base constructor of registration strategy.
        /// </summary>
        protected RegistrationStrategy(RegistrationOptions options, RegistrationDevice device)
        {
            // Options are captured once, so Register and Unregister both use the options given at
            // construction.
            this.Options = options;
            this.Device = device;
        }

        /// <summary>
        /// Register with current services
        /// </summary>
        public abstract void Register();

        /// <summary>
        /// Unregister from services
        /// </summary>
        public abstract void Unregister();
    }
}
