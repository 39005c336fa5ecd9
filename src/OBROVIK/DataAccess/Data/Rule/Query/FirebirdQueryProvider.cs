/*
 * Supplies the Firebird SQL for the rule engine's trigger lookups, event tracking and alert
 * bookkeeping. It overrides each abstract query property of QueryProvider with a fixed string,
 * while TriggerTaskDevices keeps the base text. Identifiers are double-quoted, so Firebird matches
 * table and column names case-sensitively. The caller binds the @-named parameters.
 * InsertEventTracking and CreateAlertDetails hand back generated keys through RETURNING, and the
 * later event and alert queries look those keys up.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// COALESCE turns NULLs into '' and '0', so the converter's non-nullable reads never see
        /// DBNull.
        /// </summary>
        public override string TasksForApplicationEvent => @"SELECT TD.""task_id"", TD.""trigger_settings"", COALESCE(TD.""trigger_setting_value"", '') trigger_setting_value, COALESCE(TD.""number_occurences_ui"", '0') number_occurences_ui, COALESCE(TD.""unresolved_time"", '0') unresolved_time FROM ""TriggerData"" TD, ""Tasks"" T WHERE TD.""task_id"" = T.""task_id"" AND T.""isEnable"" = 1 AND TD.""trigger_type"" = @eventTypeId";

        public override string TasksForPropertyChangedEvent => @"SELECT TD.""task_id"", TD.""trigger_type"", TD.""trigger_settings"", COALESCE(TD.""trigger_setting_value"", '') trigger_setting_value, COALESCE(TD.""number_occurences_ui"", 0) number_occurences_ui, COALESCE(TD.""unresolved_time"", 0) unresolved_time FROM ""TriggerData"" TD, ""TriggerTaskDeviceMapping"" TTDM, ""Tasks"" T WHERE TTDM.""task_id"" = TD.""task_id"" AND T.""task_id"" = TD.""task_id"" AND T.""isEnable"" = 1 AND TD.""device_property"" = @deviceProperty AND TTDM.""device_id"" = @deviceId AND TD.""trigger_settings"" <> @unresolvedSetting";

        /// <summary>
        /// No DISTINCT is applied, so a task mapped to two of the listed views returns its trigger
        /// row twice.
        /// </summary>
        public override string TasksForPropertyChangedEventByView => @"SELECT TD.""task_id"", TD.""trigger_type"", TD.""trigger_settings"", COALESCE(TD.""trigger_setting_value"", '') trigger_setting_value, COALESCE(TD.""number_occurences_ui"", 0) number_occurences_ui, COALESCE(TD.""unresolved_time"", 0) unresolved_time FROM ""TriggerData"" TD, ""TaskViewMapping"" TVM, ""Tasks"" T WHERE TVM.""task_id"" = TD.""task_id"" AND T.""task_id"" = TD.""task_id"" AND T.""isEnable"" = 1 AND TD.""device_property"" = @deviceProperty AND TVM.""view_id"" IN (@viewIds) AND TD.""trigger_settings"" <> @unresolvedSetting";

        public override string InsertEventTracking => @"INSERT INTO ""EventTracking"" (""device_id"", ""value"", ""device_property"", ""event_track_time"") VALUES (@deviceId, @values, @devicePropertyId, @eventDate) RETURNING ""event_tracking_id""";

        /// <summary>
        /// The day before the given event up to the event itself, bounds included.
        /// </summary>
        public override string PastOneDayEvents => @"SELECT ET.* FROM ""EventTracking"" ET, ""EventTracking"" CUR WHERE CUR.""event_tracking_id"" = @eventTrackId AND ET.""device_id"" = @deviceId AND ET.""device_property"" = @devicePropertyId AND ET.""event_track_time"" BETWEEN DATEADD(DAY, -1, CUR.""event_track_time"") AND CUR.""event_track_time""";

        /// <summary>
        /// CurrentDeviceAlerts and TimeWhenAlertHappened join AlertDetails back to EventTracking
        /// through event_track_id, which is how an alert gets its device and time.
        /// </summary>
        public override string CreateAlertDetails => @"INSERT INTO ""AlertDetails"" (""event_track_id"", ""alert_flag_value"") VALUES (@eventTrackId, @alertFlag) RETURNING ""alter_id""";

        /// <summary>
        /// Unlike the event queries, this does not check isEnable, and a task with several
        /// unresolved triggers comes back once per trigger.
        /// </summary>
        public override string UnresolvedTriggerTasks => @"SELECT T.""task_id"", T.""taskJsonDefinition"" FROM ""Tasks"" T INNER JOIN ""TriggerData"" TD ON T.""task_id"" = TD.""task_id"" WHERE TD.""trigger_settings"" = @unresolvedSetting";

        /// <summary>
        /// Every stored alert row of each listed device is returned, not only the latest one.
        /// </summary>
        public override string CurrentDeviceAlerts => @"SELECT ET.""device_id"", AD.""alert_flag_value"" FROM ""AlertDetails"" AD INNER JOIN ""EventTracking"" ET ON AD.""event_track_id"" = ET.""event_tracking_id"" AND ET.""device_property"" = @alertProperty WHERE ET.""device_id"" IN (@deviceIds)";

        /// <summary>
        /// The latest change of the alert on the device within the period, unless the task was
        /// already run for it.
        /// </summary>
        public override string TimeWhenAlertHappened => @"SELECT FIRST 1 AD.""alert_flag_value"", ET.""device_id"", ET.""event_track_time"" FROM ""EventTracking"" ET INNER JOIN ""AlertDetails"" AD ON AD.""event_track_id"" = ET.""event_tracking_id"" AND ET.""device_property"" = @alertProperty WHERE ET.""device_id"" = @deviceId AND ET.""event_track_time"" BETWEEN @pass AND @now AND BIN_AND(AD.""alert_flag_value"", @alert) <> 0 AND NOT EXISTS (SELECT 1 FROM ""AlertNotification"" AN WHERE AN.""device_id"" = ET.""device_id"" AND AN.""alert"" = @notifiedAlert AND AN.""task_id"" = @taskId) ORDER BY ET.""event_track_time"" DESC";

        /// <summary>
        /// A row here makes TimeWhenAlertHappened return nothing for the same device, alert and
        /// task.
        /// </summary>
        public override string AddAlertNotification => @"INSERT INTO ""AlertNotification"" (""alert"", ""device_id"", ""task_id"") VALUES (@alert, @deviceId, @taskId)";

        /// <summary>
        /// Removes the rows of every task for the device and the listed alerts, so
        /// TimeWhenAlertHappened can match those alerts again.
        /// </summary>
        public override string RemoveAlertNotificationsByAlert => @"DELETE FROM ""AlertNotification"" WHERE ""device_id"" = @deviceId AND ""alert"" IN (@alerts)";
    }
}
