using Microsoft.Extensions.Logging.Abstractions;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.HyPASController;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.AccessDevice.HyPASController.Helpers;
using OBROVIK.AccessDevice.HyPASController.Models;
using OBROVIK.AccessDevice.HyPASController.Types;
using OBROVIK.Utility.DomainModel.Device;
using Xunit;

namespace OBROVIK.Tests;

public class ApplicationTests : IClassFixture<StandInDevice> {
    private const string Model = "Standin MFP 1000";

    [Fact]
    public void The_installed_applications_are_listed_through_the_hypas_controller() {
        // As the device users' UserController asks for them: the device record with its login, the admin user, a copy of the adaptor parameters.
        var device = new DeviceAdaptorParams { IpAddress = "127.0.0.1", ModelName = Model, BaseModelName = Model, SnmpTimeout = 2, SnmpRetries = 0 };
        device.SystemFirmwareVersion = "001.001"; // as the workers' record keeps 2S0_2000.001.001 (DeviceWorkerConverter)
        device.LoginUserName = device.LoginPassword = "Admin"; // the device's login (stand-in state)
        var adaptorParams = new AdaptorParams(device);
        adaptorParams.AdaptorSoapParams.SetFeatureList(device.BaseModelName);
        IHyPASController hyPas = HyPASBaseController.GetController(Model, new UserValue(device.LoginUserName, device.LoginPassword),
            adaptorParams.DeepClone(), 2, 60, false, NullLogger.Instance);

        var apps = hyPas.GetApplications();

        Assert.Equal(new[] { "1000001", "1000002" }, apps.Select(a => a.ApplicationID));
        var scan = apps[0];
        Assert.Equal(("Scan to Folder", "1.2.0", ApplicationValue.EState.eActivated, ApplicationStateType.Running, ProgramType.UserInitiated),
            (scan.ApplicationName, scan.ApplicationVersion, scan.ApplicationState, scan.StateType, scan.Type));
        Assert.Equal(new[] { Category.Capture }, scan.Category);
        var release = apps[1];
        Assert.Equal((ApplicationValue.EState.eTrialMode, 5, ProgramType.Resident, Category.Security),
            (release.ApplicationState, release.RemainingTrialCounts, release.Type, release.Category.Single()));
    }

    [Fact]
    public void A_timed_out_operation_is_reported_as_a_timeout() { // as the operators throw it when the device does not answer
        Assert.Equal(Reason.TIMEOUT, Helper.ExceptionHandler(new HyPASControllerException("exc_timeout")).Reason);
    }
}
