/*
 * Security settings are numbered implicitly 0–7 in declaration order, so reordering members
 * changes their numbers.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum WirelessInfoSecurity
    {
        OPEN,
        WEP,
        MIX_MODE_TKIP_AES,
        MIX_MODE_AES,
        WPA2_AES,
        MIX_MODE_ENTERPRISE,
        WPA2_ENTERPRISE,
        MIX_MODE_ENTERPRISE_TKIP_AES
    }
}
