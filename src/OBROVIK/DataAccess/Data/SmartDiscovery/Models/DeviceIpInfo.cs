/*
 * Holds one device joined with its base info: id, address text, a numeric sortable form of the
 * address, and status.
 */
namespace OBROVIK.DataAccess.Data.SmartDiscovery.Models
{
    using OBROVIK.Utility.DomainModel.Device.Enums;
    public class DeviceIpInfo
    {
        public string DeviceId { get; set; }
        public string IpAddress { get; set; }
        public long SortableIp { get; set; }
        public DeviceStatus Status { get; set; }
    }
}
