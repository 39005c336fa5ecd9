using System.Net;
using Newtonsoft.Json.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Device;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>The stand-in DRS app (stubs/DrsApp) on 127.0.0.1:9600, where conf/appsettings.json points the main service.</summary>
public sealed class StandInDrsApp() : StandInProgram("stubs/DrsApp/bin/Debug/net10.0/DrsApp.dll", "");

/// <summary>The remote maintenance server stand-in (stubs/MaintenanceServer) on 127.0.0.1:9610, the DRS app's DORDALIX address.</summary>
public sealed class StandInMaintenanceServer() : StandInProgram("stubs/MaintenanceServer/bin/Debug/net10.0/MaintenanceServer.dll", "");

[Collection("program")]
public class MainServiceTests(RunningProgram program) : IClassFixture<StandInDrsApp>, IClassFixture<StandInDevice>, IClassFixture<StandInMaintenanceServer> {
    private const string Main = "/main-service/";

    [Fact]
    public async Task The_main_service_logs_in_to_the_drs_app_and_its_worker_stores_the_firmware_package_it_names() {
        // The login must answer with result 0. The configuration info then reports whether the
        // main service reached the DRS app.
        Assert.Contains("\"result\":0", await program.Text(HttpMethod.Post, Main + "login", new LoginRequest { Login = "admin", Password = "admin" }));
        Assert.True((bool)(await program.Get(Main + "configuration/info"))["drsAppConnection"]);

        // The model name is URL-encoded into the path; the answer is the download task's id.
        var taskId = await program.Text(HttpMethod.Post, Main + "firmwares/Standin%20MFP%201000/download");
        string fileId = "";
        // The details answer stays empty until the worker has stored the package; it is polled
        // every 500 ms for up to 60 tries, about 30 seconds.
        for (var i = 0; i < 60 && fileId == ""; i++) {
            await Task.Delay(500);
            fileId = await program.Text(HttpMethod.Get, Main + "firmwares/details/" + taskId);
        }
        var stored = await program.Client.GetByteArrayAsync($"/file-storage-service/{fileId}/files");
        Assert.Equal(await File.ReadAllBytesAsync("stubs/DrsApp/packages/standin-mfp-1000-fw.zip"), stored);
        Assert.Equal(2, (int)(await program.Get(Main + "task/operation-progress?taskId=" + taskId))["taskStatusId"]); // succeeded

        // Task id 0 is refused with 400 instead of being looked up.
        Assert.Equal(HttpStatusCode.BadRequest, (await program.Send(HttpMethod.Get, Main + "task/operation-progress?taskId=0")).StatusCode);
    }

    [Fact]
    public async Task A_discovered_device_is_upgraded_with_the_package_the_drs_app_names_for_its_base_model() {
        await LogInAndDiscover();
        var upgrade = await program.Text(HttpMethod.Post, Main + "devices/upgrade?deviceIds=PD_KYSMFP0001000"); // needs the base model (5004)
        Assert.Equal(2, await Finished("task/operation-progress?taskId=" + upgrade, "taskStatusId")); // succeeded
        // Reading the device through its controller checks that the upgrade took effect on the
        // device itself, not only in the task status.
        var device = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000", SnmpTimeout = 2 });
        Assert.Equal("2S0_2000.001.002", device.GetStringProperty(5014)); // VER_CTRL of stubs/DrsApp/packages/standin-mfp-1000-fw.zip
    }

    [Fact]
    public async Task A_device_registered_through_the_main_service_reads_registered_with_the_url_check() {
        await LogInAndDiscover();
        // Registration runs as a task. Its id is then passed to register-device-in-dordalix, and
        // update-device sends the device's serial number with an access token.
        var task = await program.Text(HttpMethod.Post, Main + "device-registration/dordalix/register-device?deviceIds=PD_KYSMFP0001000");
        Assert.Equal(2, await Finished("task/operation-progress?taskId=" + task, "taskStatusId")); // registered with the DORDALIX address
        Assert.Contains("\"result\":0", await program.Text(HttpMethod.Post, Main + "device-registration/drs/register-device-in-dordalix/" + task));
        await program.Send(HttpMethod.Put, Main + "device-registration/drs/update-device", JObject.Parse("""{"deviceId":"SMFP0001000","accessToken":"t1"}"""));
        // its registration mode (60024) on and its URL (60025) the DRS app's DORDALIX address: Registered
        Assert.Equal(4, (int)(await program.Get(Main + "devices/device-info?deviceIds=PD_KYSMFP0001000"))[0]["deviceState"]);
    }

    private async Task LogInAndDiscover() {
        Assert.Contains("\"result\":0", await program.Text(HttpMethod.Post, Main + "login", new LoginRequest { Login = "admin", Password = "admin" }));
        var discovery = await program.Text(HttpMethod.Post, Main + "discovery-manager/discover", JObject.Parse("""
            {"label":"Lab","byAddresses":{"addresses":["127.0.0.1"]},"connectionParams":{"timeout":2000,"isUseSnmpv1v2":true,
             "readCommunity":"public","writeCommunity":"public","loginUserName":"Admin","loginPassword":"Admin","snmpV3UserName":"Admin"}}
            """));
        Assert.Equal(7, await Finished("discovery-manager/status/" + discovery, "statusResult.taskStatus")); // succeeded, found
    }

    /// <summary>
    /// Polls the progress path once a second for up to 180 tries, about three minutes. It reads the
    /// value at the JSON path status, continues while that value is 0 or 1, and returns the first
    /// other value. Because the value starts at 0, it always polls at least once. If time runs out
    /// it returns 0 or 1, which every caller's assertion rejects.
    /// </summary>
    private async Task<int> Finished(string progress, string status) {
        var value = 0;
        for (var i = 0; i < 180 && value is 0 or 1; i++) { // on hold, processing
            await Task.Delay(1000);
            value = (int)(await program.Get(Main + progress)).SelectToken(status);
        }
        return value;
    }
}
