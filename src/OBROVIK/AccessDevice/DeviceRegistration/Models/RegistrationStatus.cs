namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
    /// <summary>
    /// Contains information about the result of register.
    /// </summary>
    public enum RegistrationStatus
    {
        /// <summary>
        /// Registration status contains an error.
        /// </summary>
        Unknown,

        /// <summary>
        /// Device registered.
        /// </summary>
        Registered,

        /// <summary>
        /// Device not registered.
        /// </summary>
        NotRegistered
    }
}
