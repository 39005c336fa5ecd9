/*
 * Holds a device's authentication configuration as a data contract: authentication and server
 * type, domain and server names, port, which login methods are on, and nested network user
 * properties. Most members are nullable, so an unset value stays distinct from false or zero. Each
 * member is serialized under the name in its DataMember attribute, not under the property name.
 */
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    [DataContract(Name = "authenticationSettings")]
    public sealed class DeviceAuthenticationSettings
    {
        [DataMember(Name = "authenticationType")]
        public DeviceAuthenticationType? AuthenticationType { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// A list kept alongside the single DomainName; they are separate members, and nothing in
        /// this class keeps them consistent.
        /// </summary>
        [DataMember(Name = "domainNames")]
        public List<string> DomainNames { get; set; }

        [DataMember(Name = "serverType")]
        public DeviceAuthenticationServerType? ServerType { get; set; }

        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        [DataMember(Name = "portNumber")]
        public int? PortNumber { get; set; }

        [DataMember(Name = "permitUnknownJob")]
        public bool? PermitUnknownJob { get; set; }

        [DataMember(Name = "localAuthorization")]
        public bool? LocalAuthorization { get; set; }

        [DataMember(Name = "groupAuthorization")]
        public bool? GroupAuthorization { get; set; }

        [DataMember(Name = "simpleLogin")]
        public bool? SimpleLogin { get; set; }

        [DataMember(Name = "pinLogin")]
        public bool? PinLogin { get; set; }

        [DataMember(Name = "keyboardLogin")]
        public bool? KeyboardLogin { get; set; }

        [DataMember(Name = "passwordLogin")]
        public bool? PasswordLogin { get; set; }

        [DataMember(Name = "passwordLoginType")]
        public Enum.PasswordLoginType? PasswordLoginType { get; set; }

        /// <summary>
        /// The wire name is "defaultDomainIndex", which differs from the property name, so payloads
        /// must use the wire name.
        /// </summary>
        [DataMember(Name = "defaultDomainIndex")]
        public int? DefaultDomainNameIndex { get; set; }

        [DataMember(Name = "networkUserProperties")]
        public NetworkUserProperties NetworkUserProperties { get; set; }

        /// <summary>
        /// Unlike the nullable flags, this and IsICCardActivated are plain bools initialized to
        /// true. The initializer runs only when the constructor does, so a serializer that skips
        /// constructors, as DataContractSerializer does, leaves them false when the member is
        /// missing.
        /// </summary>
        [DataMember(Name = "portNumberAvailable")]
        public bool PortNumberAvailable { get; set; } = true;

        [DataMember(Name = "isICCardActivated")]
        public bool IsICCardActivated { get; set; } = true;
    }


}
