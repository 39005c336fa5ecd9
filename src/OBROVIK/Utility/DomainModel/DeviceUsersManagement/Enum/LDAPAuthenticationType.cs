namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// How the device authenticates to the LDAP server.
    /// </summary>
    public enum LDAPAuthenticationType
    {
        Simple,
        SASL
    }
}
