/*
 * Gives the documentation a sample certificate list for one device: one installed certificate with
 * a fixed UTC expiry date.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample of the certificates of one device (GET devices/{deviceId}/certificates).
    /// </summary>
    public sealed class DeviceCertificatesExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new List<DeviceCertificate>
            {
                new DeviceCertificate
                {
                    // CertificateNumber is a string, so the sample shows it as text rather than as
                    // a number.
                    CertificateNumber = "1",
                    Subject = "CN=printer-01",
                    Status = CertificateStatusType.Installed,
                    Expiration = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                }
            };
        }
    }
}
