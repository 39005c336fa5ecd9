/*
 * Request body that names an uploaded package to import. Validation requires PackageId, while
 * Password is optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Package
{
    [DataContract(Name = "importPackageRequest")]
    public class ImportPackageRequest
    {
        [Required]
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
