using System.Diagnostics;
using System.Net;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.SystemMonitor;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// The stand-in device and the program started beside it, the administrator logged in. The disk space job of the
/// program runs every second against a threshold that this machine's disk is below.
/// </summary>
public sealed class ProgramWithDevice : IAsyncLifetime {
    /// <summary>
    /// Set to "1" in the constructor so the disk job runs every second, and back to "600" in
    /// DisposeAsync.
    /// </summary>
    private const string DiskInterval = "SystemMonitoring_DiskMonitoringInterval";
    /// <summary>
    /// The cookie container keeps the cookies set by the login response, so later requests through
    /// this client run as the logged-in admin.
    /// </summary>
    public readonly HttpClient Client = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:9595"), Timeout = TimeSpan.FromSeconds(60) };
    /// <summary>
    /// The notification count before the program starts, the baseline the disk space test compares
    /// against.
    /// </summary>
    public readonly int DiskLowBefore;
    private readonly StandInDevice _device = new();
    private Process _program;

    /// <summary>
    /// These writes happen in the constructor, before InitializeAsync starts the program. A
    /// threshold of long.MaxValue means any free space counts as below it.
    /// </summary>
    public ProgramWithDevice() {
        var settings = new SystemConfigurationDataAccess();
        settings.SetValue(DiskInterval, "1");
        settings.SetValue("SystemMonitoring_CriticalDiskSpace", long.MaxValue.ToString());
        new SystemMonitorDataAccess().UpdateDiskSpace(new SystemMonitoringInfo { Host = "127.0.0.1", FreeDiskSpace = 1, CriticalDiscSpace = 0 });
        DiskLowBefore = DiskLowNotifications();
    }

    public async Task InitializeAsync() {
        // The licence agreement is accepted before the login request is sent.
        _program = await StartTests.StartProgram();
        await Client.PostAsync("/system-configuration-service/set-license-agreement?isEndUserAgreed=true", null);
        await Send(HttpMethod.Post, "/authentication-service/login", new JObject { ["login"] = "admin", ["password"] = "admin" });
    }

    public async Task DisposeAsync() {
        // Restores the long interval before shutdown, then waits at most 20 seconds for the
        // process to exit before stopping the device.
        new SystemConfigurationDataAccess().SetValue(DiskInterval, "600");
        await Client.PostAsync("/service-registry/shutdown", null);
        _program.WaitForExit(20000);
        _device.Dispose();
    }

    public Task<HttpResponseMessage> Send(HttpMethod method, string path, JToken body = null) =>
        Client.SendAsync(new HttpRequestMessage(method, path) { Content = new StringContent(body?.ToString() ?? "", Encoding.UTF8, "application/json") });

    /// <summary>
    /// GetStringAsync throws on a non-success status, so callers only see parsed bodies from
    /// successful responses.
    /// </summary>
    public async Task<JToken> Get(string path) => JToken.Parse(await Client.GetStringAsync(path));

    /// <summary>The task's status once it leaves on hold and processing (or the last one after a minute).</summary>
    public async Task<Status> Finished(string progressPath) {
        var status = Status.OnHold;
        for (var i = 0; i < 60 && status is Status.OnHold or Status.Processing or Status.Cancelling; i++) {
            await Task.Delay(1000);
            var progress = await Get(progressPath);
            status = (Status)(int)(progress.SelectToken("..taskStatus") ?? progress["taskStatusId"]);
        }
        return status;
    }

    public static object Scalar(string sql) {
        // Opens a new connection per call and returns the first column of the first row. Callers
        // also pass UPDATE statements and ignore the result.
        using var connection = new FbConnection(TestHost.Database.GetConnectionString());
        connection.Open();
        return new FbCommand(sql, connection).ExecuteScalar();
    }

    public static int DiskLowNotifications() => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM \"Notifications\" WHERE \"title\" = 'LBL-NOTIFICATION_DISKLOW'"));

    /// <summary>A device row as discovery writes it: the stand-in, Jalrovik-branded, not connected yet.</summary>
    public static void AddStandIn(string deviceId) => new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
        DeviceId = deviceId, IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = "Standin MFP 1000", BrandName = "JALROVIK",
        Status = DeviceStatus.NotConnected, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware { SystemFirmware = "2S0_2000.001.001" },
    });
}

/// <summary>Jobs 14-17 of the managers against the stand-in device: discovery, polling, rules and the system monitor.</summary>
public class ManagerJobsTests(ProgramWithDevice program) : IClassFixture<ProgramWithDevice> {
    /// <summary>
    /// The method object, such as byAddresses or byRangesAddresses, is merged into a body carrying
    /// the current connection settings. The response text is the new task's id.
    /// </summary>
    private async Task<int> Discover(JObject method) {
        var details = new JObject { ["label"] = "Lab", ["connectionParams"] = (await program.Get("/discovery-service/settings"))["connectionParams"] };
        details.Merge(method);
        return int.Parse(await (await program.Send(HttpMethod.Post, "/discovery-service/discover", details)).Content.ReadAsStringAsync());
    }

    private static JObject Range(string start, string end) =>
        new() { ["byRangesAddresses"] = new JObject { ["rangesAddresses"] = new JArray(new JObject { ["startIp"] = start, ["endIp"] = end }) } };

    [Fact]
    public async Task Discovery_saves_the_device_that_answers_and_nothing_where_none_does_and_a_running_one_is_cancelled() {
        var found = await Discover(new JObject { ["byAddresses"] = new JObject { ["addresses"] = new JArray("127.0.0.1") } });
        Assert.Equal(Status.Succeed_Skipped, await program.Finished($"/discovery-service/status/{found}"));
        Assert.True((int)await program.Get($"/discovery-service/discovered-devices/{found}") > 0);
        var device = (await program.Get("/device-service/devices/baseinfo/all")).Single(d => (string)d["deviceId"] == "PD_KYSMFP0001000");
        Assert.Equal(("127.0.0.1", "Standin MFP 1000", "Standin MFP 1000", "SMFP0001000"), ((string)device["ipAddress"], (string)device["modelName"], (string)device["baseModelName"], (string)device["serialNumber"]));
        Assert.Equal("020000001000", (string)(await program.Get("/device-service/devices/PD_KYSMFP0001000/general-info"))["baseInfo"]["macAddress"]); // ifPhysAddress

        var none = await Discover(Range("127.0.3.1", "127.0.3.3"));
        Assert.Equal(Status.Failed, await program.Finished($"/discovery-service/status/{none}"));
        Assert.Equal(0, (int)await program.Get($"/discovery-service/discovered-devices/{none}"));

        // 254 addresses keep the task running long enough to cancel it. The loop waits up to 20 ×
        // 250 ms = 5 s until it is the active task, so the cancel is sent only then.
        var running = await Discover(Range("127.0.1.1", "127.0.1.254"));
        for (var i = 0; i < 20 && (int)await program.Get("/discovery-service/active-discovery-task-id") != running; i++) {
            await Task.Delay(250);
        }
        Assert.Equal(running, (int)await program.Get("/discovery-service/active-discovery-task-id"));
        await program.Send(HttpMethod.Get, $"/discovery-service/cancel/{running}");
        Assert.Equal(Status.Cancelled, await program.Finished($"/discovery-service/status/{running}"));
    }

    [Fact]
    public async Task A_device_that_moved_between_two_listed_addresses_stays_at_the_one_listed_first() {
        // Rewrites the stored address directly in the database, outside the program.
        void MoveTo(string ip) => ProgramWithDevice.Scalar($"UPDATE \"DeviceBaseInfo\" SET \"ip_address\" = '{ip}' WHERE \"device_id\" = 'PD_KYSMFP0001000'");
        await program.Finished($"/discovery-service/status/{await Discover(new JObject { ["byAddresses"] = new JObject { ["addresses"] = new JArray("127.0.0.1") } })}");
        MoveTo("127.0.0.5"); // where it was found before

        var task = await Discover(new JObject { ["byAddresses"] = new JObject { ["addresses"] = new JArray("127.0.0.5", "127.0.0.1") } });
        await program.Finished($"/discovery-service/status/{task}");
        Assert.Equal("127.0.0.5", ProgramWithDevice.Scalar("SELECT \"ip_address\" FROM \"DeviceBaseInfo\" WHERE \"device_id\" = 'PD_KYSMFP0001000'"));
        MoveTo("127.0.0.1");
    }

    [Fact]
    public async Task Discovery_of_the_local_network_finds_the_usb_printer_of_a_computer_through_its_agent_and_a_general_info_refresh_reads_it_there() {
        var task = await Discover(new JObject { ["byLocalNetwork"] = new JObject { ["useIPv4"] = true } }); // the SNMP and agent sweeps
        Assert.Equal(Status.Succeed_Skipped, await program.Finished($"/discovery-service/status/{task}"));
        var devices = (await program.Get("/device-service/devices/baseinfo/all")).Select(d => ((string)d["deviceId"], (string)d["ipAddress"], (bool)d["isLocalDeviceAgent"]));
        Assert.Contains(("PD_KYSMFP0001000", "127.0.0.1", false), devices);
        Assert.Contains(("PD_KYSUSB0000200", "127.0.0.2", true), devices); // the serial number the agent enumerates

        const string usb = "/device-service/devices/PD_KYSUSB0000200/general-info";
        var refresh = await (await program.Send(HttpMethod.Post, usb + "/refresh")).Content.ReadAsStringAsync();
        // The refresh response is the task id. %7BtaskId%7D is the percent-encoded literal
        // "{taskId}" that this route carries.
        Assert.Equal(Status.Succeed, await program.Finished($"/task-service/tasks/%7BtaskId%7D/operation-progress/{refresh}"));
        var info = (await program.Get(usb))["baseInfo"];
        Assert.Equal(("Lab, desk 2", 20), ((string)info["sysLocation"], (int)info["printSpeed"])); // the agent's location and print speed, which discovery does not read
    }

    [Fact]
    public async Task The_counters_polling_job_updates_the_status_and_counters_of_a_tracked_device_from_the_device() {
        ProgramWithDevice.AddStandIn("poll-1");
        // Writes the activity history row for poll-1, replacing any existing row for that device.
        ProgramWithDevice.Scalar("UPDATE OR INSERT INTO \"DeviceActivityHistory\" VALUES ('poll-1', 50, 1) MATCHING (\"device_id\")");
        // counterFrequency 1 is the shortest of the four intervals, so the counters job is the one
        // expected to reach poll-1 within the wait below.
        var frequencies = new JObject { ["alertsFrequency"] = 30, ["counterFrequency"] = 1, ["tonerLevelFrequency"] = 60, ["deviceInformationFrequency"] = 60 };
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Put, "/polling-manager/settings", frequencies)).StatusCode);

        JToken counters = null;
        // Polls once a second, up to 90 times, until totalTotal comes back as an integer.
        for (var i = 0; i < 90 && counters?["totalTotal"]?.Type is not JTokenType.Integer; i++) {
            await Task.Delay(1000);
            counters = await program.Get("/device-service/devices/poll-1/counters");
        }
        Assert.Equal(12345, (int)counters["totalTotal"]); // prtMarkerLifeCount of the stand-in
        // The row was written as NotConnected, so Ready here shows the polling job updated the
        // status as well as the counters.
        Assert.Equal((int)DeviceStatus.Ready, Convert.ToInt32(ProgramWithDevice.Scalar("SELECT \"status\" FROM \"Device\" WHERE \"device_id\" = 'poll-1'")));
    }

    [Fact]
    public async Task The_eco_print_rule_enabled_and_triggered_by_a_reported_discovery_sets_eco_print_on_the_device() {
        ProgramWithDevice.AddStandIn("rule-1");
        // Reads property 5022 straight from the device, independently of the program, to see the
        // rule's effect.
        var device = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000", SnmpTimeout = 2 });
        Assert.Equal("Off", device.GetStringProperty(5022));

        // MIN picks the lowest task id when several tasks carry the rule's name.
        var rule = Convert.ToInt32(ProgramWithDevice.Scalar("SELECT MIN(\"task_id\") FROM \"Tasks\" WHERE \"task_name\" = 'Eco print rule'"));
        var details = (await program.Get($"/task-service/tasks/%7BtaskId%7D/details/{rule}"))["taskDetails"];
        // The quotes are escaped because jsonDefinitions holds JSON inside a string. The rule sets
        // 5022 to "On".
        Assert.Contains("\\\"5022\\\":\\\"On\\\"", (string)details["jsonDefinitions"]);
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Post, "/task-service/tasks/%7Btoggle%7D/ToggleTasks/true", new JObject { ["taskIds"] = new JArray(rule) })).StatusCode);

        // eventType 1 carries a JSON string listing device ids, so the rule is triggered for
        // rule-1 only.
        var discovered = new JObject { ["eventType"] = 1, ["eventArgs"] = new JObject { ["value"] = "{\"deviceIds\":[\"rule-1\"]}" } };
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Post, "/rule-service/events/report", discovered)).StatusCode);
        // Polls the device once a second, up to 30 times, until the rule has written the value.
        for (var i = 0; i < 30 && device.GetStringProperty(5022) != "On"; i++) {
            await Task.Delay(1000);
        }
        Assert.Equal("On", device.GetStringProperty(5022));
    }

    [Fact]
    public async Task The_sleep_timer_and_enhanced_wsd_rules_enabled_set_the_sleep_timer_over_snmp_and_enhanced_wsd_over_soap() {
        ProgramWithDevice.AddStandIn("1"); // the device the sleep timer rule's task names; it runs once when enabled
        var device = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000", SnmpTimeout = 2 });
        var soap = KmwsDeviceController.GetController("Standin MFP 1000", new AdaptorParams(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000" }));
        (int?, string) SleepTimerAndEnhancedWsd() => (device.GetIntegerProperty(5030), ((RequestResult)soap.GetProperty(10233)).getValue()?.ToString());
        // The starting values, 60 and "OFF", so the final check shows both were changed.
        Assert.Equal((60, "OFF"), SleepTimerAndEnhancedWsd());

        // The task ids in the order named, so rules[0] is the sleep timer rule.
        var rules = new JArray(new[] { "Sleep timer rule", "Enhanced WSD rule" }.Select(r => Convert.ToInt32(ProgramWithDevice.Scalar($"SELECT MIN(\"task_id\") FROM \"Tasks\" WHERE \"task_name\" = '{r}'"))));
        Assert.Equal(DBNull.Value, ProgramWithDevice.Scalar($"SELECT \"job_id\" FROM \"Tasks\" WHERE \"task_id\" = {rules[0]}")); // created disabled: no job runs it until it is enabled
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Post, "/task-service/tasks/%7Btoggle%7D/ToggleTasks/true", new JObject { ["taskIds"] = rules })).StatusCode);
        var discovered = new JObject { ["eventType"] = 1, ["eventArgs"] = new JObject { ["value"] = "{\"deviceIds\":[\"1\"]}" } };
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Post, "/rule-service/events/report", discovered)).StatusCode);
        for (var i = 0; i < 90 && SleepTimerAndEnhancedWsd() != (10, "ON"); i++) { // a past run-once time fires as a misfire (within a minute)
            await Task.Delay(1000);
        }
        Assert.Equal((10, "ON"), SleepTimerAndEnhancedWsd());
    }

    [Fact]
    public async Task The_disk_space_job_notifies_on_its_schedule_when_the_free_space_is_below_the_threshold() {
        // Polls every 500 ms, up to 30 times (15 s), until the count rises above the baseline.
        // Exactly one new notification is expected.
        for (var i = 0; i < 30 && ProgramWithDevice.DiskLowNotifications() == program.DiskLowBefore; i++) {
            await Task.Delay(500);
        }
        Assert.Equal(program.DiskLowBefore + 1, ProgramWithDevice.DiskLowNotifications());
    }
}
