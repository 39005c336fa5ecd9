/*
 * Builds a sample response for a certificate configuration upload. The response is a list with one
 * device entry, and that entry holds one per-file upload result with no error.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using Swashbuckle.AspNetCore.Examples;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate
{
    /// <summary>
    /// Response example for certificate configuration upload.
    /// </summary>
    public class UploadConfigurationResponseExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // The response is a list of per-device results rather than a single object.
            var result = new List<CertificateConfigurationResult>();

            // The SerialNumber is the DeviceId without its leading prefix, and IsValidSerialNumber
            // is true.
            var item = new CertificateConfigurationResult
            {
                DeviceId = "PD_KYV7F6302964",
                SerialNumber = "V7F6302964",
                IsValidSerialNumber = true,
                UploadResults = new List<UploadConfigurationResult>()
                {
                    new UploadConfigurationResult()
                    {
                        CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
                        Password = "123",
                        Error = UploadCertificateErrorType.None,
                        FileName = "test.pfx"
                    },
                }
            };

            // The list has exactly one element.
            result.Add(item);

            return result;
        }
    }
}
