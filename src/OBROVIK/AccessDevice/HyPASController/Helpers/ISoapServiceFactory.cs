/*
 * Abstracts creation of the two SOAP service clients, application management and authentication,
 * each built from a URI and a timeout.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

    internal interface ISoapServiceFactory
    {
        IHypasApplicationManagementService CreateHyPASManagementService(string uri, int timeout);

        IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(string uri, int timeout);
    }
}
