namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Proxy strategy interface.
    /// </summary>
    internal interface IProxyStrategy
    {
        /// <summary>
        /// Sets the proxy server.
        /// </summary>
        void SetProxy();
    }
}
