/*
 * Returns the current HTTPS mode and SSL protocol, serialized under the short names https and ssl.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract]
    public class GetSecuritySettingsResponse
    {
        [DataMember(Name = "https")]
        public Enums.HttpsMode Https { get; set; }

        [DataMember(Name = "ssl")]
        public Enums.SslProtocol SslProtocol { get; set; }
    }
}
