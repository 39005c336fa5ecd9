namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Encryption of the connection to the LDAP server.
    /// </summary>
    public enum LdapEncryption
    {
        OFF,
        LDAPoverSSL,
        LDAPv3TLS
    }
}
