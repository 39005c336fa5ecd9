using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using OBROVIK.AccessDevice.DeviceController.Discoverer;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Manager.Discovery.Helpers
{
    /// <summary>
    /// Sweeps the broadcast addresses of the local IPv4 networks and the IPv6 all-nodes multicast
    /// addresses with an SNMP request; every device that answers becomes a target.
    /// </summary>
    public class LocalNetworkAddressesProvider : ILocalNetworkAddressesProvider
    {
        private const int SnmpPort = 161;

        public async Task<List<OperationTarget>> GetLocalNetworkTargetsForDiscovering(DiscoveryDetails discoveryDetails)
        {
            var sweepAddresses = new List<IPAddress>();
            if (discoveryDetails.ByLocalNetwork.UseIPv4)
            {
                sweepAddresses.AddRange(PrinterDiscoverer.BroadcastAddresses());
            }

            if (discoveryDetails.ByLocalNetwork.UseIPv6)
            {
                sweepAddresses.AddRange(PrinterDiscoverer.GetMulticastIPv6Addresses());
            }

            var connectionParams = discoveryDetails.DeviceConnectionParams;
            var found = new HashSet<IPAddress>();
            foreach (var address in sweepAddresses)
            {
                found.UnionWith(await PrinterDiscoverer.DiscoverAllAsync(address, SnmpPort, connectionParams.ReadCommunity, connectionParams.SnmpTimeout));
            }

            return found.Select(address => new OperationTarget { Target = address.ToString(), TargetType = TargetType.IpAdress }).ToList();
        }
    }
}
