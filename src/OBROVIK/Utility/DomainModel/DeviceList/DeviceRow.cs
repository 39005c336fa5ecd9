/*
 * Represents one device-list row as a data contract: a device id marked [Required] plus a
 * dictionary of property values keyed by column type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [DataContract(Name = "row")]
    public class DeviceRow
    {
        [Required]
        [DataMember (Name = "deviceId")]
        public string DeviceId { get; set; }
        [DataMember(Name = "properties")]
        public Dictionary<ColumnsTypes, PropertyValue> Properties { get; set; }
    }
}
