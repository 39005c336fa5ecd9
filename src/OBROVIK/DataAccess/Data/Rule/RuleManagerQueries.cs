/*
 * Holds the SQL text for rule-manager data access as internal string constants, one statement per
 * constant. The statements find enabled tasks whose triggers match an event, and record events in
 * EventTracking and alerts in AlertDetails. They also keep AlertNotification rows, whose presence
 * makes the alert-time query return nothing for that device, alert and task. Each @ parameter must
 * be supplied by the command that runs the text.
 */
namespace OBROVIK.DataAccess.Data.Rule
{
    public class RuleManagerQueries
    {      
        internal const string _selectTriggeredTaskApplicationEvent = @"SELECT TriggerData.task_id,
                    TriggerData.trigger_settings,
                    ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                    ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                    ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
            FROM TriggerData, Tasks
            WHERE TriggerData.task_id=Tasks.task_id 
            AND Tasks.isEnable=1
            AND [trigger_type]=@eventTypeId;";

        internal const string _selectTriggeredTaskOccurencePropertyChangedEvent = @"SELECT TriggerData.task_id,
                     TriggerData.trigger_type,
                     TriggerData.trigger_settings,
                     ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                     ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                     ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
            FROM TriggerData,TriggerTaskDeviceMapping,Tasks 
            WHERE TriggerTaskDeviceMapping.task_id=TriggerData.task_id 
            AND Tasks.task_id=TriggerData.task_id 
            AND Tasks.isEnable=1 
            AND TriggerData.device_property=@deviceProperty 
            AND TriggerTaskDeviceMapping.device_id=@deviceId 
            AND TriggerData.trigger_settings <> 3;";


        /// <summary>
        /// OUTPUT INSERTED returns the new event_tracking_id as a one-row result, so the caller
        /// reads it like a query rather than from a rows-affected count.
        /// </summary>
        internal const string _insertEventTracking = @"Insert Into [EventTracking]
                    (
                     [device_id],
                     [value],
                     [device_property],
                     [event_track_time]
                    )
            OUTPUT INSERTED.event_tracking_id
            VALUES(
                    @deviceId,
                    @values,
                    @devicePropertyId,
                    @eventDate
            );";

        internal const string _getPastOneDayEvents = @"SELECT *
              FROM EventTracking
              WHERE device_id= @deviceId
              AND device_property= @devicePropertyId
              AND event_track_time
                    BETWEEN (DATEADD(day, -1, (SELECT event_track_time from EventTracking where event_tracking_id= @eventTrackId))) 
			        AND (SELECT event_track_time FROM EventTracking WHERE event_tracking_id= @eventTrackId) ";

        internal const string _createAlertDetails = @"INSERT INTO AlertDetails(event_track_id,alert_flag_value)
              OUTPUT INSERTED.alter_id
              VALUES (@eventTrackId,@alertFlag);";

        internal const string _updateOccurenceCount = @"Update TriggerTaskDeviceMapping set occurence_count=@counter where task_id=@taskId and device_id=@deviceId;";

        internal const string _getUnresolvedTriggerTasks = @"SELECT [Tasks].[task_id],
	                 [Tasks].[taskJsonDefinition]
              FROM [Tasks]
              INNER JOIN [TriggerData]
              ON [Tasks].[task_id] = [TriggerData].[task_id]
              WHERE [TriggerData].[trigger_settings] = 3";

        /// <summary>
        /// Only events with device_property 1 are joined, so alert rows tied to other tracked
        /// properties are ignored.
        /// </summary>
        internal const string _getCurrentDeviceAlerts = @"SELECT	[ET].[device_id], 
		                [AD].[alert_flag_value]
             FROM [AlertDetails] AS [AD]
             INNER JOIN [EventTracking] AS [ET]
             ON [AD].[event_track_id] = [ET].[event_tracking_id] AND [ET].[device_property] = 1
             WHERE [ET].device_id IN (@deviceIds)";

        internal const string _getTimeWhenAlertHanppened = @"
                SELECT TOP 1 AD.[alert_flag_value],
	                   ET.[device_id],
	                   ET.[event_track_time]
                FROM [EventTracking] AS ET
                INNER JOIN [AlertDetails] AS AD
                ON [AD].[event_track_id] = [ET].[event_tracking_id] AND [ET].[device_property] = 1
                WHERE [ET].device_id = @deviceId
                AND ET.[event_track_time] BETWEEN @pass and @now
                AND AD.[alert_flag_value] & @alert <> 0 
                AND (
	                SELECT count(*) 
	                FROM [AlertNotification]
	                WHERE [AlertNotification].[device_id] = @deviceId
	                AND [AlertNotification].[alert] = @alert
                    AND [AlertNotification].[task_id] = @taskId
	                ) = 0
                ORDER BY [ET].[event_track_time] DESC
             ";

        /// <summary>
        /// Stores the device, alert and task combination that the subquery above checks, so after
        /// this insert the alert-time query returns nothing for it.
        /// </summary>
        internal const string _addAlertNotification = @"
               INSERT INTO AlertNotification ([alert], [device_id], [task_id])
               VALUES (@alert, @deviceId, @taskId)
            ";

        internal const string _getAllAlertNotifications = @"
               SELECT [alert],
                      [device_id]
               FROM [AlertNotification]
            ";

        internal const string _removeAlertNotificationsByDevice = @"
                DELETE
                FROM [AlertNotification]
                WHERE [device_id] = @deviceId
            ";

        internal const string _removeAlertNoficationsByAlert = @"
                DELETE
                FROM [AlertNotification]
                WHERE [device_id] = @deviceId
                AND [alert] IN (@alerts)
            ";

        /// <summary>
        /// Has no WHERE clause, so it clears every notification for all devices.
        /// </summary>
        internal const string _removeAlertNotifications = @"
                DELETE
                FROM [AlertNotification]
            ";
    }
}
