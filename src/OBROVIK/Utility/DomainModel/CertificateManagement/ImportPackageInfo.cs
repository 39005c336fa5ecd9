/*
 * Refers to an uploaded certificate package by id, together with its password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "importPackageConfiguration")]
    public class ImportPackageInfo
    {
        [DataMember(Name = "packageId")] public string PackageId { get; set; }

        [DataMember(Name = "password")] public string Password { get; set; }
    }
}
