/*
 * Carries the LDAP lookup settings: server name, port, search timeout and encryption mode. It also
 * holds a network user property switch and the Name1, Name2 and EmailAddress values.
 */
using OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Models
{
    /// <summary>
    ///     Define XML structure of record into PACController's config file
    /// </summary>
    public sealed class SettingsValue
    {
        public bool ObtainNetworkUserProperty { get; set; }

        public string LDAPServerName { get; set; }

        public int LDAPPortNumber { get; set; }

        public int SearchTimeout { get; set; }

        public LdapEncryption LDAPEcryption { get; set; }

        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string EmailAddress { get; set; }

        /// <summary>
        /// A shallow copy, so string members are shared between both copies.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
