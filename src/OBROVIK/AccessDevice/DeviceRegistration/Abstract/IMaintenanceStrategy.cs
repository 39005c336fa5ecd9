namespace OBROVIK.AccessDevice.DeviceRegistration.Abstract
{
    /// <summary>
    /// Interface for registration maintenance strategy.
    /// </summary>
    internal interface IMaintenanceStrategy
    {
        /// <summary>
        /// Determines whether registration is supported for this device.
        /// </summary>
        /// <returns></returns>
        bool IsRegistrationSupported();

        /// <summary>
        /// Tries to enable maintenance mode.
        /// </summary>
        /// <returns>Return <c>true</c> if mode was enabled, otherwise <c>false</c>.</returns>
        bool TryEnableMaintenanceMode();
    }
}
