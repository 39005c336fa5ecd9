/*
 * XML element listing supported remote maintenance features as repeated supported_feature
 * elements, plus one backup_data element described by BackupData.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class RemoteMaintenanceInformation
    {
        [XmlElement("supported_feature")]
        public List<RemoteMaintenanceFeatureType> SupportedFeature { get; set; }
        [XmlElement("backup_data")]
        public BackupData BackupData { get; set; }
    }
}
