/*
 * Describes what a device permits when its authentication settings are edited: allowed
 * authentication modes, server types and password login types, plus length and character limits
 * for names. Many members share wire names with DeviceAuthenticationSettings but hold
 * allowed-value lists, constraints or permission flags instead of chosen values. Apart from the
 * two nullable login flags and PortNumberAvailable, the booleans are plain, so an absent one reads
 * as false.
 */
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    [DataContract(Name = "authenticationSettingsCapabilities")]
    public class DeviceAuthenticationSettingsCapabilities
    {
        [DataMember(Name = "isNetworkAuthenticationAllowed")]
        public bool IsNetworkAuthenticationAllowed { get; set; }

        [DataMember(Name = "isLocalAuthenticationAllowed")]
        public bool IsLocalAuthenticationAllowed { get; set; }

        /// <summary>
        /// This is a DataConstraint, where the settings class has a plain string, and it gives the
        /// allowed length and character set for the domain name.
        /// </summary>
        [DataMember(Name = "domainName")]
        public DataConstraint DomainName { get; set; }
        
        [DataMember(Name = "areDomainNamesAllowed")]
        public bool AreDomainNamesAllowed { get; set; }
        
        [DataMember(Name = "domainNamesListSize")]
        public int DomainNamesListSize { get; set; }

        /// <summary>
        /// Serialized as "serverType", the same wire name as the single ServerType in
        /// DeviceAuthenticationSettings, but here it holds a sequence of permitted server types.
        /// </summary>
        [DataMember(Name = "serverType")]
        public IEnumerable<DeviceAuthenticationServerType> AllowedServerTypes { get; set; }

        [DataMember(Name = "serverName")]
        public DataConstraint ServerName { get; set; }

        [DataMember(Name = "isPortNumberAllowed")]
        public bool IsPortNumberAllowed { get; set; }

        [DataMember(Name = "isPermitUnknownJobAllowed")]
        public bool IsPermitUnknownJobAllowed { get; set; }

        [DataMember(Name = "isLocalAuthorizationAllowed")]
        public bool IsLocalAuthorizationAllowed { get; set; }

        [DataMember(Name = "isSimpleLoginAllowed")]
        public bool IsSimpleLoginAllowed { get; set; }
        
        [DataMember(Name = "keyboardLogin")]
        public bool? KeyboardLogin { get; set; }

        [DataMember(Name = "passwordLogin")]
        public bool? PasswordLogin { get; set; }

        [DataMember(Name = "passwordLoginTypes")]
        public IEnumerable<Enum.PasswordLoginType> PasswordLoginTypes { get; set; }
        
        [DataMember(Name = "networkUserPropertiesCapabilities")]
        public NetworkUserPropertiesCapabilities NetworkUserPropertiesCapabilities { get; set; }
        
        /// <summary>
        /// Defaults to true, unlike the other flags, and that default holds only when the
        /// constructor runs.
        /// </summary>
        [DataMember(Name = "portNumberAvailable")]
        public bool PortNumberAvailable { get; set; } = true;
    }
}
