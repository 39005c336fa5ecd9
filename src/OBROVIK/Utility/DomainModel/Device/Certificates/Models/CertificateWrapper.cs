/*
 * Holds one certificate with its type, status, installation area, assigned protocols, expiry and
 * raw content as plain settable state. Each constructor fills only one of the two installation
 * areas and leaves the other at its enum default.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Certificates.Models
{
    public class CertificateWrapper
    {
        /// <summary>
        /// Fills the root area only, so DeviceInstallationArea stays at its enum default; the other
        /// constructor does the reverse.
        /// </summary>
        public CertificateWrapper(CertificateType type, CertificateStatusType status, RootCertificateInstallationAreaType rootInstalationArea)
        {
            Type = type;
            Status = status;
            RootInstallationArea = rootInstalationArea;
        }

        public CertificateWrapper(CertificateType type, CertificateStatusType status,
            DeviceCertificateInstallationAreaType deviceInstalationArea)
        {
            Type = type;
            Status = status;
            DeviceInstallationArea = deviceInstalationArea;
        }

        /// <summary>
        /// Neither constructor sets this, so it is null until assigned.
        /// </summary>
        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        public CertificateStatusType Status { get; set; }

        public DeviceCertificateInstallationAreaType DeviceInstallationArea { get; set; }

        public RootCertificateInstallationAreaType RootInstallationArea { get; set;}

        /// <summary>
        /// Returns an empty string rather than null when no certificate is attached or its subject
        /// is empty, so callers can use the value without a null check.
        /// </summary>
        public string Subject
        {
            get
            {
                if (Certificate == null || String.IsNullOrEmpty(Certificate.Subject))
                {
                    return String.Empty;
                }
                return Certificate.Subject;
            }
        }

        public X509Certificate2 Certificate { get; set; }

        public CertificateType Type { get; set; }

        public DateTime? Expiration { get; set; }

        public string Content { get; set; }
    }
}
