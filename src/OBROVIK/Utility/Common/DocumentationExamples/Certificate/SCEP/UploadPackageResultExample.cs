using OBROVIK.Utility.DomainModel.SCEPCertificates.Package;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.Certificate.SCEP
{
    /// <summary>
    /// Response example for a upload a dynamic SCEP package.
    /// </summary>
    public sealed class UploadPackageResultExample : IProvideExamples
    {
        /// <summary>
        /// Gets the examples.
        /// </summary>
        /// <returns></returns>
        public object GetExamples()
        {
            // Package id and file name only; the caller uses the id to refer to the uploaded
            // package later.
            return new UploadPackageResult
            {
                PackageId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
                FileName = "test.pfx",
            };
        }
    }
}
