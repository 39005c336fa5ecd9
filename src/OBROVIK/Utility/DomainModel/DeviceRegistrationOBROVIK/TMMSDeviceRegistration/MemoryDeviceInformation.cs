/*
 * XML element for one memory device: its type, its maximum and used sizes, the unit those sizes
 * are counted in, and a write-protect switch. No member is nullable, so each one is always
 * written.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class MemoryDeviceInformation
    {
        [XmlElement("type")]
        public MemoryDeviceType Type { get; set; }
        [XmlElement("max_size")]
        public int MaxSize { get; set; }
        [XmlElement("used_size")]
        public int UsedSize { get; set; }
        [XmlElement("unit")]
        public MemoryDeviceUnitType Unit { get; set; }
        [XmlElement("write_protect")]
        public OnOffType WriteProtect { get; set; }
    }
}
