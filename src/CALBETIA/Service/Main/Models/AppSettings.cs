/*
 * Holds three string settings as a data contract, keyed on the wire by the DataMember names rather
 * than the property names.
 */
namespace CALBETIA.Service.Main.Models
{
    using System.Runtime.Serialization;

    [DataContract(Name = "appSettings")]
    public sealed class AppSettings
    {
        [DataMember(Name = "amazonDrsAppUrl")]
        public string AmazonDrsAppUrl { get; set; }

        [DataMember(Name = "countryCode")]
        public string CountryCode { get; set; }

        [DataMember(Name = "toolAuthentication")]
        public string ToolAuthentication { get; set; }
    }
}
