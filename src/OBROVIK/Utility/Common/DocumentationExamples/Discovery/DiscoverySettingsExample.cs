/*
 * Gives the documentation a sample of the discovery settings: IPv4 discovery of the local network,
 * with blank password fields in the connection parameters.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;

namespace OBROVIK.Utility.Common.DocumentationExamples.Discovery
{
    public class DiscoverySettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true },
                DeviceConnectionParams = new DeviceConnectionParams { LoginPassword = string.Empty, SnmpV3Password = string.Empty, CommandCenterPassword = string.Empty }
            };
        }
    }
}
