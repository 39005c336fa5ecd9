using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Polling;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Manager.Polling.Service.Abstract
{
    public interface IPollingService
    {
        /// <summary>
        /// Get latest polling settings
        /// </summary>
        /// <returns>Latest polling Settings</returns>
        PollingSettingsResult GetPollingSettings();

        /// <summary>
        /// Get latest polling settings for a Device
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <returns>Latest polling Settings</returns>
        PollingSettingsResult GetPollingIntervalForDevice(string deviceId);

        /// <summary>
        /// Update polling settings.
        /// </summary>
        /// <param name="request">Modify polling settings request.</param>
        /// <returns>Returns whether or not the polling settings were updated.</returns>
        bool ModifyPollingSettings(ModifyPollingSettingsRequest request);

        /// <summary>
        /// Schedule polling task from a schedule task request
        /// </summary>
        /// <param name="request">Schedule task request</param>
        int SchedulePollingTask(ScheduleTaskRequest request);

        /// <summary>
        /// Called by PollingJob on each trigger with the category, device ids and priority read
        /// from the job data map.
        /// </summary>
        void SchedulePollingTask(PollingCategory pollingCategory, IEnumerable<string> deviceIds, PollingPriority priority);

        /// <summary>
        /// Handle Task Finished event and trigger next task operation.
        /// </summary>
        /// <param name="appEvent">Application event</param>
        /// <returns>Handle status</returns>
        Task<bool> HandleTaskFinished(ApplicationEvent appEvent);

        /// <summary>
        /// Handle New Device Discovered event.
        /// </summary>
        /// <param name="appEvent">Application event</param>
        void HandleNewDevicesDiscovered(ApplicationEvent appEvent);

        /// <summary>
        /// Called when the DevicesDeleted event arrives.
        /// </summary>
        void HandleDevicesDeleted(ApplicationEvent appEvent);

        /// <summary>
        /// When polling is completed, remove IP address freom queue of ActiveIPAddresses
        /// </summary>
        /// <param name="appEvent"></param>
        void DecrementActivityRating(ApplicationEvent appEvent = null);

        /// <summary>
        /// Called when the OBROVIKStarted event arrives.
        /// </summary>
        void HandleOBROVIKStarted(ApplicationEvent appEvent);

        /// <summary>
        /// Gateway new devices discovered
        /// </summary>
        /// <param name="appEvent"></param>
        void HandleNewGWDevicesDiscovered(ApplicationEvent appEvent);

        /// <summary>
        /// Gateway manual discovery
        /// </summary>
        /// <param name="appEvent"></param>
        void HandleGWManualRegisterd(ApplicationEvent appEvent);
    }
}
