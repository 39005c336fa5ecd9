/*
 * Tests the polling manager endpoints on the shared running program. Intervals are written and
 * read back, and a body with a zero counter interval is refused. Per-device intervals are served
 * from rows inserted directly into PollingJobs, and a polling task is scheduled through the task
 * manager.
 */
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OBROVIK.Tests;

[Collection("program")]
public class PollingTests {
    private readonly RunningProgram _program;

    public PollingTests(RunningProgram program) => _program = program;

    private static JObject Frequencies(int alerts, int counters) => new() {
        ["alertsFrequency"] = alerts, ["counterFrequency"] = counters, ["tonerLevelFrequency"] = 60, ["deviceInformationFrequency"] = 60,
    };

    [Fact]
    public async Task The_polling_settings_are_read_and_changed_and_a_zero_interval_is_refused() {
        var change = await _program.Send(HttpMethod.Put, "/polling-manager/settings", Frequencies(30, 60));
        Assert.Equal("true", await change.Content.ReadAsStringAsync());

        var settings = await _program.Get("/polling-manager/settings");
        Assert.Equal(30, (int)settings["alertsFrequency"]);
        Assert.Equal(60, (int)settings["counterFrequency"]);

        // This body has only counterFrequency, set to 0, and gets BadRequest.
        Assert.Equal(HttpStatusCode.BadRequest, (await _program.Send(HttpMethod.Put, "/polling-manager/settings", new JObject { ["counterFrequency"] = 0 })).StatusCode);
    }

    [Fact]
    public async Task A_device_gets_only_the_intervals_of_the_polling_jobs_that_hold_it() {
        // Each row holds a job id, category, interval and a comma-separated device list. Category
        // 1 shows up as counterFrequency in the assertion below.
        const string insert = "INSERT INTO \"PollingJobs\" VALUES (@id, @category, @interval, @devices, 1, 0)";
        RuleTests.Scalar(insert, ("id", "job-dev-12"), ("category", 1), ("interval", 60), ("devices", "dev-12"));
        // dev-12 and dev-1 are prefixes of dev-123 yet get nothing from this job. Only whole
        // entries of the device list match.
        RuleTests.Scalar(insert, ("id", "job-dev-123"), ("category", 0), ("interval", 5), ("devices", "dev-7,dev-123"));
        try {
            var settings = await _program.Get("/polling-manager/settings?deviceId=dev-12");
            Assert.Equal((60, 0), ((int)settings["counterFrequency"], (int)settings["alertsFrequency"]));
            var inNoJob = await _program.Get("/polling-manager/settings?deviceId=dev-1");
            Assert.Equal((0, 0), ((int)inNoJob["counterFrequency"], (int)inNoJob["alertsFrequency"]));
        } finally {
            // Removes both rows even when an assertion fails, so other tests see no extra jobs.
            RuleTests.Scalar("DELETE FROM \"PollingJobs\" WHERE \"job_id\" IN ('job-dev-12', 'job-dev-123')");
        }
    }

    [Fact]
    public async Task A_polling_task_is_scheduled_with_the_task_manager() {
        // An empty targets list with one operation of type 18. The response is the new task id.
        var request = new JObject { ["taskName"] = "Counters now", ["persistent"] = false, ["schedule"] = 1, ["targets"] = new JArray(), ["operations"] = new JArray(new JObject { ["type"] = 18 }) };
        var response = await _program.Send(HttpMethod.Post, "/polling-manager/tasks/schedule", request);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.True(int.Parse(await response.Content.ReadAsStringAsync()) > 0);
    }
}
