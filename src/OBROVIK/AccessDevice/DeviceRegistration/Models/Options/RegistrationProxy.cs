/*
 * Proxy host, port and login that are set on the device before each register or unregister call.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models.Options
{
	public class RegistrationProxy
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }

		/// <summary>
		/// SetProxy logs this value. A host "proxy" with port 8080 gives "proxy:8080", and the user
		/// name and password are left out.
		/// </summary>
		public override string ToString()
		{
			return $"{Host}:{Port}";
		}
	}
}
