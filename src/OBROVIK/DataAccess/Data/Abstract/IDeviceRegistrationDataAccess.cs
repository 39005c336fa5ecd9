/*
 * Declares three device registration operations keyed by device id: reading the brand name,
 * updating registration status (which returns an int), and setting a DeviceStatus.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceRegistrationDataAccess
    {
        string GetDeviceBrandName(string deviceId);
        int UpdateDeviceRegistrationStatus(string deviceId);
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status);
    }
}
