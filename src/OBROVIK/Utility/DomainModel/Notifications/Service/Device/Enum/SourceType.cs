using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device.Enum
{
    /// <summary>
    /// Contains list of source types
    /// </summary>
    [DataContract(Name = "sourceType")]
    public enum SourceType
    {
        /// <summary>
        /// Devices
        /// </summary>
        [EnumMember]
        Devices = 0,

        /// <summary>
        /// Groups
        /// </summary>
        [EnumMember]
        Groups = 1
    }
}
