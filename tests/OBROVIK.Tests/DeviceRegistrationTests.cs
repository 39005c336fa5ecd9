/*
 * Drives device registration end to end through the HTTP routes of the program that
 * StartTests.StartProgram launches, with a separately launched maintenance server process acting
 * as the remote server. A device row is stored first. Then the session is opened, and register and
 * unregister tasks are scheduled through Run, which polls the task manager and returns the status
 * of the task's single operation. Finally a token is fetched from the remote server and the agents
 * it kept are counted. GatewayRegistrationTests uses shared fixtures instead: it stores an agent
 * row, schedules operations 44 and 69 through the task service, and reads the device record back
 * from the remote server.
 */
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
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
    /// <summary>
    /// Base address of the started program; Run builds its task manager client on this address too.
    /// </summary>
    private const string Master = "http://127.0.0.1:9595";
    /// <summary>
    /// Address the registration tasks are pointed at; the unreachable case uses port 9611 next to
    /// it, where nothing listens.
    /// </summary>
    private const string Server = "http://127.0.0.1:9610";

    [Fact]
    public async Task A_device_is_registered_and_unregistered_with_the_remote_server_through_the_routes() {
        // The registration routes take device ids, so reg-1 must be in the database before the
        // program starts and schedules its tasks.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
            DeviceId = "reg-1", IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = "Standin MFP 1000", BaseModelName = "Standin MFP 1000",
            BrandName = "Jalrovik", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware(),
        });
        var dll = Path.GetFullPath("stubs/MaintenanceServer/bin/Debug/net10.0/MaintenanceServer.dll");
        // The server is started and its banner read before the program, so it already listens when
        // the first task runs; it is killed in the finally block.
        using var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"") { RedirectStandardOutput = true })!;
        server.StandardOutput.ReadLine(); // its banner: it listens
        using var master = await StartTests.StartProgram();
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Master) };
        try {
            // The agreement and login come first; the client's CookieContainer keeps the session
            // cookies for every later route call.
            await client.PostAsync("/system-configuration-service/set-license-agreement?isEndUserAgreed=true", null);
            await client.PostAsync("/authentication-service/login", Json("{\"login\":\"admin\",\"password\":\"admin\"}"));

            // Two full rounds: each registration is followed by an unregistration, and all four
            // must end with NoError, so a repeated registration is exercised too.
            for (var i = 0; i < 2; i++) { // the second unregistration builds its client after the shared one has sent
                Assert.Equal(OperationStatusInfo.NoError, await Run(client, "register-device", Server));
                Assert.Equal(OperationStatusInfo.NoError, await Run(client, "unregister-device", Server));
            }
            // With nothing listening at 9611, the task itself ends with RemoteServerNotRecheable
            // instead of an exception reaching the test.
            Assert.Equal(OperationStatusInfo.RemoteServerNotRecheable, await Run(client, "register-device", "http://127.0.0.1:9611"));

            // The token route takes the same access code 1234 the tasks were given and answers XML
            // whose access-token element authorizes the agents query below.
            var token = XElement.Parse(await (await client.PostAsync(Server + "/api/auth/token", new StringContent("<request><code>1234</code></request>"))).Content.ReadAsStringAsync());
            var kept = new HttpRequestMessage(HttpMethod.Get, Server + "/api/agents");
            kept.Headers.TryAddWithoutValidation("Authorization", $"TmmsAuth access-token=\"{(string)token.Element("access-token")}\"");
            // The count of 2 DRD_TOOL agents matches the two rounds of the loop above.
            Assert.Equal(2, Regex.Matches(await (await client.SendAsync(kept)).Content.ReadAsStringAsync(), "<agent_type>DRD_TOOL</agent_type>").Count);
        } finally {
            // Shutdown goes through the service registry, then the program gets up to 20 s to exit
            // before the server process is killed.
            await client.PostAsync("/service-registry/shutdown", null);
            master.WaitForExit(20000);
            server.Kill();
        }
    }

    /// <summary>Schedules the registration task of device reg-1 and waits for its one operation to end.</summary>
    private static async Task<OperationStatusInfo> Run(HttpClient client, string route, string serverUrl) {
        // The JSON is built by concatenation: the route doubles as the task name, and
        // registrationSettings carries the server URL and access code; the response body is the
        // bare task id, parsed next.
        var scheduled = await client.PostAsync($"/device-registration-service/{route}?deviceIds=reg-1",
            Json("{\"taskName\":\"" + route + "\",\"schedule\":1,\"registrationSettings\":{\"serverUrl\":\"" + serverUrl + "\",\"accessCode\":\"1234\"}}"));
        var taskId = int.Parse(await scheduled.Content.ReadAsStringAsync());
        var tasks = new TaskManagerClient(new RegistryClient(Master));
        // Up to 60 checks 500 ms apart, about 30 s; the loop ends early as soon as the status is
        // neither OnHold nor Processing, and the details are read either way.
        for (var i = 0; i < 60 && (await tasks.CheckTaskProgress(taskId)).TaskStatus is Status.OnHold or Status.Processing; i++) {
            await Task.Delay(500);
        }
        // Both Single calls require exactly one device operation with exactly one detail; any
        // other count throws and fails the test.
        return (await tasks.GetTaskDetails(taskId)).DeviceOperations.Single().OperationDetails.Single().StatusInfo;
    }

    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");
}

/// <summary>The gateway registration worker registers a device with the server of the gateway's agent and posts its data there.</summary>
public class GatewayRegistrationTests(ProgramWithDevice program) : IClassFixture<ProgramWithDevice>, IClassFixture<StandInMaintenanceServer> {
    [Fact]
    public async Task A_device_without_a_stored_print_speed_is_registered_with_the_one_it_reports_and_its_data_is_posted() {
        ProgramWithDevice.AddStandIn("gw-dev"); // no print speed stored: the worker reads 5005 from the device
        // MATCHING on agent_id makes this an upsert, so a rerun on the shared database updates
        // gw-1 instead of adding a second agent; device_rest_url points the gateway at the remote
        // server.
        RuleTests.Scalar("UPDATE OR INSERT INTO \"Agent\" (\"agent_id\", \"device_rest_url\", \"access_code\", \"access_token\", \"connection_mode\", \"device_registration_mode\", " +
            "\"refresh_token\") VALUES ('gw-1', @url, '', '', 0, 0, @token) MATCHING (\"agent_id\")", ("url", "http://127.0.0.1:9610"), ("token", "gateway-refresh-token"));
        // The operations run in order, each task finishing before the next is scheduled, so the
        // device data is posted only after the registration succeeded.
        foreach (var operation in new[] { 44, 69 }) { // GatewayRegisterDevice, PostDeviceData
            var task = JObject.Parse($"{{\"taskName\":\"gw\",\"schedule\":1,\"persistent\":true,\"targets\":[{{\"target\":\"gw-dev\",\"targetType\":0}}],\"operations\":[{{\"type\":{operation}}}]}}");
            var id = await (await program.Send(HttpMethod.Post, "/task-service/tasks/schedule", task)).Content.ReadAsStringAsync();
            // The progress path carries the URL-encoded {taskId} placeholder literally, followed
            // by the real id.
            Assert.Equal(Status.Succeed, await program.Finished($"/task-service/tasks/%7BtaskId%7D/progress/{id}"));
        }
        var token = XElement.Parse(await (await program.Client.PostAsync("http://127.0.0.1:9610/api/auth/token", new StringContent("<request><code>1234</code></request>"))).Content.ReadAsStringAsync());
        var kept = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:9610/api/devices/gw-dev");
        kept.Headers.TryAddWithoutValidation("Authorization", $"TmmsAuth access-token=\"{(string)token.Element("access-token")}\"");
        var device = await (await program.Client.SendAsync(kept)).Content.ReadAsStringAsync();
        // A speed of 30 in the kept record shows the worker used the value the device reported,
        // since none was stored.
        Assert.Contains("<print_speed_bw>30</print_speed_bw>", device); // kmPrintSpeed of the stand-in
        Assert.Contains("<serial_number>SMFP0001000</serial_number>", device);
    }
}
