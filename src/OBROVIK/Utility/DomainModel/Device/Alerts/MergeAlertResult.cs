using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// Outcome of merging reported alerts into the stored ones: the stored alerts that are now
    /// completed and the reported alerts that are new.
    /// </summary>
    public class MergeAlertResult
    {
        public List<DeviceAlert> FromCurrentToCompletedAlerts { get; set; } = new List<DeviceAlert>();

        public List<DeviceAlert> NewCurrentAlerts { get; set; } = new List<DeviceAlert>();
    }
}
