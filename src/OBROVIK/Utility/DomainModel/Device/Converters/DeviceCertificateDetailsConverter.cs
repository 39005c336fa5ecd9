/*
 * Turns received DeviceCertificate records into DeviceCertificateDetails by copying fields and
 * parsing the embedded certificate text through CertificateHelper. The list overload skips entries
 * with no content and converts the rest in order. Two static checks classify a certificate number
 * by unanchored regex patterns.
 */
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Certificates.Models;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.DomainModel.Device.Converters
{
    public sealed class DeviceCertificateDetailsConverter
    {
        /// <summary>
        /// Unanchored, so they match anywhere in the string: "X_DEVICE_12" matches because it
        /// contains "DEVICE_1", while "DEVICE_A" does not.
        /// </summary>
        public const string DevicePattern = @"DEVICE_[0-9]";
        public const string RootPattern = @"ROOT_[0-9]";

        /// <summary>
        /// CertificateContent must be non-null, because Encoding.UTF8.GetBytes throws on null.
        /// AssignedProtocols is assigned by reference, so both objects share one list.
        /// </summary>
        public static void Convert(DeviceCertificate source, DeviceCertificateDetails destination)
        {
            destination.CertificateNumber = source.CertificateNumber;
            destination.Subject = source.Subject;
            destination.Status = source.Status;
            destination.Expiration = source.Expiration;
            destination.AssignedProtocols = source.AssignedProtocols;

            var cert = new CertificateHelper(Encoding.UTF8.GetBytes(source.CertificateContent));
            var certificate = cert.GetX509Certificate();

            destination.Certificate = certificate;
            // Null when parsing failed; any Thumbprint on the source is not used.
            destination.Thumbprint = certificate?.Thumbprint;
        }

        public static IList<DeviceCertificateDetails> Convert(IEnumerable<DeviceCertificate> certificates)
        {
            var list = new List<DeviceCertificateDetails>();

            foreach(var certificate in certificates)
            {
                // Skipping here also keeps null content away from the single-item Convert.
                if (string.IsNullOrEmpty(certificate.CertificateContent))
                    continue;

                var details = new DeviceCertificateDetails();
                Convert(certificate, details);
                list.Add(details);
            }

            return list;
        }

        public static bool IsDeviceCertificate(string certificateNumber)
        {
            // Regex.IsMatch throws ArgumentNullException for a null number.
            return Regex.IsMatch(certificateNumber, DevicePattern);
        }

        public static bool IsRootCertificate(string certificateNumber)
        {
            return Regex.IsMatch(certificateNumber, RootPattern);
        }
    }
}
