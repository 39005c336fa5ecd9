using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Certificate Subject.
    /// </summary>
    [DataContract(Name = "certificateSubjects")]
    public class CertificateSubject
    {
        /// <summary>
        /// Certificate Type.
        /// </summary>
        [DataMember(Name = "type")]
        public CertificateType Type { get; set; }

        /// <summary>
        /// Certificate Subject.
        /// </summary>
        [DataMember(Name = "subject")]
        public string Subject { get; set; }
    }
}
