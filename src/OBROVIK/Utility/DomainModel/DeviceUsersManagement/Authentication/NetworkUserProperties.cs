/*
 * Settings for reading user properties from an LDAP directory: whether to obtain them, the server
 * name and port, search timeout, encryption and authentication type. It also carries three string
 * values, Name1, Name2 and EmailAddress. All value-type members are nullable, so any of them can
 * stay unset.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum;
using System.Runtime.Serialization;


namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    [DataContract(Name = "networkUserProperties")]
    public sealed class NetworkUserProperties
    {
        [DataMember(Name = "obtainNetworkUserProperty")]
        public bool? ObtainNetworkUserProperty { get; set; }

        [DataMember(Name = "ldapServerName")]
        public string LDAPServerName { get; set; }

        [DataMember(Name = "ldapPortNumber")]
        public int? LDAPPortNumber { get; set; }

        [DataMember(Name = "searchTimeout")]
        public int? SearchTimeout { get; set; }

        /// <summary>
        /// The wire name "ldapEcryption" matches the property spelling as written; changing either
        /// spelling changes what peers must send.
        /// </summary>
        [DataMember(Name = "ldapEcryption")]
        public LDAPEncryption? LDAPEcryption { get; set; }

        [DataMember(Name = "ldapAuthenticationType")]
        public LDAPAuthenticationType? LdapAuthenticationType { get; set; }
        
        [DataMember(Name = "name1")]
        public string Name1 { get; set; }
        
        [DataMember(Name = "name2")]
        public string Name2 { get; set; }
        
        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }
    }
}
