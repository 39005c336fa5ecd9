/*
 * Carries a challenge password collection id and the value named univChallengePass to a worker,
 * serialized under the lower-camel keys given in the attributes.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "challengePassWorkerInfo")]
    public class ChallengePassWorkerInfo
    {
        [DataMember(Name = "challengePassCollectionId")]
        public string ChallengePassCollectionId { get; set; }

        [DataMember(Name = "univChallengePass")]
        public string UnivChallengePass { get; set; }
    }
}
