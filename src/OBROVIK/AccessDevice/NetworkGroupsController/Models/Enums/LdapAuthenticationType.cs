namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// How the device authenticates to the LDAP server.
    /// </summary>
    public enum LdapAuthenticationType
    {
        Simple,
        SASL
    }
}
