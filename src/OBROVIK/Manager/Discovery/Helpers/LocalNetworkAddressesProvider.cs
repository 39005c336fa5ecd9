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
    /// addresses with an SNMP request, and the IPv4 ones for local device agents (UDP 9072) too;
    /// every device and every agent's computer that answers becomes a target.
    /// </summary>
    public class LocalNetworkAddressesProvider : ILocalNetworkAddressesProvider
    {
        private const int SnmpPort = 161;
        private const int AgentSweepTimeout = 500; // "A Sweep usually finishes within 500 ms" (PrinterDiscoverer)

        public async Task<List<OperationTarget>> GetLocalNetworkTargetsForDiscovering(DiscoveryDetails discoveryDetails)
        {
            var sweepAddresses = new List<IPAddress>();
            var agentSweepAddresses = new List<IPAddress>();
            if (discoveryDetails.ByLocalNetwork.UseIPv4)
            {
                agentSweepAddresses.AddRange(PrinterDiscoverer.BroadcastAddresses());
                // BroadcastAddresses leaves the loopback interface out; this machine's own network is local too.
                agentSweepAddresses.Add(PrinterDiscoverer.GetBroadcastAddress(IPAddress.Loopback, PrinterDiscoverer.SubnetMaskClassA));
                sweepAddresses.AddRange(agentSweepAddresses);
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

            foreach (var address in agentSweepAddresses)
            {
                found.UnionWith(await PrinterDiscoverer.DiscoverLocalDeviceAgents(address, AgentSweepTimeout));
            }

            return found.Select(address => new OperationTarget { Target = address.ToString(), TargetType = TargetType.IpAdress }).ToList();
        }
    }
}
