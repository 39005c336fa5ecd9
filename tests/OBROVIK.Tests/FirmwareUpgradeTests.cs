/*
 * Starts its own program process instead of joining the shared "program" collection, and writes
 * the device row before start-up. It accepts the licence agreement and logs in with a
 * cookie-keeping client. It then uploads two zip packages built in memory, checks the validation
 * verdicts, and schedules an upgrade of the seeded device. Finally it reads the device through its
 * controller until it reports the package's version. The finally block withdraws the agreement and
 * shuts the program down whatever the outcome.
 */
using System.IO.Compression;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// A firmware package made here is uploaded through the firmware upgrade route of the started program; the upgrade
/// task's worker serves it from the program's firmware HTTP server, the stand-in device fetches it and restarts with
/// the package's version. A package without its master file is refused.
/// </summary>
public class FirmwareUpgradeTests : IClassFixture<StandInDevice> {
    private const string Fwu = "http://127.0.0.1:9595/fwu-service/";
    private const string Model = "Standin MFP 1000";
    private const string Version = "2S0_2000.001.009"; // newer than the stand-in's 2S0_2000.001.001

    [Fact]
    public async Task An_uploaded_package_is_validated_and_upgrades_the_device() {
        // The device starts on the older firmware version, with the community strings and login
        // used to reach it at 127.0.0.1.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
            DeviceId = "fu-1", IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = Model, BaseModelName = Model, BrandName = "Jalrovik", Status = DeviceStatus.Ready,
            ConnParams = new DeviceConnectionParams { SnmpTimeout = 2, ReadCommunity = "public", WriteCommunity = "public", LoginUserName = "Admin", LoginPassword = "Admin" },
            Firmware = new DeviceFirmware { SystemFirmware = "2S0_2000.001.001" },
        });
        using var master = await StartTests.StartProgram();
        // The cookie container keeps the session cookie from the login below, so the later upload
        // and upgrade calls are sent with it.
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        try {
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=true", new StringContent(""));
            await client.PostAsync("http://127.0.0.1:9595/authentication-service/login", new StringContent("{\"login\":\"admin\",\"password\":\"admin\"}", Encoding.UTF8, "application/json"));

            // This package has only FU_CTRL.bin and lacks the FU_NWDL.bin master file, so its
            // answer must carry isValid false.
            var refused = await Upload(client, Package(("pkg/FU_CTRL.bin", new byte[4096])));
            Assert.False((bool)refused["isValid"]);

            // The master file is text; its VER_CTRL line gives the version the validator reports
            // as firmwareDetails[0].version.
            var package = await Upload(client, Package(("pkg/FU_NWDL.bin", Encoding.ASCII.GetBytes("# test package\nVER_CTRL " + Version + "\n")), ("pkg/FU_CTRL.bin", new byte[4096])));
            Assert.True((bool)package["isValid"]);
            Assert.Equal(Version, (string)package["firmwareDetails"][0]["version"]);

            // The package is referenced by the packageId the valid upload returned. The answer
            // body is a task id, expected to be above zero.
            var upgrade = await client.PostAsync(Fwu + "devices/upgrade?deviceIds=fu-1", new StringContent(
                "{\"taskName\":\"firmware\",\"schedule\":1,\"packageId\":\"" + package["packageId"] + "\",\"acknowledgeRisks\":true}", Encoding.UTF8, "application/json"));
            Assert.Equal(HttpStatusCode.OK, upgrade.StatusCode);
            Assert.True(int.Parse(await upgrade.Content.ReadAsStringAsync()) > 0);

            var device = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, SnmpTimeout = 2 });
            string reported = null;
            // Polls every 500 ms for up to 120 tries, about a minute, stopping early once the
            // reported version equals the package's.
            for (var i = 0; i < 120 && reported != Version; i++) {
                await Task.Delay(500);
                reported = device.GetStringProperty(5014); // the system firmware version the device reports
            }
            Assert.Equal(Version, reported);
        } finally {
            // Runs even when an assertion fails, so the agreement is withdrawn and the program is
            // told to shut down. The exit wait of at most 20 seconds is not checked.
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=false", new StringContent(""));
            await client.PostAsync("http://127.0.0.1:9595/service-registry/shutdown", new StringContent(""));
            master.WaitForExit(20000);
        }
    }

    /// <summary>
    /// Posts the zip as the multipart field "package", named firmware.zip, for device fu-1, and
    /// returns the parsed validation answer. Any status other than 200 fails the test.
    /// </summary>
    private static async Task<JObject> Upload(HttpClient client, byte[] zip) {
        var form = new MultipartFormDataContent { { new ByteArrayContent(zip), "package", "firmware.zip" } };
        var response = await client.PostAsync(Fwu + "devices/upload?deviceIds=fu-1", form);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JObject.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// leaveOpen true keeps the memory stream usable after the archive is disposed. Disposing the
    /// archive is what writes the zip's central directory, so ToArray must come after the using
    /// block.
    /// </summary>
    private static byte[] Package(params (string Name, byte[] Content)[] entries) {
        var stream = new MemoryStream();
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true)) {
            foreach (var (name, content) in entries) {
                using var entry = zip.CreateEntry(name).Open();
                entry.Write(content);
            }
        }
        return stream.ToArray();
    }
}
