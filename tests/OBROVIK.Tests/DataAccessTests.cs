/*
 * Exercises the data access classes against the shared test database, creating users, views,
 * devices, device users, report templates and tasks, then reading them back through the same
 * classes. Every test first goes through TestHost.Database, so the database exists before any data
 * access object is built. The database is shared and is not reset between tests. Task tests
 * therefore narrow their lists with name filters unique to each test, compare counts taken before
 * and after, and delete the tasks they created. Two tests also open their own database controller
 * from the shared connection string, to read insert parameters or to shift task times directly.
 */
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.ImportKna;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.DataAccess.Data.DeviceUserManagement;
using OBROVIK.DataAccess.Data.Reports;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.ImportKna;
using OBROVIK.Utility.DomainModel.Reports.Templates;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using Xunit;

namespace OBROVIK.Tests;

public class DataAccessTests {
    /// <summary>
    /// Reading TestHost.Database only for its side effect makes sure the shared database is set up
    /// before a test body runs; the value itself is discarded.
    /// </summary>
    public DataAccessTests() => _ = TestHost.Database;

    [Fact]
    public void Database_is_created_from_the_shipped_schema() {
        Assert.True(TestHost.Database.CheckDatabaseExist());
        // The shipped schema is expected to report version "10" as a string, so a schema change
        // that bumps the version must update this value too.
        Assert.Equal("10", TestHost.Database.GetDatabaseVersion());
    }

    [Fact]
    public void A_user_is_stored_with_a_hashed_password_and_read_by_login() {
        var users = new UsersDataAccess();
        // The password goes in as plain text and Create returns the new user's id, which must be
        // positive.
        var id = users.Create(new User { Login = "jdoe", Pass = "Secret-1", FirstName = "John", Role = UserRoles.Admin, EmailAddress = "jdoe@example.test", Language = "en" });

        var stored = users.Get("jdoe");
        Assert.True(id > 0);
        Assert.Equal(id, stored.UserId);
        Assert.Equal("John", stored.FirstName);
        // The stored hash must differ from the plain password given at creation, so the password
        // is not kept as written.
        Assert.NotEqual("Secret-1", users.GetPasswordHash(id));
    }

    [Fact]
    public void A_view_is_stored_in_its_folder_and_read_back() {
        var views = new ViewDataAccess();
        var folderId = views.AddFolder("Floor 2", null);
        var viewId = views.AddView(new DefaultViewModel { Name = "Printers", Columns = new[] { ColumnsTypes.IPAddress } }, folderId);

        // AddView returns a nullable id; the test assumes it is set, and a null here fails the
        // test with an exception rather than an assertion.
        var view = views.GetView(viewId!.Value, FeatureSet.Advanced);
        Assert.Equal("Printers", view.Name);
        Assert.Equal(ViewType.Default, view.ViewType);
        Assert.Equal(folderId, view.FolderId);
    }

    [Fact]
    public void A_static_view_edited_without_a_device_list_takes_its_new_columns_and_keeps_its_devices() {
        // The device is stored first, so the static view below refers to a device id that exists.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel { DeviceId = "dev-fixed", IpAddress = "127.0.0.2", SerialNumber = "SN200", ModelName = "Standin MFP 1000", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        var views = new ViewDataAccess();
        var folderId = views.AddFolder("Floor 5", null);
        var viewId = views.AddView(new StaticViewModel { Name = "Fixed", Columns = new[] { ColumnsTypes.IPAddress }, DeviceIds = new[] { "dev-fixed" } }, folderId)!.Value;

        // DeviceIds is left unset in the edit, and the test requires that this keeps the stored
        // device list rather than clearing it, while Columns is replaced (IPAddress becomes
        // SerialNumber).
        Assert.True(views.EditView(new StaticViewModel { Id = viewId, Name = "Fixed", Columns = new[] { ColumnsTypes.SerialNumber } }, folderId));
        // GetView returns the base view type; the cast only succeeds if a static view is read back
        // as a StaticViewModel.
        var view = (StaticViewModel)views.GetView(viewId, FeatureSet.Advanced);
        Assert.Equal(new[] { ColumnsTypes.SerialNumber }, view.Columns);
        Assert.Equal(new[] { "dev-fixed" }, view.DeviceIds);
    }

    [Fact]
    public void A_device_is_inserted_and_its_base_info_read_back() {
        var devices = new DeviceDataAccess();
        devices.InsertOrUpdate(new DeviceModel { DeviceId = "dev-1", IpAddress = "127.0.0.1", SerialNumber = "SN100", ModelName = "Standin MFP 1000", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });

        var info = devices.GetDeviceBaseInfo("dev-1");
        Assert.Equal("SN100", info.SerialNumber);
        Assert.Equal("127.0.0.1", info.IpAddress);
        Assert.True(devices.IsDeviceExist("dev-1"));
    }

    [Fact]
    public void A_device_keeps_its_users_when_storing_a_new_list_fails() {
        var users = new DeviceUsersDataAccess();
        // The first call stores one user, "clerk", which must survive the failing replacement
        // below.
        users.ReplaceDeviceUsers(new List<NewDeviceUser> { new() { UserLogin = "clerk", UserName = "Clerk" } }, "dev-users");

        // The second user's name is longer than the column holds, so its insert fails.
        var failing = new List<NewDeviceUser> { new() { UserLogin = "guest", UserName = "Guest" }, new() { UserLogin = "scan", UserName = new string('s', 300) } };
        // The insert of the second user throws FbException after "guest" has already been sent, so
        // only an all-or-nothing replacement leaves the list unchanged.
        Assert.Throws<FbException>(() => users.ReplaceDeviceUsers(failing, "dev-users"));
        // GetUsers returns a task, and Result blocks on it; only "clerk" may remain, with no
        // "guest" and nothing removed.
        Assert.Equal(new[] { "clerk" }, users.GetUsers("dev-users").Result.Select(u => u.UserLogin));
    }

    [Fact]
    public void A_view_report_template_with_a_target_that_is_no_view_id_fails_with_its_own_error() {
        var template = new ReportTemplateDbModel { TemplateName = "Views", ReportName = "Views", SourceType = ReportSourceType.View, RangeParameters = new ReportRangeParameters(), TargetIds = new[] { "Floor 2" } };
        // For a View source, each target must parse as a view id; "Floor 2" does not, and
        // AddTemplate raises FormatException instead of some other database error.
        Assert.Throws<FormatException>(() => new ReportsDataAccess().AddTemplate(template));
    }

    [Fact]
    public void The_list_of_all_tasks_is_searched_and_counted() {
        // MatchAllCriteria makes this constraint require every filter in it; the name is chosen so
        // that no stored task has it.
        var byName = new TasksFilterConstraint { MatchAllCriteria = true, Filters = new[] { new Filter<TaskColumnType> { Property = TaskColumnType.TaskName, Value = "Toner report floor 3" } } };
        // The second constraint has a CreatedBy filter with an empty value and the default
        // MatchAllCriteria, checking that a blank filter does not widen the result.
        var blank = new TasksFilterConstraint { Filters = new[] { new Filter<TaskColumnType> { Property = TaskColumnType.CreatedBy, Value = "" } } };

        // A null TaskType asks for tasks of every type; "en" is the language used for labels.
        var list = new TaskDataAccess().GetTasksByType(new GetTaskListRequest { TaskType = null }, new[] { byName, blank }, "en");
        Assert.Empty(list.Tasks);
        // TaskCount must agree with the empty list, so the counting query has to apply the same
        // constraints as the list query.
        Assert.Equal(0, list.TaskCount);
    }

    [Fact]
    public void The_list_of_all_tasks_sorts_by_the_task_types_labels() {
        var tasks = new TaskDataAccess();
        // One immediate task is created per type, each named with the shared prefix plus the type,
        // so the name filter below finds exactly these two.
        var ids = new[] { TaskType.DeviceRestart, TaskType.Discovery }.Select(type => tasks.CreateTask(new CreateTask { taskName = "Sorted by type " + type, isPersistent = true, schedule = TaskTrigger.Immediate, CreatedBy = "admin", jsonDefinition = "{}", TaskType = type })).ToArray();
        var byName = new TasksFilterConstraint { MatchAllCriteria = true, Filters = new[] { new Filter<TaskColumnType> { Property = TaskColumnType.TaskName, Value = "Sorted by type" } } };
        try {
            var list = tasks.GetTasksByType(new GetTaskListRequest { TaskType = null, ColumnSortBy = TaskColumnType.TaskType }, new[] { byName }, "en");
            // Without label files the labels are their keys: STR_LBL_DEVICE-DISCOVERY before STR_LBL_RESTART-DEVICES.
            Assert.Equal(new[] { TaskType.Discovery, TaskType.DeviceRestart }, list.Tasks.Select(t => t.TaskType));
        } finally {
            // The tasks are deleted in finally so that a failed assertion leaves no tasks behind
            // to disturb other tests' lists.
            tasks.DeleteTasks(ids);
        }
    }

    [Fact]
    public void An_imported_devices_passwords_are_stored_encrypted() {
        var device = new DeviceImportInfo { DeviceId = "imp-1" };
        device.ConnParams.LoginPassword = "login-secret";
        device.ConnParams.SnmpV3Password = "v3-secret";
        // A controller for the internal database type is opened on the test connection string and
        // disposed at the end of the test.
        using var db = new DatabaseSettings { DatabaseType = DatabaseType.INTERNAL }.CreateController(TestHost.Database.GetConnectionString());

        // Parameter names carry a leading '@', which is trimmed so that the dictionary is keyed by
        // column name; values that are not strings become null.
        var stored = ImportKnaHelper.CreateUpdateConnSettParams(db, device).ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value as string);
        foreach (var (column, plain) in new[] { ("password", "login-secret"), ("v3_password", "v3-secret") }) {
            Assert.True(EncryptWithRijndaelAlgorithm.IsEncrypted(stored[column]));
            // Each stored value must be marked as encrypted and must decrypt back to the password
            // set above.
            Assert.Equal(plain, EncryptWithRijndaelAlgorithm.Decrypt(stored[column]));
        }
    }

    [Fact]
    public void A_scheduled_waiting_task_is_counted() {
        var tasks = new TaskDataAccess();
        // The cutoff is a minute in the past, so a task created during the test counts as created
        // since then.
        var since = DateTime.UtcNow.AddMinutes(-1);
        // Counts are taken before creating the task because other scheduled tasks may already
        // exist in the shared database; only the increase is checked.
        var (scheduled, scheduledSince) = (tasks.GetScheduledTasksCount(), tasks.GetScheduledCreatedTasksTypeCount(since));
        var id = tasks.CreateTask(new CreateTask { taskName = "Weekly counters", isPersistent = true, schedule = TaskTrigger.Scheduled, scheduledTime = DateTime.UtcNow.AddDays(1), CreatedBy = "admin", jsonDefinition = "{}" });
        var counted = (tasks.GetScheduledTasksCount(), tasks.GetScheduledCreatedTasksTypeCount(since));
        // The task is deleted before the assertion, so it is removed even when the counts do not
        // match.
        tasks.DeleteTasks(new[] { id });

        // Both counts must grow by exactly one: the total of scheduled tasks and the count of
        // those created since the cutoff.
        Assert.Equal((scheduled + 1, scheduledSince + 1), counted);
    }

    [Fact]
    public void A_recurring_task_without_rivals_has_no_conflicting_tasks() {
        var tasks = new TaskDataAccess();
        var id = tasks.CreateTask(new CreateTask { taskName = "Daily counters", isPersistent = true, schedule = TaskTrigger.Recurring, RecurringScheduleType = RecurringTaskScheduleType.Daily, scheduledTime = DateTime.UtcNow.AddDays(1), CreatedBy = "admin", jsonDefinition = "{}" });
        try {
            // The task has no device mapping and no other task exists at its time, so its conflict
            // list must be empty.
            Assert.Empty(tasks.GetConflictingTasksForTaskDetail(id));
        } finally {
            tasks.DeleteTasks(new[] { id });
        }
    }

    [Fact]
    public void A_scheduled_task_conflicts_with_a_running_task_of_its_device_timed_less_than_a_minute_before_it() {
        var tasks = new TaskDataAccess();
        // The device is stored first so that both tasks can be mapped to it.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel { DeviceId = "dev-busy", IpAddress = "127.0.0.1", SerialNumber = "SN300", ModelName = "Standin MFP 1000", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        var time = DateTime.UtcNow.AddDays(1);
        // Creates a scheduled task at the given time, maps it to the busy device and gives it a
        // single timeline entry at that time.
        int Create(string name, DateTime at) {
            var id = tasks.CreateTask(new CreateTask { taskName = name, isPersistent = true, schedule = TaskTrigger.Scheduled, scheduledTime = at, CreatedBy = "admin", jsonDefinition = "{}" });
            tasks.CreateTaskDeviceMapping(id, new[] { "dev-busy" });
            tasks.CreateTaskTimeLine(id, new List<DateTime> { at });
            return id;
        }
        // Set 30 seconds before the second task, which is within the one-minute window the test
        // name describes.
        var running = Create("Toner refresh", time.AddSeconds(-30));
        // The status is passed as its integer value; Processing is what makes this task count as
        // running.
        tasks.UpdateTaskStatusStartTime(running, (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Processing);
        var scheduled = Create("Counters refresh", time);
        try {
            // Only the running task may be reported, and the scheduled task must not list itself.
            Assert.Equal(new[] { running }, tasks.GetConflictingTasksForTaskDetail(scheduled).Select(t => t.taskId));
        } finally {
            tasks.DeleteTasks(new[] { running, scheduled });
        }
    }

    [Fact]
    public void A_recurring_tasks_last_timeline_date_is_its_latest_timeline_entry() {
        var tasks = new TaskDataAccess();
        // Midnight UTC today, plus one day and nine hours, places every entry in the future.
        var first = DateTime.UtcNow.Date.AddDays(1).AddHours(9);
        var id = tasks.CreateTask(new CreateTask { taskName = "Daily toner", isPersistent = true, schedule = TaskTrigger.Recurring, RecurringScheduleType = RecurringTaskScheduleType.Daily, scheduledTime = first, CreatedBy = "admin", jsonDefinition = "{}" });
        tasks.CreateTaskTimeLine(id, new List<DateTime> { first, first.AddDays(1), first.AddDays(2) });
        try {
            // With entries at first, first+1 and first+2 days, the latest entry is first+2 days.
            Assert.Equal(first.AddDays(2), tasks.GetLastTimelineDate(id));
        } finally {
            tasks.DeleteTasks(new[] { id });
        }
    }

    [Fact]
    public void A_weekly_tasks_last_timeline_date_on_a_weekday_is_its_latest_timeline_entry_on_that_day() {
        var tasks = new TaskDataAccess();
        var first = DateTime.UtcNow.Date.AddDays(1).AddHours(9);
        var id = tasks.CreateTask(new CreateTask { taskName = "Weekly toner", isPersistent = true, schedule = TaskTrigger.Recurring, RecurringScheduleType = RecurringTaskScheduleType.Weekly, scheduledTime = first, CreatedBy = "admin", jsonDefinition = "{}" });
        // Entries fall at +0, +1, +7 and +8 days; the day of +1 is the same weekday as +8, because
        // the two are seven days apart.
        tasks.CreateTaskTimeLine(id, new List<DateTime> { first, first.AddDays(1), first.AddDays(7), first.AddDays(8) });
        try {
            // Of the entries on that weekday (+1 and +8), the later one, +8 days, is expected.
            Assert.Equal(first.AddDays(8), tasks.GetLastTimelineDate(id, first.AddDays(1).DayOfWeek));
        } finally {
            tasks.DeleteTasks(new[] { id });
        }
    }

    [Fact]
    public void The_list_of_active_tasks_sorts_by_progress() {
        var tasks = new TaskDataAccess();
        // Creates an immediate restart task with one operation at the given progress and marks it
        // Processing, which makes it part of the Active list.
        int Start(string name, int progress) {
            var id = tasks.CreateTask(new CreateTask { taskName = name, isPersistent = true, schedule = TaskTrigger.Immediate, CreatedBy = "admin", jsonDefinition = "{}", TaskType = TaskType.DeviceRestart });
            tasks.CreateOperation(new CreateOperation { taskId = id, operationType = OperationType.Restart, progress = progress, target = "dev-restart" });
            tasks.UpdateTaskStatusStartTime(id, (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Processing);
            return id;
        }
        var nearlyDone = Start("Restart by progress 1", 80);
        var justStarted = Start("Restart by progress 2", 20);
        var byName = new TasksFilterConstraint { MatchAllCriteria = true, Filters = new[] { new Filter<TaskColumnType> { Property = TaskColumnType.TaskName, Value = "Restart by progress" } } };
        try {
            var list = tasks.GetTasksByType(new GetTaskListRequest { TaskType = TaskTypeConstant.Active, ColumnSortBy = TaskColumnType.Progress }, new[] { byName }, "en");
            // The 20 percent task comes before the 80 percent task, so the sort by progress is
            // ascending.
            Assert.Equal(new[] { justStarted, nearlyDone }, list.Tasks.Select(t => t.TaskId));
        } finally {
            tasks.DeleteTasks(new[] { nearlyDone, justStarted });
        }
    }

    [Fact]
    public void The_list_of_active_tasks_sorts_by_the_time_they_still_need() {
        var tasks = new TaskDataAccess();
        int Start(string name, int progress) {
            var id = tasks.CreateTask(new CreateTask { taskName = name, isPersistent = true, schedule = TaskTrigger.Immediate, CreatedBy = "admin", jsonDefinition = "{}", TaskType = TaskType.DeviceRestart });
            tasks.CreateOperation(new CreateOperation { taskId = id, operationType = OperationType.Restart, progress = progress, target = "dev-restart" });
            tasks.UpdateTaskStatusStartTime(id, (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Processing);
            return id;
        }
        var justStarted = Start("Restart by time left 1", 20);
        var nearlyDone = Start("Restart by time left 2", 80);
        // Both started ten minutes ago.
        using (var db = new DatabaseSettings { DatabaseType = DatabaseType.INTERNAL }.CreateController(TestHost.Database.GetConnectionString())) {
            // Start times are moved ten minutes back in SQL so that both tasks have run for the
            // same time and differ only in progress.
            db.ExecuteNonQuery($"UPDATE \"Tasks\" SET \"start_time\" = DATEADD(-10 MINUTE TO \"start_time\") WHERE \"task_id\" IN ({justStarted}, {nearlyDone})");
        }
        var byName = new TasksFilterConstraint { MatchAllCriteria = true, Filters = new[] { new Filter<TaskColumnType> { Property = TaskColumnType.TaskName, Value = "Restart by time left" } } };
        try {
            var list = tasks.GetTasksByType(new GetTaskListRequest { TaskType = TaskTypeConstant.Active, ColumnSortBy = TaskColumnType.TimeRemaining }, new[] { byName }, "en");
            // The 80 percent task comes first: with equal elapsed time it needs less time, so the
            // sort by time remaining is ascending.
            Assert.Equal(new[] { nearlyDone, justStarted }, list.Tasks.Select(t => t.TaskId));
        } finally {
            tasks.DeleteTasks(new[] { justStarted, nearlyDone });
        }
    }
}
