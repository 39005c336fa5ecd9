/*
 * Extends the base license data with an activation code and an issue flag of the activation-server
 * flag type.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;

namespace OBROVIK.Utility.DomainModel.LicenseServer
{
    [DataContract(Name = "getInformationModel")]
    public sealed class GetInformationModel : BaseLicenseInformation
    {
        /// <summary>
        /// Unlike the other members, this one is serialized under a name that keeps the property's
        /// capital letters.
        /// </summary>
        [DataMember(Name = "ActFnCode")]
        public string ActFnCode { get; set; }

        [DataMember(Name = "issueFlag")]
        public LicenseInformationIssueFlag IssueFlag { get; set; }
    }
}
