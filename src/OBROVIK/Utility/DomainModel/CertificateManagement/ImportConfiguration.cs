using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Certificate enroll information for import certificates.
    /// </summary>
    [DataContract(Name = "importMultipleCertificates")]
    public class ImportConfiguration 
    {
        /// <summary>
        /// Import certificate list.
        /// </summary>
        [DataMember(Name = "certificateElements")]
        [Required]
        public IEnumerable<CertificateTargetElement> CertificateElements { get; set; }

        /// <summary>
        /// Assigned protocols.
        /// </summary>
        [DataMember(Name = "assignedProtocols")]
        public IEnumerable<AssignmentProtocolType> AssignedProtocols { get; set; }

        /// <summary>
        /// Install slot.
        /// </summary>
        [DataMember(Name = "installAreaId")]
        public SelectedCertificateSlot InstallSlot { get; set; } = SelectedCertificateSlot.AutomaticSlotSelection;
    }
}
