/*
 * Extension methods that convert between X509Certificate2 and SCEPCertificate. ConvertToScep
 * copies identity fields and stores a PFX export as Base64, and ConvertToX509 decodes that Base64
 * and reloads the certificate, each taking an optional password.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Converters
{
    public static class CertificateConverter
    {
        public static SCEPCertificate ConvertToScep(this X509Certificate2 certificate, string password = null)
        {
            var item = new SCEPCertificate()
            {
                Thumbprint = certificate.Thumbprint,
                SerialNumber = certificate.SerialNumber,
                Subject = certificate.Subject,
                ExpirationDate = certificate.NotAfter.ToUniversalTime(),
            };

            // A null or empty password exports the PFX without a password. The password used here
            // must be passed again to ConvertToX509 to load the content.
            var content = string.IsNullOrEmpty(password) ?
                                certificate.Export(X509ContentType.Pfx)
                                : certificate.Export(X509ContentType.Pfx, password);
            item.Content = Convert.ToBase64String(content);
            return item;
        }

        public static X509Certificate2 ConvertToX509(this SCEPCertificate SCEPCertificate, string password = null)
        {
            X509Certificate2 cert;
            var bytes = Convert.FromBase64String(SCEPCertificate.Content);
            // Null and empty are treated alike here, matching the export side, so an empty
            // password loads with the no-password constructor.
            if (string.IsNullOrEmpty(password))
            {
                cert = new X509Certificate2(bytes);
            }
            else
            {
                cert = new X509Certificate2(bytes, password);
            }
            return cert;
        }
    }
}
