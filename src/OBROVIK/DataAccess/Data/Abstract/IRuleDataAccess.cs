using OBROVIK.DataAccess.Data.Rule.Model;
using System;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Contract for rule trigger settings, tracked property events and alert notifications.
    /// </summary>
    public interface IRuleDataAccess
    {
        /// <summary>
        /// Returns the trigger settings bound to one application event type.
        /// </summary>
        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId);

        /// <summary>
        /// Returns the trigger settings of a property for tasks bound to the device or to one of
        /// the views, except the ones that wait for an alert to remain unresolved.
        /// </summary>
        List<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds);

        int InsertEventTracking(string deviceId, string value, int devicePropertyId, DateTime eventDate);

        List<EventTrackingInfo> GetPastOneDayEvents(string deviceId, int devicePropertyId, int eventTrackId);

        int CreateAlertDetails(int eventTrackId, int alertFlag);

        List<UnresolvedTriggerTasks> GetUnresolvedTriggerTasks();

        List<string> GetTriggerTaskDevices(int taskId);

        /// <summary>
        /// Every recorded alert change of the devices.
        /// </summary>
        List<DeviceAlerts> GetDeviceAlertChanges(IEnumerable<string> deviceIds);

        /// <summary>
        /// The latest change of the alert on the device within the period, or null when there is
        /// none or the task was already run for it.
        /// </summary>
        DeviceAlerts GetTimeWhenAlertHappened(string deviceId, int alert, int taskId, DateTime pass, DateTime now);

        void AddAlertNotification(int alert, string deviceId, int taskId);

        void RemoveAlertNotifications(string deviceId, int alert);
    }
}
