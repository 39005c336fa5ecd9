/*
 * Data contract naming, in camelCase, the fields of one device's certificate configuration result.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Upload outcome of a certificate configuration for one device.
    /// </summary>
    [DataContract(Name = "certificateConfigurationResult")]
    public class CertificateConfigurationResult
    {
        [DataMember(Name = "deviceId")] public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")] public string SerialNumber { get; set; }

        /// <summary>
        /// Whether the given serial number was accepted as valid.
        /// </summary>
        [DataMember(Name = "isValidSerialNumber")] public bool IsValidSerialNumber { get; set; }

        /// <summary>
        /// One entry per uploaded configuration.
        /// </summary>
        [DataMember(Name = "uploadResults")] public List<UploadConfigurationResult> UploadResults { get; set; }
    }
}
