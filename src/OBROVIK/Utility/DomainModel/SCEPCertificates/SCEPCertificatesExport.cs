/*
 * Holds one exported certificate's content, password, thumbprint and subject, with no
 * serialization attributes.
 */
namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class SCEPCertificatesExport
    {
        public string Content { get; set; }

        public string Password { get; set; }

        public string Thumbprint { get; set; }

        public string Subject { get; set; }
    }
}
