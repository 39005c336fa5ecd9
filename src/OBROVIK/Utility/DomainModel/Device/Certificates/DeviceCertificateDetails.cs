/*
 * Enriched certificate view produced by DeviceCertificateDetailsConverter. Most fields are copied
 * from DeviceCertificate, while Thumbprint comes from the parsed certificate rather than from the
 * source. It adds an expiration type and the parsed X509Certificate2 object.
 */
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace OBROVIK.Utility.DomainModel.Device.Certificates
{
    [DataContract(Name = "deviceCertificateDetails")]
    public class DeviceCertificateDetails
    {
        [Required]
        [DataMember(Name = "certificateNumber")]
        public string CertificateNumber { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "status")]
        public CertificateStatusType Status { get; set; }

        [DataMember(Name = "thumbprint")]
        public string Thumbprint { get; set; }

        [DataMember(Name = "expiration")]
        public DateTime? Expiration { get; set; }

        [DataMember(Name = "assignedProtocols")]
        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        /// <summary>
        /// The converter does not assign this, so it keeps its default value.
        /// </summary>
        [DataMember(Name = "expirationType")]
        public CertificateExpirationType ExpirationType { get; set; }

        /// <summary>
        /// Has no DataMember, so the data contract serializer leaves it out and it exists only in
        /// memory.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }
    }
}
