/*
 * One toner row in a report: device identity, the toner name and its level as text, and optional
 * times for when it went empty, went low and was added.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Reports
{
    public class TonersReport
    {
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public string AssetNumber { get; set; }
        public DeviceAgentInformation IpAddress { get; set; }
        public string Tag { get; set; }
        public string SysLocation { get; set; }
        public string Toner { get; set; }
        /// <summary>
        /// Level is a string, so numeric comparison requires parsing it first.
        /// </summary>
        public string Level { get; set; }
        /// <summary>
        /// All three times are nullable, so any of them can be absent independently of the others.
        /// </summary>
        public DateTime? DateOfEmpty { get; set; }
        public DateTime? DateOfLow { get; set; }
        public DateTime? TonerAddedTime { get; set; }
    }
}
