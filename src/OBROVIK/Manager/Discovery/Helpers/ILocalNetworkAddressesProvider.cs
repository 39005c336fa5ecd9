using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Discovery.Helpers
{
    public interface ILocalNetworkAddressesProvider
    {
        /// <summary>
        /// The addresses on the local networks that answer SNMP or a local device agent's sweep, as discovery targets.
        /// </summary>
        Task<List<OperationTarget>> GetLocalNetworkTargetsForDiscovering(DiscoveryDetails discoveryDetails);
    }
}
