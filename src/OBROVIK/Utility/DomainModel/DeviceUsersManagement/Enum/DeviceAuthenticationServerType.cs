namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// Kind of the network server that authenticates the device users.
    /// </summary>
    public enum DeviceAuthenticationServerType
    {
        Net_NTLM,
        Net_Kerberos,
        Account_Agency
    }
}
