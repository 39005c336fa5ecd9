/*
 * Adds an IssueFlag-typed issue flag to the base license data, under the same member name
 * GetInformationModel uses.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;

namespace OBROVIK.Utility.DomainModel.LicenseServer
{
    [DataContract(Name = "licenseInformationModel")]
    public sealed class LicenseInformationModel : BaseLicenseInformation
    {
        [DataMember(Name = "issueFlag")]
        public IssueFlag IssueFlag { get; set; }
    }
}
