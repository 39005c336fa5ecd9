/*
 * Tests the rule manager's data access, service and scheduler directly against the test database,
 * without HTTP. The constructor reads TestHost.Database only for the side effect of its getter,
 * before RuleDataAccess is created. AddTask, Exec and Scalar insert task and trigger rows with raw
 * Firebird SQL, opening a new connection for each statement. The tests cover which tasks an
 * application event or property change triggers, the one-day window of tracked events, when an
 * alert counts as unresolved or already notified, and that the rule job is recorded once.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Logging.Abstractions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.DataAccess.Data.Rule;
using OBROVIK.Manager.Rule.Factory;
using OBROVIK.Manager.Rule.Scheduler;
using OBROVIK.Manager.Rule.Service;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Scheduler.Environment;
using Xunit;

namespace OBROVIK.Tests;

public class RuleTests {
    private readonly RuleDataAccess rules;

    public RuleTests() {
        _ = TestHost.Database;
        rules = new RuleDataAccess();
    }

    [Fact]
    public void A_reported_discovery_finds_the_enabled_tasks_triggered_by_discovery() {
        var enabled = AddTask(true, (int)TriggerEventType.DevicesDiscovered, null, TriggerSettings.OnEveryOccurrence);
        var disabled = AddTask(false, (int)TriggerEventType.DevicesDiscovered, null, TriggerSettings.OnEveryOccurrence);
        var started = AddTask(true, (int)TriggerEventType.OBROVIKStarted, null, TriggerSettings.OnEveryOccurrence);
        var service = new RuleService(NullLogger<IRuleService>.Instance, rules, new RegistryClient("http://127.0.0.1:1"));

        var model = EventModelFactory.CreateApplicationEventModel(ApplicationEventType.DevicesDiscovered, "{\"deviceIds\":[\"dev-r1\"]}");
        // The event model's type is passed on as its integer value, and only the task ids of the
        // returned settings are compared.
        var taskIds = service.GetTriggerSettingForApplicationEvent((int)model.EventType).Select(t => t.taskId).ToList();

        // The database is shared, so other enabled discovery tasks may be listed too; the
        // assertions check presence and absence, not the whole list.
        Assert.Contains(enabled, taskIds);
        Assert.DoesNotContain(disabled, taskIds);
        Assert.DoesNotContain(started, taskIds);
    }

    [Fact]
    public void Property_triggers_come_from_the_device_and_its_views_once_without_the_unresolved_ones() {
        var byDevice = AddTask(true, (int)TriggerEventType.AlertDetected, (int)TrackedProperty.Alerts, TriggerSettings.OnEveryOccurrence);
        Exec("INSERT INTO \"TriggerTaskDeviceMapping\" (\"task_id\", \"device_id\") VALUES (@t, 'dev-r2')", ("t", byDevice));
        var byView = AddTask(true, (int)TriggerEventType.AlertResolved, (int)TrackedProperty.Alerts, TriggerSettings.NumberOfOccurrances);
        Exec("INSERT INTO \"TaskViewMapping\" (\"task_id\", \"view_id\") VALUES (@t, 42)", ("t", byView));
        // byDevice is now mapped to view 42 as well as directly to the device, so it is reachable
        // both ways.
        Exec("INSERT INTO \"TaskViewMapping\" (\"task_id\", \"view_id\") VALUES (@t, 42)", ("t", byDevice));
        var unresolved = AddTask(true, (int)TriggerEventType.AlertDetected, (int)TrackedProperty.Alerts, TriggerSettings.RemainsUnresolvedFor);
        Exec("INSERT INTO \"TriggerTaskDeviceMapping\" (\"task_id\", \"device_id\") VALUES (@t, 'dev-r2')", ("t", unresolved));

        // For dev-r2 in view 42, the lookup must return byDevice only once despite its two
        // mappings, and byView through the view. It must leave out the RemainsUnresolvedFor task
        // even though that task is mapped to the device.
        var triggers = rules.GetTriggerSettingForPropertyChangedEvent((int)TrackedProperty.Alerts, "dev-r2", new[] { 42 });

        // Sorting the ids makes the check independent of the order the lookup returns them in.
        Assert.Equal(new[] { byDevice, byView }, triggers.Select(t => t.taskId).OrderBy(id => id));
        // Each returned setting keeps its task's own trigger type: AlertResolved for the view's
        // task.
        Assert.Equal((int)TriggerEventType.AlertResolved, triggers.Single(t => t.taskId == byView).triggerType);
    }

    [Fact]
    public void The_past_day_of_a_tracked_event_holds_the_changes_of_the_day_before_it() {
        var now = DateTime.UtcNow;
        rules.InsertEventTracking("dev-r3", "{}", (int)TrackedProperty.Status, now.AddHours(-30));
        rules.InsertEventTracking("dev-r3", "{}", (int)TrackedProperty.Status, now.AddHours(-2));
        rules.InsertEventTracking("dev-r3", "{}", (int)TrackedProperty.Alerts, now.AddHours(-1));
        var current = rules.InsertEventTracking("dev-r3", "{}", (int)TrackedProperty.Status, now);

        // Of the events at 30, 2 and 1 hours before now, the 1-hour one tracks Alerts and the
        // 30-hour one lies outside the day before the current event. That leaves the 2-hour Status
        // event plus the current one: 2 events.
        var events = rules.GetPastOneDayEvents("dev-r3", (int)TrackedProperty.Status, current);

        Assert.Equal(2, events.Count);
        Assert.Contains(events, e => e.eventTackingId == current);
    }

    [Fact]
    public void An_unresolved_alert_is_found_until_the_task_ran_for_it_and_again_once_it_was_cleared() {
        var alert = (int)TrackedDeviceAlert.PaperJam;
        var set = rules.InsertEventTracking("dev-r4", "{}", (int)TrackedProperty.Alerts, DateTime.UtcNow.AddHours(-5));
        rules.CreateAlertDetails(set, alert | (int)TrackedDeviceAlert.CoverOpen);
        var cleared = rules.InsertEventTracking("dev-r4", "{}", (int)TrackedProperty.Alerts, DateTime.UtcNow.AddHours(-4));
        rules.CreateAlertDetails(cleared, (int)TrackedDeviceAlert.CoverOpen);

        // XORing the alert sets of the recorded changes, (PaperJam | CoverOpen) ^ CoverOpen,
        // leaves PaperJam: the alert that was raised and has not gone away.
        Assert.Equal(alert, rules.GetDeviceAlertChanges(new[] { "dev-r4" }).Aggregate(0, (alerts, change) => alerts ^ change.Alerts));
        // The alert is dated by the five-hour-old event, so its time lies before now minus 4.5
        // hours, not at the four-hour-old one.
        Assert.True(rules.GetTimeWhenAlertHappened("dev-r4", alert, 7, DateTime.UnixEpoch, DateTime.UtcNow).DateTime < DateTime.UtcNow.AddHours(-4.5));

        // Once a notification is recorded for task 7, the alert no longer counts for that task but
        // still does for task 8. Removing the device's notifications for the alert makes it count
        // for task 7 again.
        rules.AddAlertNotification(alert, "dev-r4", 7);
        Assert.Null(rules.GetTimeWhenAlertHappened("dev-r4", alert, 7, DateTime.UnixEpoch, DateTime.UtcNow));
        Assert.NotNull(rules.GetTimeWhenAlertHappened("dev-r4", alert, 8, DateTime.UnixEpoch, DateTime.UtcNow));

        rules.RemoveAlertNotifications("dev-r4", alert);
        Assert.NotNull(rules.GetTimeWhenAlertHappened("dev-r4", alert, 7, DateTime.UnixEpoch, DateTime.UtcNow));
    }

    [Fact]
    public void The_rule_job_is_recorded_once_for_the_database() {
        // The count is read first, so a record left by an earlier run on this database is not
        // deleted.
        var recordedBefore = new CommonDataAccess().GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.Rule);
        var scheduler = new RuleScheduler(new InMemoryClusteredScheduler());

        // Scheduling twice must still leave exactly one record for the rule job type.
        scheduler.ScheduleRuleJob();
        scheduler.ScheduleRuleJob();

        Assert.Equal(1, new CommonDataAccess().GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.Rule));
        if (recordedBefore == 0) {
            // Left recorded, the program's first start on this database would take itself for a later one and create no rule tasks.
            Exec("DELETE FROM \"SystemLevelQuartzJob\" WHERE \"job_type\" = @t", ("t", (int)SystemLevelQuartzJobType.Rule));
        }
    }

    /// <summary>
    /// Inserts a persistent task named "rule" and its trigger row, and returns the task id from
    /// Firebird's RETURNING clause. A null property is stored as NULL.
    /// </summary>
    private static int AddTask(bool enabled, int triggerType, int? property, TriggerSettings setting) {
        var taskId = Convert.ToInt32(Scalar("INSERT INTO \"Tasks\" (\"task_name\", \"isEnable\", \"isPersistent\") VALUES ('rule', @e, 1) RETURNING \"task_id\"", ("e", enabled ? 1 : 0)));
        Exec("INSERT INTO \"TriggerData\" (\"task_id\", \"trigger_type\", \"device_property\", \"trigger_settings\") VALUES (@t, @type, @p, @s)",
            ("t", taskId), ("type", triggerType), ("p", property), ("s", (int)setting));
        return taskId;
    }

    /// <summary>
    /// Runs the statement through Scalar and discards the result.
    /// </summary>
    private static void Exec(string sql, params (string Name, object? Value)[] parameters) => Scalar(sql, parameters);

    /// <summary>
    /// Binds each named parameter, mapping null to DBNull.Value because ADO.NET parameters do not
    /// accept a plain null. ExecuteScalar returns the first column of the first row, or null when
    /// there is no row.
    /// </summary>
    internal static object? Scalar(string sql, params (string Name, object? Value)[] parameters) {
        using var connection = new FbConnection(TestHost.Database.GetConnectionString());
        connection.Open();
        using var command = new FbCommand(sql, connection);
        foreach (var (name, value) in parameters) {
            command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        }
        return command.ExecuteScalar();
    }
}
