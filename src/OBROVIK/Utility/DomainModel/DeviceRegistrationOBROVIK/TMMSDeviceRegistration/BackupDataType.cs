/*
 * XML element pairing one BackupType with a list of dependent BackupType values; each list item
 * becomes its own dependent_data_type element, with no wrapping element.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class BackupDataType
    {
        [XmlElement("type")]
        public BackupType type { get; set; }
        [XmlElement("dependent_data_type")]
        public List<BackupType> dependent_data_type { get; set; }
    }
}
