using System.Collections.Generic;
using System.Net;
using System.Threading;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Worker.Discovery.Service.Abstract
{
    /// <summary>
    /// Reads initial device data from a target address and checks whether the target answers over
    /// SNMP with the given connection parameters.
    /// </summary>
    public interface IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// Gets basic device data.
        /// </summary>
        /// <param name="ipAddress">Target IP address</param>
        /// <param name="connectionParams">Device connection parameters</param>
        /// <param name="deletedDeviceIds">IDs of devices that are deleted from the system</param>
        /// <param name="cancellationToken">Cancellation token</param>
        List<DeviceModel> GetInitialDeviceData(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds, CancellationToken cancellationToken);

        /// <summary>
        /// Checks discovery sessions by SNMP response.
        /// </summary>
        /// <param name="ipAddress">Target IP address</param>
        /// <param name="connectionParams">Device connection parameters</param>
        bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams);
    }
}
