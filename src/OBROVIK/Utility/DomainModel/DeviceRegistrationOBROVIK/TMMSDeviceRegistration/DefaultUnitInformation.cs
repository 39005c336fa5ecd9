/*
 * Carries one default unit's type and serial number as a pair that XmlSerializer can read and
 * write.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using DefaultUnitType = OBROVIK.Utility.DomainModel.Device.Enums.DefaultUnitType;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Serialized as a type plus serial_number pair.
    /// </summary>
    public class DefaultUnitInformation
    {
        /// <summary>
        /// XmlSerializer writes the enum by member name unless the enum declares XmlEnum names.
        /// </summary>
        [XmlElement("type")]
        public DefaultUnitType Type { get; set; }
        /// <summary>
        /// A null serial number is left out of the XML, because IsNullable is not set.
        /// </summary>
        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
