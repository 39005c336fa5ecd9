/*
 * Describes an uploaded package: its identifier, its file name and whether the file was judged
 * valid.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Package
{
    [DataContract(Name = "uploadPackageResult")]
    public class UploadPackageResult
    {
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// This contract name keeps its capital I, unlike the camel-case names of the other
        /// members.
        /// </summary>
        [DataMember(Name = "IsValidFile")]
        public bool IsValidFile { get; set; }

        public override string ToString()
        {
            return $"Filename - {FileName}, Package Id- {PackageId}";
        }
    }
}
