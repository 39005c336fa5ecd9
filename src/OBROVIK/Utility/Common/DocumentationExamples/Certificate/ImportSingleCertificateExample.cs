/*
 * Supplies a sample ImportCertificateRequest for one Device certificate. The sample has a fixed
 * certificate id, IsAuto off and a password, and FillScheduledParams then sets the common task
 * fields.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate
{
    /// <summary>
    /// Request example for single certificate import.
    /// </summary>
    public class ImportSingleCertificateExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // The CertificateId uses the same GUID as the upload examples, which links the import
            // sample to an uploaded certificate.
            var result = new ImportCertificateRequest
            {
                CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
                Certificate = new CertificateIdentifier
                {
                    CertificateType = CertificateType.Device,
                    CertificateNumber = "DEVICE_2",
                },
                IsAuto = false,
                Password = "password"
            };

            // This call must come after the initializer because it writes to the object built
            // there.
            FillScheduledParams.FillParams(result);

            return result;
        }
    }
}
