/*
 * Declares the Main service's operations. These cover device discovery and its tracking and
 * cancellation, per-device connection settings, and device information. They also launch a
 * process, the proxy dialog or a browser. Other members register devices with DORDALIX and update
 * their DRS registration state, and the rest handle login and logout, progress and app info, and
 * deleting discovery tasks and devices. Several calls return an int task identifier that later
 * calls take to read status or results.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.TaskManager;
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Models.Integration;

namespace CALBETIA.Service.Main.Services.Abstract
{
    public interface IMainService
    {
        /// <summary>
        /// The returned number is the kind of value that the taskId parameters of
        /// GetDiscoveryTaskStatus, GetDiscoveredDevices and CancelDiscovery take.
        /// </summary>
        Task<int> Discover(DiscoverySettings discoverySettings);
        int GetActiveDiscoveryTaskId();
        Task<HttpResponseMessage> CancelDiscovery(int taskId);
        CommunicationSettings GetConnectionSettings(string deviceId);
        bool UpdateConnectionSettings(string deviceId, CommunicationSettings communicationSettings);
        Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId);
        DiscoverySettings GetDiscoveryDefaultSettings();
        Task<IEnumerable<DeviceInformation>> GetDeviceInformation();
        Task<IEnumerable<string>> GetDiscoveredDevices(int taskId);
        bool StartProcess(string fileName, string arguments);

        bool OpenProxyDialog();

        bool OpenBrowser(string url);

        /// <summary>
        /// The result is nullable, so callers must handle the case where no task identifier comes
        /// back before they read the registration result.
        /// </summary>
        Task<int?> DordalixRegisterDevice(string[] deviceIds, string createdByUserLogin);
        Task<bool> UpdateDeviceRegistrationToRegisteredInAmazon(UpdateDrsDeviceInfoRequest request);
        /// <summary>
        /// Reads the result of the registration task that DordalixRegisterDevice started, using the task
        /// identifier it returned.
        /// </summary>
        Task<DrsRegisterDeviceInDordalixModel> DrsUpdateDordalixRegistrationInfo(int taskId);

        Task<DrsRegisterDeviceInDordalixModel> DrsUpdateDeviceRegistrationToRegisteredInDORDALIX(
            IEnumerable<string> deviceIds);

        Task<LoginRequestResult> Login(LoginRequest request);
        Task Logout();
        Task<OperationProgressResult> GetOperationProggress(int taskId);
        Task<bool> IsDevicesValid(string[] deviceIds);
        Task<AppInfoResponse> GetAppInfo();
        Task<DrsDevicePartial> GetDrsDetailPerDevice(string serialNumber);

        void DeleteDiscoveryTasks();

        void DeleteDevices();
    }
}
