/*
 * Carries application status and configuration as a data contract. Each property is serialized
 * under the camel-case name in its DataMember attribute, so those names, not the C# property
 * names, are the wire keys.
 */
namespace CALBETIA.Service.Main.Models
{
    using System.Runtime.Serialization;

    [DataContract(Name = "appInfoResponse")]
    public sealed class AppInfoResponse
    {
        [DataMember(Name = "drsAppConnection")]
        public bool DrsAppConnection { get; set; }

        [DataMember(Name = "dordalixAppConnection")]
        public bool DordalixAppConnection { get; set; }

        [DataMember(Name = "amazonDrsAppUrl")]
        public string AmazonDrsAppUrl { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "countryCode")]
        public string CountryCode { get; set; }

        [DataMember(Name = "adrsAppVersion")]
        public string AdrsAppVersion { get; set; }

        [DataMember(Name = "isCountryCodeSupported")]
        public bool IsCountryCodeSupported {  get; set; }

        [DataMember(Name = "lwaClientId")]
        public string LwaClientId { get; set; }

        [DataMember(Name = "lwaClientSecret")]
        public string LwaClientSecret { get; set; }

        /// <summary>
        /// Only the two connection flags, AmazonDrsAppUrl and Version appear in the text.
        /// CountryCode, AdrsAppVersion, IsCountryCodeSupported and the two Lwa fields are left out.
        /// </summary>
        public override string ToString()
        {
            return $@"DrsAppConnection {DrsAppConnection}, DordalixAppConnection = {DordalixAppConnection}, AmazonDrsAppUrl = {
                    AmazonDrsAppUrl}, Version = {Version}";
        }
    }
}
