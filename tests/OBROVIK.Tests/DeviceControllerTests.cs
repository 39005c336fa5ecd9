using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Discoverer;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.DeviceController.Operators;
using OBROVIK.AccessDevice.NetworkGroupsController;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;
using OBROVIK.AccessDevice.RestartDeviceController;
using OBROVIK.AccessDevice.UserController;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>Starts a stand-in program of stubs/ (its built dll) and waits for its banner: its listeners are up.</summary>
public abstract class StandInProgram : IDisposable {
    private readonly Process _process;

    protected StandInProgram(string dll, string arguments) {
        _ = TestHost.Database;
        _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.GetFullPath(dll)}\" {arguments}") { RedirectStandardOutput = true })!;
        _process.StandardOutput.ReadLine();
    }

    public void Dispose() {
        _process.Kill();
        _process.WaitForExit();
    }
}

/// <summary>The stand-in device (stubs/DeviceHost) on 127.0.0.1 with the ports the code uses by default, and the computer at
/// 127.0.0.2 whose local device agent (port 9000, as the device controller calls it) reports its USB printer.</summary>
public sealed class StandInDevice() : StandInProgram("stubs/DeviceHost/bin/Debug/net10.0/DeviceHost.dll", "--address 127.0.0.1 --broadcast 127.255.255.255 --lda-port 9000");

public class DeviceControllerTests : IClassFixture<StandInDevice> {
    private const string Model = "Standin MFP 1000";

    // The device record the workers hand to DeviceController.GetController; defaults are the program's own.
    private static DeviceAdaptorParams Device(string ip) => new() { IpAddress = ip, ModelName = Model, SnmpTimeout = 2, SnmpRetries = 0 };

    [Fact]
    public async Task Discovery_finds_the_device_that_answers_a_sweep_and_nothing_where_none_does() {
        var found = await PrinterDiscoverer.DiscoverAllAsync(IPAddress.Parse("127.255.255.255"), 161, "public", 1000);
        Assert.Equal(new[] { IPAddress.Loopback }, found);

        var controller = DeviceController.GetController(new DeviceAdaptorParams { IpAddress = found.Single().ToString(), SnmpTimeout = 2 });
        Assert.Equal(Model, controller.GetStringProperty(5042));

        Assert.Empty(await PrinterDiscoverer.DiscoverUnicastAsync(IPAddress.Parse("127.0.0.2"), 161, "public", 500, new HashSet<IPAddress>()));
    }

    [Fact]
    public async Task A_unicast_discovery_finds_the_device_that_answers_at_its_address() {
        Assert.Equal(new[] { IPAddress.Loopback }, await PrinterDiscoverer.DiscoverUnicastAsync(IPAddress.Loopback, 161, "public", 1000, new HashSet<IPAddress>()));
    }

    [Fact]
    public void General_info_is_read_through_the_device_controller() {
        var controller = DeviceController.GetController(Device("127.0.0.1"));

        Assert.Equal(Model, controller.GetStringProperty(5042));
        Assert.Equal("2S0_2000.001.001", controller.GetStringProperty(5014));
        Assert.Equal(DeviceStatus.Ready, controller.GetDeviceStatus());
        var toners = ((RequestResult)controller.GetProperty(5550)).VectorValue; // one entry per toner, its level first (as the TonersExtractor reads it)
        Assert.Equal(new int?[] { 8, 100, 8 }, toners[0]);
        Assert.Equal(new object[] { "Toner Black", "Waste Toner Box" }, ((RequestResult)controller.GetProperty(5552)).VectorValue.ToArray());

        Assert.True(DeviceController.GetController(Device("127.0.0.2")).GetProperty(5042) is RequestResult { } r && r.isError());
    }

    [Fact]
    public void A_ready_device_is_not_printing() {
        Assert.False(DeviceController.GetController(Device("127.0.0.1")).IsDevicePrinting(null));
    }

    /// <summary>A dial device's tray 1 as the SNMP context hands it to the paper size operator: the dial code given, 3 elsewhere.</summary>
    private sealed class TrayReadings(int dial) : AdaptorContext {
        public override ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message) {
            var data = new ContextData();
            data.addInt(((SnmpMessage)message).Oid == Mib.Instance.GetOid("kcprtInputDialPaperSize") ? dial : 3, 1);
            return data;
        }
    }

    private sealed class DialPaperSizeOp : InputPaperSizeOp {
        public DialPaperSizeOp(AdaptorContext readings) { logicType = 1; adaptor = new SnmpAdaptor(); context = readings; }
    }

    [Fact]
    public async Task A_device_that_redirects_from_its_secure_port_to_its_plain_one_raises_the_ssl_mode_change() {
        // A device whose SSL was turned off answers on its secure port (here 9089) with a redirect to its plain port next to it,
        // the stand-in's 9090.
        var secure = new TcpListener(IPAddress.Loopback, 9089);
        var certificate = new CertificateRequest("CN=127.0.0.1", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
        secure.Start();
        string changed = null;
        GlobalEventHandler listener = (sender, e) => changed = (string)e["ip-address"];
        EventManagerFactory.GetEventManager().AddHandler(SoapClientService.SSL_MODE_HAS_CHANGED, listener);
        try {
            var serve = Task.Run(async () => {
                using var connection = await secure.AcceptTcpClientAsync();
                using var tls = new SslStream(connection.GetStream());
                await tls.AuthenticateAsServerAsync(certificate);
                // The whole request is read before the answer, to the end of its envelope.
                string request = "";
                var buffer = new byte[4096];
                for (int read; !request.Contains(":Envelope>") && (read = await tls.ReadAsync(buffer)) > 0; )
                    request += Encoding.UTF8.GetString(buffer, 0, read);
                await tls.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 307 Temporary Redirect\r\nLocation: http://127.0.0.1:9090/ws/km-wsdl/security/authentication_authorization\r\n"
                    + "Content-Length: 0\r\nConnection: close\r\n\r\n"));
            });
            var service = new AuthenticationAuthorizationService { Url = "https://127.0.0.1:9089/ws/km-wsdl/security/authentication_authorization" };
            service.get_service_information(new get_service_informationRequest());
            await serve;
            Assert.Equal("127.0.0.1", changed);
        } finally {
            EventManagerFactory.GetEventManager().RemoveHandler(SoapClientService.SSL_MODE_HAS_CHANGED, listener);
            secure.Stop();
        }
    }

    [Fact]
    public void A_login_with_another_account_that_times_out_leaves_the_device_login_as_it_was() {
        // No device answers at 127.0.0.3: the login gives up after its minimum timeout (30 s).
        var device = Device("127.0.0.3");
        device.SystemFirmwareVersion = "001.001";
        device.LoginUserName = device.LoginPassword = "Admin";
        var adaptorParams = new AdaptorParams(device);
        string mode = adaptorParams.AdaptorLoginParams.AuthenticationMode;
        var login = (LoginController)LoginController.GetLoginController(adaptorParams, Model, "standin");

        Assert.Throws<DeviceControllerTimeoutException>(() => login.Login(LoginController.LoginLevel.Level1, LoginController.LoginLevel.Level1, "Temp", "Temp", mode != "LocalAuthentication"));
        Assert.Equal(("Admin", "Admin", mode), (adaptorParams.AdaptorSoapParams.User, adaptorParams.AdaptorSoapParams.Password, adaptorParams.AdaptorLoginParams.AuthenticationMode));
    }

    [Fact]
    public void A_login_while_the_device_security_stays_unlocked_stops_waiting_and_logs_in() {
        // A session before unlocked the device's security with its login and never locked it again.
        var device = Device("127.0.0.1");
        device.LoginUserName = device.LoginPassword = "Admin";
        var adaptorParams = new AdaptorParams(device);
        var unlock = new SnmpValue { Type = 4 };
        unlock.SetValue(new byte[] { 5 }.Concat(Encoding.UTF8.GetBytes("Admin")).Concat(new byte[] { 5 }).Concat(Encoding.UTF8.GetBytes("Admin")).ToArray());
        AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable()), "1.3.6.1.4.1.1347.42.1.2.1.1.1.2.1", unlock);

        var login = Task.Run(() => LoginController.GetLoginController(adaptorParams, Model, "standin").Login(LoginController.LoginLevel.Level2));
        Assert.True(login.Wait(TimeSpan.FromSeconds(30)) && login.Result);
    }

    [Fact]
    public void A_dial_paper_size_code_missing_from_the_size_table_reads_as_unknown() {
        Assert.Equal(new object[] { "Unknown" }, new DialPaperSizeOp(new TrayReadings(99)).GetProperty(null).VectorValue.ToArray());
    }

    [Fact]
    public void A_model_without_authentication_settings_gets_the_not_supported_error() {
        var adaptorParams = new AdaptorParams(Device("127.0.0.1"));
        var error = Assert.Throws<PACControllerException>(() => SnmpAuthenticationSettingsController.GetController(
            adaptorParams.AdaptorSnmpParams, Model, Model, new[] { "Admin", "Admin" }, false, adaptorParams));
        Assert.Equal(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, error.ErrorCode);
    }

    [Fact]
    public void A_system_setting_is_written_and_read_back_over_soap() {
        var controller = KmwsDeviceController.GetController(Model, new AdaptorParams(Device("127.0.0.1")));

        Assert.Equal(100, controller.GetIntegerProperty(2104500));
        Assert.False(((RequestResult)controller.SetProperty(2104500, 250)).isError());
        controller.ClearCache();
        Assert.Equal(250, controller.GetIntegerProperty(2104500));
    }

    [Fact]
    public void The_page_counters_are_read_through_the_device_controller_over_soap() {
        var controller = DeviceController.GetController(Device("127.0.0.1"));
        object[] Vector(int id) => ((RequestResult)controller.GetProperty(id)).VectorValue.ToArray();

        Assert.Equal(12345, controller.GetIntegerProperty(2105001));
        Assert.Equal(new object[] { 4000u, 8000u, 345u, null, null }, Vector(2105002)); // no color counts on this device
        Assert.Equal(new object[] { 4000u, 120u, 880u }, Vector(2105003));
        Assert.Equal(new object[] { 10000, 2345 }, Vector(2105004));
        Assert.Equal(new object[] { "A4", "Letter" }, Vector(2105005));
    }

    [Fact]
    public void The_device_restarts_and_the_restart_check_sees_its_uptime_reset() {
        // As the device filters' WorkerServiceExtension.RestartDevice asks for it, then the check the settings worker runs after it.
        var device = Device("127.0.0.1");
        device.SystemFirmwareVersion = "001.001"; // as the workers' record keeps 2S0_2000.001.001 (DeviceWorkerConverter)
        device.LoginUserName = device.LoginPassword = "Admin"; // the device's login (stand-in state)
        DateTime asked = DateTime.UtcNow;
        RestartDeviceController.GetRestartDeviceController(Model, new AdaptorParams(device)).RestartDevice();

        var snmp = new AdaptorParams(Device("127.0.0.1")).AdaptorSnmpParams;
        Assert.True(RestartDeviceController.CheckRestartResult(asked, false, snmp, "standin"));
        // sysUpTime (hundredths of a second) counts from a boot later than the request, not from the device's start.
        Assert.True(long.Parse(RestartDeviceController.SnmpGetSysUpTime(snmp)) * 10 <= (DateTime.UtcNow - asked).TotalMilliseconds);
    }

    [Fact]
    public void A_device_user_is_added_and_listed() {
        // As the program asks for a device's user controller: its record with the device login.
        var device = Device("127.0.0.1");
        device.BaseModelName = Model;
        device.SystemFirmwareVersion = "001.001"; // as the workers' record keeps 2S0_2000.001.001 (DeviceWorkerConverter)
        device.LoginUserName = device.LoginPassword = "Admin"; // the device's login (stand-in state)
        IUserController users = UserController.GetController(device, "standin");
        Assert.IsType<OBROVIK.AccessDevice.UserController.BRAVALIAUserController.BRAVALIAUserController>(users); // the SOAP path

        Assert.NotNull(users.GetUserList().GetUser("Admin"));
        Assert.All(users.AddUsers(new[] { new UserValue("Jan Novak", "jnovak", "secret", "jan@example.org", 0, "", "") }), r => Assert.True(r.Result, r.Reason.ToString()));
        Assert.Equal("Jan Novak", users.GetUserList().GetUser("jnovak")?.UserName);
    }

    [Fact]
    public void A_device_record_without_a_base_model_name_gets_its_user_controller_by_its_model_name() {
        var device = Device("127.0.0.1"); // a model name only, as a record of a model without a base model has
        device.SystemFirmwareVersion = "001.001";
        device.LoginUserName = device.LoginPassword = "Admin";

        Assert.NotNull(UserController.GetController(device, "standin").GetUserList().GetUser("Admin"));
    }
}
