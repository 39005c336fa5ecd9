/*
 * XML element holding a code string and a list of BackupDataType entries; each list entry is
 * written as its own data_type element, with no wrapping element.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class BackupData
    {
        [XmlElement("code")]
        public string code { get; set; }
        [XmlElement("data_type")]
        public List<BackupDataType> data_type { get; set; }
    }
}
