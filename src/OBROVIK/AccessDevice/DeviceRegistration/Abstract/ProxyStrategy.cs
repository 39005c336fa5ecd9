using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;

namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Derived strategies apply the stored Proxy settings to Device when SetProxy is called.
    /// </summary>
    internal abstract class ProxyStrategy : IProxyStrategy
    {
        /// <summary>
        /// The current registered device.
        /// </summary>
        protected readonly RegistrationDevice Device;

        /// <summary>
        /// Registration proxy settings.
        /// </summary>
        protected readonly RegistrationProxy Proxy;

        /// <summary>
        /// Base constructor of proxy strategy.
        /// </summary>
        protected ProxyStrategy(RegistrationDevice device, RegistrationProxy proxy)
        {
            // Device and Proxy are stored without null checks and cannot be replaced after
            // construction.
            this.Device = device;
            this.Proxy = proxy;
        }

        /// <summary>
        /// Sets the proxy server.
        /// </summary>
        public abstract void SetProxy();
    }
}
