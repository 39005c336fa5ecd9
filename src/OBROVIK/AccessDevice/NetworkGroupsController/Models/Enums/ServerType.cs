namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Kind of the network server that authenticates the device users.
    /// </summary>
    public enum ServerType
    {
        Net_NTLM,
        Net_Kerberos,
        Account_Agency
    }
}
