/*
 * Tests the discovery service through the running program shared by the "program" collection, and
 * some worker pieces directly. Details builds a request body from the service's current connection
 * settings. JobNameOf finds a saved task's job name by its label in the scheduled view, so one
 * test can follow a task through saving, viewing, editing and deleting. The other tests call the
 * IP range and compare helpers directly. One writes a device row and runs the worker's address
 * discovery with a token that is already cancelled.
 */
using System.Diagnostics;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Worker.Discovery.Service;
using Xunit;

namespace OBROVIK.Tests;

[Collection("program")]
public class DiscoveryManagerTests {
    private readonly RunningProgram _program;

    public DiscoveryManagerTests(RunningProgram program) => _program = program;

    /// <summary>
    /// The connectionParams come straight from the settings endpoint, so the body carries whatever
    /// the service returns. The single loopback address in byAddresses gives the request a
    /// discovery method.
    /// </summary>
    private async Task<JObject> Details(string label) => new() {
        ["label"] = label,
        ["byAddresses"] = new JObject { ["addresses"] = new JArray("127.0.0.1") },
        ["connectionParams"] = (await _program.Get("/discovery-service/settings"))["connectionParams"],
    };

    /// <summary>
    /// Returns null when no scheduled task has the label. SingleOrDefault throws if two tasks share
    /// it, so each label in this file is used only once.
    /// </summary>
    private async Task<string> JobNameOf(string label) =>
        (string)(await _program.Get("/discovery-service/view-scheduled")).SingleOrDefault(t => (string)t["label"] == label)?["jobName"];

    [Fact]
    public async Task A_saved_discovery_task_is_listed_viewed_edited_and_deleted() {
        var settings = await _program.Get("/discovery-service/settings");
        Assert.Equal("", (string)settings["connectionParams"]["loginPassword"]);

        var details = await Details("Floor 2");
        Assert.Equal(HttpStatusCode.OK, (await _program.Send(HttpMethod.Post, "/discovery-service/add-settings", details)).StatusCode);
        var jobName = await JobNameOf("Floor 2");
        Assert.NotNull(jobName);
        Assert.True((bool)await _program.Get("/discovery-service/is_any_task_scheduled"));

        var viewed = await _program.Get("/discovery-service/view/" + jobName);
        Assert.Equal("127.0.0.1", (string)viewed["byAddresses"]["addresses"][0]);
        Assert.Equal("", (string)viewed["connectionParams"]["snmpV3Password"]);

        // The edit reuses the same body with only the label changed. The new job name is looked up
        // again by label rather than reusing jobName.
        details["label"] = "Floor 3";
        Assert.Equal(HttpStatusCode.OK, (await _program.Send(HttpMethod.Put, "/discovery-service/edit/" + jobName, details)).StatusCode);
        Assert.Null(await JobNameOf("Floor 2"));
        var editedName = await JobNameOf("Floor 3");

        Assert.Equal(HttpStatusCode.OK, (await _program.Send(HttpMethod.Delete, "/discovery-service/delete?jobNames=" + editedName)).StatusCode);
        Assert.Null(await JobNameOf("Floor 3"));
    }

    [Fact]
    public async Task A_discovery_without_a_method_or_on_network_changes_is_refused() {
        var details = await Details("Refused");
        // Without byAddresses the body names no discovery method, which the discover endpoint
        // answers with BadRequest.
        details.Remove("byAddresses");
        Assert.Equal(HttpStatusCode.BadRequest, (await _program.Send(HttpMethod.Post, "/discovery-service/discover", details)).StatusCode);

        details = await Details("Refused");
        details["automaticDiscovery"] = new JObject { ["onUpdatesToNetworkConfig"] = true };
        Assert.Equal(HttpStatusCode.NotImplemented, (await _program.Send(HttpMethod.Post, "/discovery-service/add-settings", details)).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await _program.Send(HttpMethod.Get, "/discovery-service/status/-1")).StatusCode);
    }

    [Fact]
    public void A_range_up_to_the_last_address_ends_there() {
        // Take(3) bounds the enumeration, so the assertion sees a third element if the range goes
        // past its end address at the top of the address space.
        Assert.Equal(new[] { "255.255.255.254", "255.255.255.255" }, IpHelper.GetIPRange("255.255.255.254", "255.255.255.255").Take(3));
    }

    [Fact]
    public void An_address_above_128_0_0_0_compares_inside_its_range() { // the worker's range check for an already stored device
        Assert.True(IPAddress.Parse("192.168.0.10").Compare(IPAddress.Parse("10.0.0.1")) > 0);
        Assert.True(IPAddress.Parse("192.168.0.10").Compare(IPAddress.Parse("192.168.0.254")) < 0);
    }

    [Fact]
    public void A_cancelled_discovery_is_cancelled_and_leaves_the_devices_at_its_address_as_they_are() {
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel { DeviceId = "cancel-1", IpAddress = "127.0.0.7", SerialNumber = "SMFP0007000", BrandName = "JALROVIK",
            Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        var details = new DiscoveryDetails { ByAddresses = new ByAddresses { Addresses = new[] { "127.0.0.7" } }, DeviceConnectionParams = new DeviceConnectionParams() };

        // The token is created already cancelled, so DiscoverByAddress must throw before changing
        // anything. The next line reads the status straight from the database to show the row is
        // still Ready.
        Assert.Throws<OperationCanceledException>(() => new DiscoveryWorkerService().DiscoverByAddress(IPAddress.Parse("127.0.0.7"), details, new CancellationToken(true)));
        Assert.Equal((int)DeviceStatus.Ready, Convert.ToInt32(ProgramWithDevice.Scalar("SELECT \"status\" FROM \"Device\" WHERE \"device_id\" = 'cancel-1'")));
    }
}
