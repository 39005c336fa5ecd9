/*
 * Holds the inputs for a delete: a certificate file, a certificate subject, or a set of
 * certificate identifiers.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "deleteCertificateWorkerParams")]
    public class DeleteCertificateWorkerParams
    {
        [DataMember(Name = "file")]
        public DeleteCertificateFile File { get; set; }

        [DataMember(Name = "certificateSubject")]
        public CertificateSubject CertificateSubject { get; set; }

        /// <summary>
        /// CertificateIdentifier defines no Equals or GetHashCode, so this set compares entries by
        /// reference and keeps equal identifiers as separate items.
        /// </summary>
        [DataMember(Name = "certificates")]
        public HashSet<CertificateIdentifier> Certificates { get; set; }
    }
}
