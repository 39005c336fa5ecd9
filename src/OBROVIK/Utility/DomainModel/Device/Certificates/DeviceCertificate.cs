/*
 * Certificate record in the form it is received, with camelCase wire names and a required
 * certificate number. CertificateContent carries text that DeviceCertificateDetailsConverter
 * searches for a PEM certificate block. Entries whose content is null or empty are dropped by the
 * list conversion.
 */
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Certificates
{
    [DataContract(Name = "deviceCertificate")]
    public class DeviceCertificate
    {
        [Required]
        [DataMember(Name = "certificateNumber")]
        public string CertificateNumber { get; set; }

        [DataMember(Name = "thumbprint")]
        public string Thumbprint { get; set; }

        [DataMember(Name = "status")]
        public CertificateStatusType Status { get; set; }

        [DataMember(Name = "assignedProtocols")]
        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "expiration")]
        public DateTime? Expiration { get; set; }

        /// <summary>
        /// Expected to contain the BEGIN/END CERTIFICATE markers; without a parsable block, the
        /// converted details get a null Certificate and a null Thumbprint.
        /// </summary>
        [DataMember(Name = "certificateContent")]
        public string CertificateContent { get; set; }
    }
}
