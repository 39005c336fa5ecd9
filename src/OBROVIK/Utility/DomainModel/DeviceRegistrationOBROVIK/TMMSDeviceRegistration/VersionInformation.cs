using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Version information
    /// </summary>
    public class VersionInformation
    {
        /// <summary>
        /// type
        /// </summary>
        [XmlElement("type")]
        public VersionInformationType VersionInformationType { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }
    }
}
