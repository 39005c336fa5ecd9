using CALBETIA.Service.Main.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CALBETIA.Service.Main.Services.Abstract
{
    /// <summary>
    /// Both methods take device identifiers and return detail records; the second skips the DORDALIX URL
    /// checks that the first one makes.
    /// </summary>
    public interface IDeviceDetailsInfoService
    {
        /// <summary>
        /// Get full info for devices by IDs.
        /// </summary>
        /// <param name="deviceIds">Device IDs.</param>
        /// <returns>Device information.</returns>
        Task<IEnumerable<DeviceInformationDetails>> GetDeviceDetailsInfo(List<string> deviceIds);

        /// <summary>
        /// Get full info for devices by IDs without DORDALIX URL checks.
        /// </summary>
        /// <param name="deviceIds">Device IDs.</param>
        /// <returns>Device information.</returns>
        Task<IEnumerable<DeviceInformationDetails>> GetDeviceDetailsInfoWithoutDordalixUrlChecks(List<string> deviceIds);
    }
}
