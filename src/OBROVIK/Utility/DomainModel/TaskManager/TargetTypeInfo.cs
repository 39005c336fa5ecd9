using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Represents a class containing target related info.
    /// </summary>
    [DataContract(Name = "targetTypeInfo")]
    public class TargetTypeInfo
    {
        /// <summary>
        /// Gets or sets the target info.
        /// </summary>
        [DataMember(Name = "targetInfo")]
        public string TargetInfo { get; set; }

        /// <summary>
        /// Gets or sets the display type.
        /// </summary>
        [DataMember(Name = "targetDisplayType")]
        public TargetDisplayType TargetDisplayType { get; set; }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets or sets the device IP.
        /// </summary>
        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }
    }
}
