using System.Net;
using System.Net.Sockets;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using OBROVIK.AccessDevice.DocumentBoxController;
using OBROVIK.DataAccess.Data.DocumentBox;
using OBROVIK.DataAccess.Data.DocumentBox.Helpers;
using OBROVIK.DataAccess.Data.DocumentBox.Queries;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.Device;
using Xunit;
using Box = OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox;
using BoxType = OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.Tests;

public class DocumentBoxTests : IClassFixture<StandInDevice> {
    private const string Model = "Standin MFP 1000";

    [Fact]
    public void A_document_box_is_added_and_listed() {
        // As the discovery worker asks for the document box controller: the device record with its login, the SOAP version from its firmware.
        var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, BaseModelName = Model, SnmpTimeout = 2, SnmpRetries = 0 };
        device.SystemFirmwareVersion = "2S0_2000.001.001";
        device.LoginUserName = device.LoginPassword = "Admin"; // the device's login (stand-in state)
        var connParams = new AdaptorParams(device);
        // With firmware "2S0_2000.001.001", the last seven characters give the SOAP version
        // "001.001".
        connParams.AdaptorSoapParams.VersionSystem = device.SystemFirmwareVersion.Substring(device.SystemFirmwareVersion.Length - 7);
        IDocumentBoxController boxes = DocumentBoxController.GetController(device.BaseModelName, connParams);
        Assert.True(boxes.login(device.LoginUserName, device.LoginPassword, false));
        Assert.True(boxes.setServer(device.BaseModelName, device.IpAddress));

        Assert.Equal(new[] { "Scans" }, boxes.getBoxList().Boxes.Select(b => b.BoxName));
        boxes.createBox(BoxKind.user_box, "Invoices", "", "0", "Admin", BoxSecurity.@public, "", 30, 100,
            ON_OFF_TYPE.OFF, OWNER_TYPE.user_name, "", ON_OFF_TYPE.OFF, false, "");

        var added = boxes.getBoxList().Boxes.Single(b => b.BoxName == "Invoices");
        // createBox is given capacity 100, and the list reports 102400, so the two sides count
        // capacity in units 1024 apart. The 30 comes back as the file deletion value.
        Assert.Equal((2, BoxKind.user_box, "Admin", 100 * 1024, 30), (added.BoxNumber, added.BoxType, added.BoxOwner, added.BoxCapacity, added.BoxFileDeletion));
    }

    [Fact]
    public async Task Two_transactions_changing_the_same_boxes_take_turns() {
        // TestHost.Database is read only so that whatever its getter sets up happens before the
        // data access below runs.
        _ = TestHost.Database;
        var boxes = new DocumentBoxDataAccess();
        Box Named(string name) => new() { Number = 1, Type = BoxType.CustomBox, Name = name };
        // Seeds box 1 of "dev-boxes", named "Invoices", as the row both transactions will compete
        // for.
        boxes.UpdateBoxes("dev-boxes", new[] { Named("Invoices") }, Array.Empty<string>());

        // One transaction takes UpdateBoxes' steps one at a time; a second UpdateBoxes that starts after its select-for-update
        // waits until it commits, and then stores its own change.
        var queries = new FirebirdQueryProvider();
        // A separate controller with its own connection, so its transaction is independent of the
        // one inside UpdateBoxes.
        using var other = DatabaseFactory.CreateController(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString());
        other.BeginTransaction();
        // The select-for-update takes the row lock on box 1 for "dev-boxes". The values read are
        // discarded.
        other.SelectMultiple(queries.SelectForUpdate(new[] { Named("Bills") }), DocumentBoxDbParamsHelper.CreateBoxesDetailsParameters(other, "dev-boxes", new List<Box> { Named("Bills") }).ToArray(), reader => reader.GetValue(0));
        // Started on another thread because this UpdateBoxes is expected to block on the lock held
        // above.
        var change = Task.Run(() => boxes.UpdateBoxes("dev-boxes", new[] { Named("Orders") }));
        // Gives the second update time to reach the locked row before this transaction writes and
        // commits. Without the delay it could start after the commit and show no waiting.
        await Task.Delay(1000);
        other.ExecuteNonQuery(queries.UpdateBox, DocumentBoxDbParamsHelper.CreateBoxParameters(other, "dev-boxes", Named("Bills")).ToArray());
        other.Commit();

        await change;
        // "Orders" wins only if the second update waited and wrote after the commit of "Bills".
        // Had it run first, "Bills" would remain.
        Assert.Equal("Orders", boxes.GetBox("dev-boxes", 1, BoxType.CustomBox).Name);
    }

    [Fact]
    public async Task A_downloaded_document_is_whole_when_the_header_comes_in_two_parts() {
        // As the older generation's download fetches the stored file over HTTP on port 80: the device's server sends its
        // header in two segments, naming the length in lower case.
        var server = new TcpListener(IPAddress.Loopback, 80);
        // Binds loopback port 80, where the reader fetches the file. The test fails here if the
        // port is already taken.
        server.Start();
        try {
            var serve = Task.Run(async () => {
                using var connection = await server.AcceptTcpClientAsync();
                var stream = connection.GetStream();
                // Reads the request once and ignores it. One read is enough for this short GET.
                await stream.ReadAsync(new byte[1024]);
                // The header is sent without its closing blank line, and the length uses a
                // lower-case name.
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\ncontent-length: 5\r\n"));
                // The pause makes the rest of the header arrive as a separate segment.
                await Task.Delay(300);
                // Ends the header, then sends the five body bytes that content-length announced.
                await stream.WriteAsync(Encoding.ASCII.GetBytes("\r\nscan1"));
            });
            using var file = new SimpleHttpFileReader().downloadFile("127.0.0.1", "/scan.tif");
            Assert.Equal("scan1", new StreamReader(file).ReadToEnd());
            // Awaited so that an exception on the server side fails the test.
            await serve;
        } finally {
            // Stopped in finally so the port is released even when an assertion fails.
            server.Stop();
        }
    }
}
