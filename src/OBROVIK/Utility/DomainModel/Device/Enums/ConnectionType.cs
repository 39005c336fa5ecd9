/*
 * Lists how a device is connected, and each member names its display string through
 * LocalizationKey. Network is 0, so an unset value reads as Network.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum ConnectionType 
    {
        [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-NETWORK")]
        Network = 0,
        [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-NIC")]
        NIC = 1,
        [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-FIERY")]
        Fiery = 2,
        [LocalizationKey("DEVICE_LIST-DEVICE_CONNECTION_TYPE-USB")]
        USB = 3
    }    
}
