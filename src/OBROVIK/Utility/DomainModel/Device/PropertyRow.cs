using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// One device with the requested device properties, each value as text.
    /// </summary>
    [DataContract(Name = "row")]
    public class PropertyRow
    {
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "properties")]
        public Dictionary<DevicePropertiesEnum, string> Properties { get; set; }
    }
}
