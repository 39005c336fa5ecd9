/*
 * Supplies a sample AssignProtocolsRequest for the API documentation. The sample maps the
 * ClientTls installation area to two protocols and then fills in the shared task fields through
 * FillScheduledParams.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using Swashbuckle.AspNetCore.Examples;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate
{
    /// <summary>
    /// Request example for assign protocols.
    /// </summary>
    public class AssignProtocolsRequestExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // The dictionary has a single key, and that key lists both IPSec and UsbConnection.
            var result = new AssignProtocolsRequest
            {
                AssignProtocols = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>
                {
                    {
                        DeviceCertificateInstallationAreaType.ClientTls,
                        new List<AssignmentProtocolType>
                        {
                            AssignmentProtocolType.IPSec,
                            AssignmentProtocolType.UsbConnection
                        }
                    }
                }
            };

            // The task fields are set after the initializer, so they overwrite any values the
            // initializer gave them.
            FillScheduledParams.FillParams(result);

            return result;
        }
    }
}
