namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Interface for registration strategy.
    /// </summary>
    internal interface IRegistrationStrategy
    {
        /// <summary>
        /// Register with current services.
        /// </summary>
        void Register();

        /// <summary>
        /// Unregister from services.
        /// </summary>
        void Unregister();
    }
}
