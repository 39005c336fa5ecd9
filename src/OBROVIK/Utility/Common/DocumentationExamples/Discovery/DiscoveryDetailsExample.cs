using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery.Enums;

namespace OBROVIK.Utility.Common.DocumentationExamples.Discovery
{
    public class DiscoveryDetailsExample : IProvideExamples
    {
        public object GetExamples()
        {
            // Discovery over one IPv4 range, repeated every Monday. Time is a string of hours and
            // minutes, as "10:00". Connection parameters keep their defaults.
            return new DiscoveryDetails
            {
                Label = "Weekly discovery",
                ByRangesAddresses = new ByRangesAddresses
                {
                    RangesAddresses = new[] { new RangeAddress { StartIp = "192.168.0.1", EndIp = "192.168.0.254" } }
                },
                DeviceConnectionParams = new DeviceConnectionParams(),
                AutomaticDiscovery = new AutomaticDiscovery
                {
                    Schedule = new AutomaticDiscoverySchedule { Mode = RecurrenceMode.Weekly, Time = "10:00", Weekday = Weekdays.Monday }
                }
            };
        }
    }
}
