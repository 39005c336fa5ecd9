/*
 * Carries license data exchanged as a data contract, with each property bound to a
 * lower-camel-case member name. The two license models derive from it and each adds an issue flag.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer
{
    [DataContract(Name = "baseLicenseInformation")]
    public class BaseLicenseInformation
    {
        [DataMember(Name = "productId")]
        public string ProductID { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "applicationId")]
        public string ApplicationId { get; set; }

        [DataMember(Name = "applicationName")]
        public string ApplicationName { get; set; }

        [DataMember(Name = "licenseKey")]
        public string LicenseKey { get; set; }

        /// <summary>
        /// The issue date is kept as a string, so serialization does no date parsing or format
        /// check.
        /// </summary>
        [DataMember(Name = "issueDate")]
        public string IssueDate { get; set; }

        [DataMember(Name = "success")]
        public bool Success { get; set; }
    }
}
