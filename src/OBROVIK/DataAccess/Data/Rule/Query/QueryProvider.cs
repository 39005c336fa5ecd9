using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string TasksForApplicationEvent { get; }

        public abstract string TasksForPropertyChangedEvent { get; }

        /// <summary>
        /// The triggers of tasks bound to views; @viewIds is expanded into one parameter per view.
        /// </summary>
        public abstract string TasksForPropertyChangedEventByView { get; }

        public abstract string InsertEventTracking { get; }

        public abstract string PastOneDayEvents { get; }

        public abstract string CreateAlertDetails { get; }

        public abstract string UnresolvedTriggerTasks { get; }

        public virtual string TriggerTaskDevices => OBROVIK.DataAccess.Data.Task.SQLConstants.getDeviceInTriggerTaskDeviceMapping;

        /// <summary>
        /// @deviceIds is expanded into one parameter per device.
        /// </summary>
        public abstract string CurrentDeviceAlerts { get; }

        public abstract string TimeWhenAlertHappened { get; }

        public abstract string AddAlertNotification { get; }

        public abstract string RemoveAlertNotificationsByAlert { get; }

        protected QueryProvider()
        {
        }
    }
}
