/*
 * Builds SOAP client proxies for HyPAS application management and for
 * authentication/authorization, each pointed at the given base URI and given the timeout.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
  using DeviceController.Core.Adaptors.Soap;
  using DeviceController.Core.Services.Soap.AuthenticationAuthorization;
  using DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

  internal sealed class SoapServiceFactory : ISoapServiceFactory
  {
    public IHypasApplicationManagementService CreateHyPASManagementService(string uri, int timeout)
    {
      HypasApplicationManagementService service = new HypasApplicationManagementService();
      this.Setup(service, uri, timeout);
      return service;
    }

    public IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(string uri, int timeout)
    {
      AuthenticationAuthorizationService service = new AuthenticationAuthorizationService();
      this.Setup(service, uri, timeout);
      return service;
    }

    private void Setup(SoapClientService service, string uri, int timeout)
    {
      // Only the fixed host prefix in the proxy's generated URL is replaced by uri, which keeps
      // the service path after it; a URL without that prefix is left as it was.
      service.Url = service.Url.Replace("http://127.0.0.1:9090", uri);
      service.Timeout = timeout;
    }
  }
}
