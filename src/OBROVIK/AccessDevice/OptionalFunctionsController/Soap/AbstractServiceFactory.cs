/*
 * Declares a factory for SOAP service clients, with one abstract method per service, each taking a
 * SoapParams that describes the endpoint and credentials. The controller either builds a
 * SoapServiceFactory itself or takes a factory through its constructor, and it hands the same
 * factory to LoginHelper.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap;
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
  public abstract class AbstractServiceFactory
  {
    /// <summary>
    /// The controller keeps this client, sets UserToken on it at login, and uses it for kit
    /// information, activation, restart and factory reset.
    /// </summary>
    public abstract IDeviceControlService CreateDeviceControlService(SoapParams soapParams);

    public abstract IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams);

    /// <summary>
    /// Gets the same SoapParams as the control client in the controller; its device functionality
    /// call supplies the supported kit types.
    /// </summary>
    public abstract IDeviceInformationService CreateDeviceInformationService(SoapParams soapParams);

    public abstract ICertificateManagementService CreateCertificateManagementService(SoapParams soapParams);

    public abstract IDeviceSettingService CreateDeviceSettingService(SoapParams soapParams);

    public abstract IBoxInformationService CreateBoxInformationService(SoapParams soapParams);

    public abstract IHypasApplicationManagementService CreateHypasApplicationManagementService(SoapParams soapParams);

    public abstract IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams);


    public abstract IPanelSettingService CreatePanelSettingService(SoapParams soapParams);
  }
}
