using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Validation;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Assign Configuration
    /// </summary>
    [DataContract(Name = "assignConfiguration")]
    public class AssignConfiguration
    {
        /// <summary>
        /// Assign Protocols for File.
        /// </summary>
        [DataMember(Name = "assignProtocolsForFile")]
        public AssignProtocolsForFile AssignProtocolsForFile { get; set; }

        /// <summary>
        /// Assign Protocols for Subject.
        /// </summary>
        [DataMember(Name = "assignProtocolsForSubject")]
        public AssignProtocolsForSubject AssignProtocolsForSubject { get; set; }
    }
}
