/*
 * Holds one alert's lifespan on a device. Readings taken when the alert was detected are paired
 * with nullable counterparts for the resolved side, plus counters and scores. The nullable
 * resolution fields let an open alert carry no resolution values at all instead of zeros.
 */
using System;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.Analytics
{
    public class ProcessedAlertModel
    {
        public string DeviceId { get; set; }
        public DecodedAlert Alert { get; set; }
        public DateTime Detected { get; set; }
        public DateTime? Resolved { get; set; }
        public int SysUpTimeWhenDetected { get; set; }
        public int? SysUpTimeWhenResolved { get; set; }
        public long TotalPagesWhenDetected { get; set; }
        public long? TotalPagesWhenResolved { get; set; }
        public DeviceStatus DeviceStatusWhenDetected { get; set; }
        public DeviceStatus? DeviceStatusWhenResolved { get; set; }
        public int PollingEntriesCount { get; set; }
        public bool IsAdjusted { get; set; }
        public int QualityRating { get; set; }
        public int Weight { get; set; }
    }
}
