/*
 * Data contract adLdap holding a server, user name and password as plain strings, serialized under
 * the member names shown.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "adLdap")]
    public class AdLdapSettings
    {
        [DataMember( Name = "server" )]
        public string Server { get; set; }

        [DataMember( Name = "userName" )]
        public string UserName { get; set; }

        [DataMember( Name = "password" )]
        public string Password { get; set; }
    }

}
