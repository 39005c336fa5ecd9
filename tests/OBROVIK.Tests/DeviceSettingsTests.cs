/*
 * Drives the device settings routes of the started program and checks the results on the
 * StandInDevice fixture. After the ds-1 row is stored and the session is opened, a job log maximum
 * of 300 is scheduled, the local Finished helper polls the task until it ends, and
 * KmwsDeviceController reads the value back from the device. The template load and save routes are
 * then checked to carry an unknown property id through. The message board route is checked to
 * leave property 30600 reading On.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// A device setting changed through the device settings route: the task manager hands the task to the settings
/// worker of the started program, which writes it to the stand-in device.
/// </summary>
public class DeviceSettingsTests : IClassFixture<StandInDevice> {
    private const string Master = "http://127.0.0.1:9595";
    private const string Model = "Standin MFP 1000";
    /// <summary>
    /// The same id is the key in the settings values JSON and the property read back from the
    /// device.
    /// </summary>
    private const int JobLogMaximum = 2104500; // Conf/device-settings-property-map.xml

    [Fact]
    public async Task A_setting_and_the_message_board_switch_set_through_the_routes_reach_the_device() {
        // The record carries the device login and the full system firmware string the settings
        // worker is given for ds-1.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
            DeviceId = "ds-1", IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = Model, BaseModelName = Model, BrandName = "Jalrovik", Status = DeviceStatus.Ready,
            ConnParams = new DeviceConnectionParams { LoginUserName = "Admin", LoginPassword = "Admin" }, // the device's login (stand-in state)
            Firmware = new DeviceFirmware { SystemFirmware = "2S0_2000.001.001" },
        });
        using var master = await StartTests.StartProgram();
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Master) };
        try {
            await client.PostAsync("/system-configuration-service/set-license-agreement?isEndUserAgreed=true", null);
            await client.PostAsync("/authentication-service/login", Json("{\"login\":\"admin\",\"password\":\"admin\"}"));

            // The values map takes property ids as strings and values as text; "300" is sent as a
            // string and read back below as the integer 300.
            var set = await client.PostAsync("/device-settings/settings/?deviceIds=ds-1",
                Json("{\"taskName\":\"job log\",\"schedule\":1,\"params\":{\"values\":{\"" + JobLogMaximum + "\":\"300\"}}}"));
            Assert.Equal(HttpStatusCode.OK, set.StatusCode);
            // The response body is the bare task id.
            var taskId = int.Parse(await set.Content.ReadAsStringAsync());

            var tasks = new TaskManagerClient(new RegistryClient(Master));
            // Waits before each check, up to 60 checks 500 ms apart, and stops on Succeed or
            // Failed; a task still running after about 30 s returns its last status, which then
            // fails the assertion.
            async Task<Status> Finished(int id) {
                var status = Status.OnHold;
                for (var i = 0; i < 60 && status != Status.Succeed && status != Status.Failed; i++) {
                    await Task.Delay(500);
                    status = (await tasks.CheckTaskProgress(id)).TaskStatus;
                }
                return status;
            }
            Assert.Equal(Status.Succeed, await Finished(taskId));

            var device = KmwsDeviceController.GetController(Model, new AdaptorParams(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, SnmpTimeout = 2, SnmpRetries = 0 }));
            Assert.Equal(300, device.GetIntegerProperty(JobLogMaximum));

            // A setting the program does not know, loaded from an advanced settings template, is kept on the next save.
            var advanced = "<DeviceAdvancedSettings_v5_2><Property id=\"5050\" type=\"string\" value=\"mfp\" /><Property id=\"99999\" type=\"string\" value=\"x\" /></DeviceAdvancedSettings_v5_2>";
            // The template goes in a multipart field named file; the answer's additionalSettings
            // lists the ids the program does not know, here 99999.
            var load = await client.PostAsync("/device-settings/settings/template/load?deviceIds=ds-1", new MultipartFormDataContent { { new StringContent(advanced), "file", "DeviceAdvancedSettings.xml" } });
            var extra = JObject.Parse(await load.Content.ReadAsStringAsync())["additionalSettings"]!["99999"]!.ToString();
            // Only the extra setting is sent back; the saved XML must still name id 99999.
            var save = await client.PostAsync("/device-settings/settings/template/save", Json(new JObject { ["99999"] = extra }.ToString()));
            Assert.Contains("id=\"99999\"", await save.Content.ReadAsStringAsync());

            // The message board's switch (30600, SNMP) is written in the same set as the board's notes (30601, SOAP).
            var board = await client.PostAsync("/device-settings/message-board/?deviceIds=ds-1", Json("{\"taskName\":\"board\",\"schedule\":1,\"params\":{\"messageBoardEnabled\":true}}"));
            // The board task must succeed before 30600 is read through DeviceController.
            Assert.Equal(Status.Succeed, await Finished(int.Parse(await board.Content.ReadAsStringAsync())));
            Assert.Equal("On", DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, SnmpTimeout = 2 }).GetStringProperty(30600));
        } finally {
            // The program is shut down and given up to 20 s to exit, even when an assertion
            // failed.
            await client.PostAsync("/service-registry/shutdown", null);
            master.WaitForExit(20000);
        }
    }

    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");
}
