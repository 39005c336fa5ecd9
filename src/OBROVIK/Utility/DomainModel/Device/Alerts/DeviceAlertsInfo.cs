using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// The alerts one read of a device returned, with the device's total page count and up time at
    /// that read. An empty list means no alert is active.
    /// </summary>
    public class DeviceAlertsInfo
    {
        public List<DeviceAlert> Alerts { get; set; } = new List<DeviceAlert>();

        public long? TotalPageCount { get; set; }

        public int? SysUpTime { get; set; }
    }
}
