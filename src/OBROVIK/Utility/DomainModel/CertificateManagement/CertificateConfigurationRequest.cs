/*
 * Describes an upload of two files, a CSV configuration and a zip package, as ASP.NET Core
 * IFormFile values, together with the certificate type they apply to.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateConfigurationRequest")]
    public class CertificateConfigurationRequest
    {
        /// <summary>
        /// Required makes model validation fail when this file is not supplied.
        /// </summary>
        [DataMember(Name = "csvConfiguration")]
        [Required]
        public IFormFile CsvConfiguration { get; set; }

        [DataMember(Name = "zipPackage")]
        [Required]
        public IFormFile ZipPackage { get; set; }

        /// <summary>
        /// Set to CertificateType.Device when the request leaves it out.
        /// </summary>
        [DataMember(Name = "type")] 
        public CertificateType Type { get; set; } = CertificateType.Device;
    }
}
