using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// The contract name is deviceRegistrationState even though the file is named
    /// DeviceRegistrationResult.
    /// </summary>
    [DataContract(Name = "deviceRegistrationState")]
    public enum DeviceRegistrationState
    {
        [EnumMember] New = 0,
        /// <summary>
        /// Partial means the device is registered in DORDALIX but the registration is not yet complete.
        /// </summary>
        [EnumMember] Partial_RegisteredInDORDALIX = 1,
        [EnumMember] Registered = 2,
        [EnumMember] Unregistered = 3
    }
}
