/*
 * Adds a serialized registration state to a DeviceInformation copied through the base constructor.
 */
using System.Runtime.Serialization;
using CALBETIA.Service.Main.Models.Enums;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Деталі інформації про пристрій
    /// </summary>
    [DataContract(Name = "deviceInformation")]
    public sealed class DeviceInformationDetails : DeviceInformation
    {
        /// <summary>
        /// Null input throws when the base constructor reads its first property.
        /// </summary>
        public DeviceInformationDetails(DeviceInformation deviceInformation)
            : base(deviceInformation)
        {
        }

        [DataMember(Name = "deviceState")]
        public DeviceRegistrationStatus DeviceState { get; set; }
    }
}
