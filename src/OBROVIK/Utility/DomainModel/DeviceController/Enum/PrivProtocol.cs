namespace OBROVIK.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMP v3 privacy encryption.
    /// </summary>
    public enum PrivProtocol
    {
        DES = 0,
        AES = 1,
        des = DES,
        PrivDES = DES,
        aes = AES,
        AES128 = AES,
        PrivAES = AES
    }
}
