/*
 * Lists registration statuses for a device. Because EnumMember sets no value, each member
 * serializes by its name under the contract name deviceRegistrationStatus.
 */
using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Enums
{
    [DataContract(Name = "deviceRegistrationStatus")]
    public enum DeviceRegistrationStatus
    {
        [EnumMember] New,
        [EnumMember] PartiallyRegistered,
        [EnumMember] FirmwareIsOutdated,
        [EnumMember] DeviceError,
        [EnumMember] Registered,
        [EnumMember] InRemoteService,
        [EnumMember] NotSupported
    }
}
