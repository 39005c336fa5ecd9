/*
 * Extends a SCEP certificate with a certificate number and the list of assignment protocols it is
 * assigned to.
 */
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class AssignedScepCertificate : SCEPCertificate
    {
        public string CertificateNumber { get; set; }

        public List<AssignmentProtocolType> AssignedProtocols { get; set; }
    }
}
