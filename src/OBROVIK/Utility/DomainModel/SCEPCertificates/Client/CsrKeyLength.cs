using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client
{
    /// <summary>
    /// Contains enum of key length
    /// </summary>
    [DataContract(Name = "csrKeyLength")]
    public enum CsrKeyLength
    {
        /// <summary>
        /// Key 1024
        /// </summary>
        [EnumMember]
        Key1024 = 1024,

        /// <summary>
        /// Key 2048
        /// </summary>
        [EnumMember]
        Key2048 = 2048
    }
}
