/*
 * Holds one finished smart-discovery history row, with the connected-device counts and timestamps
 * from before and after the run.
 */
namespace OBROVIK.DataAccess.Data.SmartDiscovery.Models
{
    using global::System;

    public class SmartDiscoveryJobInfo
    {
        public int ConnectedDevicesBeforeSmartDiscovery { get; set; }
        public int ConnectedDevicesAfterSmartDiscovery { get; set; }
        public DateTime SmartDiscoveryStartTime { get; set; }
        public DateTime SmartDiscoveryEndTime { get; set; }
    }
}
