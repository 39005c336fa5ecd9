using OBROVIK.AccessDevice.DeviceRegistration.Models;

namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Base class for registration maintenance strategy.
    /// </summary>
    internal abstract class MaintenanceStrategy : IMaintenanceStrategy
    {
        /// <summary>
        /// The current registered device.
        /// </summary>
        protected readonly RegistrationDevice Device;

        /// <summary>
        /// Whether SSL is used.
        /// </summary>
        protected readonly bool _ssl;

        /// <summary>
        /// Base constructor of maintenance strategy.
        /// </summary>
        protected MaintenanceStrategy(RegistrationDevice device, bool ssl)
        {
            // Neither argument is checked for null here, so derived strategies must not assume a
            // device is present.
            this.Device = device;
            // Fixed for the strategy's lifetime; a different SSL setting needs a new instance.
            this._ssl = ssl;
        }

        /// <summary>
        /// Determines whether registration is supported for this device.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsRegistrationSupported();

        /// <summary>
        /// Tries to enable maintenance mode.
        /// </summary>
        /// <returns>Return <c>true</c> if mode was enabled, otherwise <c>false</c>.</returns>
        public abstract bool TryEnableMaintenanceMode();
    }
}
