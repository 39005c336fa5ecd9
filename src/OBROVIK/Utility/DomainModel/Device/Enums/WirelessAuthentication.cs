/*
 * Wireless authentication types; Open (0) is the default, personal variants take 1–2 and
 * enterprise variants 3–4.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum WirelessAuthentication
    {
        Open = 0,
        WPA_WPA2_PERSONAL = 1,
        WPA2_PERSONAL = 2,
        WPA_WPA2_ENTERPRISE = 3,
        WPA2_ENTERPRISE = 4
    }
}
