/*
 * Serializable authentication mode choice; None is -1, so default(AuthenticateModeValues) is
 * LocalAuthentication, not None.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    [DataContract(Name = "authenticateModeValues")]
    public enum AuthenticateModeValues
    {
        [EnumMember]
        LocalAuthentication = 0,       
        [EnumMember]
        DeviceSetting = 1,
        [EnumMember]
        None = -1
    }
}
