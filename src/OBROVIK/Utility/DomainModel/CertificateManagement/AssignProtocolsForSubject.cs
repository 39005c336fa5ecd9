using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;


namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Assign Protocols for Subject
    /// </summary>
    [DataContract(Name = "assignProtocolsForSubject")]
    public class AssignProtocolsForSubject
    {
        /// <summary>
        /// Certificate Subject.
        /// </summary>
        [DataMember(Name = "subject")]
        [Required]
        public string Subject { get; set; }

        /// <summary>
        /// Protocols.
        /// </summary>
        [DataMember(Name = "protocols")]
        [Required]
        public IEnumerable<AssignmentProtocolType> Protocols { get; set; }
    }
}
