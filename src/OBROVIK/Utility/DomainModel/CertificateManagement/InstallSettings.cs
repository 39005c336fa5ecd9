/*
 * Install target for a certificate: the installation area, serialized as installAreaId, and the
 * protocols to assign.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Its members are serialized under the names given here.
    /// </summary>
    [DataContract]
    public class InstallSettings
    {
        [DataMember(Name = "installAreaId")]
        public DeviceCertificateInstallationAreaType InstallSlot { get; set; }

        /// <summary>
        /// A plain IEnumerable with no validation here, so a null or empty set is accepted.
        /// </summary>
        [DataMember(Name = "assignedProtocols")]
        public IEnumerable<AssignmentProtocolType> AssignedProtocols { get; set; }
    }
}
