/*
 * Creates each generated SOAP client and passes it through one Setup step, which rewrites the
 * client's default address to the device URI and applies the SOAP timeout. Each Create method
 * builds a new client on every call, so callers share no client state. Each client gets the
 * parameters given at that call.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;

namespace OBROVIK.AccessDevice.OptionalFunctionsController.Soap
{
  /// <summary>
  /// Creates the generated SOAP clients, each pointed at the device address and timeout of the given parameters.
  /// </summary>
  public sealed class SoapServiceFactory : AbstractServiceFactory
  {
    public override IDeviceControlService CreateDeviceControlService(SoapParams soapParams)
    {
      return Setup(new DeviceControlService(), soapParams);
    }

    public override IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams)
    {
      return Setup(new AuthenticationAuthorizationService(), soapParams);
    }

    public override IDeviceInformationService CreateDeviceInformationService(SoapParams soapParams)
    {
      return Setup(new DeviceInformationService(), soapParams);
    }

    public override ICertificateManagementService CreateCertificateManagementService(SoapParams soapParams)
    {
      return Setup(new CertificateManagementService(), soapParams);
    }

    public override IDeviceSettingService CreateDeviceSettingService(SoapParams soapParams)
    {
      return Setup(new DeviceSettingService(), soapParams);
    }

    public override IBoxInformationService CreateBoxInformationService(SoapParams soapParams)
    {
      return Setup(new BoxInformationService(), soapParams);
    }

    public override IHypasApplicationManagementService CreateHypasApplicationManagementService(SoapParams soapParams)
    {
      return Setup(new HypasApplicationManagementService(), soapParams);
    }

    public override IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams)
    {
      return Setup(new FirmwareUpdateService(), soapParams);
    }

    public override IPanelSettingService CreatePanelSettingService(SoapParams soapParams)
    {
      return Setup(new PanelSettingService(), soapParams);
    }

    /// <summary>
    /// Generic so each client comes back as its own type. The constraint gives access to Url and
    /// Timeout, which all clients have through SoapClientService.
    /// </summary>
    private static T Setup<T>(T service, SoapParams soapParams) where T : SoapClientService
    {
      // The generated clients target a fixed local address; only that prefix is replaced.
      service.Url = service.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
      // Overwrites the generated client's default timeout, so every client from this factory waits
      // as long as SoapParams says.
      service.Timeout = soapParams.SoapTimeout;
      return service;
    }
  }
}
