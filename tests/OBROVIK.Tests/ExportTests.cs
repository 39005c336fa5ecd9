/*
 * Exercises the view service end to end on the shared running program. Each test logs in as admin,
 * writes its devices through the data access layer rather than over HTTP, creates folders and
 * fixed or dynamic views over HTTP, and checks which device ids each view resolves to. Every
 * creation goes through Created, which requires a 201 answer whose body is the new id. The export
 * test polls the export task's details until the worker records a file id, then reads that file
 * from the file storage service. The last test runs the device service's search over a view's
 * devices.
 */
using System.Net;
using Newtonsoft.Json.Linq;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// Folders and views through the view service of the started program, and a view exported by its export worker: the
/// task manager hands the export to the worker, which stores the file in the file storage service.
/// </summary>
[Collection("program")]
public class ExportTests(RunningProgram program) {
    private const string Views = "/view-service/";

    /// <summary>
    /// Only model and serial number differ between devices; the address, ready status and empty
    /// connection and firmware settings are the same for each.
    /// </summary>
    private static void InsertDevice(string deviceId, string model, string serialNumber) => new DeviceDataAccess().InsertOrUpdate(new DeviceModel {
        DeviceId = deviceId, IpAddress = "127.0.0.2", SerialNumber = serialNumber, ModelName = model, Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware(),
    });

    /// <summary>
    /// Posts the body to a path under the view service and returns the id it answers with. The test
    /// fails at once on any status other than 201 Created, and int.Parse throws when the body is
    /// not a plain integer.
    /// </summary>
    private async Task<int> Created(string path, object body) {
        var answer = await program.Send(HttpMethod.Post, Views + path, body);
        Assert.Equal(HttpStatusCode.Created, answer.StatusCode);
        return int.Parse(await answer.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task A_view_is_exported_as_csv_and_as_pdf_and_the_files_are_fetched_from_the_file_storage() {
        await program.LogInAsAdmin();
        InsertDevice("dev-export", "Standin MFP 2000", "SN200");
        var folderId = await Created("folders", "Exports");
        // The fixed view lists its device explicitly. The deviceIds check right after confirms the
        // view resolves it before any export starts.
        var viewId = await Created($"folders/{folderId}/views/fixed", new JObject { ["name"] = "Export", ["columns"] = new JArray(28, 37), ["deviceIds"] = new JArray("dev-export") });
        Assert.Equal(new[] { "dev-export" }, (await program.Get($"{Views}views/{viewId}/deviceIds")).ToObject<string[]>());

        // Starts an export in the given format and returns the stored file as text. The start call
        // answers with a task id. Details are polled every 500 ms for up to 40 tries, about 20
        // seconds; an empty details body means the worker has not finished. Once details arrive,
        // AdditionalParams.ExportView holds the file storage id. If that never happens, fileId
        // stays null and the fetch goes to a path with an empty id segment.
        async Task<string> Export(string format) {
            var taskId = await program.Text(HttpMethod.Get, $"{Views}views/{viewId}/export?exportFormat={format}");
            string fileId = null;
            for (var i = 0; i < 40 && fileId == null; i++) {
                await Task.Delay(500);
                var details = await program.Text(HttpMethod.Get, $"{Views}views/export/tasks/{taskId}/details");
                fileId = details.Length == 0 ? null : (string)JObject.Parse(details)["AdditionalParams"]["ExportView"];
            }
            return await program.Text(HttpMethod.Get, $"/file-storage-service/{fileId}/files");
        }

        var csv = await Export("CSV");
        // Any leading UTF-8 byte order mark and the surrounding whitespace are trimmed before
        // splitting. Splitting on Environment.NewLine ties the expected line breaks to the
        // platform the tests run on.
        Assert.Equal(new[] { "Modelname,SerialNumber", "Standin MFP 2000,SN200" }, csv.Trim('\uFEFF').Trim().Split(Environment.NewLine));
        // The PDF is checked only by its %PDF header, read as text.
        Assert.StartsWith("%PDF", await Export("PDF"));
    }

    [Fact]
    public async Task A_dynamic_view_holds_the_devices_its_filter_matches_until_it_is_deleted() {
        await program.LogInAsAdmin();
        InsertDevice("dev-dynamic", "Dynamic MFP 3000", "SN300");
        var filter = new JObject { ["property"] = 28, ["condition"] = 0, ["value"] = "dynamic mfp" }; // Modelname contains
        // The lower-case filter value still finds the model "Dynamic MFP 3000", so the contains
        // condition ignores case. Folder 0 is used as the parent without being created first.
        var viewId = await Created("folders/0/views/dynamic", new JObject { ["name"] = "Dynamic", ["columns"] = new JArray(28), ["constraint"] = new JObject { ["filters"] = new JArray(filter), ["matchAllCriteria"] = true } });

        Assert.Equal(new[] { "dev-dynamic" }, (await program.Get($"{Views}views/{viewId}/deviceIds")).ToObject<string[]>());
        // containing-device is the reverse lookup: the ids of the views that hold a device.
        // Contains is used because other views in the shared database, such as a not-contains
        // filter from another test, can match this device too.
        Assert.Contains(viewId, (await program.Get($"{Views}views/containing-device/dev-dynamic")).ToObject<int[]>());
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Delete, $"{Views}views/{viewId}")).StatusCode);
        // Once the view is deleted, asking for its device ids answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await program.Send(HttpMethod.Get, $"{Views}views/{viewId}/deviceIds")).StatusCode);
    }

    [Fact]
    public async Task A_dynamic_view_lists_the_devices_whose_model_matches_exactly_or_does_not_contain_its_value() {
        await program.LogInAsAdmin();
        InsertDevice("dev-exact", "Exact MFP 4000", "SN400");
        InsertDevice("dev-exact-plus", "Exact MFP 4000 Plus", "SN401");
        // Creates a new dynamic view, named after its condition, with a single Modelname filter
        // and returns the ids it resolves to.
        async Task<string[]> Devices(int condition, string value) {
            var filter = new JObject { ["property"] = 28, ["condition"] = condition, ["value"] = value };
            var viewId = await Created("folders/0/views/dynamic", new JObject { ["name"] = $"Model {condition}", ["columns"] = new JArray(28), ["constraint"] = new JObject { ["filters"] = new JArray(filter), ["matchAllCriteria"] = true } });
            return (await program.Get($"{Views}views/{viewId}/deviceIds")).ToObject<string[]>();
        }

        // The lower-case value matches "Exact MFP 4000" but leaves out "Exact MFP 4000 Plus", so
        // equality ignores case but compares the whole name.
        Assert.Equal(new[] { "dev-exact" }, await Devices(2, "exact mfp 4000")); // Equal (Matches): the whole value
        // Only presence and absence are checked here, since every other device in the shared
        // database without "plus" in its model also matches.
        var withoutPlus = await Devices(1, "plus"); // NotContains (Absent): does not contain
        Assert.Contains("dev-exact", withoutPlus);
        Assert.DoesNotContain("dev-exact-plus", withoutPlus);
    }

    [Fact]
    public async Task A_dynamic_view_matching_all_criteria_lists_only_the_devices_that_meet_each_one() {
        await program.LogInAsAdmin();
        InsertDevice("dev-both", "Both MFP 6000", "SN600");
        InsertDevice("dev-both-plus", "Both MFP 6000 Plus", "SN601");
        InsertDevice("dev-neither", "Other MFP 7000", "SN602");
        var filters = new JArray(
            new JObject { ["property"] = 28, ["condition"] = 0, ["value"] = "both mfp" }, // Modelname contains
            new JObject { ["property"] = 28, ["condition"] = 1, ["value"] = "plus" }); // and does not contain
        var viewId = await Created("folders/0/views/dynamic", new JObject { ["name"] = "Both", ["columns"] = new JArray(28), ["constraint"] = new JObject { ["filters"] = filters, ["matchAllCriteria"] = true } });

        // With matchAllCriteria true the two filters combine as AND. dev-both passes both filters,
        // dev-both-plus fails the second and dev-neither fails the first, so only dev-both
        // remains.
        Assert.Equal(new[] { "dev-both" }, (await program.Get($"{Views}views/{viewId}/deviceIds")).ToObject<string[]>());
    }

    [Fact]
    public async Task A_views_devices_are_searched_for_a_model_that_matches_exactly_or_does_not_contain_a_value() {
        await program.LogInAsAdmin();
        InsertDevice("dev-search", "Search MFP 5000", "SN500");
        InsertDevice("dev-search-plus", "Search MFP 5000 Plus", "SN501");
        var viewId = await Created("folders/0/views/fixed", new JObject { ["name"] = "Search", ["columns"] = new JArray(28), ["deviceIds"] = new JArray("dev-search", "dev-search-plus") });
        // Reads the deviceId of each row on one result page, in the order the page lists them.
        static string[] Ids(JToken page) => page["rows"].Select(row => (string)row["deviceId"]).ToArray();

        var criteria = new JObject { ["property"] = "Modelname", ["condition"] = "Equal", ["value"] = "Search MFP 5000" };
        // The POST search takes a search expression with property and condition given by name, not
        // by the numeric codes the view service uses. It is limited to this view's devices and
        // returns page 1 with up to 20 rows.
        var exact = await program.Text(HttpMethod.Post, $"/device-service/devices/{viewId}", new JObject { ["pageNumber"] = 1, ["devicesPerPage"] = 20, ["searchExpression"] = new JObject { ["criterias"] = new JArray(criteria), ["subExpressions"] = new JArray() } });
        Assert.Equal(new[] { "dev-search" }, Ids(JToken.Parse(exact)));
        // The GET form passes column 28 and the condition name as query parameters. Of the view's
        // two devices, only the one without "plus" is left.
        Assert.Equal(new[] { "dev-search" }, Ids(await program.Get($"/device-service/devices/{viewId}/search?searchColumns=28&searchValues=plus&conditions=NotContains")));
    }
}
