/*
 * Returns a fixed UploadCertificateResult for the API documentation. The sample describes a valid
 * Device certificate file with a GUID id.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate
{
    /// <summary>
    /// Response example for upload original certificate file.
    /// </summary>
    public class UploadCertificateResponseExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // The CertificateId matches the id used in the import and configuration samples.
            return new UploadCertificateResult
            {
                CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
                CertificateType = CertificateType.Device,
                FileName = "test.pfx",
                IsValidCertificate = true
            };
        }
    }
}
