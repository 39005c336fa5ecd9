using System.Diagnostics;
using System.Net;
using System.Text;
using System.Xml.Linq;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// Device registration through the routes of the started program: the registration worker has the stand-in device
/// register with the remote maintenance server stand-in, unregistration posts the worker's agent there through
/// HttpRemoteServerClient, and a server that cannot be reached fails the task with the exception converter's status.
/// </summary>
public class DeviceRegistrationTests : IClassFixture<StandInDevice> {
    private const string Master = "http://127.0.0.1:9595";
    private const string Server = "http://127.0.0.1:9610";

    [Fact]
    public async Task A_device_is_registered_and_unregistered_with_the_remote_server_through_the_routes() {
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
            DeviceId = "reg-1", IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = "Standin MFP 1000", BaseModelName = "Standin MFP 1000",
            BrandName = "Jalrovik", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware(),
        });
        var dll = Path.GetFullPath("stubs/MaintenanceServer/bin/Debug/net10.0/MaintenanceServer.dll");
        using var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"") { RedirectStandardOutput = true })!;
        server.StandardOutput.ReadLine(); // its banner: it listens
        using var master = await StartTests.StartProgram();
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Master) };
        try {
            await client.PostAsync("/system-configuration-service/set-license-agreement?isEndUserAgreed=true", null);
            await client.PostAsync("/authentication-service/login", Json("{\"login\":\"admin\",\"password\":\"admin\"}"));

            Assert.Equal(OperationStatusInfo.NoError, await Run(client, "register-device", Server));
            Assert.Equal(OperationStatusInfo.NoError, await Run(client, "unregister-device", Server));
            Assert.Equal(OperationStatusInfo.RemoteServerNotRecheable, await Run(client, "register-device", "http://127.0.0.1:9611"));

            var token = XElement.Parse(await (await client.PostAsync(Server + "/api/auth/token", new StringContent("<request><code>1234</code></request>"))).Content.ReadAsStringAsync());
            var kept = new HttpRequestMessage(HttpMethod.Get, Server + "/api/agents");
            kept.Headers.TryAddWithoutValidation("Authorization", $"TmmsAuth access-token=\"{(string)token.Element("access-token")}\"");
            Assert.Contains("<agent_type>DRD_TOOL</agent_type>", await (await client.SendAsync(kept)).Content.ReadAsStringAsync());
        } finally {
            await client.PostAsync("/service-registry/shutdown", null);
            master.WaitForExit(20000);
            server.Kill();
        }
    }

    /// <summary>Schedules the registration task of device reg-1 and waits for its one operation to end.</summary>
    private static async Task<OperationStatusInfo> Run(HttpClient client, string route, string serverUrl) {
        var scheduled = await client.PostAsync($"/device-registration-service/{route}?deviceIds=reg-1",
            Json("{\"taskName\":\"" + route + "\",\"schedule\":1,\"registrationSettings\":{\"serverUrl\":\"" + serverUrl + "\",\"accessCode\":\"1234\"}}"));
        var taskId = int.Parse(await scheduled.Content.ReadAsStringAsync());
        var tasks = new TaskManagerClient(new RegistryClient(Master));
        for (var i = 0; i < 60 && (await tasks.CheckTaskProgress(taskId)).TaskStatus is Status.OnHold or Status.Processing; i++) {
            await Task.Delay(500);
        }
        return (await tasks.GetTaskDetails(taskId)).DeviceOperations.Single().OperationDetails.Single().StatusInfo;
    }

    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");
}
