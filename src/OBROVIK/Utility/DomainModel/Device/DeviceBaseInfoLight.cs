/*
 * Carries a device's id, description, address, model names, serial number and local-agent flag as
 * a data contract, each under the lower-case name in its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// The few identity fields of a device that lists and task details show.
    /// </summary>
    [DataContract(Name = "deviceBaseInfoLight")]
    public class DeviceBaseInfoLight
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Separate from ModelName. DeviceAdaptorParams.GetModelName prefers the base model when it
        /// is non-empty.
        /// </summary>
        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// A non-nullable bool, so a missing value reads as false.
        /// </summary>
        [DataMember(Name = "isLocalDeviceAgent")]
        public bool IsLocalDeviceAgent { get; set; }
    }
}
