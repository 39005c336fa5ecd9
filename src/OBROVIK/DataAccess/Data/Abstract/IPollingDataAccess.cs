/*
 * Declares the data behind device polling. This covers per-device activity ratings with damping
 * factors, and polling settings per category, either default or per device. It also covers polling
 * jobs, finished task history, per-device counters for counter, consumable and alert polls, and
 * device id lists. Several members return a bool for the outcome of the change.
 */
using OBROVIK.DataAccess.Data.Polling.Models;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IPollingDataAccess
    {
        /// <summary>
        /// Applies to all stored ratings at once, because it takes no device id.
        /// </summary>
        bool HalveDeviceActivityRatings();
        bool InsertNewDevice(string deviceId, int activity);
        /// <summary>
        /// Sets the rating and damping factor together in one call.
        /// </summary>
        bool UpdateDeviceActivityRatings(string deviceId, int newActivityRating, int newDampingFactor);
        DeviceActivityHistory GetDeviceActivityRatings(string deviceId);
        IEnumerable<DeviceActivityHistory> GetAllDevicesActivityRatings();        
        /// <summary>
        /// The deviceId parameter defaults to null, so the call can be made without a device.
        /// </summary>
        Dictionary<PollingCategory, int> GetPollingSettings(string deviceId = null);
        bool ModifyPollingSettings(ModifyPollingSettingsRequest request);
        /// <summary>
        /// minimumResults defaults to 4 when the caller omits it.
        /// </summary>
        IEnumerable<string> GetOldJobIds(int minimumResults = 4);
        bool InsertNewPollingJobs(IEnumerable<PollingJob> newJobs);
        IEnumerable<PollingJob> GetPollingJobs();
        IEnumerable<string> GetAllDeviceIds();
        Dictionary<string, string> GetAllUsbDeviceIds();
        /// <summary>
        /// Filters finished tasks by category and priority, and lastN limits how many are returned.
        /// </summary>
        IEnumerable<PollingTask> GetFinishedPollingTasks(PollingCategory category, PollingPriority priority, int lastN);
        bool IncrementPollingCounters(string deviceId);
        bool IncrementPollingConsumables(string deviceId);
        bool IncrementPollingAlerts(string deviceId);
        IEnumerable<string> GetAllRegisteredDeviceIds();
        bool RemoveDevicesFromPollingActivity(List<string> deviceIds);
    }
}
