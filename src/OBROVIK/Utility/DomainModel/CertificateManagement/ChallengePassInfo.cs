using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Challenge pass information.
    /// </summary>
    [DataContract(Name = "ChallengePassSettings")]
    public class ChallengePassInfo
    {
        /// <summary>
        /// Challenge passwords.
        /// </summary>
        [DataMember(Name = "challengePasswords")]
        public IEnumerable<string> ChallengePasswords { get; set; }

        /// <summary>
        /// Universal challenge password.
        /// </summary>
        [DataMember(Name = "univChallengePass")]
        public string UnivChallengePass { get; set; }
    }
}
