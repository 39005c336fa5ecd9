/*
 * Wireless encryption is off at 0, the default, or WEP at 1.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum WirelessEncryptionMode
    {
        Disable = 0,
        Wep = 1
    }
}
