namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// Encryption of the connection to the LDAP server.
    /// </summary>
    public enum LDAPEncryption
    {
        OFF,
        LDAPv3TLS,
        LDAPoverSSL
    }
}
