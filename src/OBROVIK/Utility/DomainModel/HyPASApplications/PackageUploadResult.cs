using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Outcome of uploading a package to the server.
    /// </summary>
    [DataContract(Name = "packageUploadResult")]
    public class PackageUploadResult
    {
        /// <summary>
        /// True is operation success, false otherwise and PackageInformation may contain information about error
        /// </summary>
        [DataMember(Name = "isSuccess")]
        public Boolean IsSuccess { get; set; }

        /// <summary>
        /// On failure this may still be filled with error details, so check IsSuccess before
        /// treating it as a valid package.
        /// </summary>
        [DataMember(Name = "packageInformation")]
        public PackageInformation PackageInformation { get; set; }
    }
}
