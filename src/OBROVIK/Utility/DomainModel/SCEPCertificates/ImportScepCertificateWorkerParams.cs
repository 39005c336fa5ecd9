/*
 * Carries the password supplied to a SCEP certificate import worker.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class ImportScepCertificateWorkerParams
    {
        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
