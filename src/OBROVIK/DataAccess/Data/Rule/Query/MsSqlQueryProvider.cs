/*
 * Provides the SQL Server text for the same rule queries. Two of them are written inline with
 * plain identifiers and ISNULL, and the rest forward to RuleManagerQueries constants.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// ISNULL gives '' for number_occurences_ui and unresolved_time. Unlike the Firebird query,
        /// the default here is not '0'.
        /// </summary>
        public override string TasksForApplicationEvent =>
            @"SELECT TriggerData.task_id,
                        TriggerData.trigger_settings,
                        ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                        ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                        ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
                    FROM TriggerData, Tasks
                    WHERE TriggerData.task_id=Tasks.task_id 
                    AND Tasks.isEnable=1
                    AND [trigger_type]=@eventTypeId;";

        /// <summary>
        /// From here on the SQL lives in RuleManagerQueries, so edits to these queries are made
        /// there rather than in this class.
        /// </summary>
        public override string TasksForPropertyChangedEvent => RuleManagerQueries._selectTriggeredTaskOccurencePropertyChangedEvent;

        /// <summary>
        /// Matches the Firebird version apart from dialect: a task mapped to several listed views
        /// still yields one row per view, and unresolved triggers are left out.
        /// </summary>
        public override string TasksForPropertyChangedEventByView =>
            @"SELECT TriggerData.task_id,
                        TriggerData.trigger_type,
                        TriggerData.trigger_settings,
                        ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                        ISNULL(TriggerData.number_occurences_ui,0) AS number_occurences_ui,
                        ISNULL(TriggerData.unresolved_time,0) AS unresolved_time
                    FROM TriggerData, TaskViewMapping, Tasks
                    WHERE TaskViewMapping.task_id=TriggerData.task_id
                    AND Tasks.task_id=TriggerData.task_id
                    AND Tasks.isEnable=1
                    AND TriggerData.device_property=@deviceProperty
                    AND TaskViewMapping.view_id IN (@viewIds)
                    AND TriggerData.trigger_settings <> @unresolvedSetting;";

        public override string InsertEventTracking => RuleManagerQueries._insertEventTracking;

        public override string PastOneDayEvents => RuleManagerQueries._getPastOneDayEvents;

        public override string CreateAlertDetails => RuleManagerQueries._createAlertDetails;

        public override string UnresolvedTriggerTasks => RuleManagerQueries._getUnresolvedTriggerTasks;

        public override string CurrentDeviceAlerts => RuleManagerQueries._getCurrentDeviceAlerts;

        public override string TimeWhenAlertHappened => RuleManagerQueries._getTimeWhenAlertHanppened;

        public override string AddAlertNotification => RuleManagerQueries._addAlertNotification;

        public override string RemoveAlertNotificationsByAlert => RuleManagerQueries._removeAlertNoficationsByAlert;
    }
}
