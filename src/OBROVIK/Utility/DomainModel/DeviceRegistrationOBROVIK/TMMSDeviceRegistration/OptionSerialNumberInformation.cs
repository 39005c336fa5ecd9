/*
 * XML element pairing an option device type, Enum.OptionDeviceType, with that option's serial
 * number string.
 */
using System;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class OptionSerialNumberInformation
    {
        [XmlElement("type")]
        public Enum.OptionDeviceType OptionDeviceType { get; set; }
        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
