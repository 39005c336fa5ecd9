using System.Net;
using System.Threading;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;

namespace OBROVIK.Worker.Discovery.Service.Abstract
{
    /// <summary>
    /// Runs discovery of one target address; the controller treats a null result or any JobResult
    /// other than Success as a failed job.
    /// </summary>
    public interface IDiscoveryWorkerService
    {
        /// <summary>
        /// Discover by address
        /// </summary>
        /// <param name="ipAddress">Target IP address</param>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <param name="cancellationToken">Cancellation token</param>
        DiscoveryJobResult DiscoverByAddress(IPAddress ipAddress, DiscoveryDetails discoveryDetails, CancellationToken cancellationToken);
    }
}
