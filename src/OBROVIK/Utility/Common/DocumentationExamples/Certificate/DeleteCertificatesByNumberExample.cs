/*
 * Supplies a sample request for deleting certificates by type and number. The file also defines
 * FillScheduledParams, which every example in this namespace that builds a
 * CertificateManagementTask calls to set the common task fields to placeholder values.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using Swashbuckle.AspNetCore.Examples;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate
{
    /// <summary>
    /// Request example for remove certificates by number.
    /// </summary>
    public class DeleteCertificatesByNumberExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // The sample names one Device certificate and one Root certificate, each identified by
            // its type together with a number string.
            var result = new DeleteCertificateIdentityRequest()
            {
                Certificates = new HashSet<CertificateIdentifier>()
                {
                    new CertificateIdentifier
                    {
                        CertificateType = CertificateType.Device,
                        CertificateNumber = "DEVICE_2",
                    },
                    new CertificateIdentifier
                    {
                        CertificateType = CertificateType.Root,
                        CertificateNumber = "ROOT_1",
                    }
                }
            };

            FillScheduledParams.FillParams(result);

            return result;
        }
    }

    /// <summary>
    /// Shared by the assign, delete and import request examples, so changing a value here changes
    /// all three samples.
    /// </summary>
    public static class FillScheduledParams
    {
        /// <summary>
        /// Accepts any CertificateManagementTask. It overwrites ModifyTask, TaskName and TaskId,
        /// and leaves all other fields untouched.
        /// </summary>
        public static void FillParams(CertificateManagementTask result)
        {
            result.ModifyTask = false;
            result.TaskName = "string";
            result.TaskId = 0;
        }
    }
}
