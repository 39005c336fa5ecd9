namespace OBROVIK.AccessDevice.NetworkGroupsController.Models
{
    /// <summary>
    /// Identifies one setting of a SecurityValue in the result of writing it to the device.
    /// </summary>
    public enum SecurityValueSettings
    {
        PermitUnknownJob,
        ServerName,
        PortNumber,
        ServerType,
        DomainName,
        AuthenticationType,
        ObtainNetworkUserProperty,
        LdapServerName,
        LdapPortNumber,
        SearchTimeout,
        LdapEcryption,
        Name1,
        Name2,
        EmailAddress,
        KeyboardLogin,
        PasswordLogin,
        PinLogin,
        LocalAuthorization,
        SimpleLogin,
        LdapAuthenticationType
    }
}
