using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Export.Services;
using Xunit;

namespace OBROVIK.Tests;

public class ExportTests {
    public ExportTests() => _ = TestHost.Database;

    [Fact]
    public void A_view_is_exported_as_csv_and_as_pdf_into_the_file_storage() {
        var devices = new DeviceDataAccess();
        devices.InsertOrUpdate(new DeviceModel { DeviceId = "dev-export", IpAddress = "127.0.0.2", SerialNumber = "SN200", ModelName = "Standin MFP 2000", Status = DeviceStatus.Ready, ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() });
        var views = new ViewDataAccess();
        var columns = new[] { ColumnsTypes.Modelname, ColumnsTypes.SerialNumber };
        var viewId = views.AddView(new StaticViewModel { Name = "Export", Columns = columns, DeviceIds = new[] { "dev-export" } }, views.AddFolder("Exports", null))!.Value;
        var service = new ExportService(views, devices, null, new ResourceManager(NullLogger<IResourceManager>.Instance), Options.Create(new AppSettings { FeatureSet = FeatureSet.Advanced }));

        string Export(ExportFormat format) {
            var result = service.ExportView(new ExportViewParams(viewId, "Export", ViewType.Static, columns, format) { ClientLocale = "en" });
            Assert.Equal(OperationExecutionStatus.Succeed, result.Status);
            var file = IoC.Instance().Get<IFileStorage>().RetrieveFile(result.OperationOutputResult.AdditionalParams["ExportView"]).Result;
            Assert.Equal("Export." + format.ToString().ToLower(), file.FriendlyFileName);
            return new StreamReader(file.FileStream).ReadToEnd();
        }

        Assert.Equal(new[] { "Modelname,SerialNumber", "Standin MFP 2000,SN200" }, Export(ExportFormat.CSV).Trim().Split(Environment.NewLine));
        Assert.StartsWith("%PDF", Export(ExportFormat.PDF));
    }
}
