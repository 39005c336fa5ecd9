using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule.Service.Abstract
{
    /// <summary>
    /// Runs event handlers and supplies the trigger settings and registered services they need.
    /// </summary>
    public interface IRuleService
    {
        void NotifyEvent<T>(T model, IEventHandler<T> handler);

        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId);

        IEnumerable<ServiceDefinition> GetServices(ApplicationEventType type);

        /// <summary>
        /// Records a property change of a device and returns its tracking id.
        /// </summary>
        int TrackPropertyChangedEventData(TrackedProperty property, string deviceId, string jsonValue, long timestamp);

        /// <summary>
        /// Records the alert flags that changed with a tracked event.
        /// </summary>
        int CreateAlertDetails(int eventTrackingId, int alertFlag);

        IEnumerable<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds);

        /// <summary>
        /// The changes of the property on the device in the day up to the tracked event.
        /// </summary>
        IEnumerable<EventTrackingInfo> GetPastOneDayEvents(TrackedProperty property, string deviceId, int eventTrackingId);

        /// <summary>
        /// Runs the task of the device when the alert has been on for the given hours and the task
        /// has not run for it yet.
        /// </summary>
        System.Threading.Tasks.Task CheckUnresolvedAlert(int taskId, string deviceId, string alertValue, long hours);

        /// <summary>
        /// Checks every task that waits for an alert to remain unresolved, on each of its devices.
        /// </summary>
        System.Threading.Tasks.Task CheckUnresolvedAlertInXHrsDys();
    }
}
