/*
 * Pairs a certificate file to delete with a certificate subject. Either one stays null when it is
 * absent from the input.
 */
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Delete Configuration
    /// </summary>
    [DataContract(Name = "deleteConfiguration")]
    public class DeleteConfiguration
    {
        [DataMember(Name = "file")]
        public DeleteCertificateFile File { get;  set; }

        [DataMember(Name = "certificateSubject")]
        public CertificateSubject CertificateSubject { get; set; }
    }
}
