/*
 * Combines an import request (task settings, certificate identity, password, auto mode) with the
 * certificate list, protocols and install slot to import.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "importCertificateWorkerParams")]
    public class ImportCertificateWorkerParams
    {
        [DataMember(Name = "importInformation")]
        public ImportCertificateRequest ImportInformation { get; set; }

        [DataMember(Name = "certificatesInformation")]
        public ImportConfiguration CertificatesInformation{get;set;}
    }
}
