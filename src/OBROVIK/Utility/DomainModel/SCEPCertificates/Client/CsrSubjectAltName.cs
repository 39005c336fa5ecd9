using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client
{
    /// <summary>
    /// Contains enum of csr subject alt name
    /// </summary>
    [DataContract(Name = "csrSubjectAltName")]
    public enum CsrSubjectAltName
    {
        /// <summary>
        /// Fqdn
        /// </summary>
        [EnumMember]
        Fqdn = 0,

        /// <summary>
        /// Email
        /// </summary>
        [EnumMember]
        Email = 1,
    }
}
