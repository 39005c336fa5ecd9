/*
 * Groups three ways of describing protocol assignment: a map from installation area to protocols,
 * a file-based assignment and a subject-based assignment. Any of them that is missing from the
 * input stays null after deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Assign Protocols Worker parameter.
    /// </summary>
    [DataContract(Name = "assignProtocolsWorkerParams")]
    public class AssignProtocolsWorkerParams
    {
        /// <summary>
        /// Assign Protocols
        /// </summary>
        [DataMember(Name = "assignProtocols")]
        public IDictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>> AssignProtocols { get; set; } 

        /// <summary>
        /// This uses the same contract as AssignConfiguration. Its FileName is marked
        /// IgnoreDataMember, so FileName does not survive a serialize and deserialize round trip.
        /// </summary>
        [DataMember(Name = "assignProtocolsForFile")]
        public AssignProtocolsForFile AssignProtocolsForFile { get; set; }

        [DataMember(Name = "assignProtocolsForSubject")]
        public AssignProtocolsForSubject AssignProtocolsForSubject { get; set; }
    }
}
