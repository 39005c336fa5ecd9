/*
 * Result of HTTP authentication, recording whether SSL was used; later HTTP strategies take this
 * flag.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
	internal class HttpAuthenticationResult
	{
		public HttpAuthenticationResult(bool wasSslUsed)
		{
			WasSslUsed = wasSslUsed;
		}

		public bool WasSslUsed { get; private set; }
	}
}
