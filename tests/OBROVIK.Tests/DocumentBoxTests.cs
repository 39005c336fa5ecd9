using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using OBROVIK.AccessDevice.DocumentBoxController;
using OBROVIK.Utility.DomainModel.Device;
using Xunit;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.Tests;

public class DocumentBoxTests : IClassFixture<StandInDevice> {
    private const string Model = "Standin MFP 1000";

    [Fact]
    public void A_document_box_is_added_and_listed() {
        // As 053's discovery asks for the document box controller: the device record with its login, the SOAP version from its firmware.
        var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, BaseModelName = Model, SnmpTimeout = 2, SnmpRetries = 0 };
        device.SystemFirmwareVersion = "2S0_2000.001.001";
        device.LoginUserName = device.LoginPassword = "Admin"; // the device's login (stand-in state)
        var connParams = new AdaptorParams(device);
        connParams.AdaptorSoapParams.VersionSystem = device.SystemFirmwareVersion.Substring(device.SystemFirmwareVersion.Length - 7);
        IDocumentBoxController boxes = DocumentBoxController.GetController(device.BaseModelName, connParams);
        Assert.True(boxes.login(device.LoginUserName, device.LoginPassword, false));
        Assert.True(boxes.setServer(device.BaseModelName, device.IpAddress));

        Assert.Equal(new[] { "Scans" }, boxes.getBoxList().Boxes.Select(b => b.BoxName));
        boxes.createBox(BoxKind.user_box, "Invoices", "", "0", "Admin", BoxSecurity.@public, "", 30, 100,
            ON_OFF_TYPE.OFF, OWNER_TYPE.user_name, "", ON_OFF_TYPE.OFF, false, "");

        var added = boxes.getBoxList().Boxes.Single(b => b.BoxName == "Invoices");
        Assert.Equal((2, BoxKind.user_box, "Admin", 100 * 1024, 30), (added.BoxNumber, added.BoxType, added.BoxOwner, added.BoxCapacity, added.BoxFileDeletion));
    }
}
