/*
 * Checks the device routes of a program started per test against the StandInDevice fixture. Each
 * test stores its device rows through DeviceDataAccess before starting the program, accepts the
 * license agreement and logs in with a cookie-keeping client. It then exercises the routes and, in
 * finally, withdraws the agreement and shuts the program down. The location test polls general
 * info until the value written through a task shows up, then confirms it with DeviceController
 * property 5002. The image test compares the returned bytes with the files under
 * lib/device-images.
 */
using System.Net;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// The device routes of the started program against the stand-in device: a location written through the route runs
/// as a task that the device worker takes, reaches the device and comes back in the device's general info; a device's
/// image is its brand's placeholder of lib/device-images.
/// </summary>
public class DeviceServiceTests : IClassFixture<StandInDevice> {
    /// <summary>
    /// Base of the device routes; each call appends a device id and a subroute.
    /// </summary>
    private const string Devices = "http://127.0.0.1:9595/device-service/devices/";

    [Fact]
    public async Task A_location_written_through_the_route_reaches_the_device_and_comes_back_in_its_general_info() {
        // ConnParams gives this record a 2 s SNMP timeout and read and write communities, since
        // the location write goes to the device through this record.
        new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
            DeviceId = "dev-loc", IpAddress = "127.0.0.1", SerialNumber = "SMFP0001000", ModelName = "Standin MFP 1000", BrandName = "Jalrovik",
            Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams { SnmpTimeout = 2, ReadCommunity = "public", WriteCommunity = "public" }, Firmware = new DeviceFirmware(),
        });
        using var master = await StartTests.StartProgram();
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        try {
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=true", new StringContent(""));
            await client.PostAsync("http://127.0.0.1:9595/authentication-service/login", new StringContent("{\"login\":\"admin\",\"password\":\"admin\"}", System.Text.Encoding.UTF8, "application/json"));

            // The query is the URL-encoded text "Lab, room 7"; the route answers 200 with a task
            // id, because the write runs as a task and not inside the request.
            var set = await client.PostAsync(Devices + "dev-loc/location?location=Lab%2C%20room%207", new StringContent(""));
            Assert.Equal(HttpStatusCode.OK, set.StatusCode);
            Assert.True(int.Parse(await set.Content.ReadAsStringAsync()) > 0); // the task's id

            // Built before the polling but used only after it, to read the location straight from
            // the device.
            var device = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000", SnmpTimeout = 2 });
            string info = null;
            // Up to 40 checks 500 ms apart, about 20 s; the != true comparison keeps the loop
            // going while info is still null before the first read.
            for (var i = 0; i < 40 && info?.Contains("\"sysLocation\":\"Lab, room 7\"") != true; i++) {
                await Task.Delay(500);
                info = await client.GetStringAsync(Devices + "dev-loc/general-info");
            }
            Assert.Contains("\"sysLocation\":\"Lab, room 7\"", info);
            Assert.Equal("Lab, room 7", device.GetStringProperty(5002));

            // An unknown device id is answered with 400, and the body names that id.
            var unknown = await client.GetAsync(Devices + "no-such-device/general-info");
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
            Assert.Contains("no-such-device", await unknown.Content.ReadAsStringAsync());
        } finally {
            // The agreement is kept in the database the whole run shares; the start test expects it not given.
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=false", new StringContent(""));
            // Shutdown through the service registry, then up to 20 s for the program to exit.
            await client.PostAsync("http://127.0.0.1:9595/service-registry/shutdown", new StringContent(""));
            master.WaitForExit(20000);
        }
    }

    [Fact]
    public async Task The_image_route_answers_the_brand_placeholder_for_a_model_with_no_image_of_its_own() {
        var data = new DeviceDataAccess();
        // Two rows with different brands: the first expects its brand's own placeholder, the
        // second falls back to generic.jpg.
        data.InsertOrUpdate(new DeviceModel { DeviceId = "img-own", IpAddress = "127.0.0.1", ModelName = "Standin MFP 1000", BrandName = "Jalrovik", ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        data.InsertOrUpdate(new DeviceModel { DeviceId = "img-other", IpAddress = "127.0.0.2", ModelName = "Other Laser 10", BrandName = "Otherbrand", ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        using var master = await StartTests.StartProgram();
        using var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        try {
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=true", new StringContent(""));
            await client.PostAsync("http://127.0.0.1:9595/authentication-service/login", new StringContent("{\"login\":\"admin\",\"password\":\"admin\"}", System.Text.Encoding.UTF8, "application/json"));

            // Each pair maps a device id to the file its image route must return byte for byte.
            foreach (var (device, image) in new[] { ("img-own", "jalrovik.jpg"), ("img-other", "generic.jpg") }) {
                var answer = await client.GetAsync(Devices + device + "/image");
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                // The route's media type is checked as image/jpg, not image/jpeg.
                Assert.Equal("image/jpg", answer.Content.Headers.ContentType?.MediaType);
                Assert.Equal(File.ReadAllBytes(Path.Combine("lib", "device-images", image)), await answer.Content.ReadAsByteArrayAsync());
            }
        } finally {
            await client.PostAsync("http://127.0.0.1:9595/system-configuration-service/set-license-agreement?isEndUserAgreed=false", new StringContent(""));
            await client.PostAsync("http://127.0.0.1:9595/service-registry/shutdown", new StringContent(""));
            // The program gets up to 20 s to exit before the next test can start it again.
            master.WaitForExit(20000);
        }
    }
}
