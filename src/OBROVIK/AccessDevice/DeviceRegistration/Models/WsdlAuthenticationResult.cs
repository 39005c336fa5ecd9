/*
 * Result of a WSDL login. It holds the login_system response, whose user token the WSDL controller
 * shares between its services, and whether SSL was used, which goes into the service URLs it
 * builds.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
	using global::OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

	internal class WsdlAuthenticationResult
	{
		public WsdlAuthenticationResult(login_systemResponse response, bool wasSslUsed)
		{
			Response = response;
			WasSslUsed = wasSslUsed;
		}

		public login_systemResponse Response { get; }
		public bool WasSslUsed { get; }
	}
}
