/*
 * Wireless LAN connection states; NOT_CONNECTED is 0, so an unset value reads as not connected.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum WirelessLanConnectionStatusType
    {
        NOT_CONNECTED = 0,
        CONNECTED = 1,
        CONNECTING = 2,
        DISCONNECTING = 3,
        WPS_CONNECTING = 4,
    }
}
