/*
 * Describes a SCEP certificate in data-contract form, with thumbprint, subject and content marked
 * required. Static members sort certificate import status codes into skipped, failed and success
 * groups and name the accepted file extension.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "scepCertificate")]
    public class SCEPCertificate
    {
        [Required]
        [DataMember(Name = "thumbprint")]
        public string Thumbprint { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [Required]
        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Content is required while Password is not, so a certificate without a password still
        /// passes validation of these attributes.
        /// </summary>
        [Required]
        [DataMember(Name = "certificateContent")]
        public string Content { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Each read builds a fresh array, so a caller that changes the returned array does not
        /// alter what the next caller sees; the same holds for WhenFailed, WhenSuccess and
        /// ValidExtensions.
        /// </summary>
        public static OperationStatusInfo[] WhenSkipped =>
            new OperationStatusInfo[]
            {
                OperationStatusInfo.Certificate_AlreadyExists,
                OperationStatusInfo.Certificate_Expired
            };

        /// <summary>
        /// A status code that appears in none of the three groups belongs to no outcome in these
        /// lists.
        /// </summary>
        public static OperationStatusInfo[] WhenFailed =>
            new OperationStatusInfo[]
            {
                OperationStatusInfo.Certificate_FileAccessError,
                OperationStatusInfo.Certificate_InvalidCertificate,
                OperationStatusInfo.Certificate_InvalidPassword,
                OperationStatusInfo.Certificate_NotFound,
                OperationStatusInfo.Certificate_FailedToSave
            };

        public static OperationStatusInfo[] WhenSuccess =>
            new OperationStatusInfo[]
            {
                OperationStatusInfo.Certificate_Imported
            };

        /// <summary>
        /// Holds only the .pfx extension with its leading dot, so a check must compare it against
        /// an extension in that same form.
        /// </summary>
        public static string[] ValidExtensions => new string[]
        {
            ".pfx"
        };
    }
}
