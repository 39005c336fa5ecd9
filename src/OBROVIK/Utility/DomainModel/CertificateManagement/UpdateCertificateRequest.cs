/*
 * Plain request to replace the certificate in a slot, giving the thumbprint being replaced, the
 * protocols to assign, and an uploaded file id with its password.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    public class UpdateCertificateRequest
    {
        public string Slot { get; set; }

        public string PreviousThumbprint { get; set; }

        public IReadOnlyCollection<AssignmentProtocolType> AssignedProtocols { get; set; }

        public string FileId { get; set; }

        public string Password { get; set; }
    }
}
