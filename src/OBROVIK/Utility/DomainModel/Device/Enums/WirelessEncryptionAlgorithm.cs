/*
 * Numbered implicitly: AES is 0 and therefore the default, and AUTO is 1.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum WirelessEncryptionAlgorithm
    {
        AES,
        AUTO
    }
}
