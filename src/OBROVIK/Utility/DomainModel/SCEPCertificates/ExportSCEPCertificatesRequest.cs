/*
 * Carries the password supplied with a request to export SCEP certificates, under the key
 * password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "exportSCEPCertificateRequest")]
    public class ExportSCEPCertificatesRequest
    {
        [DataMember(Name = "password")]
        public string password { get; set; }
    }
}
