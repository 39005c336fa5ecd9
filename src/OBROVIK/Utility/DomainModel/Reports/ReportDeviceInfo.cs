/*
 * Device identity fields for report rows. The out-of-operation types read or copy them, mapping
 * DeviceTags to Tag and Location to SysLocation.
 */
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Reports
{
    public class ReportDeviceInfo
    {
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public DeviceAgentInformation IpAddress { get; set; }
        public string SerialNumber { get; set; }
        public string HostName { get; set; }
        public string DeviceTags { get; set; }
        public string Location { get; set; }
    }

}
