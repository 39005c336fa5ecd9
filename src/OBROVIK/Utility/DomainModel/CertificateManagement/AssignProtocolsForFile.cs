using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Assign Protocol For File
    /// </summary>
    [DataContract(Name = "assignProtocolsForFile")]
    public class AssignProtocolsForFile
    {
        /// <summary>
        /// Get or set Certificate Id.
        /// </summary>
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        /// <summary>
        /// Get or set password for pkcs12.
        /// </summary>
        [DataMember(Name = "password")]
        [Required]
        public string Password { get; set; }

        /// <summary>
        /// Get or set Protocols.
        /// </summary>
        [DataMember(Name = "protocols")]
        [Required]
        public IEnumerable<AssignmentProtocolType> Protocols { get; set; }

        /// <summary>
        /// Get or set FileName
        /// </summary>
        [IgnoreDataMember]
        public string FileName { get; set; }
    }
}
