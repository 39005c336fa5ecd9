using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Assign Protocols to Certificate
    /// </summary>
    [DataContract(Name = "assignProtocolsRequest")]
    public class AssignProtocolsRequest : CertificateManagementTask
    {
        /// <summary>
        /// Assign Protocols for each area
        /// </summary>
        [DataMember(Name = "assignProtocols")]
        public IDictionary<DeviceCertificateInstallationAreaType,IEnumerable<AssignmentProtocolType>> AssignProtocols { get; set; }
    }
}
