/*
 * Response to a security settings update, carrying any error as text.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract]
    public class SetSecuritySettingsResponse
    {
        [DataMember(Name = "error")]
        public string Error { get; set; }
    }
}
