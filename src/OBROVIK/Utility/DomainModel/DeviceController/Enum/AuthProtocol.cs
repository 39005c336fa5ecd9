namespace OBROVIK.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMP v3 authentication hash.
    /// </summary>
    public enum AuthProtocol
    {
        MD5 = 0,
        SHA = 1,
        md5 = MD5,
        AuthMD5 = MD5,
        sha1 = SHA,
        AuthSHA = SHA
    }
}
