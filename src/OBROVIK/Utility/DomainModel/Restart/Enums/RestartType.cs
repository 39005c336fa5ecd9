using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Restart.Enums
{
    /// <summary>
    /// Contains list of restart types
    /// </summary>
    [DataContract(Name = "restartType")]
    public enum RestartType
    {
        /// <summary>
        /// RestartDevice
        /// </summary>
        [EnumMember]
        RestartDevice = 0,

        /// <summary>
        /// RestartNetwork
        /// </summary>
        [EnumMember]
        RestartNetwork = 1
    }
}
